namespace NotesEditor
{
    /// <summary>
    /// 点击播放委托。
    /// </summary>
    public delegate void GridClickCallback(int gridX, int gridY, bool isShiftKeyDown, bool isCtrlKeyDown);
}
