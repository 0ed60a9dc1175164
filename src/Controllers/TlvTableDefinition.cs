using System;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// One row of the open-tables list.
    /// </summary>
    public class TlvTableDefinition
    {
        /// <summary>
        /// The table's alias.
        /// </summary>
        public string Name { get; set; }

        public UIntPtr TableHandle { get; set; }

        public enTableType Type { get; set; }

        public bool IsInUse { get; set; }
    }
}
