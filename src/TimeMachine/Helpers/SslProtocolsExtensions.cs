using System.Security.Authentication;

namespace TimeMachine.Helpers
{
    class SslProtocolsExtensions
    {
        /// <summary>
        /// SslProtocols constants built from raw flag values; they can be combined with other
        /// flags.
        /// </summary>
        public const SslProtocols Tls12 = (SslProtocols)0xc00;
        public const SslProtocols Tls11 = (SslProtocols)0x300;
    }
}
