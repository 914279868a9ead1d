// Stand-in for DevExpress (namespace DevExpress.Export): only what the program uses, written from its callers.
namespace DevExpress.Export
{
    /// <summary>How a grid is exported: as shown (Default) or as data (DataAware).</summary>
    public enum ExportType
    {
        Default,
        DataAware
    }
}
