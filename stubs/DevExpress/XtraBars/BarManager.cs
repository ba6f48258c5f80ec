// Stand-in for DevExpress.XtraBars bars, bar manager and popup menu written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; }
        /// <summary>
        /// DrawDragBorder is only stored: a plain ToolStrip keeps its grip whatever the value,
        /// whereas DevExpress draws no drag border when it is false.
        /// </summary>
        public bool DrawDragBorder { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A tool bar: a tool strip (a status strip for the status bar) put on the dock control of its side.</summary>
    public class Bar
    {
        ToolStrip m_Strip;
        public Bar() { ItemLinks = new BarItemLinkCollection(); LinksPersistInfo = new LinksInfo(ItemLinks); ItemLinks.Changed += Rebuild; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; }
        /// <summary>
        /// DockCol and DockRow are only stored: Build adds the bars to their side in the order of
        /// Bars, whereas DevExpress places them by column and row.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public DefaultBoolean HideWhenMerging { get; set; }
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; }

        internal ToolStrip Strip(bool status)
        {
            if (m_Strip == null)
            {
                m_Strip = status ? new StatusStrip { SizingGrip = OptionsBar.DrawSizeGrip } : new ToolStrip();
                m_Strip.Dock = DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : System.Windows.Forms.DockStyle.Top;
                Rebuild();
            }
            return m_Strip;
        }

        void Rebuild()
        {
            if (m_Strip == null) return;
            ItemLinks.Fill(m_Strip.Items, false);
        }
    }

    public class BarDockControl : Panel
    {
        public BarManager Manager { get; set; }
    }

    public class Bars : List<Bar>
    {
        public new void AddRange(IEnumerable<Bar> bars) { base.AddRange(bars); }
    }

    /// <summary>Holds bars and items of a form; puts each bar on the form when it is set up.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control m_Form;
        public BarManager() { }
        public BarManager(IContainer container) { container?.Add(this); }
        public Bars Bars { get; } = new Bars();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public BarItems Items { get; } = new BarItems();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public Control Form { get => m_Form; set { m_Form = value; if (!m_Init) Build(); } }
        bool m_Init;
        public void BeginInit() { m_Init = true; }
        public void EndInit() { m_Init = false; Build(); }

        void Build()
        {
            if (m_Form == null) return;
            foreach (var bar in Bars)
            {
                var strip = bar.Strip(bar == StatusBar);
                if (strip.Parent != null) continue;
                var dock = DockControls.Find(d => d.Dock == strip.Dock);
                if (dock == null) { m_Form.Controls.Add(strip); continue; }
                dock.Controls.Add(strip);
                if (strip.Dock == DockStyle.Top || strip.Dock == DockStyle.Bottom) dock.Height = strip.PreferredSize.Height;
                else dock.Width = strip.PreferredSize.Width;
            }
        }
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        readonly ContextMenuStrip m_Menu = new ContextMenuStrip();
        public PopupMenu() { }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public BarManager Manager { get; set; }
        public Ribbon.RibbonControl Ribbon { get; set; }
        public string Name { get; set; }
        public void AddItems(BarItem[] items) { ItemLinks.AddRange(items); }
        public void BeginInit() { }
        public void EndInit() { }

        internal void Fill(ToolStripItemCollection target) { ItemLinks.Fill(target, true); }

        public void ShowPopup(Point screenPoint)
        {
            Fill(m_Menu.Items);
            m_Menu.Show(screenPoint);
        }
        /// <summary>
        /// The manager argument is ignored in this stub; the menu always shows from its own
        /// ContextMenuStrip.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPoint) { ShowPopup(screenPoint); }
    }
}

namespace DevExpress.XtraBars.ToolbarForm
{
    public class ToolbarFormManager : BarManager
    {
        public ToolbarFormManager(System.ComponentModel.IContainer container) : base(container) { }
    }
}
