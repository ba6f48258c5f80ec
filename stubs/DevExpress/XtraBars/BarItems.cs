// Stand-in for DevExpress.XtraBars items written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing }
    public enum BarDockStyle { None, Left, Top, Right, Bottom }
    public enum BarCanDockStyle { None, Bottom }
    public enum BarButtonStyle { Default, DropDown }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarItemImageOptions
    {
        public SvgImage SvgImage { get; set; }
    }

    /// <summary>A command; each place that links it shows it as a tool strip item that raises ItemClick.</summary>
    public class BarItem : Component
    {
        readonly List<ToolStripItem> m_Links = new List<ToolStripItem>();
        string m_Caption = "";
        bool m_Enabled = true;
        BarItemVisibility m_Visibility;

        public event ItemClickEventHandler ItemClick;
        public int Id { get; set; }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        /// <summary>
        /// The SvgImage set here is only stored: links show their caption and no image, whereas
        /// DevExpress draws the item's image on its links.
        /// </summary>
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public bool AllowRightClickInMenu { get; set; } = true;
        public string Caption { get => m_Caption; set { m_Caption = value ?? ""; Refresh(); } }
        public bool Enabled { get => m_Enabled; set { m_Enabled = value; Refresh(); } }
        public BarItemVisibility Visibility { get => m_Visibility; set { m_Visibility = value; Refresh(); } }
        internal IList<BarItem> Owner;

        internal ToolStripItem CreateLink(bool inMenu)
        {
            var t = NewLink(inMenu);
            t.Tag = this;
            m_Links.Add(t);
            Sync(t);
            return t;
        }

        internal void Unlink(ToolStripItem t) { m_Links.Remove(t); }

        protected virtual ToolStripItem NewLink(bool inMenu)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            t.Click += (s, e) => OnClick();
            return t;
        }

        protected virtual void Sync(ToolStripItem t)
        {
            t.Text = Caption;
            t.Enabled = Enabled;
            // OnlyInCustomizing hides the link just as Never does, because this stub has no
            // customization mode; in DevExpress such an item shows while the bars are being
            // customized.
            t.Available = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
        }

        protected void Refresh() { foreach (var t in m_Links.ToArray()) Sync(t); }

        protected internal virtual void OnClick() { PerformClick(); }

        /// <summary>Raises ItemClick; a disabled item does nothing, as in the real control.</summary>
        public void PerformClick() { if (Enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, null)); }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { manager?.Items.Add(this); Manager = manager; Caption = caption; }
        public BarButtonStyle ButtonStyle { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        protected override ToolStripItem NewLink(bool inMenu)
        {
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null) return base.NewLink(inMenu);
            var popup = DropDownControl;
            ToolStripDropDownItem t = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem()
                : ActAsDropDown ? new ToolStripDropDownButton() : (ToolStripDropDownItem)new ToolStripSplitButton();
            t.DropDownItems.Add(new ToolStripSeparator());
            t.DropDownOpening += (s, e) => popup.Fill(t.DropDownItems);
            if (t is ToolStripSplitButton sb) sb.ButtonClick += (s, e) => OnClick();
            return t;
        }
    }

    public class BarCheckItem : BarItem
    {
        bool m_Checked;
        public BarCheckItem() { }
        public event ItemClickEventHandler CheckedChanged;
        public int GroupIndex { get; set; }
        public bool BindableChecked { get => Checked; set => Checked = value; }
        public bool Checked
        {
            get => m_Checked;
            set
            {
                if (m_Checked == value) return;
                m_Checked = value;
                // checking one item of a group unchecks the others of that group
                if (value && GroupIndex != 0 && Owner != null)
                    foreach (var i in Owner)
                        if (i != this && i is BarCheckItem c && c.GroupIndex == GroupIndex) c.Checked = false;
                Refresh();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        protected override void Sync(ToolStripItem t)
        {
            base.Sync(t);
            if (t is ToolStripMenuItem m) m.Checked = Checked;
            else if (t is ToolStripButton b) b.Checked = Checked;
        }

        protected internal override void OnClick()
        {
            if (!(Checked && GroupIndex != 0)) Checked = !Checked;
            base.OnClick();
        }
    }

    public class BarSubItem : BarItem
    {
        public BarSubItem() { ItemLinks = new BarItemLinkCollection(); LinksPersistInfo = new LinksInfo(ItemLinks); }
        public BarSubItem(BarManager manager, string caption) : this() { manager?.Items.Add(this); Manager = manager; Caption = caption; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }
        public void AddItem(BarItem item) { ItemLinks.Add(item); }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }

        protected override ToolStripItem NewLink(bool inMenu)
        {
            ToolStripDropDownItem t = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            t.DropDownItems.Add(new ToolStripSeparator());
            t.DropDownOpening += (s, e) => ItemLinks.Fill(t.DropDownItems, true);
            return t;
        }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// Border is only stored: the link is a plain ToolStripLabel with no frame, whereas
        /// DevExpress draws the static item with the chosen border style.
        /// </summary>
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        protected override ToolStripItem NewLink(bool inMenu) => new ToolStripLabel();
    }

    /// <summary>An editor on a bar: a progress bar, a combo box or a text box after its repository item.</summary>
    public class BarEditItem : BarItem
    {
        object m_EditValue;
        public BarEditItem() { }
        public event EventHandler EditValueChanged;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        /// <summary>
        /// AutoFillWidth and AutoFillWidthInMenu are only stored: every editor link keeps the fixed
        /// EditWidth, whereas DevExpress stretches such an editor to fill the free width of its
        /// bar.
        /// </summary>
        public bool AutoFillWidth { get; set; }
        public DefaultBoolean AutoFillWidthInMenu { get; set; }
        public object EditValue
        {
            get => m_EditValue;
            set { if (Equals(m_EditValue, value)) return; m_EditValue = value; Refresh(); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override ToolStripItem NewLink(bool inMenu)
        {
            ToolStripItem t;
            if (Edit is RepositoryItemProgressBar)
                t = new ToolStripProgressBar();
            else if (Edit is RepositoryItemComboBox c)
            {
                var cb = new ToolStripComboBox();
                foreach (var i in c.Items) cb.Items.Add(i);
                cb.SelectedIndexChanged += (s, e) => EditValue = cb.SelectedItem;
                t = cb;
            }
            else
            {
                var tb = new ToolStripTextBox();
                tb.TextChanged += (s, e) => EditValue = tb.Text;
                t = tb;
            }
            t.AutoSize = false;
            t.Width = EditWidth;
            return t;
        }

        protected override void Sync(ToolStripItem t)
        {
            var text = t.Text;
            base.Sync(t);
            if (t is ToolStripProgressBar p)
            {
                int v = 0;
                try { v = Convert.ToInt32(m_EditValue); } catch (Exception) { }
                p.Value = Math.Max(p.Minimum, Math.Min(p.Maximum, v));
            }
            else if (t is ToolStripComboBox c) c.SelectedItem = m_EditValue;
            else t.Text = Convert.ToString(m_EditValue);
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    /// <summary>The designer's list of links: goes straight into ItemLinks.</summary>
    public class LinksInfo
    {
        readonly BarItemLinkCollection m_Links;
        internal LinksInfo(BarItemLinkCollection links) { m_Links = links; }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) m_Links.Add(i.Item, i.BeginGroup); }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event Action Changed;
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var l = new BarItemLink(item, beginGroup);
            Add(l);
            return l;
        }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }

        /// <summary>Replaces the items of a tool strip or menu with one item per link.</summary>
        internal void Fill(ToolStripItemCollection target, bool inMenu)
        {
            foreach (ToolStripItem old in target)
                (old.Tag as BarItem)?.Unlink(old);
            target.Clear();
            foreach (var l in this)
            {
                if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(l.Item.CreateLink(inMenu));
            }
        }
    }

    public class BarItems : List<BarItem>
    {
        internal BarItems() { }
        public new void Add(BarItem item) { item.Owner = this; base.Add(item); }
        public new void AddRange(IEnumerable<BarItem> items) { foreach (var i in items) Add(i); }
    }
}
