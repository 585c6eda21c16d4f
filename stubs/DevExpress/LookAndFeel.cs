// Stand-in for DevExpress: look-and-feel settings. WinForms has no skins, so these are kept as
// set and only read back. Own code, written from the project's callers.
namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Skin }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; } = "";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
    }
}
