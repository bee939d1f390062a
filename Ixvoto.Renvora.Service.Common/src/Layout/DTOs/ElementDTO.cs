/*
 * Carries the caption, unit, look, image index and command of a layout object between its business
 * form and this DTO. FillDTOProperties copies each of these from a LayoutObject, and
 * FillObjectProperties writes the same set back. The two methods must list the same members, or a
 * value would survive one direction and be lost on the way back. The image name is in neither
 * copy; only imageIndex reaches the business object.
 */
using Ixvoto.BusinessObjects;

namespace Ixvoto.Renvora.Service.Common.Layout.DTOs
{
    /// <summary>
    /// A layout object of any kind as the designer and the runtime page handle it: besides place,
    /// size and resources (LayoutObjectDTO) its caption, unit, look, image and the command it runs.
    /// The image travels by name (LayoutImageManager sets the index from it).
    /// </summary>
    public class ElementDTO : LayoutObjectDTO
    {
        public string caption { get; set; }
        public string unit { get; set; }
        /// <summary>
        /// Selects the command, read as a LayoutCommandType at code less one, so 3 gives PARAMETERS
        /// (2) and 1 gives NONE (0).
        /// </summary>
        public short functionCode { get; set; }
        public short imageIndex { get; set; }
        /// <summary>
        /// Not copied by either method below; it is only matched against stored image names to set
        /// imageIndex.
        /// </summary>
        public string image { get; set; }
        public int foreColor { get; set; }
        public int backColor { get; set; }
        public int fillColor { get; set; }
        public string fontName { get; set; }
        public short fontSize { get; set; }
        public bool fontBold { get; set; }
        public bool fontItalic { get; set; }
        public bool stretch { get; set; }
        public short shapeType { get; set; }
        public short shapeFillStyle { get; set; }
        public double minY { get; set; }
        public double maxY { get; set; }
        public int index { get; set; }

        /// <summary>
        /// Copies every member above except image, one to one and without checks, so a null
        /// caption, unit or font name passes through as null.
        /// </summary>
        protected override void FillDTOProperties(LayoutObject layoutObject)
        {
            caption = layoutObject.Caption;
            unit = layoutObject.Unit;
            functionCode = layoutObject.FunctionCode;
            imageIndex = layoutObject.ImageIndex;
            foreColor = layoutObject.ForeColor;
            backColor = layoutObject.BackColor;
            fillColor = layoutObject.FillColor;
            fontName = layoutObject.FontName;
            fontSize = layoutObject.FontSize;
            fontBold = layoutObject.FontBold;
            fontItalic = layoutObject.FontItalic;
            stretch = layoutObject.Stretch;
            shapeType = layoutObject.ShapeType;
            shapeFillStyle = layoutObject.ShapeFillStyle;
            minY = layoutObject.MinY;
            maxY = layoutObject.MaxY;
            index = layoutObject.Index;
        }

        /// <summary>
        /// Mirror of FillDTOProperties. TableParameterDTO calls this first and then overwrites Unit
        /// with its device, so for parameter tables the Unit set here is replaced.
        /// </summary>
        protected override void FillObjectProperties(LayoutObject layoutObject)
        {
            layoutObject.Caption = caption;
            layoutObject.Unit = unit;
            layoutObject.FunctionCode = functionCode;
            layoutObject.ImageIndex = imageIndex;
            layoutObject.ForeColor = foreColor;
            layoutObject.BackColor = backColor;
            layoutObject.FillColor = fillColor;
            layoutObject.FontName = fontName;
            layoutObject.FontSize = fontSize;
            layoutObject.FontBold = fontBold;
            layoutObject.FontItalic = fontItalic;
            layoutObject.Stretch = stretch;
            layoutObject.ShapeType = shapeType;
            layoutObject.ShapeFillStyle = shapeFillStyle;
            layoutObject.MinY = minY;
            layoutObject.MaxY = maxY;
            layoutObject.Index = index;
        }
    }
}
