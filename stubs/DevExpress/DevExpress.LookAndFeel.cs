// Stand-in for DevExpress (namespace DevExpress.LookAndFeel): only what the program uses, written from its callers.
namespace DevExpress.LookAndFeel
{
    /// <summary>Look-and-feel settings of a control; kept, not drawn.</summary>
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }

        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
}
