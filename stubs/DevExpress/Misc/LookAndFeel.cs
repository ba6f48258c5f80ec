// Stand-in for DevExpress.LookAndFeel written for this project on Windows Forms (look only, no effect).
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public Color SkinMaskColor { get; set; }
        public Color SkinMaskColor2 { get; set; }
    }

    public static class DXSkinColors
    {
        public static class FillColors
        {
            public static Color Success => Color.FromArgb(76, 175, 80);
        }
    }
}
