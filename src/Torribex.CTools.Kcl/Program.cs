/*
 * Starts the tool: it enables visual styles, runs ToolManager.Update when CheckForUpdates returns
 * true, runs and disposes a KclToolInstance built from the arguments, then exits with code 0.
 * GetString loads the resource manager on first use and returns formatted strings from the
 * assembly's string resources.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

namespace Torribex.CTools.Kcl
{
    static class Program
    {
        private static ResourceManager manager;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();

            if (ToolManager.CheckForUpdates())
            {
                ToolManager.Update();
            }

            using (KclToolInstance tool = new KclToolInstance(args))
            {
                tool.Run();
            }

            Environment.Exit(0);
        }

        private static void LoadManager()
        {
            manager = new ResourceManager("Torribex.CTools.Kcl.Properties.StringResource", typeof(Program).Assembly);
        }

        internal static string GetString(string key, params object[] args)
        {
            if (manager == null)
            {
                LoadManager();
            }

            // A missing or empty resource returns null instead of throwing; otherwise the text is
            // formatted with args.
            if (string.IsNullOrEmpty(manager.GetString(key)))
            {
                return null;
            }

            return string.Format(manager.GetString(key), args);
        }
    }
}
