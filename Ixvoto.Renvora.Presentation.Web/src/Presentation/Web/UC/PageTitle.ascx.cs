using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ixvoto.Presentation.Web.UC
{
    /// <summary>
    /// Title of a page: the menu levels that lead to it, then the wizard step, if any. Pages add
    /// them in SetTitle; the title is written when the control renders.
    /// </summary>
    public class PageTitle : UserControl
    {
        protected Literal litTitle;

        private readonly List<string> _levels = new List<string>();
        private string _step = string.Empty;

        /// <summary>
        /// Appends a level to the title.
        /// </summary>
        public void AddLevel(string level)
        {
            _levels.Add(level);
        }

        /// <summary>
        /// Sets the wizard step shown after the levels.
        /// </summary>
        public void AddStep(string step)
        {
            _step = step;
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            litTitle.Text = "<h1>" + string.Join(" &gt; ", _levels.ToArray())
                + (string.IsNullOrEmpty(_step) ? string.Empty : " <span>" + _step + "</span>") + "</h1>";
        }
    }
}
