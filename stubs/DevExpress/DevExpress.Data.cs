// Stand-in for DevExpress (namespace DevExpress.Data): only what the program uses, written from its callers.
namespace DevExpress.Data
{
    /// <summary>Kind of a footer or group summary.</summary>
    public enum SummaryItemType
    {
        None,
        Sum
    }
}
