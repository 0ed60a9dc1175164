/*
 * These handlers keep the controller's table rows in step with the host and carry out a few list
 * commands. Every table open, close, rename and selection event ends in UpdateTlvViewInfo. That
 * method rebuilds the whole row collection from the host's open tables with change notification
 * held back, so the view gets one refresh per rebuild. The selection row is not one of the host's
 * tables, so it is added back from the shared selection fields on each rebuild.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.Win32.User;

namespace TeltaTro.MelsaNex.Controllers
{
    public partial class TlvController
    {
        /// <summary>
        /// Rebuilds the rows from the tables open in the host, with the selection row at its index
        /// while a selection is set.
        /// </summary>
        private void UpdateTlvViewInfo()
        {
            // NotifyChanges sits in finally so notification resumes even if reading the open
            // tables throws; otherwise the collection would stay suspended.
            try
            {
                m_TlvViewInfo.TableCollection.SuspendCollectionChangeNotification();
                m_TlvViewInfo.TableCollection.Clear();
                TlvModelOps.GetOpenTables(m_TlvViewInfo.TableCollection);
                // The selection row gets type QUERIES and the fixed name in m_strSelection, and
                // other handlers recognise it by that name rather than by a host table name.
                if (m_SelectionSet)
                {
                    TlvTableDefinition selection = new TlvTableDefinition();
                    selection.Name = m_strSelection;
                    selection.TableHandle = (UIntPtr)ul_SelTableHandle;
                    selection.Type = enTableType.QUERIES;
                    m_TlvViewInfo.TableCollection.Insert(m_SelTableIndex, selection);
                }
            }
            finally
            {
                m_TlvViewInfo.TableCollection.NotifyChanges();
            }
        }

        private void EventBroker_TableOpened(object sender, TableEventArgs e)
        {
            UpdateTlvViewInfo();
        }

        private void EventBroker_TableClosed(object sender, TableEventArgs e)
        {
            UpdateTlvViewInfo();
        }

        private void EventBroker_TableRenamed(object sender, TableRenameEventArgs e)
        {
            UpdateTlvViewInfo();
        }

        /// <summary>
        /// A selection puts its row at the top of the list; an empty one takes the row away.
        /// </summary>
        private void EventBroker_SelectionChanged(object sender, EventArgs e)
        {
            // A zero handle means there is no selection; ResetSelectionVariables then clears
            // m_SelectionSet and sets the index to -1, so the rebuild inserts no selection row.
            uint hSelection = InteropUtility.GetSelectionTable();
            if (hSelection != 0)
            {
                ul_SelTableHandle = hSelection;
                m_SelectionSet = true;
                m_SelTableIndex = 0;
            }
            else
                ResetSelectionVariables();
            UpdateTlvViewInfo();
        }

        private void Tlv_SelectAll()
        {
            foreach (TlvTableDefinition def in _TlvView.SelectionCollection)
            {
                // One select command is run per selected table; null entries in the selection are
                // skipped.
                if (def != null)
                    InteropUtility.RunMapBasicCommand("Select * From " + def.Name, false, false);
            }
        }

        /// <summary>
        /// Opens one map window that shows all the selected tables.
        /// </summary>
        private void CreateNewMapperWindow()
        {
            List<string> aliases = new List<string>();
            foreach (TlvTableDefinition def in _TlvView.SelectionCollection)
            {
                if (def != null)
                    aliases.Add(def.Name);
            }
            // With tables named Parcels and Roads the command becomes "Map From Parcels, Roads";
            // an empty or all-null selection sends nothing.
            if (aliases.Count > 0)
                InteropUtility.RunMapBasicCommand("Map From " + String.Join(", ", aliases), false, false);
        }

        private void Tlv_CompareStructure()
        {
            List<TlvTableDefinition> tableList = _TlvView.SelectionCollection;
            // Only exactly two selected tables are compared; any other count does nothing.
            if (tableList.Count == 2)
                TlvModelOps.CompareTableStructure((uint)tableList[0].TableHandle, (uint)tableList[1].TableHandle);
        }

        /// <summary>
        /// Sizes the hosted root element to the window's client area, in device-independent units.
        /// </summary>
        private void OnHwndSourceSize()
        {
            FrameworkElement rootElement = _hwndSource.RootVisual as FrameworkElement;
            User32.RECT rect;
            if (rootElement != null && User32.GetClientRect(_hwndSource.Handle, out rect))
            {
                double horizontalFactor = 1.0;
                double verticalFactor = 1.0;
                GetDpiScaleFactors(rootElement, ref horizontalFactor, ref verticalFactor);
                // The client rectangle is in pixels and both factors start at 1.0; at a factor of
                // 1.5, a client area 300 pixels wide gives a Width of 200 units.
                rootElement.Width = (rect.right - rect.left) / horizontalFactor;
                rootElement.Height = (rect.bottom - rect.top) / verticalFactor;
            }
        }
    }
}
