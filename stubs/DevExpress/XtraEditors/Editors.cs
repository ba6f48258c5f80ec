// Stand-in for the DevExpress.XtraEditors editors written for this project on Windows Forms.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Given by a layout control that styles the editors it holds.</summary>
    public interface IStyleController { }

    public enum LabelAutoSizeMode { Default, Vertical }

    public class TextEdit : TextBox, ISupportInitialize
    {
        internal RepositoryItem Owner;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties) { Properties = properties; }
        public event EventHandler EditValueChanged;
        public RepositoryItemTextEdit Properties { get; }
        /// <summary>
        /// EditValue here is always the text, so an assigned number reads back as a string; a
        /// DevExpress TextEdit keeps and returns the object that was assigned.
        /// </summary>
        public object EditValue { get => Text; set => Text = Convert.ToString(value); }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ReadOnly = Properties.ReadOnly; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
            Properties.RaiseEditValueChanged(this);
            Owner?.RaiseEditValueChanged(this);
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
        internal RepositoryItem Owner;
        bool m_Filling;
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }
        protected ComboBoxEdit(RepositoryItemComboBox properties)
        {
            Properties = properties;
            SourceItems.Changed += FillItems;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
        public event EventHandler EditValueChanged;
        public RepositoryItemComboBox Properties { get; }
        internal virtual ComboBoxItemCollection SourceItems => Properties.Items;
        /// <summary>
        /// The style controller is only stored in this stub, whereas DevExpress editors take their
        /// appearance from it.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public bool IsPopupOpen => DroppedDown;
        public virtual object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : DropDownStyle == ComboBoxStyle.DropDown ? Text : null;
            set
            {
                int i = Items.IndexOf(value);
                for (int k = 0; k < Items.Count && i < 0 && value != null; k++) if (Equals(Items[k]?.ToString(), value.ToString())) i = k;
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
            // ReadOnly disables the whole box here, and it is read only once, when the handle is
            // created; a DevExpress read-only editor stays enabled and focusable, and later
            // changes to ReadOnly take effect.
            Enabled &= !Properties.ReadOnly;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!m_Filling) RaiseEditValueChanged();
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
            Owner?.RaiseEditValueChanged(this);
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
        const decimal Limit = 1000000000000m;
        internal RepositoryItem Owner;
        public SpinEdit() { Minimum = -Limit; Maximum = Limit; }
        public event EventHandler EditValueChanged;
        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();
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
            Minimum = limited ? Properties.MinValue : -Limit;
            Maximum = limited ? Properties.MaxValue : Limit;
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
        public bool AutoSizeInLayoutControl { get; set; }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Text = Checked ? Properties.OnText : Properties.OffText; }

        protected override void OnCheckedChanged(EventArgs e)
        {
            Text = Checked ? Properties.OnText : Properties.OffText;
            base.OnCheckedChanged(e);
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode m_Mode;
        public LabelControl() { AutoSize = true; }
        /// <summary>
        /// Vertical only turns AutoSize off here, so the height stays fixed; in DevExpress it wraps
        /// the text at the current width and grows the height to fit.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get => m_Mode; set { m_Mode = value; AutoSize = value == LabelAutoSizeMode.Default; } }
        public IStyleController StyleController { get; set; }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { UseVisualStyleBackColor = true; }
        /// <summary>The caption with room around it (Mono's Button gives its current size, and draws no caption lower than this).</summary>
        public override Size GetPreferredSize(Size proposedSize) => TextRenderer.MeasureText(Text, Font) + new Size(16, 10);
        /// <summary>
        /// Appearance and ShowFocusRectangle are only stored in this stub and nothing draws with
        /// them, whereas DevExpress applies both to the button.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public DefaultBoolean ShowFocusRectangle { get; set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
