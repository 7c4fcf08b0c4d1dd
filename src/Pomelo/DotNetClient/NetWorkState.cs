/*
 * Connection states of the network client, from initial through connecting and connected to
 * disconnect, timeout or error; each carries a readable Description attribute.
 */
using System.ComponentModel;

namespace Pomelo.DotNetClient
{
    public enum NetWorkState
    {
        /// <summary>
        /// CLOSED is zero, so it is the default value of any unset NetWorkState.
        /// </summary>
        [Description("initial state")]
        CLOSED = 0,
        [Description("connecting server")]
        CONNECTING = 1,
        [Description("server connected")]
        CONNECTED = 2,
        [Description("disconnected with server")]
        DISCONNECTED = 3,
        [Description("connect timeout")]
        TIMEOUT = 4,
        [Description("netwrok error")]
        ERROR = 5
    };
}
