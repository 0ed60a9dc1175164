using System.Collections.Generic;

namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// The open-tables list view that a TlvController drives. It is implemented by the WPF view.
    /// </summary>
    public interface ITlvView
    {
        TlvViewInfo ViewInfo { get; }

        TlvController TlvController { get; set; }

        enSortingType SortingType { get; set; }

        List<TlvTableDefinition> SelectionCollection { get; }

        enSelectionType SelectionType { get; }

        bool DraggedFromTlvControl();

        bool IsLibraryServiceEnabled { get; set; }

        /// <summary>
        /// Captions of the table type groups.
        /// </summary>
        string TableTypeNATIVE { get; set; }
        string TableTypeRASTER { get; set; }
        string TableTypeGRID { get; set; }
        string TableTypeSEAMLESS { get; set; }
        string TableTypeQUERIES { get; set; }
        string TableTypeWFS { get; set; }
        string TableTypeWMS { get; set; }
        string TableTypeVIEWS { get; set; }
        string TableTypeLINKED { get; set; }
        string TableTypeSHAPE { get; set; }
        string TableTypeDBMS { get; set; }
        string TableTypeFME { get; set; }
        string TableTypeTILE_SERVER { get; set; }

        void SetSelectedItem(TlvTableDefinition tableDefinition);
    }
}
