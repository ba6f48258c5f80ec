// Stand-in for DevExpress.XtraEditors.Controls, .Mask and .DXErrorProvider written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Glyph, Combo, Search, Clear }
    public enum StyleIndeterminate { Unchecked }
    public enum CheckBoxStyle { Default, SvgCheckBox1 }

    public class CheckBoxOptions { public CheckBoxStyle Style { get; set; } }

    public class EditorButtonImageOptions
    {
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// This stub keeps only kind, caption, width, enabled, visible, isLeft, the image options,
        /// tool tip and tag; it drops the shortcut, the four appearances, superTip and
        /// toolTipAnchor, whereas DevExpress keeps them on the button.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, object superTip, ToolTipAnchor toolTipAnchor)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageOptions = imageOptions ?? ImageOptions; ToolTip = toolTip; Tag = tag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public EditorButtonImageOptions ImageOptions { get; } = new EditorButtonImageOptions();
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    /// <summary>Items of a combo box; tells its editor when they change.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event Action Changed;
        public void AddRange(IEnumerable<object> items) { foreach (var i in items) Add(i); }
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description;
    }

    /// <summary>Shows one image of a list at a time; a click on the left or right arrow steps through them.</summary>
    public class ImageSlider : PictureBox, ISupportInitialize
    {
        int m_Index;
        ViewInfo.BaseStyleControlViewInfo m_ViewInfo;
        public ImageSlider() { SizeMode = PictureBoxSizeMode.Zoom; }
        public List<Image> Images { get; } = new List<Image>();
        public int CurrentImageIndex { get => m_Index; set { m_Index = value; Image = value >= 0 && value < Images.Count ? Images[value] : null; } }
        public void SlideNext() { if (Images.Count > 0) CurrentImageIndex = (m_Index + 1) % Images.Count; }
        public void SlidePrev() { if (Images.Count > 0) CurrentImageIndex = (m_Index + Images.Count - 1) % Images.Count; }
        public void BeginInit() { }
        public void EndInit() { CurrentImageIndex = m_Index; }
        protected virtual ViewInfo.BaseStyleControlViewInfo CreateViewInfo() => new ImageSliderViewInfo(this);

        protected override void OnClick(EventArgs e) { base.OnClick(e); if (PointToClient(MousePosition).X < Width / 2) SlidePrev(); else SlideNext(); }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            m_ViewInfo = m_ViewInfo ?? CreateViewInfo();
            float opacity = (m_ViewInfo as ImageSliderViewInfo)?.ArrowOpacity ?? 1f;
            using (var b = new SolidBrush(Color.FromArgb((int)(255 * opacity), Color.Gray)))
            {
                int y = Height / 2;
                pe.Graphics.FillPolygon(b, new[] { new Point(4, y), new Point(16, y - 10), new Point(16, y + 10) });
                pe.Graphics.FillPolygon(b, new[] { new Point(Width - 4, y), new Point(Width - 16, y - 10), new Point(Width - 16, y + 10) });
            }
        }
    }

    public class ImageSliderViewInfo : ViewInfo.BaseStyleControlViewInfo
    {
        public ImageSliderViewInfo(ImageSlider slider) { Owner = slider; }
        public ImageSlider Owner { get; }
        internal float ArrowOpacity => CalcArrowOpacity();
        protected virtual float CalcArrowOpacity() => Owner.ClientRectangle.Contains(Owner.PointToClient(Control.MousePosition)) ? 1f : 0.2f;
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem i in this) if (Equals(i.Value, value)) return i;
            return null;
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseStyleControlViewInfo { }
}

namespace DevExpress.XtraEditors.Mask
{
    public class MaskSettings
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        /// <summary>
        /// Settings passed to Set are only stored in this stub and nothing reads them, so no mask
        /// is applied; in DevExpress they configure the editor's input mask.
        /// </summary>
        public void Set(string name, object value) { m_Values[name] = value; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>Marks controls with an error text, on the Windows Forms error provider.</summary>
    public class DXErrorProvider : ErrorProvider { }
}
