// Stand-in for the host program's client of a library server, which cannot be had here: what it is
// asked is written to the console, and it never raises LibraryServiceChanged.
using System;
using System.Collections.Generic;

namespace TeltaTro.MelsaNex.Controllers
{
    public class LibraryServiceController
    {
        public event LibraryServiceEventHandler LibraryServiceChanged;

        public void AddToLibrary(List<TlvTableDefinition> tableList)
        {
            Console.WriteLine("Add to library: " + tableList.Count + " table(s)");
        }

        public void ViewEditMetaData(Guid tableGuid, string fileName)
        {
            Console.WriteLine("Library metadata: " + tableGuid + " " + fileName);
        }
    }
}
