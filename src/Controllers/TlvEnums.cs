namespace TeltaTro.MelsaNex.Controllers
{
    /// <summary>
    /// Kinds of open table; the list groups its rows by them.
    /// </summary>
    public enum enTableType
    {
        NATIVE,
        RASTER,
        GRID,
        SEAMLESS,
        QUERIES,
        WFS,
        WMS,
        VIEWS,
        LINKED,
        SHAPE,
        DBMS,
        FME,
        TILE_SERVER
    }

    /// <summary>
    /// What the rows selected in the list are.
    /// </summary>
    public enum enSelectionType
    {
        Tables
    }

    /// <summary>
    /// Sort order of the list, kept as a preference.
    /// </summary>
    public enum enSortingType
    {
    }

    /// <summary>
    /// Commands of the list window.
    /// </summary>
    public enum TableListCommandId
    {
        Tlv_SelectAll = 2601,
        Tlv_BrowseTable = 2602,
        Tlv_NewMapper = 2603,
        Tlv_ExportTable = 2604,
        Tlv_Refresh = 2605,
        Tlv_ModifyTableStructure = 2606,
        Tlv_CreatePoints = 2607,
        Tlv_UpdateColumn = 2608,
        Tlv_CloseTable = 2609,
        Tlv_ViewMetaData = 2610,
        Tlv_AddToLibrary = 2611,
        Tlv_CompareStructure = 2612
    }

    /// <summary>
    /// Interaction modes of the library service.
    /// </summary>
    public enum eLibServiceMode
    {
        SESSION
    }
}
