// Stand-in for the SimpleUpdater library: it fetches the update list in the background, reads the
// version it lists and compares it with the running program's version. It downloads and installs nothing.
using System;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace SelteLin.App.SimpleUpdater
{
    /// <summary>
    /// CheckUpdateSimple does its fetch and comparison on a thread-pool thread, so the message box
    /// and both events are raised off the caller's thread.
    /// </summary>
    public class Updater
    {
        private static readonly Updater _instance = new Updater();

        public static Updater Instance
        {
            get { return _instance; }
        }

        public event EventHandler Error;

        public event EventHandler NoUpdatesFound;

        /// <summary>
        /// 在后台获取更新列表：列出的版本较新时提示，否则引发NoUpdatesFound，获取或读取失败时引发Error
        /// </summary>
        public static void CheckUpdateSimple(string url)
        {
            Version current = Assembly.GetEntryAssembly().GetName().Version;
            ThreadPool.QueueUserWorkItem(state =>
            {
                Version listed;
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        XDocument document = XDocument.Parse(client.DownloadString(url));
                        listed = new Version(document.Descendants().First(e => e.Name.LocalName == "Version").Value.Trim());
                    }
                }
                catch (Exception)
                {
                    Raise(_instance.Error);
                    return;
                }
                if (listed > current)
                {
                    MessageBox.Show("发现新版本 " + listed + "，当前版本为 " + current + "。", "更新");
                }
                else
                {
                    Raise(_instance.NoUpdatesFound);
                }
            });
        }

        private static void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(_instance, EventArgs.Empty);
            }
        }
    }
}
