// Stand-in for DevExpress XtraLayout written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// A panel that places each item's control at the item's place, scaled from the designed size of the
    /// Root group to the panel's size; captions and group frames are painted, items added at run time stack.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize, DevExpress.XtraEditors.IStyleController
    {
        LayoutControlGroup m_Root;
        int m_Update;
        public LayoutControl() { DoubleBuffered = true; Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false, TextVisible = false }; }
        public LayoutControlGroup Root { get => m_Root; set { m_Root = value; if (value != null) value.m_Owner = this; Arrange(); } }
        public bool AllowCustomization { get; set; }
        public List<BaseLayoutItem> HiddenItems { get; } = new List<BaseLayoutItem>();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();
        public LayoutAppearanceCollection Appearance { get; } = new LayoutAppearanceCollection();
        public void BeginInit() => m_Update++;
        public void EndInit() { m_Update = Math.Max(0, m_Update - 1); Arrange(); }
        public void BeginUpdate() => m_Update++;
        public void EndUpdate() { m_Update = Math.Max(0, m_Update - 1); Arrange(); }
        public LayoutControlItem AddItem(string text, Control control) => Root.AddItem(text, control);
        public LayoutControlGroup AddGroup(string text) => Root.AddGroup(text);
        public void Clear() => Root.Clear();
        public new void Refresh() { Arrange(); base.Refresh(); }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); Arrange(); }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); Arrange(); }

        /// <summary>Places every item of the tree at its scaled place and shows only the visible items' controls.</summary>
        internal void Arrange()
        {
            if (m_Update > 0 || m_Root == null) return;
            var shown = new HashSet<Control>();
            m_Root.Bounds = ClientRectangle;
            m_Root.ArrangeChildren(shown);
            foreach (var item in m_Root.AllItems().OfType<LayoutControlItem>())
                if (item.Control != null && !shown.Contains(item.Control)) item.Control.Visible = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            m_Root?.Paint(e.Graphics, Font);
        }
    }

    public abstract class BaseLayoutItem : Component
    {
        LayoutVisibility m_Visibility;
        string m_Text;
        internal Rectangle Bounds;
        public LayoutGroup Parent { get; internal set; }
        public string Name { get; set; }
        public string Text { get => m_Text ?? Name; set { m_Text = value; Owner?.Arrange(); } }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int Width { get => Size.Width; set => Size = new Size(value, Size.Height); }
        public int Height { get => Size.Height; set => Size = new Size(Size.Width, value); }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Locations TextLocation { get; set; }
        public bool AllowHotTrack { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool StartNewLine { get; set; }
        public object Tag { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public BaseLayoutItemOptionsToolTip OptionsToolTip { get; } = new BaseLayoutItemOptionsToolTip();
        public bool IsHidden { get; private set; }
        public LayoutVisibility Visibility { get => m_Visibility; set { m_Visibility = value; Owner?.Arrange(); } }
        internal bool Shown => !IsHidden && (m_Visibility == LayoutVisibility.Always || m_Visibility == LayoutVisibility.OnlyInRuntime);
        internal virtual LayoutControl Owner => Parent?.Owner;
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>Takes the item out of view (it stays in its group and comes back with RestoreFromCustomization).</summary>
        public void HideToCustomization() { IsHidden = true; Owner?.Arrange(); }
        public void RestoreFromCustomization() { IsHidden = false; Owner?.Arrange(); }
        public void RestoreFromCustomization(BaseLayoutItem baseItem) => RestoreFromCustomization();
        public void RestoreFromCustomization(BaseLayoutItem baseItem, InsertType insertType) => RestoreFromCustomization();
        internal virtual void Arrange(Rectangle r, HashSet<Control> shown) { Bounds = r; }
        internal virtual void Paint(Graphics g, Font font) { }
    }

    public class LayoutControlItem : BaseLayoutItem, ISupportInitialize
    {
        Control m_Control;
        public LayoutControlItem() { }
        public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; layoutControl?.Root.AddItem(this); }
        public Control Control
        {
            get => m_Control;
            set { m_Control = value; var o = Owner; if (o != null && value != null && value.Parent != o) o.Controls.Add(value); o?.Arrange(); }
        }
        public ContentAlignment ControlAlignment { get; set; }
        public LayoutControlItemOptionsTextToControlDistance OptionsItemText => OptionsText;
        internal readonly LayoutControlItemOptionsTextToControlDistance OptionsText = new LayoutControlItemOptionsTextToControlDistance();
        public bool ContentVisible { get; set; } = true;
        public ImageOptions ImageOptions { get; } = new ImageOptions();

        int CaptionWidth(Font font) => !TextVisible || string.IsNullOrEmpty(Text) ? 0 : (TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, font).Width) + Math.Max(OptionsText.TextToControlDistance, 4);
        internal override void Arrange(Rectangle r, HashSet<Control> shown)
        {
            base.Arrange(r, shown);
            if (m_Control == null) return;
            var o = Owner;
            if (o != null && m_Control.Parent != o) o.Controls.Add(m_Control);
            int cw = CaptionWidth(m_Control.Font);
            bool top = TextLocation == Locations.Top && cw > 0;
            int th = top ? TextRenderer.MeasureText(Text, m_Control.Font).Height + 2 : 0;
            var cr = top ? new Rectangle(r.X + 2, r.Y + th, r.Width - 4, r.Height - th - 2) : new Rectangle(r.X + 2 + cw, r.Y + 2, r.Width - 4 - cw, r.Height - 4);
            m_Control.Bounds = cr;
            m_Control.Visible = ContentVisible;
            shown.Add(m_Control);
        }
        internal override void Paint(Graphics g, Font font)
        {
            if (!TextVisible || string.IsNullOrEmpty(Text) || Bounds.Width <= 0) return;
            var f = AppearanceItemCaption.Font ?? font;
            var c = AppearanceItemCaption.ForeColor.IsEmpty ? SystemColors.ControlText : AppearanceItemCaption.ForeColor;
            var tr = TextLocation == Locations.Top ? new Rectangle(Bounds.X + 2, Bounds.Y, Bounds.Width, 20) : new Rectangle(Bounds.X + 2, Bounds.Y, CaptionWidth(f), Bounds.Height);
            TextRenderer.DrawText(g, Text, f, tr, c, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class EmptySpaceItem : BaseLayoutItem, ISupportInitialize { public EmptySpaceItem() { TextVisible = false; } }
    public class SimpleSeparator : BaseLayoutItem, ISupportInitialize { }
    public class SimpleLabelItem : LayoutControlItem { }
    public class SplitterItem : BaseLayoutItem, ISupportInitialize { public SplitterItem() { TextVisible = false; } public bool IsVertical { get; set; } }

    public class LayoutGroup : BaseLayoutItem, ISupportInitialize
    {
        internal LayoutControl m_Owner;
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool Expanded { get; set; } = true;
        public bool ExpandButtonVisible { get; set; }
        public GroupStyle GroupStyle { get; set; }
        public LayoutMode LayoutMode { get; set; }
        public AppearanceObject AppearanceGroup { get; } = new AppearanceObject();
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        public ImageOptions CaptionImageOptions { get; } = new ImageOptions();
        public int ItemCount => Items.Count;
        bool m_Enabled = true;
        /// <summary>Enables or disables the controls of every item in the group.</summary>
        public bool Enabled { get => m_Enabled; set { m_Enabled = value; foreach (var i in AllItems().OfType<LayoutControlItem>()) if (i.Control != null) i.Control.Enabled = value; } }
        internal override LayoutControl Owner => m_Owner ?? Parent?.Owner;
        internal IEnumerable<BaseLayoutItem> AllItems() { foreach (var i in Items) { yield return i; if (i is LayoutGroup g) foreach (var x in g.AllItems()) yield return x; } }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Name = text, Text = text };
            AddItem(item);
            item.Control = control;
            return item;
        }
        public LayoutControlItem AddItem() => (LayoutControlItem)AddItem(new LayoutControlItem());
        public BaseLayoutItem AddItem(BaseLayoutItem item) { Items.Add(item); return item; }
        public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType insertType) => AddItem(item);
        public LayoutControlGroup AddGroup(string text) { var g = new LayoutControlGroup { Name = text, Text = text }; Items.Add(g); return g; }
        public LayoutControlGroup AddGroup() => AddGroup(null);
        public void Remove(BaseLayoutItem item) { Items.Remove(item); Owner?.Arrange(); }
        public void Clear() { Items.Clear(); Owner?.Arrange(); }
        public void BeginUpdate() => Owner?.BeginUpdate();
        public void EndUpdate() => Owner?.EndUpdate();

        bool Framed => GroupBordersVisible && TextVisible;
        internal Rectangle Client(Rectangle r) => !GroupBordersVisible ? r : TextVisible ? new Rectangle(r.X + 2, r.Y + 33, r.Width - 4, r.Height - 35) : new Rectangle(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 4);
        Size DesignClient => Client(new Rectangle(Point.Empty, Size)).Size;

        internal void ArrangeChildren(HashSet<Control> shown) => Arrange(Bounds, shown);
        /// <summary>Designed items keep their place scaled to the group; items added without a size share the rest downwards.</summary>
        internal override void Arrange(Rectangle r, HashSet<Control> shown)
        {
            base.Arrange(r, shown);
            var c = Client(r);
            var vis = Items.Where(i => i.Shown).ToList();
            var placed = vis.Where(i => !i.Size.IsEmpty).ToList();
            var auto = vis.Where(i => i.Size.IsEmpty).ToList();
            var ds = DesignClient;
            if (ds.Width <= 0 || ds.Height <= 0)
            {
                int w = Math.Max(1, placed.Select(i => i.Location.X + i.Size.Width).DefaultIfEmpty(1).Max()), h = Math.Max(1, placed.Select(i => i.Location.Y + i.Size.Height).DefaultIfEmpty(1).Max());
                ds = new Size(w, h);
            }
            double sx = c.Width / (double)ds.Width, sy = c.Height / (double)ds.Height;
            int bottom = c.Y;
            foreach (var i in placed)
            {
                var ir = Rectangle.FromLTRB(c.X + (int)(i.Location.X * sx), c.Y + (int)(i.Location.Y * sy), c.X + (int)((i.Location.X + i.Size.Width) * sx), c.Y + (int)((i.Location.Y + i.Size.Height) * sy));
                i.Arrange(ir, shown);
                bottom = Math.Max(bottom, ir.Bottom);
            }
            if (auto.Count > 0)
            {
                if (placed.Count == 0) bottom = c.Y;
                int h = Math.Max(0, c.Bottom - bottom) / auto.Count;
                foreach (var i in auto) { i.Arrange(new Rectangle(c.X, bottom, c.Width, h), shown); bottom += h; }
            }
        }
        internal override void Paint(Graphics g, Font font)
        {
            if (Bounds.Width <= 0 || Bounds.Height <= 0) return;
            if (GroupBordersVisible)
            {
                using (var p = new Pen(SystemColors.ControlDark)) g.DrawRectangle(p, Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
                if (Framed)
                {
                    var head = new Rectangle(Bounds.X + 1, Bounds.Y + 1, Bounds.Width - 2, 30);
                    using (var b = new SolidBrush(AppearanceGroup.BackColor.IsEmpty ? SystemColors.ControlLight : AppearanceGroup.BackColor)) g.FillRectangle(b, head);
                    var f = AppearanceGroup.Font ?? font;
                    TextRenderer.DrawText(g, Text, f, new Rectangle(head.X + 6, head.Y, head.Width - 8, head.Height), AppearanceGroup.ForeColor.IsEmpty ? SystemColors.ControlText : AppearanceGroup.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            foreach (var i in Items.Where(x => x.Shown)) i.Paint(g, font);
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
    }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        readonly LayoutGroup m_Group;
        internal LayoutGroupItemCollection(LayoutGroup group) { m_Group = group; }
        public new void Add(BaseLayoutItem item)
        {
            item.Parent?.Items.Remove(item);
            item.Parent = m_Group;
            base.Add(item);
            var o = m_Group.Owner;
            if (item is LayoutControlItem li && li.Control != null && o != null && li.Control.Parent != o) o.Controls.Add(li.Control);
            o?.Arrange();
        }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        public BaseLayoutItem FindByName(string name) => this.FirstOrDefault(i => i.Name == name);
    }

    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class OptionsView { public bool UseDefaultDragAndDropRendering { get; set; } public bool AlwaysScrollActiveControlIntoView { get; set; } }
    public class OptionsFocus { public bool EnableAutoTabOrder { get; set; } }
    public class OptionsItemText { public int TextToControlDistance { get; set; } public TextAlignModeGroup TextAlignMode { get; set; } }
    public class LayoutControlItemOptionsTextToControlDistance { public int TextToControlDistance { get; set; } }
    public class BaseLayoutItemOptionsToolTip { public string ToolTip { get; set; } }
    public class ImageOptions { public Image Image { get; set; } public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; } }
    public class LayoutAppearanceCollection { public AppearanceObject Control { get; } = new AppearanceObject(); public AppearanceObject ControlFocused { get; } = new AppearanceObject(); }
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum GroupStyle { Inherited, Title, Card, Light, Standard }
    public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AutoSize, CustomSize, AlignWithChildren }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int All { get => Left; set { Left = Right = Top = Bottom = value; } }
    }
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
    public enum InsertType { Left, Right, Top, Bottom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum LayoutMode { Regular, Flow, Table }
}
