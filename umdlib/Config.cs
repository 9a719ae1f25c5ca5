/*
 * Keeps user settings as child elements of a Config root in Config.xml beside the program. The
 * document loads on first use, a read returns the stored value or an empty string, and each write
 * saves the whole file at once.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace umdlib
{
    /// <summary>
    /// 用户设置，保存在程序目录下的Config.xml中，每次设置都立即写入
    /// </summary>
    public static class Config
    {
        private static readonly string _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
        private static XDocument _document;
        private static readonly FontConfig _font = new FontConfig();

        #region 公共属性

        public static string LastUsedSkin
        {
            get { return GetValue("LastUsedSkin"); }
            set { SetValue("LastUsedSkin", value); }
        }

        public static string FontColor
        {
            get { return GetValue("FontColor"); }
            set { SetValue("FontColor", value); }
        }

        public static FontConfig Font
        {
            get { return _font; }
        }

        #endregion

        #region 读写设置

        internal static string GetValue(string name)
        {
            XElement element = Document.Root.Element(name);
            // A missing setting reads as empty, so callers can't tell it apart from one stored as
            // empty.
            return element == null ? string.Empty : element.Value;
        }

        internal static void SetValue(string name, string value)
        {
            // SetElementValue adds the element when it is missing. Null becomes an empty string
            // because a null value would remove the element instead.
            Document.Root.SetElementValue(name, value ?? string.Empty);
            Document.Save(_path);
        }

        private static XDocument Document
        {
            get
            {
                if (_document == null)
                {
                    try
                    {
                        _document = XDocument.Load(_path);
                    }
                    catch (Exception)
                    {
                        // 没有或无法读取的设置文件视为空设置
                        _document = new XDocument(new XElement("Config"));
                    }
                }
                return _document;
            }
        }

        #endregion
    }
}
