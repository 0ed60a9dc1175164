/*
 * Backs a modal hotlink-properties dialog by editing a clone of the caller's info object, so the
 * original changes only when the user confirms. InvokeView shows the view with this controller as
 * its source, parented to a native window handle. The view reads the working copy and reaches
 * table columns, the expression dialog, help and metadata permission through the controller. On
 * OK, dirty edits are merged into the original; on Cancel, a dirty copy has the original merged
 * back into it. Bool members are marshalled as one-byte values for native callers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Win32.User;
using System.Runtime.InteropServices;

namespace TeltaTro.MelsaNex.Controllers
{
    public class LcHotlinkPropsController : ILcHotlinkPropsController
    {

        bool _alwaysWriteMetaData;

        private LcHotlinkPropsInfo _hpInfo;
        private LcHotlinkPropsInfo _hpInfoOrg;
        private string _baseTableName;
        private string _tableName;

        /// <summary>
        /// The seamless name becomes the active table name used for metadata checks, while
        /// tableName is kept as the base table used for column lookup.
        /// </summary>
        public LcHotlinkPropsController(LcHotlinkPropsInfo hpInfo, string seamlessTableName, string tableName)
        {
            _hpInfo = (LcHotlinkPropsInfo)hpInfo.Clone();// Make a clone so we don't disturb the original in case of cancel.
            _hpInfoOrg = hpInfo;
            _tableName = seamlessTableName;
            _baseTableName = tableName;
        }

        /// <summary>
        /// With one table name, the active and base names are the same.
        /// </summary>
        public LcHotlinkPropsController(LcHotlinkPropsInfo hpInfo, string tableName)
        {
            _hpInfo = (LcHotlinkPropsInfo)hpInfo.Clone();// Make a clone so we don't disturb the original in case of cancel.
            _hpInfoOrg = hpInfo;
            _tableName = tableName;
            _baseTableName = tableName;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool InvokeView(IntPtr hWndParent)
        {
            LcHotlinkPropsView hotlinkPropsView = new LcHotlinkPropsView(this);
            WindowWrapper parentWindow = new WindowWrapper(hWndParent);
            // The result is captured before the view is disposed, so OnOK or OnCancel runs after
            // the dialog window is gone.
            DialogResult result = hotlinkPropsView.ShowDialog(parentWindow);
            hotlinkPropsView.Dispose();
            if (result == DialogResult.OK)
            {
                OnOK();
                return true;
            }
            else
            {
                OnCancel();
                return false;
            }
        }

        public virtual LcHotlinkPropsInfo GetHotlinkInfo()
        {
            return _hpInfo;
        }

        public virtual string GetActiveTableName()
        {
            return _tableName;
        }

        public virtual void GetTableColumns(List<string> columnNames)
        {
            // Lists columns of the base table only, filtered to character columns.
            InteropUtility.GetTableColumns(_baseTableName, columnNames, ColumnTypeFilter.CHAR);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ShowExpressionDialog(ref string expName, string tableAlias)
        {
            return InteropUtility.ShowExpressionDialog(ref expName, tableAlias);
        }

        public virtual void ShowHelp()
        {
            InteropUtility.OpenHelpContext(5040);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CanWriteMetaData()
        {
            // The active table alias is converted to a handle before asking whether its metadata
            // is writable.
            return InteropUtility.CanWriteTabMetadata(InteropUtility.TableAliasToHandle(_tableName));
        }

        public virtual bool AlwaysWriteMetaData
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _alwaysWriteMetaData;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                _alwaysWriteMetaData = value;
            }
        }

        private void OnOK()
        {
            // Clean copies are skipped, so an OK with no edits leaves the original untouched.
            if (_hpInfo.Dirty)
                _hpInfoOrg.Merge(_hpInfo);
        }

        private void OnCancel()
        {
            if (_hpInfo.Dirty)
                _hpInfo.Merge(_hpInfoOrg);
        }
    }
}
