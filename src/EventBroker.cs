/*
 * Declares the delegates and argument types for host events, and a broker that raises them. Each
 * On method raises its event synchronously on all subscribers, with the broker as sender, and does
 * nothing when there are none. The same argument object reaches every handler in turn, so a
 * writable flag set by one handler is seen by later handlers and by the caller.
 */
using System;
using TeltaTro.MelsaNex.Controllers;

namespace TeltaTro.MelsaNex
{
    public delegate void TableEventHandler(object sender, TableEventArgs e);
    public delegate void TableRenameEventHandler(object sender, TableRenameEventArgs e);
    public delegate void MultipleTablesEventHandler(object sender, MultipleTableEventArgs e);
    public delegate void MultipleWindowEventHandler(object sender, MultipleWindowEventArgs e);
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public delegate void LibraryServiceEventHandler(object sender, LibraryServiceEventArgs e);

    /// <summary>
    /// Carries the host's table, window and command events to the managed windows. The host raises
    /// each event through its On method.
    /// </summary>
    public class EventBroker
    {
        public event TableEventHandler TableOpened;
        public event TableEventHandler TableClosed;
        public event TableRenameEventHandler TableRenamed;
        public event MultipleTablesEventHandler MultipleTablesOpened;
        /// <summary>
        /// These two events carry only the alias, so listeners must read the new type or in-use
        /// state themselves.
        /// </summary>
        public event TableEventHandler TableTypeChanged;
        public event TableEventHandler TableInUseChanged;
        public event MultipleWindowEventHandler CloseAllExecuted;
        /// <summary>
        /// This event carries no table data.
        /// </summary>
        public event EventHandler SelectionChanged;
        public event CommandEventHandler CommandExecuted;

        public void OnTableOpened(TableEventArgs e)
        {
            // The ?. operator reads the delegate once, so an unsubscribe during the raise cannot
            // cause a null reference. An exception from a handler stops the remaining handlers and
            // reaches the host.
            TableOpened?.Invoke(this, e);
        }

        public void OnTableClosed(TableEventArgs e)
        {
            TableClosed?.Invoke(this, e);
        }

        public void OnTableRenamed(TableRenameEventArgs e)
        {
            TableRenamed?.Invoke(this, e);
        }

        public void OnMultipleTablesOpened(MultipleTableEventArgs e)
        {
            MultipleTablesOpened?.Invoke(this, e);
        }

        public void OnTableTypeChanged(TableEventArgs e)
        {
            TableTypeChanged?.Invoke(this, e);
        }

        public void OnTableInUseChanged(TableEventArgs e)
        {
            TableInUseChanged?.Invoke(this, e);
        }

        public void OnCloseAllExecuted(MultipleWindowEventArgs e)
        {
            CloseAllExecuted?.Invoke(this, e);
        }

        public void OnSelectionChanged(EventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// e.Handled tells the host afterwards whether a window ran the command.
        /// </summary>
        public void OnCommandExecuted(CommandEventArgs e)
        {
            // Handlers run in subscription order, so a later handler can overwrite a Handled value
            // set by an earlier one.
            CommandExecuted?.Invoke(this, e);
        }
    }

    public class TableEventArgs : EventArgs
    {
        /// <summary>
        /// The alias is kept exactly as passed, null included.
        /// </summary>
        private string _tableAlias;

        public TableEventArgs(string tableAlias)
        {
            _tableAlias = tableAlias;
        }

        public string GetTableAlias()
        {
            return _tableAlias;
        }
    }

    /// <summary>
    /// This class has no members, so listeners get no old or new names from it.
    /// </summary>
    public class TableRenameEventArgs : EventArgs
    {
    }

    public class MultipleTableEventArgs : EventArgs
    {
        /// <summary>
        /// When true, listeners don't rebuild for this event.
        /// </summary>
        public bool SuspendEvents { get; set; }
    }

    public class MultipleWindowEventArgs : EventArgs
    {
        /// <summary>
        /// When true, listeners don't rebuild for this event.
        /// </summary>
        public bool SuspendEvents { get; set; }
    }

    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Command ids such as the TableListCommandId values 2601 to 2612 arrive as plain ints and
        /// must be cast to compare.
        /// </summary>
        public CommandEventArgs(int commandID)
        {
            CommandID = commandID;
        }

        /// <summary>
        /// Only Handled stays writable for handlers. The id is fixed at construction.
        /// </summary>
        public int CommandID { get; private set; }

        public bool Handled { get; set; }
    }

    public class LibraryServiceEventArgs : EventArgs
    {
        public LibraryServiceEventArgs(eLibServiceMode libSrvcMode)
        {
            LibSrvcMode = libSrvcMode;
        }

        public eLibServiceMode LibSrvcMode { get; private set; }
    }
}
