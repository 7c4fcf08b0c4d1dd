/*
 * Transport states: reading a packet head, reading its body, or closed.
 */
namespace Pomelo.DotNetClient
{
    public enum TransportState
    {
        readHead = 1,
        readBody = 2,
        closed = 3
    };
}
