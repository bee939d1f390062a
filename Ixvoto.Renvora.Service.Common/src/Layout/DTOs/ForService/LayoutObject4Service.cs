/*
 * Flat, serializable record of one layout object, made of plain values and an id array so that it
 * can cross the service boundary; LayoutConverter fills it and reads it back.
 */
using System;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs.ForService
{
    /// <summary>
    /// One object of a layout page (the columns of LayoutObjects); Resources holds the ids of the resources it shows beside ResourceId.
    /// </summary>
    [Serializable]
    public class LayoutObject4Service
    {
        public int Id { get; set; }
        public int Type { get; set; }
        public int ZOrder { get; set; }
        public int ResourceId { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int ForeColor { get; set; }
        public int BackColor { get; set; }
        public int FillColor { get; set; }
        public string FontName { get; set; }
        public int FontSize { get; set; }
        public bool FontBold { get; set; }
        public bool FontItalic { get; set; }
        public string Unit { get; set; }
        public int ImageIndex { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// An int here, while ElementDTO keeps the function code as a short.
        /// </summary>
        public int FunctionCode { get; set; }
        public bool Stretch { get; set; }
        public int ShapeType { get; set; }
        public int ShapeFillStyle { get; set; }
        public double MinY { get; set; }
        public double MaxY { get; set; }
        /// <summary>
        /// The object index, named ObjIndex here rather than Index.
        /// </summary>
        public int ObjIndex { get; set; }
        /// <summary>
        /// Ids only, in the business object's order; LayoutConverter turns a null array into an
        /// empty resource list on the way back.
        /// </summary>
        public int[] Resources { get; set; }
    }
}
