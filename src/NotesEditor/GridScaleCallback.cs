namespace NotesEditor
{
    /// <summary>
    /// 缩放委托。
    /// </summary>
    public delegate void GridScaleCallback(bool isForward);
}
