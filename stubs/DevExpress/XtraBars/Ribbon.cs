// Stand-in for DevExpress.XtraBars.Ribbon written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }
    public enum ShowPageHeadersMode { Default, Hide }

    public delegate void RibbonPageChangingEventHandler(object sender, RibbonPageChangingEventArgs e);

    public class RibbonPageChangingEventArgs : CancelEventArgs
    {
        public RibbonPageChangingEventArgs(RibbonPage page) { Page = page; }
        public RibbonPage Page { get; }
    }

    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
    }

    public class RibbonPageGroup : Component
    {
        string m_Text = "";
        bool m_Visible = true;
        public RibbonPageGroup() { ItemLinks.Changed += () => Page?.Ribbon?.RefreshRibbon(); }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public string Text { get => m_Text; set { m_Text = value; Page?.Ribbon?.RefreshRibbon(); } }
        public bool Visible { get => m_Visible; set { m_Visible = value; Page?.Ribbon?.RefreshRibbon(); } }
        internal RibbonPage Page;
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        readonly RibbonPage m_Page;
        internal RibbonPageGroupCollection(RibbonPage page) { m_Page = page; }
        public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
        protected override void InsertItem(int index, RibbonPageGroup item) { item.Page = m_Page; base.InsertItem(index, item); m_Page.Ribbon?.RefreshRibbon(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_Page.Ribbon?.RefreshRibbon(); }
        protected override void ClearItems() { base.ClearItems(); m_Page.Ribbon?.RefreshRibbon(); }
    }

    public class RibbonPage : Component
    {
        string m_Text = "";
        bool m_Visible = true;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; }
        public string Text { get => m_Text; set { m_Text = value; Ribbon?.RefreshRibbon(); } }
        public bool Visible { get => m_Visible; set { m_Visible = value; Ribbon?.RefreshRibbon(); } }
        public RibbonControl Ribbon { get; internal set; }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        readonly RibbonControl m_Ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { m_Ribbon = ribbon; }
        public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
        protected override void InsertItem(int index, RibbonPage item) { item.Ribbon = m_Ribbon; base.InsertItem(index, item); m_Ribbon.RefreshRibbon(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); m_Ribbon.RefreshRibbon(); }
        protected override void ClearItems() { base.ClearItems(); m_Ribbon.RefreshRibbon(); }
    }

    public class RibbonEmptyAreaImageOptions { public Padding ImagePadding { get; set; } }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonExpandCollapseItem : BarButtonItem { }

    public class RibbonViewInfo
    {
        internal RibbonViewInfo(RibbonControl r) { m_Ribbon = r; }
        readonly RibbonControl m_Ribbon;
        public RibbonApplicationButtonInfo ApplicationButton => new RibbonApplicationButtonInfo(m_Ribbon.AppButtonBounds);
    }

    public class RibbonApplicationButtonInfo
    {
        internal RibbonApplicationButtonInfo(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; }
    }

    /// <summary>
    /// The ribbon: a header strip (application button, one tab per visible page, caption and header items)
    /// over a strip with the item links of the selected page's groups.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly ToolStrip m_Header = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden };
        readonly ToolStrip m_Body = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
        readonly ToolStripDropDownButton m_AppButton = new ToolStripDropDownButton("\u2261") { ShowDropDownArrow = false };
        RibbonPage m_SelectedPage;
        bool m_Init;
        int m_Height = 80;

        public RibbonControl()
        {
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Controls.Add(m_Body);
            Controls.Add(m_Header);
            m_AppButton.DropDownItems.Add(new ToolStripSeparator());
            m_AppButton.DropDownOpening += (s, e) => ApplicationButtonDropDownControl?.Fill(m_AppButton.DropDownItems);
            CaptionBarItemLinks.Changed += RefreshRibbon;
            PageHeaderItemLinks.Changed += RefreshRibbon;
            Items.Add(ExpandCollapseItem);
            ViewInfo = new RibbonViewInfo(this);
            Height = 110;
        }

        public event RibbonPageChangingEventHandler SelectedPageChanging;
        public event EventHandler SelectedPageChanged;
        public RibbonPageCollection Pages { get; }
        public BarItems Items { get; } = new BarItems();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public BarItemLinkCollection CaptionBarItemLinks { get; } = new BarItemLinkCollection();
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        public RibbonEmptyAreaImageOptions EmptyAreaImageOptions { get; } = new RibbonEmptyAreaImageOptions();
        /// <summary>
        /// This stub draws no quick access toolbar, so Toolbar, ToolbarLocation and
        /// ShowToolbarCustomizeItem are only stored; DevExpress shows that toolbar unless its
        /// location is Hidden.
        /// </summary>
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonViewInfo ViewInfo { get; }
        public PopupMenu ApplicationButtonDropDownControl { get; set; }
        public int MaxItemId { get; set; }
        public int OptionsMenuMinWidth { get; set; }
        /// <summary>
        /// AllowMinimizeRibbon is only stored: the ribbon cannot be collapsed, and its height
        /// always follows FitHeight, whereas DevExpress lets the user minimize the ribbon to its
        /// page headers.
        /// </summary>
        public bool AllowMinimizeRibbon { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public DefaultBoolean ShowMoreCommandsButton { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public DefaultBoolean ShowApplicationButton { get => m_ShowAppButton; set { m_ShowAppButton = value; RefreshRibbon(); } }
        DefaultBoolean m_ShowAppButton;
        internal Rectangle AppButtonBounds => m_AppButton.Bounds;

        public RibbonPage SelectedPage
        {
            get => m_SelectedPage;
            set
            {
                if (m_SelectedPage == value) return;
                var e = new RibbonPageChangingEventArgs(value);
                SelectedPageChanging?.Invoke(this, e);
                if (e.Cancel) return;
                m_SelectedPage = value;
                RefreshRibbon();
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { m_Init = true; }
        public void EndInit() { m_Init = false; RefreshRibbon(); }

        /// <summary>Rebuilds both strips from the pages, groups and links.</summary>
        internal void RefreshRibbon()
        {
            if (m_Init) return;
            if (m_SelectedPage == null || !Pages.Contains(m_SelectedPage) || !m_SelectedPage.Visible)
            {
                // the first visible page is taken silently when none was chosen yet
                foreach (var p in Pages)
                    if (p.Visible) { if (m_SelectedPage == null) m_SelectedPage = p; else { SelectedPage = p; return; } break; }
            }
            foreach (ToolStripItem old in m_Header.Items) (old.Tag as BarItem)?.Unlink(old);
            m_Header.Items.Clear();
            m_AppButton.Available = ShowApplicationButton != DefaultBoolean.False && ApplicationButtonDropDownControl != null;
            m_Header.Items.Add(m_AppButton);
            if (ShowPageHeadersMode != ShowPageHeadersMode.Hide)
                foreach (var p in Pages)
                {
                    if (!p.Visible) continue;
                    var page = p;
                    var tab = new ToolStripButton(p.Text) { Checked = p == m_SelectedPage };
                    tab.Click += (s, e) => BeginInvoke((Action)(() => SelectedPage = page)); // not inside the strip's own click
                    m_Header.Items.Add(tab);
                }
            var right = new List<ToolStripItem>();
            foreach (var l in PageHeaderItemLinks) right.Add(l.Item.CreateLink(false));
            foreach (var l in CaptionBarItemLinks) right.Add(l.Item.CreateLink(false));
            right.Reverse();
            foreach (var t in right) { t.Alignment = ToolStripItemAlignment.Right; m_Header.Items.Add(t); }

            var body = new BarItemLinkCollection();
            if (m_SelectedPage != null)
                foreach (var g in m_SelectedPage.Groups)
                {
                    if (!g.Visible) continue;
                    bool first = true;
                    // Groups are not drawn as framed boxes, and their Text is never shown even
                    // though setting it rebuilds the ribbon. The first link of each visible group
                    // is given BeginGroup, so Fill puts a separator before it unless it is the
                    // first item of the body strip. DevExpress instead frames each group and shows
                    // its caption.
                    foreach (var l in g.ItemLinks) { body.Add(l.Item, first || l.BeginGroup); first = false; }
                }
            body.Fill(m_Body.Items, false);
            foreach (ToolStripItem t in m_Body.Items) t.Padding = new Padding(4, 3, 4, 3);
            FitHeight();
        }

        /// <summary>The height follows the strips (the body wraps its items into rows), not the designer.</summary>
        void FitHeight()
        {
            if (m_Init) return;
            m_Header.Font = m_Body.Font = Font; // tabs and items take the ribbon's (the form's) font, not the menu font
            m_Header.Height = StripHeight(m_Header, int.MaxValue);
            m_Height = m_Header.Height + StripHeight(m_Body, Math.Max(Width, 100));
            if (Height != m_Height) { base.SetBoundsCore(Left, Top, Width, m_Height, BoundsSpecified.Height); Parent?.PerformLayout(); }
            m_Body.PerformLayout();
        }

        static int StripHeight(ToolStrip strip, int width)
        {
            int x = 0, row = 0, height = 0;
            foreach (ToolStripItem t in strip.Items)
            {
                if (!t.Available) continue;
                var size = t.GetPreferredSize(Size.Empty) + t.Margin.Size;
                if (x + size.Width > width && x > 0) { height += row; x = 0; row = 0; }
                x += size.Width;
                row = Math.Max(row, size.Height);
            }
            return height + Math.Max(row, 20) + strip.Padding.Vertical + 2;
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); FitHeight(); }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, m_Height, specified);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Internal
{
    public class RepositoryItemRibbonSearchEdit : RepositoryItemButtonEdit
    {
        public bool AllowFocused { get; set; }
    }
}
