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
        /// <summary>
        /// AllowCustomization only stores the value in this stub; in DevExpress it lets the user
        /// open the customization form and rearrange the layout at run time.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public List<BaseLayoutItem> HiddenItems { get; } = new List<BaseLayoutItem>();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public void BeginInit() => m_Update++;
        public void EndInit() { m_Update = Math.Max(0, m_Update - 1); Arrange(); }
        public void BeginUpdate() => m_Update++;
        public void EndUpdate() { m_Update = Math.Max(0, m_Update - 1); Arrange(); }

        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); Arrange(); }

        /// <summary>Places every item of the tree and hides the controls of items not shown.</summary>
        internal void Arrange()
        {
            if (m_Update > 0 || m_Root == null) return;
            var shown = new HashSet<Control>();
            m_Root.Arrange(ClientRectangle, shown);
            foreach (var item in m_Root.AllItems().Concat(HiddenItems).OfType<LayoutControlItem>())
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
        internal Rectangle Bounds;
        internal bool IsHidden;
        public LayoutGroup Parent { get; internal set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        /// <summary>
        /// Padding is stored but never read by Arrange here; in DevExpress it sets the space
        /// between the item's border and its control.
        /// </summary>
        public Utils.Padding Padding { get; set; }
        public bool AllowHotTrack { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        internal virtual LayoutControl Owner => Parent?.Owner;
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>Takes the item out of view; it stays in its group and comes back with RestoreFromCustomization.</summary>
        public void HideToCustomization() { IsHidden = true; Owner?.Arrange(); }
        public void RestoreFromCustomization() { IsHidden = false; Owner?.Arrange(); }
        public void RestoreFromCustomization(BaseLayoutItem baseItem) => RestoreFromCustomization();
        /// <summary>
        /// The base item and insert type are ignored, so the item comes back at its old place; in
        /// DevExpress they place the restored item beside the base item on the given side.
        /// </summary>
        public void RestoreFromCustomization(BaseLayoutItem baseItem, InsertType insertType) => RestoreFromCustomization();
        internal virtual void Arrange(Rectangle r, HashSet<Control> shown) { Bounds = r; }
        internal virtual void Paint(Graphics g, Font font) { }
    }

    /// <summary>Shows one control, with its caption (Text) on the left when TextVisible.</summary>
    public class LayoutControlItem : BaseLayoutItem, ISupportInitialize
    {
        Control m_Control;
        public Control Control
        {
            get => m_Control;
            set { m_Control = value; var o = Owner; if (o != null && value != null && value.Parent != o) o.Controls.Add(value); o?.Arrange(); }
        }
        public ContentAlignment ControlAlignment { get; set; }

        int CaptionWidth(Font font) => !TextVisible || string.IsNullOrEmpty(Text) ? 0 : (TextSize.Width > 0 ? TextSize.Width : TextRenderer.MeasureText(Text, font).Width) + (Parent?.OptionsItemText.TextToControlDistance ?? 4);
        internal override void Arrange(Rectangle r, HashSet<Control> shown)
        {
            base.Arrange(r, shown);
            if (m_Control == null) return;
            var o = Owner;
            if (o != null && m_Control.Parent != o) o.Controls.Add(m_Control);
            int cw = CaptionWidth(m_Control.Font);
            // a button keeps at least its preferred height, so that its caption shows
            int h = Math.Max(r.Height - 4, m_Control is DevExpress.XtraEditors.SimpleButton ? m_Control.GetPreferredSize(Size.Empty).Height : 0);
            m_Control.Bounds = new Rectangle(r.X + 2 + cw, r.Y + 2, Math.Max(0, r.Width - 4 - cw), h);
            m_Control.Visible = true;
            shown.Add(m_Control);
        }
        internal override void Paint(Graphics g, Font font)
        {
            if (CaptionWidth(font) == 0 || Bounds.Width <= 0) return;
            TextRenderer.DrawText(g, Text, font, new Rectangle(Bounds.X + 2, Bounds.Y, CaptionWidth(font), Bounds.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class EmptySpaceItem : BaseLayoutItem, ISupportInitialize { public EmptySpaceItem() { TextVisible = false; } }
    public class SplitterItem : BaseLayoutItem, ISupportInitialize { public SplitterItem() { TextVisible = false; } }

    /// <summary>A group of items, framed with its caption when GroupBordersVisible and TextVisible.</summary>
    public class LayoutGroup : BaseLayoutItem, ISupportInitialize
    {
        internal LayoutControl m_Owner;
        bool m_Enabled = true;
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        /// <summary>Enables or disables the controls of every item in the group.</summary>
        public bool Enabled { get => m_Enabled; set { m_Enabled = value; foreach (var i in AllItems().OfType<LayoutControlItem>()) if (i.Control != null) i.Control.Enabled = value; } }
        internal override LayoutControl Owner => m_Owner ?? Parent?.Owner;
        internal IEnumerable<BaseLayoutItem> AllItems() { foreach (var i in Items) { yield return i; if (i is LayoutGroup g) foreach (var x in g.AllItems()) yield return x; } }

        /// <summary>Adds an item holding the control below the group's other items.</summary>
        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Name = text, Text = text };
            Items.Add(item);
            item.Control = control;
            return item;
        }

        /// <summary>Height of the caption band: 30 in the designer's units, a line of the owner's font with room at run time.</summary>
        int Head => (Owner?.Font ?? Control.DefaultFont).Height + 10;
        Rectangle Client(Rectangle r, int head) => !GroupBordersVisible ? r : TextVisible ? new Rectangle(r.X + 2, r.Y + head + 3, r.Width - 4, r.Height - head - 5) : new Rectangle(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 4);
        /// <summary>Designed items keep their place scaled to the group; items added without a size share the rest downwards.</summary>
        internal override void Arrange(Rectangle r, HashSet<Control> shown)
        {
            base.Arrange(r, shown);
            var c = Client(r, Head);
            var vis = Items.Where(i => !i.IsHidden).ToList();
            var placed = vis.Where(i => !i.Size.IsEmpty).ToList();
            var auto = vis.Where(i => i.Size.IsEmpty).ToList();
            var ds = Client(new Rectangle(Point.Empty, Size), 30).Size;
            if (ds.Width <= 0 || ds.Height <= 0)
                ds = new Size(Math.Max(1, placed.Select(i => i.Location.X + i.Size.Width).DefaultIfEmpty(1).Max()), Math.Max(1, placed.Select(i => i.Location.Y + i.Size.Height).DefaultIfEmpty(1).Max()));
            double sx = c.Width / (double)ds.Width, sy = c.Height / (double)ds.Height;
            int bottom = c.Y;
            foreach (var i in placed)
            {
                var ir = Rectangle.FromLTRB(c.X + (int)(i.Location.X * sx), c.Y + (int)(i.Location.Y * sy), c.X + (int)((i.Location.X + i.Size.Width) * sx), c.Y + (int)((i.Location.Y + i.Size.Height) * sy));
                i.Arrange(ir, shown);
                bottom = Math.Max(bottom, ir.Bottom);
            }
            if (auto.Count == 0) return;
            int h = Math.Max(0, c.Bottom - bottom) / auto.Count;
            foreach (var i in auto) { i.Arrange(new Rectangle(c.X, bottom, c.Width, h), shown); bottom += h; }
        }
        internal override void Paint(Graphics g, Font font)
        {
            if (Bounds.Width <= 0 || Bounds.Height <= 0) return;
            if (GroupBordersVisible)
            {
                g.DrawRectangle(SystemPens.ControlDark, Bounds.X, Bounds.Y, Bounds.Width - 1, Bounds.Height - 1);
                if (TextVisible)
                {
                    var head = new Rectangle(Bounds.X + 1, Bounds.Y + 1, Bounds.Width - 2, Head);
                    g.FillRectangle(SystemBrushes.ControlLight, head);
                    TextRenderer.DrawText(g, Text, font, new Rectangle(head.X + 6, head.Y, head.Width - 8, head.Height), SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                }
            }
            foreach (var i in Items.Where(x => !x.IsHidden)) i.Paint(g, font);
        }
    }

    public class LayoutControlGroup : LayoutGroup { }

    public class LayoutGroupItemCollection : List<BaseLayoutItem>
    {
        readonly LayoutGroup m_Group;
        internal LayoutGroupItemCollection(LayoutGroup group) { m_Group = group; }
        public new void Add(BaseLayoutItem item)
        {
            item.Parent = m_Group;
            base.Add(item);
            var o = m_Group.Owner;
            if (item is LayoutControlItem li && li.Control != null && o != null && li.Control.Parent != o) o.Controls.Add(li.Control);
            o?.Arrange();
        }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
    }

    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class OptionsItemText { public int TextToControlDistance { get; set; } = 4; }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
    public enum InsertType { Left, Right }
}
