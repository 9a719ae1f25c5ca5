/*
 * Exposes the editor font settings as typed properties over string values that Config stores by
 * key. Each read parses the stored value and each write formats it. A value that is missing or
 * fails to parse falls back to a default: 9 for the size, 1 for the character set, false for
 * vertical fonts, and the zero enum member for style and unit.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace umdlib
{
    /// <summary>
    /// 编辑器字体设置（Config.Font）
    /// </summary>
    public class FontConfig
    {
        public string FamilyName
        {
            get { return Config.GetValue("FontFamilyName"); }
            set { Config.SetValue("FontFamilyName", value); }
        }

        public float EmSize
        {
            get
            {
                float size;
                // Invariant culture is used on both read and write, so a size such as 10.5 is
                // stored as "10.5" and reads back the same under a locale that uses a decimal
                // comma.
                return float.TryParse(Config.GetValue("FontEmSize"), NumberStyles.Float, CultureInfo.InvariantCulture, out size) ? size : 9F;
            }
            set { Config.SetValue("FontEmSize", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public FontStyle Style
        {
            // FontStyle.ToString writes combined flags as "Bold, Italic", which Enum.TryParse
            // reads back as the same combination.
            get { return GetEnum<FontStyle>("FontStyle"); }
            set { Config.SetValue("FontStyle", value.ToString()); }
        }

        public GraphicsUnit GraphicsUnit
        {
            get { return GetEnum<GraphicsUnit>("FontGraphicsUnit"); }
            set { Config.SetValue("FontGraphicsUnit", value.ToString()); }
        }

        public byte GdiCharSet
        {
            get
            {
                byte charSet;
                return byte.TryParse(Config.GetValue("FontGdiCharSet"), out charSet) ? charSet : (byte)1;
            }
            set { Config.SetValue("FontGdiCharSet", value.ToString()); }
        }

        public bool GdiVerticalFont
        {
            // Matches the exact text that bool.ToString writes ("True"), so any other stored text
            // counts as false.
            get { return Config.GetValue("FontGdiVerticalFont") == bool.TrueString; }
            set { Config.SetValue("FontGdiVerticalFont", value.ToString()); }
        }

        private static T GetEnum<T>(string name) where T : struct
        {
            T value;
            return Enum.TryParse(Config.GetValue(name), out value) ? value : default(T);
        }
    }
}
