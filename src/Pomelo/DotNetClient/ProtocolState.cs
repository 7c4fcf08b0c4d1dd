/*
 * Protocol lifecycle stages numbered from one: start, handshaking, working, then closed.
 */
namespace Pomelo.DotNetClient
{
    public enum ProtocolState
    {
        start = 1,
        handshaking = 2,
        working = 3,
        closed = 4
    };
}
