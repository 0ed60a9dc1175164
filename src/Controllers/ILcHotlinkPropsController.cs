/*
 * Declares what a controller must offer the hotlink properties dialog: showing the dialog under a
 * parent window, the hotlink info, the active table and its columns, an expression dialog, help,
 * and the metadata-writing flag. Every bool is marshalled as one byte (U1) for native callers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TeltaTro.MelsaNex.Interop;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// What the hotlink properties dialog asks of its controller.
    /// </summary>
    public interface ILcHotlinkPropsController
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool InvokeView(IntPtr hWndParent);

        LcHotlinkPropsInfo GetHotlinkInfo();

        string GetActiveTableName();

        void GetTableColumns(List<string> columnNames);

        [return: MarshalAs(UnmanagedType.U1)]
        bool ShowExpressionDialog(ref string expName, string tableAlias);

        void ShowHelp();

        [return: MarshalAs(UnmanagedType.U1)]
        bool CanWriteMetaData();

        bool AlwaysWriteMetaData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
