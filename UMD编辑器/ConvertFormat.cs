namespace UMD编辑器
{
    /// <summary>
    /// 批量转换的方向
    /// </summary>
    public enum ConvertFormat
    {
        From_Txt_To_UMD,
        From_UMD_To_Txt
    }
}
