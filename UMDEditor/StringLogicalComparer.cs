/*
 * Orders strings by returning BatchConvert.StrCmpLogicalW's result for each pair, unchanged.
 */
using System.Collections.Generic;

namespace UMDEditor
{
    /// <summary>
    /// 按Windows文件名的自然顺序比较字符串，如"2"排在"10"之前
    /// </summary>
    public class StringLogicalComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            return BatchConvert.StrCmpLogicalW(x, y);
        }
    }
}
