// Stand-in for DevExpress.LookAndFeel and DevExpress.Skins written for this project on Windows Forms (look only, no effect).
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; }
        public string SkinName { get; set; }
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
        public void SetSkinStyle(string skinName) { SkinName = skinName; }
    }

    public static class DXSkinColors
    {
        public static class FillColors
        {
            public static Color Success => Color.FromArgb(76, 175, 80);
        }
    }
}
