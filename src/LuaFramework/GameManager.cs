namespace LuaFramework
{
    /// <summary>
    /// The game's manager (LuaHelperEx.GetGameManager).
    /// </summary>
    public class GameManager : Manager
    {
    }
}
