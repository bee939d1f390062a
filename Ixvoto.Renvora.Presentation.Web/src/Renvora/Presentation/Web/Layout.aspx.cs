/*
 * Lists layout pages in a grid and edits them through a small form of name, size and background
 * colour. Page_Load writes the form HTML, sets the connector record structure whose keys match
 * both the form inputs and SerializableLayout's fields, and on postback runs actionProcess.
 * actionProcess acts on wdeUserAction: "saving" creates a layout when the record id is not
 * positive and modifies it otherwise, "deleting" and "duplicating" send only the id, and "opening"
 * puts the id in session and redirects to the designer. The grid is loaded afterwards, so changes
 * made in the same request appear in it, with each layout's colour written back as a "#" hex
 * string.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ixvoto.Dictionary;
using Ixvoto.BusinessObjects;
using System.Collections.Generic;
using Ixvoto.Business;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Common;

namespace Ixvoto.Renvora.Presentation.Web
{
    /// <summary>
    /// Summary description for Layout. 
    /// </summary>
    public class Layout : WebPage
    {
        protected Ixvoto.Presentation.Web.ToolBar ToolBar1;
        protected GeneralMessage errorMessage;
        protected HtmlGenericControl LayoutListTitle;
        protected GenericGrid gGridLayouts;
        protected GenericContainer GenericContainer1;
        protected GenericText colLayoutName;
        protected GenericText colLayoutSize;
        protected GenericClientServerConnector gcsConnector;
        protected HtmlGenericControl LayoutDetailsTitle;
        protected Literal litGridContent;
        protected PageTitle PageTitle1;


        #region configtable

        /// <summary>
        /// wdeRecordId must parse as an integer on every postback, because it is parsed before the
        /// action is known.
        /// </summary>
        private void actionProcess()
        {
            IList<LayoutPageHeader> layoutpags = LayoutPageManager.Instance.LoadLayouts();

            string useraction = Request.Form.Get("wdeUserAction");
            int recordId = int.Parse(Request.Form.Get("wdeRecordId").ToString());

            LayoutPageHeader newlayoutpage = new LayoutPageHeader();
            newlayoutpage.Id = recordId;

            // Each action is tested with its own if after lowering and trimming, so at most one
            // branch matches a given value.
            if (StringHelper.ToLowerInvariant(useraction).Trim() == "saving")  // Saves a layout
            {
                // A record id of zero or less marks a new layout; the id is forced to 0 before the
                // Save call.
                if (recordId <= 0)
                {
                    newlayoutpage.Id = 0;
                    newlayoutpage.Name = Request.Form.Get("layoutname").ToString();
                    newlayoutpage.Resolution = Request.Form.Get("size").ToString();
                    // The posted colour is expected with one leading character before its hex
                    // digits: "#FFFFFF" loses the "#" and parses to 16777215.
                    newlayoutpage.BackColor = int.Parse(Request.Form.Get("backcolor").Remove(0, 1), System.Globalization.NumberStyles.HexNumber);

                    // An empty name saves nothing and shows a dictionary error message instead.
                    if (!string.IsNullOrEmpty(newlayoutpage.Name))
                        LayoutPageManager.Instance.LayoutPersister(newlayoutpage, (int)LayoutActions.Save);


                    else
                        errorMessage.Text = DictionaryFacade.GetDictionaryItem(this.SessionHelper.CultureCode, 1, 1146);


                }
                else
                {


                    newlayoutpage.Name = Request.Form.Get("layoutname").ToString();
                    newlayoutpage.Resolution = Request.Form.Get("size").ToString();
                    newlayoutpage.BackColor = int.Parse(Request.Form.Get("backcolor").Remove(0, 1), System.Globalization.NumberStyles.HexNumber);

                    LayoutPageManager.Instance.LayoutPersister(newlayoutpage, (int)LayoutActions.Modify);

                }
            }

            if (StringHelper.ToLowerInvariant(useraction).Trim() == "deleting")
            {
                
                // Delete and duplicate send the record id with this fixed Resolution value; name
                // and colour are not read from the form.
                newlayoutpage.Resolution = "BAU!";
                LayoutPageManager.Instance.LayoutPersister(newlayoutpage, (int)LayoutActions.Delete);
            }

            if (StringHelper.ToLowerInvariant(useraction).Trim() == "duplicating")
            {
                newlayoutpage.Resolution = "BAU!";
                LayoutPageManager.Instance.LayoutPersister(newlayoutpage, (int)LayoutActions.Duplicate);
            }

            if (StringHelper.ToLowerInvariant(useraction).Trim() == "opening")
            {
                // The redirect ends the response, so the grid below is not filled on this path.
                Session["LayoutID"] = Request.Form.Get("wdeRecordId").ToString();
                Response.Redirect("/Settings/LayoutDesigner02.aspx");
            }
        }
        #endregion



        /// <summary>
        /// Render runs before the postback action, and the layout list is loaded after it, so a
        /// save, delete or duplicate is already in the grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DataAcquisitionStatusHelper.ManageRenvoraStatus(false);

            SetLabels();
           
            Render();

            gcsConnector.RecordStruct = Server.HtmlEncode( "{ \"recid\":\"wdeRecordId\", \"layoutname\":\"layoutname\", \"size\":\"size\", \"backcolor\":\"backcolor\" }");

            if (IsPostBack)
            {
                 actionProcess() ;
            }

           
            GenericGrid.GetObjectToSerialize todelegate = (new GenericGrid.GetObjectToSerialize(LayoutToSerialize));
            gGridLayouts.objectTransformator = todelegate;

            IList<object> objectList = new List<object>();
            LayoutPageManager.Type = Ixvoto.Enums.ManagerType.Persistence;
            IList<Ixvoto.BusinessObjects.LayoutPageHeader> l = LayoutPageManager.Instance.LoadLayouts();
            foreach (LayoutPageHeader lay in l)
            {
                objectList.Add(lay);
            }
            gGridLayouts.ObjectList = objectList;
            gGridLayouts.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1158);
        }

        /// <summary>
        /// The template uses § in place of double quotes, so the verbatim string needs no doubled
        /// quotes; they become real quotes before string.Format fills {0} to {2}.
        /// </summary>
        private void Render()
        {
            string result = @"<table>

									<tr class=§inputtext§>
										<th>
										<label>{0}</label>
										</th><td>
										<input id=§layoutname§ name=§layoutname§ type=§text§ value=§§ />
										</td>
									</tr>
									<tr class=§combomenu§>

										<th>
										<label>{1}</label>
										</th><td>
										<select name=§size§ id=§size§>
											<option value=§800x600§>800x600</option>
											<option value=§1024x768§>1024x768</option>
											<option value=§1600x1200§>1600x1200</option>

										</select>
										</td>
									</tr>
									<tr class=§colorpicker§>
										<th>
										<label>{2}</label>
										</th><td>
										<input type=§text§ readonly=§readonly§ id=§backcolor§ name=§backcolor§ class=§inpColorPicker§ style=§background-color:#FFFFFF;§ value=§#FFFFFF§ /></div>

										</td>
									</tr>
								</table>
";

            result = result.Replace('§', '"');

            // Since string.Format runs on this text, any literal brace added to the template must
            // be doubled.
            result = getDictionaryText(result);


            litGridContent.Text = result;
        }
        /// <summary>
        /// The name and size labels get a "*" appended and the colour label does not; the first two
        /// use the same dictionary entries as the grid's column headers.
        /// </summary>
        private string getDictionaryText(string htmlFeed)
        {
            string[] parameters = new String[3];
            parameters[0] = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 196) + "*";
            parameters[1] = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 91) + "*";
            parameters[2] = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 214);

            htmlFeed = string.Format(htmlFeed, parameters);


            return htmlFeed;
        }

        #region Abstract Methods

        protected override void SetLabels()
        {
            LayoutListTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1053);
            LayoutDetailsTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 556);
            colLayoutName.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 196);

            colLayoutSize.HeaderText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 91);
        }

        protected override void SetImages()
        {
            throw new System.Exception("The method or operation is not implemented.");
        }

        protected override void SetTitle()
        {
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1039));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 1053));
        }
        /// <summary>
        /// The colour is written as uppercase hex with no zero padding: 16777215 gives "#FFFFFF",
        /// but 255 gives "#FF".
        /// </summary>
        private static object LayoutToSerialize(object o)
        {
            LayoutPageHeader l = (LayoutPageHeader)o;
            SerializableLayout result = new SerializableLayout();

            result.wdeRecordId = l.Id;

            result.layoutname = l.Name;
            result.size = l.Resolution;
            result.backcolor = "#"+l.BackColor.ToString("X");

            return result;
        }
        #endregion
    }

    /// <summary>
    /// Field names match the connector's record structure keys and the form input names, so the
    /// client can copy grid values into the form.
    /// </summary>
    internal class SerializableLayout
    {
        public int wdeRecordId;
        public string layoutname;
        public string size;
        public string backcolor;

    }

    /// <summary>
    /// Holds an id and a resolution string; the Size property reads and writes that resolution.
    /// </summary>
    public class LayoutResolution
    {
        int _ID;
        string _resolution;

        public LayoutResolution(int id, string resolution)
        {
            _ID = id;
            _resolution = resolution;
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Size
        {
            get { return _resolution; }
            set { _resolution = value; }
        }

    }
}
