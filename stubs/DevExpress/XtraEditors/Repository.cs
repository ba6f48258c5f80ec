// Stand-in for DevExpress.XtraEditors.Repository written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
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
        public event ChangingEventHandler EditValueChanging;
        public event CancelEventHandler Validating;
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public string NullText { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public object Tag { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public virtual Control CreateEditor() { var e = new TextEdit(); e.Properties.Assign(this); e.Owner = this; return e; }

        public void RaiseEditValueChanged(object editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }
        public bool RaiseEditValueChanging(object editor, ChangingEventArgs e) { EditValueChanging?.Invoke(editor, e); return !e.Cancel; }
        public bool RaiseValidating(object editor) { var e = new CancelEventArgs(); Validating?.Invoke(editor, e); return !e.Cancel; }

        /// <summary>Copies the settings of another item (its events stay with it).</summary>
        public virtual void Assign(RepositoryItem item)
        {
            ReadOnly = item.ReadOnly; NullText = item.NullText; AllowNullInput = item.AllowNullInput; BorderStyle = item.BorderStyle;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public int MaxLength { get; set; }
        public string EditMask { get; set; }
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public MaskProperties Mask { get; } = new MaskProperties();
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public bool ValidateOnEnterKey { get; set; }
        public HorzAlignment TextAlignment { get; set; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemTextEdit t) { MaxLength = t.MaxLength; EditMask = t.EditMask; CharacterCasing = t.CharacterCasing; }
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
        public ScrollBars ScrollBars { get; set; }
        public int LinesCount { get; set; }
        public override Control CreateEditor() { var e = new MemoEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public void RaiseButtonClick(object editor, EditorButton button) { ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button)); }
        public override void Assign(RepositoryItem item)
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
        public event EventHandler SelectedIndexChanged;
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool ImmediatePopup { get; set; }
        public bool AutoComplete { get; set; } = true;
        public void RaiseSelectedIndexChanged(object editor) { SelectedIndexChanged?.Invoke(editor, EventArgs.Empty); }
        public override Control CreateEditor() { var e = new ComboBoxEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox c) { Items.Clear(); Items.AddRange(c.Items); }
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public override Control CreateEditor() { var e = new ImageComboBoxEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemImageComboBox c) { Items.Clear(); foreach (ImageComboBoxItem i in c.Items) Items.Add(i); }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        public override Control CreateEditor() { var e = new SpinEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit s) { MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue; }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event EventHandler CheckedChanged;
        public string Caption { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public StyleIndeterminate NullStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public void RaiseCheckedChanged(object editor) { CheckedChanged?.Invoke(editor, EventArgs.Empty); }
        public override Control CreateEditor() { var e = new CheckEdit(); e.Properties.Assign(this); e.Owner = this; return e; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit c) { Caption = c.Caption; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked; }
        }
    }

    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        public string OnText { get; set; } = "On";
        public string OffText { get; set; } = "Off";
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public override Control CreateEditor() => new ProgressBar { Minimum = Minimum, Maximum = Maximum };
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public new void AddRange(IEnumerable<RepositoryItem> items) { base.AddRange(items); }
    }
}
