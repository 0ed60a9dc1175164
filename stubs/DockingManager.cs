// Stand-in for the host program: the native GIS program that loads these controllers is not part of
// this project. Its docking windows are not here: what the docking manager is asked is written to
// the console.
using System;

namespace TeltaTro.MelsaNex.Docking
{
    public class DockingManager
    {
        private static DockingManager s_DockingManager = new DockingManager();

        public static DockingManager GetDockingManager()
        {
            return s_DockingManager;
        }

        public void CloseFloatingPaneIfMinimized(int paneId)
        {
            Console.WriteLine("Docking: close pane " + paneId + " if it floats minimized");
        }
    }
}
