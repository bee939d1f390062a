using System;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Marks a <see cref="ColumnType"/> member with the style class its cells are drawn with;
    /// null for the types that are not rendered by the generic grids.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ColumnTypeInfoAttribute : Attribute
    {
        private string _cssClass;

        public ColumnTypeInfoAttribute(string cssClass)
        {
            _cssClass = cssClass;
        }

        /// <summary>
        /// Gets the style class of the column type.
        /// </summary>
        public string CssClass
        {
            get { return _cssClass; }
        }
    }
}
