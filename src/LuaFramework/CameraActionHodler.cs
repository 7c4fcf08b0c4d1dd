namespace LuaFramework
{
    /// <summary>
    /// A camera callback with one argument (a preset's name, a position).
    /// </summary>
    public delegate void CameraActionHodler<T>(T arg);
}
