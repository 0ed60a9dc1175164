// Stand-in for the host program: the native GIS program that loads these controllers is not part of
// this project. Its preferences are held in memory.
namespace TeltaTro.MelsaNex.Preferences
{
    public static class ProPrefs
    {
        public static class TableControl
        {
            public static int SortingType { get; set; }
        }
    }
}
