// Stand-in for the host program: the native GIS program that loads these controllers is not part of
// this project. This file keeps a small in-memory model of the host's open tables and carries out the
// few statements whose effect the controllers read back; what a host dialog, menu, help topic or
// message would show is written to the console.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex.Interop
{
    /// <summary>
    /// Which columns a column list takes, by type.
    /// </summary>
    public enum ColumnTypeFilter
    {
        CHAR
    }

    /// <summary>
    /// The part of the host's table struct that a table handle points at.
    /// </summary>
    public unsafe struct table
    {
        public int iviewid;
        public fixed char filename[260];
    }

    public static unsafe class InteropUtility
    {
        /// <summary>
        /// A table open in the model. Its columns are written "Name Type", such as "Owner Char(40)".
        /// </summary>
        internal class HostTable
        {
            public string Alias;
            public enTableType Type;
            public string[] Columns;
            public bool InUse;
            public table* Table;

            public uint Handle
            {
                get
                {
                    return HandleOf(Table);
                }
            }
        }

        internal static List<HostTable> s_Tables = new List<HostTable>();
        private static table* s_Selection;
        private static List<int> s_MapWindows = new List<int>();

        /// <summary>
        /// Opens a table in the model, as the host does when a user opens one, and returns its handle.
        /// </summary>
        public static uint OpenTable(string alias, enTableType type, params string[] columns)
        {
            HostTable hostTable = new HostTable();
            hostTable.Alias = alias;
            hostTable.Type = type;
            hostTable.Columns = columns;
            hostTable.Table = AllocateTable(alias + ".TAB");
            s_Tables.Add(hostTable);
            return hostTable.Handle;
        }

        private static table* AllocateTable(string fileName)
        {
            table* pTable = (table*)Marshal.AllocHGlobal(sizeof(table));
            pTable->iviewid = s_Tables.Count + 1;
            for (int i = 0; i < 260; i++)
                pTable->filename[i] = i < fileName.Length && i < 259 ? fileName[i] : '\0';
            return pTable;
        }

        internal static HostTable FindTable(uint handle)
        {
            return s_Tables.Find(t => t.Handle == handle);
        }

        private static HostTable FindTable(string alias)
        {
            return s_Tables.Find(t => String.Equals(t.Alias, alias, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds the names of the table's columns whose type the filter names.
        /// </summary>
        public static void GetTableColumns(string alias, List<string> columnNames, ColumnTypeFilter filter)
        {
            HostTable hostTable = FindTable(alias);
            if (hostTable == null)
                return;
            foreach (string column in hostTable.Columns)
            {
                string[] nameAndType = column.Split(new char[] { ' ' }, 2);
                if (nameAndType.Length == 2 && nameAndType[1].StartsWith(filter.ToString(), StringComparison.OrdinalIgnoreCase))
                    columnNames.Add(nameAndType[0]);
            }
        }

        /// <summary>
        /// The handle of the open table with this alias, 0 when none is open.
        /// </summary>
        public static uint TableAliasToHandle(string alias)
        {
            HostTable hostTable = FindTable(alias);
            return hostTable != null ? hostTable.Handle : 0;
        }

        public static bool CanWriteTabMetadata(uint handle)
        {
            return FindTable(handle) != null;
        }

        public static bool IsInUse(uint handle)
        {
            HostTable hostTable = FindTable(handle);
            return hostTable != null && hostTable.InUse;
        }

        public static uint GetSelectionTable()
        {
            return HandleOf(s_Selection);
        }

        /// <summary>
        /// A table handle is the address of the host's table struct, in 32 bits as in the host.
        /// </summary>
        private static uint HandleOf(void* pTable)
        {
            return unchecked((uint)(ulong)pTable);
        }

        public static List<int> GetMapWindowList()
        {
            return new List<int>(s_MapWindows);
        }

        /// <summary>
        /// The host's string resources are not here: the string names its id.
        /// </summary>
        public static string GetResString(int id)
        {
            return "#" + id;
        }

        /// <summary>
        /// The host's expression dialog: a prompt holding the expression. True, with the typed text,
        /// on OK.
        /// </summary>
        public static bool ShowExpressionDialog(ref string expression, string tableAlias)
        {
            using (Form prompt = new Form())
            {
                prompt.Text = "Expression - " + tableAlias;
                prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
                prompt.ClientSize = new System.Drawing.Size(384, 82);
                TextBox expressionTextBox = new TextBox();
                expressionTextBox.Text = expression;
                expressionTextBox.SetBounds(12, 12, 360, 24);
                Button okButton = new Button();
                okButton.Text = "OK";
                okButton.DialogResult = DialogResult.OK;
                okButton.SetBounds(216, 44, 75, 26);
                Button cancelButton = new Button();
                cancelButton.Text = "Cancel";
                cancelButton.DialogResult = DialogResult.Cancel;
                cancelButton.SetBounds(297, 44, 75, 26);
                prompt.Controls.AddRange(new Control[] { expressionTextBox, okButton, cancelButton });
                prompt.AcceptButton = okButton;
                prompt.CancelButton = cancelButton;
                if (prompt.ShowDialog() != DialogResult.OK)
                    return false;
                expression = expressionTextBox.Text;
                return true;
            }
        }

        /// <summary>
        /// Prints the statement and carries out what the model holds: Select makes a selection,
        /// Browse and Map put their tables in use (Map opens a map window), Close Table closes one.
        /// The interpreter runs each statement at once, whatever the flags.
        /// </summary>
        public static void RunMapBasicCommand(string statement, bool interactive, bool wait)
        {
            Console.WriteLine("MapBasic: " + statement);
            string[] words = statement.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0].ToLowerInvariant() : String.Empty;
            if (verb == "close" && words.Length == 3)
            {
                if (String.Equals(words[2], "Selection", StringComparison.OrdinalIgnoreCase))
                    s_Selection = null;
                else
                    s_Tables.Remove(FindTable(words[2]));
                return;
            }
            int from = Array.FindIndex(words, w => String.Equals(w, "From", StringComparison.OrdinalIgnoreCase));
            for (int i = from + 1; from >= 0 && i < words.Length; i++)
            {
                HostTable hostTable = FindTable(words[i]);
                if (hostTable == null)
                    continue;
                if (verb == "select" && s_Selection == null)
                    s_Selection = AllocateTable("Selection");
                else if (verb == "browse" || verb == "map")
                    hostTable.InUse = true;
            }
            if (verb == "map")
                s_MapWindows.Add(s_MapWindows.Count + 1);
        }

        public static void OpenHelpContext(int id)
        {
            Console.WriteLine("Help: topic " + id);
        }

        public static void ShowMessage(string message)
        {
            Console.WriteLine("Message: " + message);
        }

        public static void DisplayContextMenu(int id)
        {
            Console.WriteLine("Context menu: " + id);
        }

        public static void ShowCreatePointsDialog(void* hTable, bool isSelection)
        {
            Console.WriteLine("Create Points dialog: " + AliasOf(hTable, isSelection));
        }

        public static void ShowUpdateColumnDialog(void* hTable, bool isSelection)
        {
            Console.WriteLine("Update Column dialog: " + AliasOf(hTable, isSelection));
        }

        /// <summary>
        /// The alias a statement names the table by: "Selection" for the selection, empty for a
        /// table that is not open.
        /// </summary>
        internal static string AliasOf(void* hTable, bool isSelection)
        {
            if (isSelection || (s_Selection != null && HandleOf(hTable) == HandleOf(s_Selection)))
                return "Selection";
            HostTable hostTable = FindTable(HandleOf(hTable));
            return hostTable != null ? hostTable.Alias : String.Empty;
        }

        /// <summary>
        /// The device pixels per device-independent unit of the visual's presentation source.
        /// </summary>
        public static void GetDPIScaleFactors(Visual visual, ref double horizontalFactor, ref double verticalFactor)
        {
            PresentationSource source = PresentationSource.FromVisual(visual);
            if (source != null && source.CompositionTarget != null)
            {
                horizontalFactor = source.CompositionTarget.TransformToDevice.M11;
                verticalFactor = source.CompositionTarget.TransformToDevice.M22;
            }
        }
    }
}
