using USBEngine;

namespace TimeMachine.ViewModels
{
    /// <summary>
    /// How a channel is shown and sent: Channel orders and matches the views, OriginalChannel is
    /// passed to the device and the logs, ShortName is the label.
    /// </summary>
    public class ChannelDetails
    {
        public M_SiT_ProgrammerChannels Channel { get; private set; }
        public M_SiT_ProgrammerChannels OriginalChannel { get; private set; }
        public string ShortName { get; private set; }

        public ChannelDetails(M_SiT_ProgrammerChannels channel, M_SiT_ProgrammerChannels originalChannel, string shortName)
        {
            Channel = channel;
            OriginalChannel = originalChannel;
            ShortName = shortName;
        }
    }
}
