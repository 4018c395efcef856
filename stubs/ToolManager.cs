// Stand-in for the suite's update service, which can't be had here: there is never an update,
// and Update does nothing.
namespace Torribex.CTools
{
    public static class ToolManager
    {
        public static bool CheckForUpdates()
        {
            return false;
        }

        public static void Update()
        {
        }
    }
}
