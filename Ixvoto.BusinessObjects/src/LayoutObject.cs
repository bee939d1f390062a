/*
 * Holds one object of a layout page: its parent page, kind, stacking order, position, colours,
 * font and caption, the resource it shows, and the list of further resources it acts on. Every
 * member is virtual, so subclasses can override any of them.
 */
using System.Collections.Generic;

namespace Ixvoto.BusinessObjects
{
    /// <summary>
    /// One object of a layout page (a row of LayoutObjects): its kind, place and look, the
    /// resource it shows and the further resources it acts on (LayoutObjectResources).
    /// </summary>
    public class LayoutObject
    {
        /// <summary>
        /// Starts as an empty list, so Resources is never null for a new object. The setter stores
        /// the given list itself.
        /// </summary>
        private IList<Resource> _resources = new List<Resource>();

        public virtual int Id { get; set; }
        /// <summary>
        /// Back-reference to the page; the page's Objects lists its objects, and GetObjectById
        /// searches them by Id.
        /// </summary>
        public virtual Layout Layout { get; set; }
        public virtual ObjectType Type { get; set; }
        public virtual short ZOrder { get; set; }
        /// <summary>
        /// Id of the single resource the object shows; the Resources list holds the others it acts
        /// on.
        /// </summary>
        public virtual int ResourceId { get; set; }
        public virtual int Left { get; set; }
        public virtual int Top { get; set; }
        public virtual int Width { get; set; }
        public virtual int Height { get; set; }
        public virtual int ForeColor { get; set; }
        public virtual int BackColor { get; set; }
        public virtual int FillColor { get; set; }
        public virtual string FontName { get; set; }
        public virtual short FontSize { get; set; }
        public virtual bool FontBold { get; set; }
        public virtual bool FontItalic { get; set; }
        public virtual string Unit { get; set; }
        public virtual short ImageIndex { get; set; }
        public virtual string Caption { get; set; }
        public virtual short FunctionCode { get; set; }
        public virtual bool Stretch { get; set; }
        public virtual short ShapeType { get; set; }
        public virtual short ShapeFillStyle { get; set; }
        public virtual double MinY { get; set; }
        public virtual double MaxY { get; set; }
        public virtual int Index { get; set; }

        public virtual IList<Resource> Resources
        {
            get { return _resources; }
            set { _resources = value; }
        }
    }
}
