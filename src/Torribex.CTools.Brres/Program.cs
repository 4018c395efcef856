using System.Resources;

namespace Torribex.CTools.Brres
{
    /// <summary>
    /// The library's messages. It has no entry point, as the BRRES library is not a program.
    /// </summary>
    static class Program
    {
        private static ResourceManager manager;

        private static void LoadManager()
        {
            manager = new ResourceManager("Torribex.CTools.Brres.Properties.StringResource", typeof(Program).Assembly);
        }

        internal static string GetString(string key, params object[] args)
        {
            if (manager == null)
            {
                LoadManager();
            }

            if (string.IsNullOrEmpty(manager.GetString(key)))
            {
                return null;
            }

            return string.Format(manager.GetString(key), args);
        }
    }
}
