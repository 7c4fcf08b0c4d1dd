/// <summary>
/// Where the channel SDK is: not started, init requested or failed, inited, logged in.
/// </summary>
public enum PlatformState
{
    None,
    Uninit,
    Inited,
    Logined
}
