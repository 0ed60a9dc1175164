using System;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Interop;

namespace TeltaTro.MelsaNex.Example
{
    /// <summary>
    /// Does the host's part for the hotlink properties dialog: opens a table in the stand-in host,
    /// shows the dialog for it and prints what came back. "seamless" on the command line shows it
    /// for the seamless table AllParcels over the base table Parcels.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            InteropUtility.OpenTable("Parcels", enTableType.NATIVE, "Owner Char(40)", "Area Float", "Photo Char(254)", "Parcel_ID Integer");
            LcHotlinkPropsInfo hotlinkInfo = new LcHotlinkPropsInfo("Photo");
            LcHotlinkPropsController controller;
            if (args.Length > 0 && args[0] == "seamless")
            {
                InteropUtility.OpenTable("AllParcels", enTableType.SEAMLESS);
                controller = new LcHotlinkPropsController(hotlinkInfo, "AllParcels", "Parcels");
            }
            else
                controller = new LcHotlinkPropsController(hotlinkInfo, "Parcels");

            bool result = controller.InvokeView(IntPtr.Zero);
            Console.WriteLine("Result: " + result);
            Console.WriteLine("Expression: " + hotlinkInfo.FileNameExpression);
            Console.WriteLine("Dirty: " + hotlinkInfo.Dirty);
            Console.WriteLine("AlwaysWriteMetaData: " + controller.AlwaysWriteMetaData);
        }
    }
}
