/*
 * Drives the open-tables list window: it keeps the view's row collection in step with the host,
 * runs table-list commands against the selected rows and answers the host's questions about the
 * selection. The constructor fills the group captions, builds the rows, hooks window messages and
 * subscribes to broker events, so the view is populated before events arrive. Suspend drops the
 * subscriptions and clears the rows; Unsuspend subscribes again and rebuilds. Both
 * ExecuteTableListCommand and the broker's CommandExecuted event end in Execute. Execute
 * dispatches by command id to a handler that reads the view's current selection and builds a
 * command string for the host.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Interop;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.MelsaNex.Docking;
using TeltaTro.MelsaNex.Win32;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Win32.User;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controllers
{
    public partial class TlvController : ITlvController
    {
        private string m_strSelection; // Identifier for a selection, since table name could be anything.
        private HwndSource _hwndSource;
        private ITlvView _TlvView;
        /// <summary>
        /// This is the view's own info object, taken once in the constructor; its TableCollection
        /// is the row list that every rebuild clears and refills.
        /// </summary>
        private TlvViewInfo m_TlvViewInfo;
        /// <summary>
        /// m_SelectionSet, ul_SelTableHandle and m_SelTableIndex together describe the selection
        /// row; ResetSelectionVariables sets them to false, 0 and -1.
        /// </summary>
        private bool m_SelectionSet;
        private uint ul_SelTableHandle;
        private int m_SelTableIndex;
        private EventBroker _eventBroker;
        /// <summary>
        /// The view info must be set before UpdateTlvViewInfo, which uses its TableCollection. The
        /// view is handed this controller only after its rows exist. The library-service state is
        /// applied last, through the same handler the event uses.
        /// </summary>
        public TlvController(EventBroker eventBroker, HwndSource hwndSource, ITlvView tlvView)
        {
            _eventBroker = eventBroker;
            _hwndSource = hwndSource;
            // The name is fetched once here; the selection row's name and every later test for
            // that row use this same string.
            m_strSelection = InteropUtility.GetResString(6651);
            _TlvView = tlvView;
            m_TlvViewInfo = tlvView.ViewInfo;
            FillTlvWithTableTypes();
            UpdateTlvViewInfo();
            _TlvView.TlvController = this;

            // Set the values from the actuals in the PRO_Tools.dll.
            _TlvView.SortingType = (enSortingType)ProPrefs.TableControl.SortingType;

            // Attach 1 hwnd hook for a single handler to process all messages to chain them.
            if (_hwndSource != null)
                _hwndSource.AddHook(new HwndSourceHook(HwndSourceHookHandler));

            // SubscribeEvents attaches to DialogControllers.LibraryServiceController's event
            // without a null check, so that controller must exist before this point.
            SubscribeEvents();

            // The current mode is passed straight to LibraryServiceChanged, so the view's
            // IsLibraryServiceEnabled is set at start-up without waiting for an event.
            eLibServiceMode eMode = Module1.GetLibraryServiceInteractionMode();
            LibraryServiceChanged(this, new LibraryServiceEventArgs(eMode));

        }

        /// <summary>
        /// The associated HwndSource for this Controller
        /// </summary>
        public HwndSource TlvHwndSource
        {
            get
            {
                return _hwndSource;
            }
        }

        /// <summary>
        /// The table list view driven by this Controller.
        /// </summary>
        public virtual ITlvView TlvView
        {
            get
            {
                return _TlvView;
            }
        }

        /// <summary>
        /// Enable/disable commands based upon the display state of the table list window.
        /// </summary>
        public virtual void ShowContextMenus(System.Windows.Point clickPoint)
        {
            // The menu is shown only when something is selected, and SetContextMenuState is given
            // the selection and its type before the menu is displayed.
            List<TlvTableDefinition> tableList = _TlvView.SelectionCollection;

            if (tableList.Count > 0)
            {
                TlvModelOps.SetContextMenuState(tableList, _TlvView.SelectionType);
                InteropUtility.DisplayContextMenu(37);
            }
        }

        public virtual void ShowHelp()
        {
            InteropUtility.OpenHelpContext(10023);
        }

        /// <summary>
        /// Being virtual, this can be overridden; OnHwndSourceSize divides the client size by
        /// whatever factors it sets.
        /// </summary>
        public virtual void GetDpiScaleFactors(Visual visual, ref double horizontalFactor, ref double verticalFactor)
        {
            InteropUtility.GetDPIScaleFactors(visual, ref horizontalFactor, ref verticalFactor);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool ExecuteTableListCommand(TableListCommandId id)
        {
            bool handled = false;
            // A command runs only if TlvModelOps allows it for the current selection and its type.
            // The result is false when the command is not allowed or Execute does not know the id.
            if (TlvModelOps.CanExecuteTableListCommand(_TlvView.SelectionCollection, _TlvView.SelectionType, (int)id))
                handled = Execute((int)id);

            return handled;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DraggedFromTlvControl()
        {
            return _TlvView.DraggedFromTlvControl();
        }

        public virtual void SavePreferences()
        {
            // Writes back the sort order that the constructor read from ProPrefs.
            ProPrefs.TableControl.SortingType = (int)_TlvView.SortingType;
        }

        #region ITlvController Interface
        public virtual int SelectionCount
        {
            get
            {
                try
                {
                    // Any selection type other than Tables, or an exception while reading the
                    // view, gives 0.
                    if (_TlvView.SelectionType == enSelectionType.Tables)
                        return _TlvView.SelectionCollection.Count;
                }
                catch (System.Exception)
                {
                }
                return (0);
            }
        }

        public string SelectionName(int index)
        {
            // Converts the 1-based index to 0-based, so index 1 reads SelectionCollection[0]; 0,
            // negatives and anything past Count return null.
            index = index - 1;
            try
            {
                if (_TlvView.SelectionType == enSelectionType.Tables && index >= 0 && index < _TlvView.SelectionCollection.Count)
                    return (_TlvView.SelectionCollection[index].Name);
            }
            catch (System.Exception)
            {
            }
            return null;
        }
        #endregion ITlvController Interface

        #region ITlvController Interface
        /// <summary>
        /// Unsubscribing first keeps broker events from refilling the rows that Reset clears.
        /// </summary>
        public void Suspend()
        {
            UnSubscribeEvents();
            Reset();
            System.GC.Collect();
            System.GC.Collect();
        }

        public void Unsuspend()
        {
            // No events were handled while suspended, so the rows are rebuilt from the host. After
            // Suspend ran Reset, the selection fields are cleared, so no selection row returns
            // until the next SelectionChanged event.
            SubscribeEvents();
            UpdateTlvViewInfo();
            //Must have this. Event & msg don't always occur in sync. The required items in the msg are not
            //available when WM_FEDB_LIBRARYSERVICE_NOTIFY is received.
            if (_TlvView != null)
            {
                // Starts from false and becomes true only with the service enabled and in SESSION
                // mode, the same test that LibraryServiceChanged applies.
                _TlvView.IsLibraryServiceEnabled = false;
                if (Module1.IsLibraryServiceEnabled() != 0 && Module1.GetLibraryServiceInteractionMode() == eLibServiceMode.SESSION)
                    _TlvView.IsLibraryServiceEnabled = true;
            }
        }
        #endregion ITlvController Interface

        #region Table Events

        private void Tlv_AddToLibrary()
        {
            List<TlvTableDefinition> _TlvTableDefinitionList = _TlvView.SelectionCollection;
            Tlv_AddToLibrary(_TlvTableDefinitionList);
        }

        public void Tlv_AddToLibrary(List<TlvTableDefinition> _TlvTableDefinitionList)
        {
            // Needs a non-empty list and a library-service controller; with the service disabled,
            // a message is shown instead of adding.
            if (_TlvTableDefinitionList != null && _TlvTableDefinitionList.Count >= 1 && DialogControllers.LibraryServiceController != null)
            {
                if (Module1.IsLibraryServiceEnabled() != 0)
                    DialogControllers.LibraryServiceController.AddToLibrary(_TlvTableDefinitionList);
                else
                    InteropUtility.ShowMessage(InteropUtility.GetResString(738));
            }
        }

        /// <summary>
        /// This overload takes a host list handle and converts it to definitions first; nothing is
        /// added if the conversion returns false.
        /// </summary>
        public void Tlv_AddToLibrary(uint hList)
        {
            List<TlvTableDefinition> _TlvTableDefinitionList = new List<TlvTableDefinition>();
            if (TlvModelOps.ConvertToTlvTableDefinitionList(_TlvTableDefinitionList, hList))
                Tlv_AddToLibrary(_TlvTableDefinitionList);
        }

        /// <summary>
        /// Works only when exactly one row is selected; with the service disabled, only a message
        /// is shown.
        /// </summary>
        private unsafe void Tlv_ViewMetaData()
        {
            //Hide/Show depends on Editing permissions. But this should still allow
            //'View' MetaData. Therefore no check needed.
            if (Module1.IsLibraryServiceEnabled() != 0)
            {
                table* pTableStruct;
                List<TlvTableDefinition> _TlvTableDefinitionList = _TlvView.SelectionCollection;
                if (_TlvTableDefinitionList.Count == 1 && DialogControllers.LibraryServiceController != null)
                {
                    // The row's TableHandle is read as a pointer to the host's table struct, which
                    // supplies the view id for the GUID lookup and the file name.
                    pTableStruct = (table*)(void*)(_TlvTableDefinitionList[0].TableHandle);
                    DialogControllers.LibraryServiceController.ViewEditMetaData(TlvModelOps.GetTableGUID((uint)(pTableStruct->iviewid)), new string(pTableStruct->filename));
                }
            }
            else
                InteropUtility.ShowMessage(InteropUtility.GetResString(738));
        }

        public virtual unsafe void RefreshTable(TlvTableDefinition tableDef)
        {
            // Only WFS, LINKED, DBMS and FME tables have a refresh command; any other type returns
            // without running anything.
            String stringExpr = String.Empty;
            switch (tableDef.Type)
            {
                case enTableType.WFS:
                    // Each helper fills stringExpr with the refresh command for its table type,
                    // and that command is run after the switch.
                    TlvModelOps.GetMBForWFSTableRefresh(tableDef.TableHandle.ToPointer(), ref stringExpr);
                    break;
                case enTableType.LINKED:
                case enTableType.DBMS:
                    TlvModelOps.GetMBForLinkOrDBMSTableRefresh(tableDef.TableHandle.ToPointer(), ref stringExpr);
                    break;
                case enTableType.FME:
                    TlvModelOps.GetMBForFMETableRefresh(tableDef.TableHandle.ToPointer(), ref stringExpr);
                    break;
                default:
                    return;
            }

            InteropUtility.RunMapBasicCommand(stringExpr, false, false);
        }

        public virtual void TableStructure(TlvTableDefinition tableDef)
        {
            TlvModelOps.ModifyTableStructure((uint)tableDef.TableHandle);
        }

        public virtual int GetNumberOfMappers()
        {
            // A null list from GetMapWindowList counts as no map windows.
            List<int> mapWindowList = InteropUtility.GetMapWindowList();
            if (mapWindowList != null)
            {
                return mapWindowList.Count;
            }
            return 0;
        }

        #endregion Table Events

        #region Helper Functions
        /// <summary>
        /// Attaches the same handlers that UnSubscribeEvents removes. Removal works with new
        /// delegate instances because delegates for the same method and target compare equal.
        /// Calling this twice without UnSubscribeEvents in between attaches every handler twice, so
        /// each event would rebuild the rows twice.
        /// </summary>
        private void SubscribeEvents()
        {
            _eventBroker.TableOpened += new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableOpened);
            _eventBroker.TableClosed += new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableClosed);
            _eventBroker.TableRenamed += new TeltaTro.MelsaNex.TableRenameEventHandler(EventBroker_TableRenamed);
            _eventBroker.MultipleTablesOpened += new TeltaTro.MelsaNex.MultipleTablesEventHandler(EventBroker_MultipleTablesOpened);
            _eventBroker.TableTypeChanged += new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableTypeChanged);
            _eventBroker.TableInUseChanged += new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableInUseChanged);
            _eventBroker.CloseAllExecuted += new TeltaTro.MelsaNex.MultipleWindowEventHandler(EventBroker_CloseAllExecuted);
            _eventBroker.SelectionChanged += new EventHandler(EventBroker_SelectionChanged);
            _eventBroker.CommandExecuted += new CommandEventHandler(EventBroker_CommandExecuted);
            DialogControllers.LibraryServiceController.LibraryServiceChanged += new LibraryServiceEventHandler(LibraryServiceChanged);
        }

        private void UnSubscribeEvents()
        {
            _eventBroker.TableOpened -= new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableOpened);
            _eventBroker.TableClosed -= new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableClosed);
            _eventBroker.TableRenamed -= new TeltaTro.MelsaNex.TableRenameEventHandler(EventBroker_TableRenamed);
            _eventBroker.MultipleTablesOpened -= new TeltaTro.MelsaNex.MultipleTablesEventHandler(EventBroker_MultipleTablesOpened);
            _eventBroker.TableTypeChanged -= new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableTypeChanged);
            _eventBroker.TableInUseChanged -= new TeltaTro.MelsaNex.TableEventHandler(EventBroker_TableInUseChanged);
            _eventBroker.CloseAllExecuted -= new TeltaTro.MelsaNex.MultipleWindowEventHandler(EventBroker_CloseAllExecuted);
            _eventBroker.SelectionChanged -= new EventHandler(EventBroker_SelectionChanged);
            _eventBroker.CommandExecuted -= new CommandEventHandler(EventBroker_CommandExecuted);
            DialogControllers.LibraryServiceController.LibraryServiceChanged -= new LibraryServiceEventHandler(LibraryServiceChanged);
        }

        private IntPtr HwndSourceHookHandler(System.IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only messages for this window are acted on. handled is always set to false, so every
            // message still goes on to other hooks and the window procedure.
            if (hwnd == _hwndSource.Handle)
            {
                switch (msg)
                {
                    // On WM_SIZE the hosted content is fitted to the new client area through
                    // OnHwndSourceSize.
                    case (int)M.WM_SIZE:
                        this.OnHwndSourceSize();
                        break;

                    case (int)M.WM_WINDOWPOSCHANGING:
                        {
                            // CloseFloatingPaneIfMinimized is called only when bOleServer is 0 and
                            // a docking manager exists.
                            if (Module1.bOleServer == 0)
                            {
                                var dockingManager = DockingManager.GetDockingManager();
                                if (dockingManager != null)
                                {
                                    dockingManager.CloseFloatingPaneIfMinimized(29);
                                }
                            }
                        }
                        break;
                }//End Switch
            }

            handled = false;
            return System.IntPtr.Zero;
        }

        private void EventBroker_MultipleTablesOpened(object sender, MultipleTableEventArgs e)
        {
            // A batch opened with SuspendEvents set causes no rebuild here; the rows stay as they
            // were until a later event calls UpdateTlvViewInfo.
            if (e.SuspendEvents == false)
                UpdateTlvViewInfo();
        }

        private void EventBroker_TableTypeChanged(object sender, TableEventArgs e)
        {
            UpdateTlvViewInfo();
        }

        private void EventBroker_TableInUseChanged(object sender, TableEventArgs e)
        {
            // Instead of a rebuild, only the first row whose name matches the event's alias gets a
            // new IsInUse value; if no row matches, nothing changes.
            if (e != null)
            {
                try
                {
                    m_TlvViewInfo.TableCollection.SuspendCollectionChangeNotification();

                    for (int i = 0; i < m_TlvViewInfo.TableCollection.Count; i++)
                    {
                        if (m_TlvViewInfo.TableCollection[i].Name == e.GetTableAlias())
                        {
                            uint hTable = (uint)(m_TlvViewInfo.TableCollection[i].TableHandle);
                            m_TlvViewInfo.TableCollection[i].IsInUse = InteropUtility.IsInUse(hTable);
                            break;
                        }
                    }
                }
                finally
                {
                    // Notification resumes even if the IsInUse lookup throws, so the collection is
                    // not left suspended.
                    m_TlvViewInfo.TableCollection.NotifyChanges();
                }
            }
        }

        private void EventBroker_CloseAllExecuted(object sender, MultipleWindowEventArgs e)
        {
            if (e.SuspendEvents == false)
            {
                // Reset clears the rows and the selection fields before the rebuild, so a
                // selection row from before close-all is not inserted again.
                Reset();
                UpdateTlvViewInfo();
            }
        }

        private void EventBroker_CommandExecuted(object sender, CommandEventArgs e)
        {
            // A command that another subscriber already handled is left alone; otherwise Handled
            // becomes true only when Execute recognises the id.
            if (e.Handled == false)
            {
                e.Handled = Execute(e.CommandID);
            }
        }

        private void LibraryServiceChanged(object sender, LibraryServiceEventArgs e)
        {
            // The view shows the service as enabled only in SESSION mode with the service on; when
            // rows exist, they are rebuilt first.
            if (e.LibSrvcMode == eLibServiceMode.SESSION && Module1.IsLibraryServiceEnabled() != 0)
            {
                if (m_TlvViewInfo != null && m_TlvViewInfo.TableCollection != null && m_TlvViewInfo.TableCollection.Count > 0)
                {
                    UpdateTlvViewInfo();
                    _TlvView.IsLibraryServiceEnabled = Module1.IsLibraryServiceEnabled() != 0;
                }
                else
                    _TlvView.IsLibraryServiceEnabled = true;
            }
            else
                _TlvView.IsLibraryServiceEnabled = false;
        }

        private void Reset()
        {
            // Clear is called only on a non-empty collection.
            if (m_TlvViewInfo.TableCollection.Count > 0)
                m_TlvViewInfo.TableCollection.Clear();
            ResetSelectionVariables();
        }

        private void ResetSelectionVariables()
        {
            ul_SelTableHandle = 0;
            m_SelectionSet = false;
            m_SelTableIndex = -1;
        }

        /// <summary>
        /// Each group caption is read by its own resource id, 16000 through 16012 in the order the
        /// types are listed.
        /// </summary>
        private void FillTlvWithTableTypes()
        {
            _TlvView.TableTypeNATIVE = InteropUtility.GetResString(16000);
            _TlvView.TableTypeRASTER = InteropUtility.GetResString(16001);
            _TlvView.TableTypeGRID = InteropUtility.GetResString(16002);
            _TlvView.TableTypeSEAMLESS = InteropUtility.GetResString(16003);
            _TlvView.TableTypeQUERIES = InteropUtility.GetResString(16004);
            _TlvView.TableTypeWFS = InteropUtility.GetResString(16005);
            _TlvView.TableTypeWMS = InteropUtility.GetResString(16006);
            _TlvView.TableTypeVIEWS = InteropUtility.GetResString(16007);
            _TlvView.TableTypeLINKED = InteropUtility.GetResString(16008);
            _TlvView.TableTypeSHAPE = InteropUtility.GetResString(16009);
            _TlvView.TableTypeDBMS = InteropUtility.GetResString(16010);
            _TlvView.TableTypeFME = InteropUtility.GetResString(16011);
            _TlvView.TableTypeTILE_SERVER = InteropUtility.GetResString(16012);
        }

        private void Tlv_BrowseTable()
        {
            try
            {
                m_TlvViewInfo.TableCollection.SuspendCollectionChangeNotification();

                List<TlvTableDefinition> _TlvTableDefinitionList = _TlvView.SelectionCollection;
                if (_TlvTableDefinitionList.Count > 0)
                {
                    String stringExpr = String.Empty;
                    // Each selected row gets its own browse command. The selection row is
                    // recognised by matching both the host's current selection handle and the
                    // m_strSelection name.
                    foreach (TlvTableDefinition def in _TlvTableDefinitionList)
                    {
                        if (def != null)
                        {
                            uint ul_TableHandle = (uint)def.TableHandle;
                            uint ul_SelHandle = InteropUtility.GetSelectionTable();
                            if (ul_TableHandle == ul_SelHandle && def.Name == m_strSelection)
                            {
                                stringExpr = "Browse * from Selection";
                                InteropUtility.RunMapBasicCommand(stringExpr, false, false);
                                // After the selection is browsed, if row 0 is not the selection
                                // row, that row is removed and put back at 0, then selected in the
                                // view. The selection fields are then reset, so a later rebuild
                                // inserts no selection row.
                                TlvTableDefinition _tempTLVTableDef = m_TlvViewInfo.TableCollection[0];
                                if (_tempTLVTableDef.Name != m_strSelection)
                                {
                                    m_TlvViewInfo.TableCollection.RemoveAt(0);
                                    m_TlvViewInfo.TableCollection.Insert(0, _tempTLVTableDef);
                                    _TlvView.SetSelectedItem(_tempTLVTableDef);
                                    ResetSelectionVariables();
                                }
                            }
                            else
                            {
                                TlvModelOps.GetMBForTableBrowse(ul_TableHandle, ref stringExpr);
                                InteropUtility.RunMapBasicCommand(stringExpr, false, false);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Notification resumes once, after all browse commands, so the row changes made
                // above reach the view together.
                m_TlvViewInfo.TableCollection.NotifyChanges();
            }
        }

        private void Tlv_CloseTable()
        {
            String stringExpr = null;
            List<TlvTableDefinition> _TlvTableDefinitionList = _TlvView.SelectionCollection;
            if (_TlvTableDefinitionList.Count > 0)
            {
                // All close commands are built before any is run, so the whole selection list is
                // read before the first table closes.
                StringCollection stringColl = new StringCollection();
                stringExpr = String.Empty;
                foreach (TlvTableDefinition def in _TlvTableDefinitionList)
                {
                    uint ul_TableHandle = (uint)def.TableHandle;
                    // The selection row is closed with a fixed command by name; every other row
                    // gets its command from GetMBForTableClose.
                    if (def.Name != m_strSelection)
                        TlvModelOps.GetMBForTableClose(ul_TableHandle, ref stringExpr);
                    else
                        stringExpr = "Close Table Selection";

                    stringColl.Add(stringExpr);
                    // stringExpr is emptied between rows, so each helper call starts from an empty
                    // string.
                    stringExpr = String.Empty;
                }
                if (stringColl.Count > 0)
                {
                    foreach (string str in stringColl)
                    {
                        InteropUtility.RunMapBasicCommand(str, false, false);
                    }
                }
            }
        }

        private unsafe void Tlv_CreatePoints()
        {
            List<TlvTableDefinition> tlvTableCollection = _TlvView.SelectionCollection;
            TlvTableDefinition tlvDefinition;
            bool isSelection = false;

            // Needs exactly one selected row; isSelection tells the dialog whether that row is the
            // selection rather than a host table.
            if (tlvTableCollection.Count == 1)
            {
                tlvDefinition = _TlvView.SelectionCollection[0];
                if (tlvDefinition != null)
                {
                    if (tlvDefinition.Name == m_strSelection)
                        isSelection = true;

                    InteropUtility.ShowCreatePointsDialog(tlvDefinition.TableHandle.ToPointer(), isSelection);
                }
            }
        }

        private unsafe void Tlv_UpdateColumn()
        {
            List<TlvTableDefinition> tlvTableCollection = _TlvView.SelectionCollection;
            TlvTableDefinition tlvDefinition;
            bool isSelection = false;

            // Uses the same single-row rule as Tlv_CreatePoints and passes the row's handle as a
            // pointer to the column-update dialog.
            if (tlvTableCollection.Count == 1)
            {
                tlvDefinition = _TlvView.SelectionCollection[0];
                if (tlvDefinition != null)
                {
                    if (tlvDefinition.Name == m_strSelection)
                        isSelection = true;

                    InteropUtility.ShowUpdateColumnDialog(tlvDefinition.TableHandle.ToPointer(), isSelection);
                }
            }
        }

        private unsafe void Tlv_ExportTable()
        {
            List<TlvTableDefinition> tlvTableCollection = _TlvView.SelectionCollection;
            TlvTableDefinition tlvDefinition;
            bool isSelection = false;

            // Uses the same single-row rule; ExportTable gets the handle pointer and the selection
            // flag.
            if (tlvTableCollection.Count == 1)
            {
                tlvDefinition = _TlvView.SelectionCollection[0];
                if (tlvDefinition != null)
                {
                    if (tlvDefinition.Name == m_strSelection)
                        isSelection = true;

                    TlvModelOps.ExportTable(tlvDefinition.TableHandle.ToPointer(), isSelection);
                }
            }
        }

        /// <summary>
        /// Goes through the virtual TableStructure, so an override of that method applies here as
        /// well.
        /// </summary>
        private void Tlv_ModifyTableStructure()
        {
            if (_TlvView.SelectionCollection.Count == 1)
            {
                TlvTableDefinition tlvDefinition = _TlvView.SelectionCollection[0];
                if (tlvDefinition != null)
                {
                    TableStructure(tlvDefinition);
                }
            }
        }

        private void Tlv_RenameTable()
        {
            if (_TlvView.SelectionCollection.Count == 1)
            {
                TlvTableDefinition tlvDefinition = _TlvView.SelectionCollection[0];
                if (tlvDefinition != null)
                {
                    uint hTable = (uint)tlvDefinition.TableHandle;
                    // Renaming is skipped for a zero handle.
                    if (hTable != 0)
                        Module1.Table_Rename(hTable + 4);
                }
            }
        }

        private void Tlv_RefreshTable()
        {
            List<TlvTableDefinition> _TlvTableDefinitionList = _TlvView.SelectionCollection;
            // Refresh runs for exactly one selected row; RefreshTable itself ignores types it has
            // no command for.
            if (_TlvTableDefinitionList.Count == 1)
                RefreshTable(_TlvTableDefinitionList[0]);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool Execute(int commandId)
        {
            // Returns true for every listed id, even when its handler found no suitable selection
            // and did nothing; only an unknown id gives false.
            bool retval = true;
            switch (commandId)
            {
                case (int)TableListCommandId.Tlv_SelectAll:
                    Tlv_SelectAll();
                    break;

                case (int)TableListCommandId.Tlv_BrowseTable:
                    Tlv_BrowseTable();
                    break;

                case (int)TableListCommandId.Tlv_NewMapper:
                    CreateNewMapperWindow();
                    break;

                case (int)TableListCommandId.Tlv_ExportTable:
                    Tlv_ExportTable();
                    break;

                case (int)TableListCommandId.Tlv_Refresh:
                    Tlv_RefreshTable();
                    break;

                case (int)TableListCommandId.Tlv_ModifyTableStructure:
                    Tlv_ModifyTableStructure();
                    break;

                case (int)TableListCommandId.Tlv_CreatePoints:
                    Tlv_CreatePoints();
                    break;

                case (int)TableListCommandId.Tlv_UpdateColumn:
                    Tlv_UpdateColumn();
                    break;

                case (int)TableListCommandId.Tlv_CloseTable:
                    Tlv_CloseTable();
                    break;

                case (int)TableListCommandId.Tlv_ViewMetaData:
                    Tlv_ViewMetaData();
                    break;

                case (int)TableListCommandId.Tlv_AddToLibrary:
                    Tlv_AddToLibrary();
                    break;

                case (int)TableListCommandId.Tlv_CompareStructure:
                    Tlv_CompareStructure();
                    break;

                default:
                    retval = false;
                    break;
            }
            return retval;
        }

        #endregion Helper Functions
    }
}
