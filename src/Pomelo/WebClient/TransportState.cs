/*
 * Transport states for the web client: a single reading state, or closed.
 */
namespace Pomelo.WebClient
{
    public enum TransportState
    {
        read = 1,
        closed = 2
    };
}
