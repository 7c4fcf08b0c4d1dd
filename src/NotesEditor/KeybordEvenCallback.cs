namespace NotesEditor
{
    /// <summary>
    /// 按键按下委托。
    /// </summary>
    public delegate void KeybordEventCallback();
}
