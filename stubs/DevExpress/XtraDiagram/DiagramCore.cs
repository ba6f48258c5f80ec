// Stand-in for DevExpress Diagram.Core written for this project on Windows Forms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace DevExpress.Diagram.Core
{
    /// <summary>What a shape looks like: its id and caption, and its picture when the bytes given are one.</summary>
    public class ShapeDescription
    {
        ShapeDescription(string id, string caption, Image image) { Id = id; Caption = caption; Image = image; }
        public string Id { get; }
        public string Caption { get; }
        public Image Image { get; }
        /// <summary>Keeps the picture when the stream holds one that GDI+ reads; otherwise the shape shows its caption.</summary>
        public static ShapeDescription CreateSvgShape(string shapeId, string name, Stream svgStream, bool isQuick)
        {
            Image image = null;
            try { var ms = new MemoryStream(); svgStream.CopyTo(ms); ms.Position = 0; image = Image.FromStream(ms); }
            catch (Exception) { image = null; }
            return new ShapeDescription(shapeId, name, image);
        }
        internal static ShapeDescription Named(string id) => new ShapeDescription(id, null, null);
    }

    public static class StandardContainers
    {
        public static ShapeDescription Classic { get; } = ShapeDescription.Named("Classic");
    }

    public class StencilCollection : List<string>
    {
        public StencilCollection(params string[] stencils) : base(stencils) { }
    }

    public interface IDiagramControl { IAdornerFactory CreateAdornerFactory(); }
    public interface IAdornerFactory { IAdorner<ISelectionAdorner> CreateSelectionAdorner(DefaultSelectionLayerHandler handler, double? selectionMargin); }
    public interface IAdorner<out T> { }
    public interface ISelectionAdorner { }
    public class DefaultSelectionLayerHandler { }

    public enum ModifySelectionMode { ReplaceSelection }
    public enum SelectionMode { Single, Extended, None }
    public enum LineJumpPlacement { None }
    public enum DiagramScrollMode { Page, Content }
    public enum CanvasSizeMode { None, Fill }
    public enum PropertiesPanelVisibility { Visible, Closed }
}

namespace DevExpress.Diagram.Core.Layout.Native
{
    public enum LayoutDirection { }
}
