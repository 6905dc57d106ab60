using System.Security.Authentication;

namespace TimeMachine.Helpers
{
    class SslProtocolsExtensions
    {
        /// <summary>
        /// The TLS 1.2 and 1.1 flags; they can be combined with other flags.
        /// </summary>
        public const SslProtocols Tls12 = SslProtocols.Tls12;
        public const SslProtocols Tls11 = SslProtocols.Tls11;
    }
}
