// Stand-in for DevExpress.Utils written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum ToolTipAnchor { Default }
    public enum Trimming { Default, None }
    public enum FormatType { None, Numeric }
    public enum SvgImageColorizationMode { Default, None, Full }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    /// <summary>Look only: colours and font kept for the control that shows them.</summary>
    public class AppearanceObject
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color ForeColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public class ToolTipController : Component
    {
        public ToolTipController(IContainer container) { container?.Add(this); }
    }

    /// <summary>Named SVG images of a form.</summary>
    /// <summary>Named SVG images of a form, in the order added (an image index is the position).</summary>
    public class SvgImageCollection : Component, ISupportInitialize
    {
        readonly List<string> m_Names = new List<string>();
        readonly List<Svg.SvgImage> m_Images = new List<Svg.SvgImage>();
        public SvgImageCollection(IContainer container) { container?.Add(this); }
        public void Add(string name, Svg.SvgImage image) { m_Names.Add(name); m_Images.Add(image); }
        /// <summary>An image of the built-in library, named by its uri: kept by name only.</summary>
        public void Add(string name, string uri) { Add(name, (Svg.SvgImage)null); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A hint panel, hidden until shown at a screen point; a click on it or elsewhere in its form hides it.</summary>
    public class FlyoutPanel : Panel, ISupportInitialize, IMessageFilter
    {
        public FlyoutPanel() { Visible = false; BorderStyle = BorderStyle.FixedSingle; ControlAdded += (s, e) => e.Control.Click += (s2, e2) => HidePopup(); }
        public Control OwnerControl { get; set; }
        public void ShowBeakForm(Point screenPoint, bool immediate, Control owner, Point offset)
        {
            if (Parent == null && owner != null) owner.Controls.Add(this);
            if (Parent != null) { var p = Parent.PointToClient(new Point(screenPoint.X + offset.X - Width / 2, screenPoint.Y + offset.Y)); Location = new Point(Math.Max(0, p.X), Math.Max(0, p.Y)); }
            ShowPopup();
        }
        public void ShowPopup() { Visible = true; BringToFront(); Application.AddMessageFilter(this); }
        public void HidePopup() { Visible = false; Application.RemoveMessageFilter(this); }
        /// <summary>A mouse press (left, right, middle button; title bar) elsewhere in the panel's form closes it, as the real beak form closes on a click outside it.</summary>
        public bool PreFilterMessage(ref Message m)
        {
            var c = m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0x207 || m.Msg == 0xA1 ? Control.FromHandle(m.HWnd) : null;
            if (c != null && c != this && !Contains(c) && c.FindForm() == FindForm()) HidePopup();
            return false;
        }
        protected override void OnClick(EventArgs e) { base.OnClick(e); HidePopup(); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class FlyoutPanelControl : Panel, ISupportInitialize
    {
        public FlyoutPanel FlyoutPanel { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image: its bytes, read from a stream (a .resx entry makes it so).</summary>
    public class SvgImage
    {
        public SvgImage(Stream stream)
        {
            using (var ms = new MemoryStream()) { stream.CopyTo(ms); Bytes = ms.ToArray(); }
        }
        public byte[] Bytes { get; }
        public static implicit operator SvgImage(byte[] data) => data == null ? null : new SvgImage(new MemoryStream(data));
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>A graphics surface with pens made on demand.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
        public Pen GetPen(Color color, int width) => new Pen(color, width);
    }
}

namespace DevExpress.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Index of the first element that matches, or -1.</summary>
        public static int IndexOf<T>(this System.Collections.Generic.IEnumerable<T> source, System.Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source) { if (predicate(item)) return index; index++; }
            return -1;
        }
    }
}
