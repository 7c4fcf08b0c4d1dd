/*
 * Kinds of Pomelo messages (request, notify, response and server push), numbered from zero.
 */
namespace Pomelo.WebClient
{
    public enum MessageType
    {
        MSG_REQUEST = 0,
        MSG_NOTIFY = 1,
        MSG_RESPONSE = 2,
        MSG_PUSH = 3
    }
}
