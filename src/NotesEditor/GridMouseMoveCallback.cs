namespace NotesEditor
{
    /// <summary>
    /// 光标移动委托。
    /// </summary>
    public delegate void GridMouseMoveCallback(float x, float y, bool isShiftKeyDown, bool isCtrlKeyDown);
}
