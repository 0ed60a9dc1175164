// Stand-in for the host program: the native GIS program that loads these controllers is not part of
// this project. The host's global state: not an OLE server, and no library service, which cannot be
// had here.
using System;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Interop
{
    public static class Module1
    {
        public static int bOleServer = 0;

        public static int IsLibraryServiceEnabled()
        {
            return 0;
        }

        public static eLibServiceMode GetLibraryServiceInteractionMode()
        {
            return eLibServiceMode.SESSION;
        }

        public static void Table_Rename(uint hTable)
        {
            Console.WriteLine("Rename Table dialog: " + hTable);
        }
    }
}
