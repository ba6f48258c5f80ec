// Stand-in for DevExpress XtraDiagram written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Diagram.Core;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraDiagram.Adorners;
using DevExpress.XtraDiagram.ViewInfo;

namespace DevExpress.XtraDiagram
{
    /// <summary>
    /// A panel that draws its items (a shape's image, or a box with its text) at their place and size times
    /// the zoom factor; a click selects the item under the mouse, Ctrl+wheel zooms.
    /// </summary>
    public class DiagramControl : Panel, IDiagramControl, ISupportInitialize
    {
        readonly List<DiagramItem> m_Selection = new List<DiagramItem>();
        DiagramControlViewInfo m_ViewInfo;
        int m_Update;
        public DiagramControl()
        {
            DoubleBuffered = true; AutoScroll = true; BackColor = Color.White;
            Items = new DiagramItemCollection(this, null);
            OptionsView = new DiagramOptionsView(this);
        }
        public DiagramItemCollection Items { get; }
        public DiagramOptionsView OptionsView { get; }
        public DiagramOptionsBehavior OptionsBehavior { get; } = new DiagramOptionsBehavior();
        public DiagramOptionsProtection OptionsProtection { get; } = new DiagramOptionsProtection();
        public DiagramOptionsConnector OptionsConnector { get; } = new DiagramOptionsConnector();
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public DevExpress.XtraEditors.IStyleController StyleController { get; set; }
        public DiagramItem PrimarySelection => m_Selection.FirstOrDefault();
        public event EventHandler<DiagramSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<DiagramZoomFactorChangedEventArgs> ZoomFactorChanged;

        protected virtual DiagramControlViewInfo CreateViewInfo() => new DiagramControlViewInfo(this);
        internal DiagramControlViewInfo ViewInfo => m_ViewInfo ?? (m_ViewInfo = CreateViewInfo());
        IAdornerFactory IDiagramControl.CreateAdornerFactory() => new DiagramAdornerFactory(this);
        protected virtual void OnToolboxItemDoubleClick(object sender, DevExpress.XtraToolbox.ToolboxItemDoubleClickEventArgs e) { }

        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() => m_Update++;
        public void EndUpdate() { if (m_Update > 0) m_Update--; Changed(); }
        public bool IsMultipleSelection() => m_Selection.Count > 1;

        public void SelectItem(DiagramItem item) => SelectItem(item, ModifySelectionMode.ReplaceSelection);
        public void SelectItem(DiagramItem item, ModifySelectionMode mode)
        {
            if (mode == ModifySelectionMode.ReplaceSelection) m_Selection.Clear();
            if (item != null && !m_Selection.Contains(item)) m_Selection.Add(item);
            if (item != null && mode == ModifySelectionMode.ReplaceSelection) BringIntoView(item);
            SelectionDone();
        }
        public void ClearSelection() { if (m_Selection.Count == 0) return; m_Selection.Clear(); SelectionDone(); }
        void SelectionDone() { Invalidate(); SelectionChanged?.Invoke(this, new DiagramSelectionChangedEventArgs()); }

        /// <summary>Scrolls so that the diagram point shows at the given side of the view.</summary>
        public void ScrollToPoint(PointFloat point, HorzAlignment horz, VertAlignment vert)
        {
            float z = OptionsView.ZoomFactor;
            int x = (int)(point.X * z), y = (int)(point.Y * z);
            if (horz == HorzAlignment.Center) x -= ClientSize.Width / 2; else if (horz == HorzAlignment.Far) x -= ClientSize.Width;
            if (vert == VertAlignment.Center) y -= ClientSize.Height / 2; else if (vert == VertAlignment.Bottom) y -= ClientSize.Height;
            AutoScrollPosition = new Point(Math.Max(0, x), Math.Max(0, y));
            Invalidate();
        }
        void BringIntoView(DiagramItem item)
        {
            var r = Screen(item);
            if (!ClientRectangle.Contains(r)) ScrollToPoint(new PointFloat(item.X, item.Y), HorzAlignment.Near, VertAlignment.Top);
        }

        internal void ZoomChanged()
        {
            Changed();
            ZoomFactorChanged?.Invoke(this, new DiagramZoomFactorChangedEventArgs());
        }
        internal void Changed()
        {
            if (m_Update > 0) return;
            m_Selection.RemoveAll(i => !All().Contains(i));
            float z = OptionsView.ZoomFactor;
            var all = All().ToList();
            float w = all.Select(i => i.X + i.Width).DefaultIfEmpty(0).Max(), h = all.Select(i => i.Y + i.Height).DefaultIfEmpty(0).Max();
            AutoScrollMinSize = new Size((int)(w * z) + 10, (int)(h * z) + 10);
            Invalidate();
        }
        IEnumerable<DiagramItem> All()
        {
            foreach (var i in Items) { yield return i; if (i is DiagramContainer c) foreach (var x in c.Items) yield return x; }
        }
        Rectangle Screen(DiagramItem i)
        {
            float z = OptionsView.ZoomFactor;
            return new Rectangle((int)(i.X * z) + AutoScrollPosition.X, (int)(i.Y * z) + AutoScrollPosition.Y, (int)(i.Width * z), (int)(i.Height * z));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (OptionsBehavior.SelectionMode == DevExpress.Diagram.Core.SelectionMode.None) return;
            var hit = All().Reverse().FirstOrDefault(i => i.CanSelect && Screen(i).Contains(e.Location));
            bool add = (ModifierKeys & Keys.Control) != 0 && OptionsBehavior.SelectionMode != DevExpress.Diagram.Core.SelectionMode.Single;
            if (hit == null) { if (!add) ClearSelection(); return; }
            if (add) { if (!m_Selection.Remove(hit)) m_Selection.Add(hit); SelectionDone(); }
            else SelectItem(hit, ModifySelectionMode.ReplaceSelection);
        }
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) != 0) { OptionsView.ZoomFactor += e.Delta > 0 ? 0.1f : -0.1f; return; }
            base.OnMouseWheel(e);
        }
        protected override void OnScroll(ScrollEventArgs se) { base.OnScroll(se); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            foreach (var i in All()) i.Draw(g, Screen(i), Font, Enabled);
            if (m_Selection.Count == 0) return;
            var factory = ((IDiagramControl)this).CreateAdornerFactory();
            var cache = new GraphicsCache(g);
            foreach (var i in m_Selection)
            {
                var adorner = factory.CreateSelectionAdorner(new DefaultSelectionLayerHandler(), null) as DiagramSelectionAdorner;
                if (adorner == null) continue;
                adorner.Bounds = Screen(i);
                adorner.Draw(cache, ViewInfo);
            }
        }
        protected override void OnResize(EventArgs eventargs) { base.OnResize(eventargs); Invalidate(); }
    }

    /// <summary>Any item on the diagram: its place, size, text, look and what a person may do with it.</summary>
    public abstract class DiagramItem : Component
    {
        float m_X, m_Y, m_Width = 100, m_Height = 75;
        internal DiagramControl Diagram;
        internal DiagramContainer ParentItem;
        public float X { get => m_X; set { m_X = value; Changed(); } }
        public float Y { get => m_Y; set { m_Y = value; Changed(); } }
        public float Width { get => m_Width; set { m_Width = value; Changed(); } }
        public float Height { get => m_Height; set { m_Height = value; Changed(); } }
        public PointFloat Position { get => new PointFloat(m_X, m_Y); set { m_X = value.X; m_Y = value.Y; Changed(); } }
        public object Tag { get; set; }
        public Padding Padding { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool CanCopy { get; set; } = true;
        public bool CanDelete { get; set; } = true;
        public bool CanEdit { get; set; } = true;
        /// <summary>
        /// Of these flags only CanSelect has an effect here. No code in this stub lets items be
        /// dragged, resized, rotated, edited, copied or deleted, which the real DiagramControl
        /// allows while these flags are true.
        /// </summary>
        public bool CanMove { get; set; } = true;
        public bool CanResize { get; set; } = true;
        public bool CanRotate { get; set; } = true;
        public bool CanSelect { get; set; } = true;
        internal virtual void Changed() { ParentItem?.Arrange(); (Diagram ?? ParentItem?.Diagram)?.Changed(); }
        internal virtual void Draw(Graphics g, Rectangle r, Font font, bool enabled)
        {
            if (!Appearance.BackColor.IsEmpty) using (var b = new SolidBrush(Appearance.BackColor)) g.FillRectangle(b, r);
            var bc = Appearance.BorderColor.IsEmpty ? Color.Gray : Appearance.BorderColor;
            if (bc.A > 0) using (var p = new Pen(bc)) g.DrawRectangle(p, r);
        }
        internal static void DrawText(Graphics g, string text, Rectangle r, Font font, Color color)
        {
            if (string.IsNullOrEmpty(text)) return;
            TextRenderer.DrawText(g, text, font, r, color.IsEmpty ? Color.Black : color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }
    }

    /// <summary>A shape: the image of its ShapeDescription when it has one, else a box with its text.</summary>
    public class DiagramShape : DiagramItem
    {
        public DiagramShape() { }
        public ShapeDescription Shape { get; set; }
        public string Content { get; set; }
        internal override void Draw(Graphics g, Rectangle r, Font font, bool enabled)
        {
            var img = Shape?.Image;
            if (img != null) { g.DrawImage(img, r); return; }
            base.Draw(g, r, font, enabled);
            var fore = Appearance.ForeColor.IsEmpty ? (Appearance.BackColor.IsEmpty || Appearance.BackColor.GetBrightness() > 0.5f ? Color.Black : Color.White) : Appearance.ForeColor;
            DrawText(g, Content ?? Shape?.Caption, r, font, enabled ? fore : Color.Gray);
        }
    }

    /// <summary>A container whose items are drawn inside it.</summary>
    public class DiagramContainer : DiagramItem
    {
        public DiagramContainer() { Items = new DiagramItemCollection(null, this); }
        public DiagramItemCollection Items { get; }
        public ShapeDescription Shape { get; set; }
        internal virtual void Arrange() { }
        internal override void Changed() { Arrange(); base.Changed(); }
    }

    /// <summary>A container that lines its items up side by side (or one under another) inside its padding.</summary>
    public class DiagramList : DiagramContainer
    {
        public Orientation Orientation { get; set; } = Orientation.Vertical;
        internal override void Arrange()
        {
            float x = X + Padding.Left, y = Y + Padding.Top;
            foreach (var i in Items)
            {
                i.SetPlace(x, y);
                if (Orientation == Orientation.Horizontal) x += i.Width; else y += i.Height;
            }
        }
    }

    static class DiagramItemPlace
    {
        internal static void SetPlace(this DiagramItem i, float x, float y) { var p = i.ParentItem; i.ParentItem = null; var d = i.Diagram; i.Diagram = null; i.Position = new PointFloat(x, y); i.ParentItem = p; i.Diagram = d; }
    }

    public class DiagramItemCollection : IEnumerable<DiagramItem>
    {
        readonly List<DiagramItem> m_List = new List<DiagramItem>();
        readonly DiagramControl m_Diagram;
        readonly DiagramContainer m_Container;
        internal DiagramItemCollection(DiagramControl diagram, DiagramContainer container) { m_Diagram = diagram; m_Container = container; }
        public int Count => m_List.Count;
        public DiagramItem this[int index] => m_List[index];
        public void Add(DiagramItem item) { if (item == null) return; item.Diagram = m_Diagram; item.ParentItem = m_Container; m_List.Add(item); Changed(); }
        public void Clear() { m_List.Clear(); Changed(); }
        void Changed() { m_Container?.Arrange(); (m_Diagram ?? m_Container?.Diagram)?.Changed(); }
        public IEnumerator<DiagramItem> GetEnumerator() => m_List.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => m_List.GetEnumerator();
    }

    public class DiagramSelectionChangedEventArgs : EventArgs { }
    public class DiagramZoomFactorChangedEventArgs : EventArgs { }

    public class DiagramOptionsView
    {
        readonly DiagramControl m_Diagram;
        float m_Zoom = 1;
        internal DiagramOptionsView(DiagramControl diagram) { m_Diagram = diagram; }
        /// <summary>Kept within MinZoomFactor..MaxZoomFactor; a change redraws and raises ZoomFactorChanged.</summary>
        public float ZoomFactor
        {
            get => m_Zoom;
            set { float v = Math.Max(MinZoomFactor, Math.Min(MaxZoomFactor, value)); if (v <= 0 || v == m_Zoom) return; m_Zoom = v; m_Diagram.ZoomChanged(); }
        }
        public float MinZoomFactor { get; set; } = 0.1f;
        public float MaxZoomFactor { get; set; } = 10f;
        public float BringIntoViewMargin { get; set; }
        public CanvasSizeMode CanvasSizeMode { get; set; }
        public Padding PageMargin { get; set; }
        public SizeF PageSize { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
        public PropertiesPanelVisibility PropertiesPanelVisibility { get; set; }
        public Padding ScrollMargin { get; set; }
        /// <summary>
        /// ShowGrid, ShowRulers and ShowPageBreaks are only stored: OnPaint draws the items and the
        /// selection frames on a plain background, whereas DevExpress draws a grid, rulers and page
        /// breaks when these are set.
        /// </summary>
        public bool ShowGrid { get; set; }
        public bool ShowPageBreaks { get; set; }
        public bool ShowRulers { get; set; }
    }
    public class DiagramOptionsBehavior
    {
        /// <summary>
        /// AllowMiddleButtonDrag, ScrollMode, ShowQuickShapes and the snapping options are only
        /// stored. No middle-button panning, quick shapes or snapping happens in this stub.
        /// </summary>
        public bool AllowMiddleButtonDrag { get; set; }
        public bool EnableProportionalResizing { get; set; }
        public DiagramScrollMode ScrollMode { get; set; }
        public StencilCollection SelectedStencils { get; set; }
        public DevExpress.Diagram.Core.SelectionMode SelectionMode { get; set; } = DevExpress.Diagram.Core.SelectionMode.Extended;
        public bool ShowQuickShapes { get; set; }
        public bool SnapToGrid { get; set; }
        public bool SnapToItems { get; set; }
    }
    public class DiagramOptionsProtection
    {
        public bool AllowCopyItems { get; set; } = true;
        public bool AllowResizeItems { get; set; } = true;
        public bool IsReadOnly { get; set; }
    }
    public class DiagramOptionsConnector
    {
        public LineJumpPlacement LineJumpPlacement { get; set; }
        public object LineJumpStyle { get; set; }
    }

    /// <summary>Colours the diagram draws with.</summary>
    public class DiagramDefaultAppearances
    {
        public DiagramDefaultAppearances(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) { LookAndFeel = lookAndFeel; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
        /// <summary>
        /// Both colours are fixed here and LookAndFeel is never read, whereas DevExpress takes
        /// diagram colours from the current skin.
        /// </summary>
        public virtual Color GetInsertTargetBorderColor() => Color.RoyalBlue;
        internal Color GetSelectionBorderColor() => Color.RoyalBlue;
    }
}

namespace DevExpress.XtraDiagram.ViewInfo
{
    public class DiagramControlViewInfo
    {
        DevExpress.XtraDiagram.DiagramDefaultAppearances m_Appearances;
        public DiagramControlViewInfo(DevExpress.XtraDiagram.DiagramControl owner) { }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DevExpress.XtraDiagram.DiagramDefaultAppearances DefaultAppearances => m_Appearances ?? (m_Appearances = CreateDefaultAppearances());
        protected virtual DevExpress.XtraDiagram.DiagramDefaultAppearances CreateDefaultAppearances() => new DevExpress.XtraDiagram.DiagramDefaultAppearances(LookAndFeel);
        protected DevExpress.XtraDiagram.Base.RotationGripViewInfo GetRotationGrip() => new DevExpress.XtraDiagram.Base.RotationGripViewInfo();
    }
}

namespace DevExpress.XtraDiagram.Base
{
    public class RotationGripViewInfo { }
}

namespace DevExpress.XtraDiagram.Adorners
{
    public interface IAdornerController
    {
        IAdorner<ISelectionAdorner> Create(Func<IAdornerController, DiagramSelectionAdorner> create);
    }

    /// <summary>Makes the adorners (the selection frame) that the diagram draws over selected items.</summary>
    public class DiagramAdornerFactory : IAdornerFactory, IAdornerController
    {
        public DiagramAdornerFactory(DevExpress.XtraDiagram.DiagramControl diagram) { Diagram = diagram; }
        protected DevExpress.XtraDiagram.DiagramControl Diagram { get; }
        protected IAdornerController GetController() => this;
        protected DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo GetViewInfo() => Diagram.ViewInfo;
        IAdorner<ISelectionAdorner> IAdornerController.Create(Func<IAdornerController, DiagramSelectionAdorner> create) => create(this);
        IAdorner<ISelectionAdorner> IAdornerFactory.CreateSelectionAdorner(DefaultSelectionLayerHandler handler, double? selectionMargin) => new DiagramSelectionAdorner(handler, selectionMargin, Diagram.IsMultipleSelection(), this);
    }

    /// <summary>The frame around a selected item.</summary>
    public class DiagramSelectionAdorner : IAdorner<ISelectionAdorner>, ISelectionAdorner
    {
        public DiagramSelectionAdorner(DefaultSelectionLayerHandler layerHandler, double? margins, bool isMultiSelection, IAdornerController controller) { }
        public Rectangle Bounds { get; internal set; }
        public virtual void Draw(GraphicsCache cache, DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo viewInfo)
        {
            using (var p = new Pen(viewInfo.DefaultAppearances.GetSelectionBorderColor()) { DashStyle = DashStyle.Dash })
                cache.Graphics.DrawRectangle(p, Bounds.X - 2, Bounds.Y - 2, Bounds.Width + 3, Bounds.Height + 3);
        }
    }
}

namespace DevExpress.XtraDiagram.Paint
{
    public class DiagramSelectionAdornerObjectInfoArgs
    {
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle DisplayBounds { get; private set; }
        public void Initialize(DevExpress.XtraDiagram.ViewInfo.DiagramControlViewInfo viewInfo, DevExpress.XtraDiagram.DiagramDefaultAppearances appearances, DevExpress.XtraDiagram.Adorners.DiagramSelectionAdorner adorner)
        {
            DisplayBounds = adorner.Bounds;
        }
    }
}

namespace DevExpress.XtraToolbox
{
    public class ToolboxItemDoubleClickEventArgs : EventArgs { }
}

namespace DevExpress.XtraDiagram.Ribbon
{
    /// <summary>Puts the diagram's commands on a ribbon (the program shows none).</summary>
    public class DiagramRibbonController { }
}
