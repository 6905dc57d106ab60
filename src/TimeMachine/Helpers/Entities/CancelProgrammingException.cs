using System;
using System.Runtime.Serialization;

namespace TimeMachine.Helpers.Entities
{
    /// <summary>
    /// Signals a cancelled programming run. The attribute and the protected constructor below must
    /// stay together for this exception to serialize.
    /// </summary>
    [Serializable()]
    public class CancelProgrammingException : System.ApplicationException
    {
        public CancelProgrammingException() : base() { }
        public CancelProgrammingException(string message) : base(message) { }
        public CancelProgrammingException(string message, System.Exception inner) : base(message, inner) { }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client. 
        protected CancelProgrammingException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }
    }
}
