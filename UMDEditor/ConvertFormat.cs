namespace UMDEditor
{
    /// <summary>
    /// 批量转换的方向
    /// </summary>
    public enum ConvertFormat
    {
        TXT2UMD,
        UMD2TXT
    }
}
