// Stand-in for DevExpress.XtraEditors.Repository written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of an editor. CreateEditor gives a Windows Forms editor that uses these settings
    /// and raises this item's EditValueChanged with itself as sender (grids use it for their cells).
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event EventHandler EditValueChanged;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public string NullText { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { }

        public virtual Control CreateEditor() { var e = new TextEdit(); e.Properties.Assign(this); e.Owner = this; return e; }

        internal void RaiseEditValueChanged(object editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }

        /// <summary>Copies the settings of another item (its events stay with it).</summary>
        internal virtual void Assign(RepositoryItem item) { ReadOnly = item.ReadOnly; NullText = item.NullText; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public string EditMask { get; set; }
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public bool ValidateOnEnterKey { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
        public override Control CreateEditor() { var e = new MemoEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
    }

    /// <summary>
    /// With no CreateEditor override, this item and RepositoryItemSearchControl give a plain
    /// TextEdit without buttons, where DevExpress gives a ButtonEdit or a SearchControl.
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        internal override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemButtonEdit b) TextEditStyle = b.TextEditStyle;
        }
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit { }

    public class ClearButton : EditorButton { public ClearButton() : base(ButtonPredefines.Clear) { } }
    public class SearchButton : EditorButton { public SearchButton() : base(ButtonPredefines.Search) { } }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public override Control CreateEditor() { var e = new ComboBoxEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        internal override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox c) { Items.Clear(); Items.AddRange(c.Items); }
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public override Control CreateEditor() { var e = new ImageComboBoxEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        internal override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox c) { Items.Clear(); Items.AddRange(c.Items); }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool IsFloatValue { get; set; } = true;
        public override Control CreateEditor() { var e = new SpinEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        internal override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { MinValue = s.MinValue; MaxValue = s.MaxValue; IsFloatValue = s.IsFloatValue; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public StyleIndeterminate NullStyle { get; set; }
        public override Control CreateEditor() { var e = new CheckEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        internal override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c) Caption = c.Caption;
        }
    }

    /// <summary>
    /// Not overriding CreateEditor, it gives its base's CheckEdit, where DevExpress gives a
    /// ToggleSwitch.
    /// </summary>
    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        /// <summary>
        /// A plain Windows Forms ProgressBar that gets neither these settings nor this item as
        /// owner, unlike DevExpress's ProgressBarControl.
        /// </summary>
        public override Control CreateEditor() => new ProgressBar();
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items) { base.AddRange(items); }
    }
}
