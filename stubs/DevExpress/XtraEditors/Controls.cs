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
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinRight, SpinLeft, SpinUp, SpinDown, Minus, Plus, Redo, Undo, Delete, OK, DropDown, Search, Clear, Separator }
    public enum CheckBoxVisibility { None, BeforeText, AfterText }
    public enum StyleIndeterminate { Unchecked, Checked, Grayed, Inactive, InactiveChecked }
    public enum CheckBoxStyle { Default, CheckBox, Radio, SvgCheckBox1, SvgToggle1, SvgStar1, SvgStar2, SvgHeart1, SvgThumb1, SvgFlag1, SvgFlag2, SvgLock1, SvgRadio1, SvgRadio2 }

    public class CheckBoxOptions { public CheckBoxStyle Style { get; set; } }

    public class EditorButtonImageOptions
    {
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public Image Image { get; set; }
        public SvgImage SvgImage { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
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

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    /// <summary>Items of a combo box; tells its editor when they change.</summary>
    public class ComboBoxItemCollection : Collection<object>
    {
        internal event Action Changed;
        public void AddRange(IEnumerable<object> items) { foreach (var i in items) Add(i); }
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; Description = Convert.ToString(value); }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(object value, int imageIndex) : this(Convert.ToString(value), value, imageIndex) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, int imageIndex) : this(description, description, imageIndex) { }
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
        public void AddRange(ImageComboBoxItem[] items) { foreach (var i in items) Add(i); }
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
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }

    public class MaskSettings
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public string MaskExpression { get; set; }
        public void Set(string name, object value) { m_Values[name] = value; }
        public object Get(string name) => m_Values.TryGetValue(name, out var v) ? v : null;
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2 }

    /// <summary>Marks controls with an error text, on the Windows Forms error provider.</summary>
    public class DXErrorProvider : Component
    {
        readonly ErrorProvider m_Provider = new ErrorProvider();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get => m_Provider.ContainerControl; set => m_Provider.ContainerControl = value; }
        public bool HasErrors { get; private set; }
        public void SetError(Control control, string text) { SetError(control, text, ErrorType.Default); }
        public void SetError(Control control, string text, ErrorType type) { m_Provider.SetError(control, text ?? ""); HasErrors |= !string.IsNullOrEmpty(text); }
        public string GetError(Control control) => m_Provider.GetError(control);
        public void ClearErrors() { m_Provider.Clear(); HasErrors = false; }
    }
}
