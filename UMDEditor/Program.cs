/*
 * Starts the editor window, first subscribing to update events and requesting an update check
 * against a fixed URL, then opening the file named by the first command-line argument if one is
 * given.
 */
using System;
using System.Windows.Forms;
using SelteLin.App.SimpleUpdater;

namespace UMDEditor {
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string url = "https://updates.example/downloads/UmdEditorUpdate.xml";

            if (!String.IsNullOrEmpty(url)) {
                Updater updater = Updater.Instance;
                // Both handlers have empty bodies, so update errors and a no-update result are
                // silently ignored.
                updater.Error += new EventHandler(updater_Error);
                updater.NoUpdatesFound += new EventHandler(updater_NoUpdatesFound);
                Updater.CheckUpdateSimple(url);
            }

            // Only the first argument is passed to the editor; any others are ignored.
            if (args.Length > 0) {
                Application.Run(new UMDEditorMain(args[0]));
            } else {
                Application.Run(new UMDEditorMain());
            }

        }

        static void updater_UpdatesFound(object sender, EventArgs e) {

        }

        static void updater_NoUpdatesFound(object sender, EventArgs e) {

        }

        static void updater_Error(object sender, EventArgs e) {

        }
    }
}
