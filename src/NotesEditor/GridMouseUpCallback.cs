namespace NotesEditor
{
    /// <summary>
    /// 鼠标抬起委托。
    /// </summary>
    public delegate void GridMouseUpCallback(int mouseButton, float x, float y, bool isShiftKeyDown, bool isCtrlKeyDown);
}
