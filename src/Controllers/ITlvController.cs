namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// What the host asks of the open-tables list window.
    /// </summary>
    public interface ITlvController
    {
        /// <summary>
        /// Number of selected tables; 0 when the selection holds no tables.
        /// </summary>
        int SelectionCount { get; }

        /// <summary>
        /// Name of the selected table at a 1-based index, or null.
        /// </summary>
        string SelectionName(int index);

        void Suspend();

        void Unsuspend();
    }
}
