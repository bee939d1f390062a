using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Presentation.Common;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Types of dynamic cells that can be rendered inside a 'generic grid' html table.
    /// </summary>
    public enum GenericRenderingCellType
    {
        /// <summary>
        /// Common text.
        /// </summary>
        Text,

        /// <summary>
        /// Editable text box.
        /// </summary>
        TextBox,

        /// <summary>
        /// Editable text area.
        /// </summary>
        TextArea,

        /// <summary>
        /// Checkbox.
        /// </summary>
        CheckBox,

        /// <summary>
        /// Radio.
        /// </summary>
        Radio,

        /// <summary>
        /// Select a value.
        /// </summary>
        Select
    }
}
