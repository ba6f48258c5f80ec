// Stand-in for the DevExpress.XtraEditors editors written for this project on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Given by a layout control that styles the editors it holds.</summary>
    public interface IStyleController { }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class TextEdit : TextBox, ISupportInitialize
    {
        readonly RepositoryItemTextEdit m_Properties;
        internal RepositoryItem Owner;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties) { m_Properties = properties; }
        public event EventHandler EditValueChanged;
        public RepositoryItemTextEdit Properties => m_Properties;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ReadOnly = Properties.ReadOnly;
            if (Properties.MaxLength > 0) MaxLength = Properties.MaxLength;
            CharacterCasing = Properties.CharacterCasing;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this);
            if (Owner != Properties) Owner?.RaiseEditValueChanged(this);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() : base(new RepositoryItemMemoEdit()) { Multiline = true; ScrollBars = ScrollBars.Vertical; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
    }

    /// <summary>A combo box: EditValue is the chosen item (or the typed text).</summary>
    public class ComboBoxEdit : ComboBox, ISupportInitialize
    {
        readonly RepositoryItemComboBox m_Properties;
        internal RepositoryItem Owner;
        bool m_Filling;
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        protected ComboBoxEdit(RepositoryItemComboBox properties)
        {
            m_Properties = properties;
            SourceItems.Changed += FillItems;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        public event EventHandler EditValueChanged;
        public RepositoryItemComboBox Properties => m_Properties;
        internal virtual ComboBoxItemCollection SourceItems => m_Properties.Items;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public bool IsPopupOpen => DroppedDown;
        public virtual object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : DropDownStyle == ComboBoxStyle.DropDown ? Text : null;
            set
            {
                int i = Items.IndexOf(value);
                if (i < 0 && value != null) for (int k = 0; k < Items.Count && i < 0; k++) if (Equals(Items[k]?.ToString(), value.ToString())) i = k;
                SelectedIndex = i;
                if (i < 0 && DropDownStyle == ComboBoxStyle.DropDown) Text = Convert.ToString(value);
            }
        }
        public void BeginInit() { }
        public void EndInit() { }

        void FillItems()
        {
            var v = SelectedItem;
            m_Filling = true;
            Items.Clear();
            foreach (var i in SourceItems) Items.Add(i);
            if (v != null && Items.Contains(v)) SelectedItem = v;
            m_Filling = false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            var v = SelectedItem;
            DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (v != null) SelectedItem = v;
            Enabled &= !Properties.ReadOnly;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (m_Filling) return;
            Properties.RaiseSelectedIndexChanged(this);
            RaiseEditValueChanged();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!m_Filling && DropDownStyle == ComboBoxStyle.DropDown && SelectedIndex < 0) RaiseEditValueChanged();
        }

        void RaiseEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
            if (Owner != Properties) Owner?.RaiseEditValueChanged(this);
        }
    }

    /// <summary>A combo box of described values: EditValue is the Value of the chosen item.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : base(new RepositoryItemImageComboBox()) { }
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        internal override ComboBoxItemCollection SourceItems => ((RepositoryItemImageComboBox)base.Properties).Items;
        public override object EditValue
        {
            get => (SelectedItem as ImageComboBoxItem)?.Value;
            set => SelectedItem = Properties.Items.GetItem(value);
        }
    }

    /// <summary>A number box within Properties.MinValue..MaxValue (both 0: no limit).</summary>
    public class SpinEdit : NumericUpDown
    {
        internal RepositoryItem Owner;
        public SpinEdit() { Minimum = -1000000000000m; Maximum = 1000000000000m; }
        public event EventHandler EditValueChanged;
        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public object EditValue
        {
            get => Value;
            set { ApplyProperties(); Value = Clamp(value == null || value is DBNull ? 0m : Convert.ToDecimal(value)); }
        }

        decimal Clamp(decimal v) => Math.Max(Minimum, Math.Min(Maximum, v));

        void ApplyProperties()
        {
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            Minimum = limited ? Properties.MinValue : -1000000000000m;
            Maximum = limited ? Properties.MaxValue : 1000000000000m;
            Increment = Properties.Increment;
            DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            ReadOnly = Properties.ReadOnly;
        }

        protected override void OnHandleCreated(EventArgs e) { var v = Value; ApplyProperties(); Value = Clamp(v); base.OnHandleCreated(e); }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this);
            Owner?.RaiseEditValueChanged(this);
        }
    }

    public class CheckEdit : CheckBox, ISupportInitialize
    {
        internal RepositoryItem Owner;
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        protected CheckEdit(RepositoryItemCheckEdit properties) { Properties = properties; AutoSize = true; }
        public event EventHandler EditValueChanged;
        public RepositoryItemCheckEdit Properties { get; }
        public IStyleController StyleController { get; set; }
        public object EditValue
        {
            get => Checked ? Properties.ValueChecked : Properties.ValueUnchecked;
            set => Checked = Equals(value, Properties.ValueChecked) || (value is bool b && b);
        }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (Properties.Caption != null) Text = Properties.Caption;
            AutoCheck = !Properties.ReadOnly;
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            Properties.RaiseCheckedChanged(this);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this);
            Owner?.RaiseEditValueChanged(this);
        }
    }

    /// <summary>An on/off switch: a push-like check box showing OnText or OffText.</summary>
    public class ToggleSwitch : CheckEdit
    {
        public ToggleSwitch() : base(new RepositoryItemToggleSwitch()) { Appearance = System.Windows.Forms.Appearance.Button; AutoSize = false; TextAlign = ContentAlignment.MiddleCenter; }
        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;
        public event EventHandler Toggled;
        public bool IsOn { get => Checked; set => Checked = value; }
        public bool AutoSizeInLayoutControl { get; set; }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Text = IsOn ? Properties.OnText : Properties.OffText; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            Text = IsOn ? Properties.OnText : Properties.OffText;
            base.OnCheckedChanged(e);
            Toggled?.Invoke(this, e);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get => m_Mode; set { m_Mode = value; AutoSize = value != LabelAutoSizeMode.None; } }
        LabelAutoSizeMode m_Mode;
        public IStyleController StyleController { get; set; }
    }

    public class SimpleButtonImageOptions
    {
        readonly Button m_Button;
        internal SimpleButtonImageOptions(Button button) { m_Button = button; }
        public Image Image { get => m_Button.Image; set { m_Button.Image = value; m_Button.TextImageRelation = TextImageRelation.ImageBeforeText; } }
        public SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public ImageLocation Location { get; set; }
    }

    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); UseVisualStyleBackColor = true; }
        public SimpleButtonImageOptions ImageOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean ShowFocusRectangle { get; set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle { get => m_Border; set { m_Border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        BorderStyles m_Border;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ProgressBarControl : ProgressBar, ISupportInitialize
    {
        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();
        public int Position { get => Value; set { Maximum = Properties.Maximum; Minimum = Properties.Minimum; Value = Math.Max(Minimum, Math.Min(Maximum, value)); } }
        public object EditValue { get => Position; set => Position = Convert.ToInt32(value); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
