// Stand-in for the host program: the native GIS program that loads these controllers is not part of
// this project. The open-tables list's model operations work on the stand-in's tables in
// InteropUtility; what a host dialog or menu would show is written to the console.
using System;
using System.Collections.Generic;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Interop
{
    public static unsafe class TlvModelOps
    {
        /// <summary>
        /// The list's commands act on selected tables only.
        /// </summary>
        public static bool CanExecuteTableListCommand(List<TlvTableDefinition> tableList, enSelectionType selectionType, int commandId)
        {
            return selectionType == enSelectionType.Tables && tableList.Count > 0;
        }

        public static void SetContextMenuState(List<TlvTableDefinition> tableList, enSelectionType selectionType)
        {
            Console.WriteLine("Context menu state: " + tableList.Count + " " + selectionType);
        }

        /// <summary>
        /// Adds a row for each table open in the host.
        /// </summary>
        public static void GetOpenTables(ICollection<TlvTableDefinition> tableCollection)
        {
            foreach (InteropUtility.HostTable hostTable in InteropUtility.s_Tables)
                tableCollection.Add(ToDefinition(hostTable));
        }

        private static TlvTableDefinition ToDefinition(InteropUtility.HostTable hostTable)
        {
            TlvTableDefinition tableDefinition = new TlvTableDefinition();
            tableDefinition.Name = hostTable.Alias;
            tableDefinition.TableHandle = new UIntPtr(hostTable.Table);
            tableDefinition.Type = hostTable.Type;
            tableDefinition.IsInUse = hostTable.InUse;
            return tableDefinition;
        }

        /// <summary>
        /// The stand-in's lists hold one table: the handle is that table's. False when no such table
        /// is open.
        /// </summary>
        public static bool ConvertToTlvTableDefinitionList(List<TlvTableDefinition> tableList, uint hList)
        {
            InteropUtility.HostTable hostTable = InteropUtility.FindTable(hList);
            if (hostTable == null)
                return false;
            tableList.Add(ToDefinition(hostTable));
            return true;
        }

        /// <summary>
        /// The library's id of the table shown in a view.
        /// </summary>
        public static Guid GetTableGUID(uint viewId)
        {
            return new Guid((int)viewId, 0, 0, new byte[8]);
        }

        public static void GetMBForWFSTableRefresh(void* hTable, ref string statement)
        {
            statement = "Refresh Table " + InteropUtility.AliasOf(hTable, false);
        }

        public static void GetMBForLinkOrDBMSTableRefresh(void* hTable, ref string statement)
        {
            statement = "Refresh Table " + InteropUtility.AliasOf(hTable, false);
        }

        public static void GetMBForFMETableRefresh(void* hTable, ref string statement)
        {
            statement = "Refresh Table " + InteropUtility.AliasOf(hTable, false);
        }

        public static void GetMBForTableBrowse(uint hTable, ref string statement)
        {
            statement = "Browse * From " + InteropUtility.AliasOf((void*)hTable, false);
        }

        public static void GetMBForTableClose(uint hTable, ref string statement)
        {
            statement = "Close Table " + InteropUtility.AliasOf((void*)hTable, false);
        }

        public static void ModifyTableStructure(uint hTable)
        {
            Console.WriteLine("Modify Table Structure dialog: " + InteropUtility.AliasOf((void*)hTable, false));
        }

        public static void CompareTableStructure(uint hTable1, uint hTable2)
        {
            Console.WriteLine("Compare Table Structure dialog: " + InteropUtility.AliasOf((void*)hTable1, false) + ", " + InteropUtility.AliasOf((void*)hTable2, false));
        }

        public static void ExportTable(void* hTable, bool isSelection)
        {
            Console.WriteLine("Export Table dialog: " + InteropUtility.AliasOf(hTable, isSelection));
        }
    }
}
