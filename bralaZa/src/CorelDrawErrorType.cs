namespace norriNiaCorelDrawCommonLibrary
{
    /// <summary>
    /// CorelDRAW 操作结果
    /// </summary>
    public enum CorelDrawErrorType
    {
        Good,
        ProcessNotRunning,
        ShapeNotExist
    }
}
