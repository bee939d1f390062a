using System;
using System.Reflection;

using Ixvoto.Business;

using Ixvoto.BusinessObjects;

using Ixvoto.Trace;
using Ixvoto.Common;

namespace Ixvoto.Presentation.Web.UC
{
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
    /// ParseChildren(false) makes nested markup become child controls, which CreateRow walks to
    /// build cells.
    /// </summary>
    [ParseChildren(false)]
    public class GenericContainer : System.Web.UI.UserControl, IGenericElement
    {
        /// <summary>
        /// Gets or sets the id field name.
        /// </summary>
        /// <value>The id field name.</value>
        public string IdFieldName
        {
            get { return _idFieldName; }
            set { _idFieldName = value; }
        }

        /// <summary>
        /// Gets or sets the show header.
        /// </summary>
        /// <value>The show header.</value>
        public bool ShowHeader
        {
            get { return _showHeader;  }
            set { _showHeader = value; }
        }

        /// <summary>
        /// Gets or sets the table CSS class.
        /// </summary>
        /// <value>The table CSS class.</value>
        public string TableCssClass
        {
            get { return _tableCssClass;  }
            set { _tableCssClass = value; }
        }

        /// <summary>
        /// Gets or sets the row CSS class.
        /// </summary>
        /// <value>The row CSS class.</value>
        public string RowCssClass
        {
            get { return _rowCssClass;  }
            set { _rowCssClass = value; }
        }

        /// <summary>
        /// Gets or sets the show border.
        /// </summary>
        /// <value>The show border.</value>
        public bool ShowBorder
        {
            get { return _showBorder;  }
            set { _showBorder = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in list.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is in list; otherwise, <c>false</c>.
        /// </value>
        public bool IsInList
        {
            // Reads the owning grid, so this throws if the parent chain does not lead to an
            // IGenericElement.
            get { return Grid().IsList; }
        }

        /// <summary>
        /// Gets or sets the row disabled CSS class.
        /// </summary>
        /// <value>The row disabled CSS class.</value>
        public string RowDisabledCssClass
        {
            get { return _rowDisabledCssClass;  }
            set { _rowDisabledCssClass = value; }
        }

        /// <summary>
        /// Gets or sets the name of the row CSS class discriminator property.
        /// </summary>
        /// <value>The name of the row CSS class discriminator property.</value>
        public string RowCssClassDiscriminatorPropertyName
        {
            get { return _rowCssClassDiscriminatorPropertyName;  }
            set { _rowCssClassDiscriminatorPropertyName = value; }
        }

        /// <summary>
        /// Gets or sets the row selected CSS class.
        /// </summary>
        /// <value>The row selected CSS class.</value>
        public string RowSelectedCssClass
        {
            get
            {
                // An empty selected class falls back to the plain row class, so setting it to
                // empty disables the distinct selected style; a null value would throw here.
                if (_rowSelectedCssClass.Length > 0)
                    return _rowSelectedCssClass;
                else
                    return _rowCssClass;
            }

            set { _rowSelectedCssClass = value; }
        }

        private string _tableCssClass                             = string.Empty;
        private string _rowCssClass                               = string.Empty;
        private string _rowDisabledCssClass                        = string.Empty;
        private string _rowCssClassDiscriminatorPropertyName        = string.Empty;

        private string _rowSelectedCssClass                 = "selected";
        private string _idFieldName                         = string.Empty;

        protected System.Web.UI.WebControls.Literal litOutput;
        
        private bool _showHeader;
        private bool _showBorder;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericContainer"/> class.
        /// </summary>
        public GenericContainer()
        {
            _showBorder = false;
			_showHeader = false;
        }

        /// <summary>
        /// Grids this instance.
        /// </summary>
        /// <returns></returns>
        public GenericGrid Grid()
        {
            // The grid is found by walking up through parents, so this control must sit inside an
            // IGenericElement or the cast fails.
            return ((IGenericElement) this.Parent).Grid();
        }


        /// <summary>
        /// Fathers this instance.
        /// </summary>
        /// <returns></returns>
        public IGenericElement Father()
        {
            return (IGenericElement) this.Parent;
        }

        /// <summary>
        /// Structureds the name of the control.
        /// </summary>
        /// <returns></returns>
        public string StructuredControlName()
        {
            // When the grid is data bound, the name comes from the father so that rows share their
            // row object's name.
            if (Grid().IsDataBounded())
            {
                return Father().StructuredControlName();
            }
            else
            {
                // we have not ContainerChild object, so the "row" representation will be bound to its father's id
                return this.ID;
            }
        }

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Creates the row.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        public GenericRenderingRow CreateRow(object o)
        {
            // Builds one rendering row from the data object o, with one cell per GenericItemBase
            // child in control order; other children are skipped.
            GenericRenderingRow res = new GenericRenderingRow();
            res.SchemaContainer = this;

            // objType stays null for a null o, so the discriminator lookup below throws and is
            // swallowed, leaving the row class unset.
            Type objType = null;
            if (o != null)
            {
                objType = o.GetType();
            }

            foreach(object control in this.Controls)
            {
                try
                {
                    GenericItemBase renderingItem = control as GenericItemBase;

                    if (renderingItem != null)
                    {
                        // The discriminator is read again for every item child; the value is the
                        // same each time, since o does not change.
                        if (RowCssClassDiscriminatorPropertyName != string.Empty)
                        {
                            try
                            {
                                // Reads the named property from o as the row class; a property
                                // that is not a string makes the cast throw, and that is silently
                                // ignored.
                                res.RowCssClassByDataType = (string) objType.InvokeMember(RowCssClassDiscriminatorPropertyName, BindingFlags.GetProperty, null, o, null);
                            }
                            catch(AmbiguousMatchException)
                            {
                                // An ambiguous match, such as a property hidden by a derived
                                // class, is retried against the type's own declared members only.
                                try
                                {
                                    res.RowCssClassByDataType = (string) objType.InvokeMember(RowCssClassDiscriminatorPropertyName, BindingFlags.DeclaredOnly | BindingFlags.GetProperty, null, o, null);
                                }
                                catch (Exception)
                                {}
                            }
                            catch (Exception)
                            {}
                        }

                        // A cell that fails to build is dropped without a trace, so the row can
                        // end up with fewer cells than there are item children.
                        GenericRenderingCell rc = renderingItem.CreateCell(o, res);

                        res.Cells.Add(rc);
                    }
                }
                catch(Exception)
                {}
            }

            return res;
        }
    }
}
