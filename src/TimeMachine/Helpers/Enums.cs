/*
 * Enumerations shared across the program: how the app starts, autodetection modes and commands,
 * data-log operations and stages, content invocation kinds, log and message categories, and the
 * programmer operation and worker kinds. Only AutoDetectMode carries Description attributes, whose
 * text gives a readable label for each mode; NotSet has no label.
 */
using System;


namespace TimeMachine.Helpers
{ 
   public enum AppStartMode
    {
        GUI,
        Cmd
    }
   public enum AutoDetectMode
    {
        [System.ComponentModel.Description("Starting autodetection")]
        Starting,
        [System.ComponentModel.Description("Autodetection is turned on")]
        Started,
        [System.ComponentModel.Description("Stopping autodetection")]
        Stoping,
        [System.ComponentModel.Description("Autodetection is turned off")]
        Stopped,
        [System.ComponentModel.Description("Socket is connected")]
        Attached,
        /// <summary>
        /// Pause is labelled as a disconnected socket, the counterpart of Attached.
        /// </summary>
        [System.ComponentModel.Description("Socket is disconnected")]
        Pause,
        NotSet
    }
    public enum AutoDetectState
    {
        Start,
        Stop,
        Pause,
        Resume
    }
   public enum DataLogOperationType
    {
        ProgramVerify,
        Program,
        Verify
    }
   public enum DataLogProcessCondition
    {
        Start,
        Processing,
        Finish,
        Idle
    }
   public enum InvokeType
    {
        CreateContent,
        AutoDetection,
        Check,
        AssemblyInfo
    }
   public enum LogType
    {
        Program,
        Verify,
        All,
    }
   public enum MessageType
    {
        Normal,
        Error,
        Good
    }
   public enum OperationType
    {
        PROGRAM,
        VERIFY,
        CHECKORIENTATION
    }
   public enum StartUpType
    {
        Single,
        Sequence
    }
   public enum WorkerType
    {
        Program,
        Verify
    }
}
