using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>
    /// Controllers shared by the managed windows. The host sets them before it builds the windows
    /// that use them.
    /// </summary>
    public static class DialogControllers
    {
        public static LibraryServiceController LibraryServiceController { get; set; }
    }
}
