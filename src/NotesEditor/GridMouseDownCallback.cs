namespace NotesEditor
{
    /// <summary>
    /// 鼠标按下委托。
    /// </summary>
    public delegate void GridMouseDownCallback(int mouseButton, float x, float y, bool isShiftKeyDown, bool isCtrlKeyDown);
}
