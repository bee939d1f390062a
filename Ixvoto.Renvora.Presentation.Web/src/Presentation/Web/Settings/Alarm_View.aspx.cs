/*
 * Builds the alarm class list as one hand-written HTML table and places it in a literal control on
 * every page load. RenderPage loads all receivers and all alarm classes, skips the default class,
 * and turns each class's actions into AlarmActionForPageRender entries while counting how many
 * table rows they will need. It then writes those rows. RenderAlarmClassCommonCells writes the
 * class's rowspanned cells in its first row and uses GetTimeFramesTable for the time frames.
 * RenderActionCell writes each action's rowspanned cell. Text that comes from stored data is
 * HTML-encoded as it is appended, because the literal emits the markup as it stands.
 */
namespace Ixvoto.Presentation.Web.Settings
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using Ixvoto.Business;
    using Ixvoto.Business.Interfaces;
    using Ixvoto.BusinessObjects;
    using Ixvoto.Common;
    using Ixvoto.Dictionary;
    using Ixvoto.Presentation.Web;
    using Ixvoto.Presentation.Web.Common;
    using Ixvoto.Presentation.Web.UC;

    /// <summary>
    /// This web page lists alarm classes configurations in an html table 
    /// </summary>
    public partial class Alarm_View : WebPage
    {
        // Properties
        /// <summary>
        /// Gets the businessFunctionId specifying the page's name
        /// </summary>
        public override int BusinessFunctionId
        {
            get
            {
                return 0;
            }
        }

        // Methods

        /// <summary>
        /// Process controls beahviours
        /// </summary>
        /// <param name="sender">(not used)</param>
        /// <param name="e">(not used)</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Labels are set and the table is rebuilt from the managers on every request,
            // postbacks included, since nothing here checks IsPostBack.
            this.SetLabels();
            this.RenderPage();
        }
        /// <summary>
        /// Sets all text labels of the page
        /// </summary>
        protected override void SetLabels()
        {
            this.listTitle.InnerText = DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x42a);
        }
        /// <summary>
        /// Sets all image labels of the page
        /// </summary>
        protected override void SetImages()
        {
        }
        /// <summary>
        /// Sets the page title
        /// </summary>
        protected override void SetTitle()
        {
            // Title levels are added in this order, and each text is looked up in the session's
            // culture.
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x427));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x39));
            this.PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x437));
        }
        #region HTML Render Page

        /// <summary>
        /// Works in two passes for each alarm class. The first pass turns each action into a render
        /// entry and adds the rows they need into numberOfActionsToBeDisplayed. The second pass
        /// writes those rows. This way the rowspan of the class cells is known before the class's
        /// first row is emitted.
        /// </summary>
        private void RenderPage()
        {
            // Receivers and route types are loaded in the session language once. receiversList is
            // then scanned again for every Sms, Email or VoiceMail action of every class.
            IRecipientsManager rm = RecipientsManager.Instance;
            IList<IReceiver> receiversList;            
            IList<IRouteType> routeTypesList;
            receiversList = rm.GetAllReceivers(base.SessionHelper.LanguageID.Value);
            routeTypesList = rm.GetAllRouteTypes(base.SessionHelper.LanguageID.Value);

            IAlarmClassesManager ACManager = AlarmClassesManager.Instance;
            IList<IAlarmClass> alarmClassList = ACManager.GetAllAlarmClasses(base.SessionHelper.LanguageID.Value);
            string cultureCode = base.SessionHelper.CultureCode;

            StringBuilder htmlCode = new StringBuilder();

            // The six header columns line up with the cells a class's first row emits: an empty
            // th, class name, time frames, action, receiver and routes. Later rows of the same
            // class leave out the cells already covered by rowspan.
            htmlCode.Append("<table class=\"classeslist\">");
            htmlCode.Append("<thead><tr>");
            // This column will be used to put the "deletion" icon of the record.
            htmlCode.Append(String.Format("<th scope=\"col\">{0}</th>", String.Empty));
            htmlCode.Append(String.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 196)));
            htmlCode.Append(String.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 2, 49)));
            htmlCode.Append(String.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x383)));
            htmlCode.Append(String.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x1cd)));
            htmlCode.Append(String.Format("<th scope=\"col\">{0}</th>", DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 3, 0x1f)));
            htmlCode.Append("</tr></thead>");
            htmlCode.Append("<tbody>");

            foreach (IAlarmClass alarmClass in alarmClassList)
            {
                // The default alarm class is left out of the table entirely.
                if (!alarmClass.IsDefaultAlarmClass)
                {
                    // Counts table rows for this class, not actions: one per listed receiver for
                    // message actions, and one per relay, popup, print or placeholder entry. It
                    // becomes the rowspan of the class cells. Example: an Sms action matching two
                    // receivers plus a Popup gives 2 + 1 = 3 rows.
                    int numberOfActionsToBeDisplayed=0;

                    List<AlarmActionForPageRender> actionsForPageRender = new List<AlarmActionForPageRender>();

                    #region process All Actions

                    foreach (IAlarmClassAction action in alarmClass.Actions)
                    {
                        switch (action.EnumeratedValue)
                        {
                            // Sms, Email and VoiceMail share one path. The route type is looked up
                            // by the action's enum value as a number string, and a receiver is
                            // listed when any of its routes has that type.
                            case EnumeratedActionType.Sms:
                            case EnumeratedActionType.Email:
                            case EnumeratedActionType.VoiceMail:
                                AlarmActionForPageRender aFPR = new AlarmActionForPageRender();
                                aFPR.Description = action.Description;

                                IRouteType currentRouteType = rm.GetRouteType(
                                    ((int)action.EnumeratedValue).ToString(),
                                    base.SessionHelper.LanguageID.Value);
                                aFPR.SingleRouteType = currentRouteType;
                                aFPR.RenderMode = ActionTypeRenderMode.singleRouteType;

                                foreach (IReceiver receiver in receiversList)
                                {
                                    IReceiver currentReceiver = receiver;
                                    foreach (IRoute route in currentReceiver.Routes)
                                    {
                                        IRoute currentRoute = route;

                                        if (currentRouteType.ID == currentRoute.Type.ID)
                                        {
                                            aFPR.ReceiversCollection.Add(currentReceiver);
                                            numberOfActionsToBeDisplayed++;
                                            // The break stops at the first matching route, so a
                                            // receiver with two routes of the same type is listed
                                            // and counted only once.
                                            break;
                                        }
                                    }
                                }
                                // An action that matches no receiver adds no entry and no rows, so
                                // it does not appear in the table.
                                if (aFPR.ReceiversCollection.Count > 0)
                                {
                                    actionsForPageRender.Add(aFPR);
                                }
                                break;
                            // MessageToReceiver lists the receivers attached to the alarm class
                            // itself instead of filtering all receivers by route type, and every
                            // route of each one is shown later.
                            case EnumeratedActionType.MessageToReceiver:
                                AlarmActionForPageRender aFPRSmp = new AlarmActionForPageRender();
                                aFPRSmp.Description = action.Description;

                                foreach (IReceiver receiver in alarmClass.Receivers)
                                {
                                    IReceiver currentReceiver = receiver;
                                    numberOfActionsToBeDisplayed++;
                                    aFPRSmp.ReceiversCollection.Add(receiver);
                                    aFPRSmp.RenderMode = ActionTypeRenderMode.sendMessageToReceiver;
                                }
                                if (aFPRSmp.ReceiversCollection.Count > 0)
                                {
                                    actionsForPageRender.Add(aFPRSmp);
                                }
                                break;
                            // A relay action takes one row however many digital outputs the class
                            // has, so the counter rises once, and only when there is at least one
                            // output.
                            case EnumeratedActionType.DigitalOutput:
                                AlarmActionForPageRender aFPRDO = new AlarmActionForPageRender();
                                aFPRDO.Description = action.Description;

                                foreach (IAlarmClassDigitalOutput alarmDO in alarmClass.DigitalOutputs)
                                {
                                    aFPRDO.DigitalOutputsCollection.Add(alarmDO);
                                    aFPRDO.RenderMode=ActionTypeRenderMode.relay;
                                }

                                if (aFPRDO.DigitalOutputsCollection.Count > 0)
                                {
                                    actionsForPageRender.Add(aFPRDO);
                                    numberOfActionsToBeDisplayed++;
                                }

                                break;
                            // Popup and print actions always get an entry and one row, with no
                            // receivers or outputs to check.
                            case EnumeratedActionType.Popup:
                                AlarmActionForPageRender aFPRPp = new AlarmActionForPageRender();
                                aFPRPp.Description = action.Description;
                                aFPRPp.RenderMode = ActionTypeRenderMode.popup;
                                actionsForPageRender.Add(aFPRPp);
                                numberOfActionsToBeDisplayed++;
                                break;
                            case EnumeratedActionType.PrintOut:
                                AlarmActionForPageRender aFPRPrint = new AlarmActionForPageRender();
                                aFPRPrint.Description = action.Description;
                                aFPRPrint.RenderMode = ActionTypeRenderMode.print;
                                actionsForPageRender.Add(aFPRPrint);
                                numberOfActionsToBeDisplayed++;
                                break;
                        }                        
                    }

                    #endregion

                    // In case no action has been configured we add an empty one
                    if (actionsForPageRender.Count==0)
                    {
                        // Being the only entry, this placeholder is always rendered first. The
                        // noAction branch relies on that when it writes the class cells without
                        // checking alarmClassCommonCells.
                        AlarmActionForPageRender aFNoAction = new AlarmActionForPageRender();
                        aFNoAction.Description = String.Empty;
                        aFNoAction.RenderMode = ActionTypeRenderMode.noAction;
                        actionsForPageRender.Add(aFNoAction);
                        numberOfActionsToBeDisplayed++;
                    }
                    
                    // Cleared once the rowspanned class cells have been written, so they appear
                    // only in the class's first row.
                    bool alarmClassCommonCells = true;

                    // for each action we render a couple of cells
                    foreach (AlarmActionForPageRender aForPageRender in actionsForPageRender)
                    {
                        AlarmActionForPageRender currentAction = aForPageRender;

                        // Stays true until this action's rowspanned description cell is written.
                        // Only the receiver-based modes need the flag, since every other mode
                        // emits a single row.
                        bool actionDescriptionTDNot = true;

                        switch (currentAction.RenderMode)
                        {
                            // Both receiver-based modes emit one row per receiver. The action cell
                            // goes in the first of those rows, with rowspan equal to the receiver
                            // count; for example, 2 receivers give one action cell spanning 2
                            // rows.
                            case ActionTypeRenderMode.singleRouteType:     //type of route is known
                            case ActionTypeRenderMode.sendMessageToReceiver:
                                foreach (IReceiver receiver in currentAction.ReceiversCollection)
                                {
                                    IReceiver currentReceiver = receiver;

                                    htmlCode.Append("<tr>");
                                    if (alarmClassCommonCells)
                                    {
                                        alarmClassCommonCells = false;
                                        htmlCode.Append(RenderAlarmClassCommonCells(alarmClass, numberOfActionsToBeDisplayed));
                                    }

                                    if (actionDescriptionTDNot)
                                    {
                                        actionDescriptionTDNot = false;
                                        htmlCode.Append(RenderActionCell(
                                            currentAction.Description,
                                            currentAction.ReceiversCollection.Count
                                            ));
                                    }

                                    // Receiver names are HTML-encoded because the whole table
                                    // reaches the browser as raw markup.
                                    htmlCode.Append(String.Format(
                                        "<td class=\"childwrap\">" +
                                        "<TABLE class=\"receiverslist\">" +
                                        "<TBODY>" +
                                        "<TR>" +
                                        "<TD>{0}</TD>" +
                                        "</TR>" +
                                        "</TBODY>" +
                                        "</TABLE>" +
                                        "</td>",
                                        HttpUtility.HtmlEncode(currentReceiver.Name)
                                        )
                                    );

                                    htmlCode.Append("<TD class=\"childwrap\"><TABLE class=\"routeslist\"><TBODY>");

                                    foreach (IRoute route in currentReceiver.Routes)
                                    {
                                        IRoute currentRoute = route;

                                        // For MessageToReceiver every route of the receiver is
                                        // shown; otherwise only routes of the action's type are
                                        // shown. The || short-circuits, so SingleRouteType, which
                                        // is only set on singleRouteType entries, is not read in
                                        // the other mode.
                                        if ((currentAction.RenderMode == ActionTypeRenderMode.sendMessageToReceiver) ||
                                            (currentAction.SingleRouteType.ID == currentRoute.Type.ID)
                                            )
                                        {
                                            // The route type's enum name serves both as the
                                            // lower-cased CSS class of the icon cell and as the
                                            // label. For example, a value printing as Email gives
                                            // class email and label Email. Only the address comes
                                            // from stored data and is encoded.
                                            htmlCode.Append(
                                                String.Format(
                                                    "<TR><TH class=\"{0}\"></TH><TD><STRONG>{1}</STRONG> ({2})</TD></TR>",
                                                   StringHelper.ToLowerInvariant(currentRoute.Type.EnumeratedValue.ToString()), 
                                                    currentRoute.Type.EnumeratedValue.ToString(),
                                                    HttpUtility.HtmlEncode(currentRoute.Address))
                                                );
                                        }
                                    }

                                    htmlCode.Append("</TBODY></TABLE></TD>");
                                    htmlCode.Append("</tr>");
                                }
                                break;
                            // A relay action fills a single row: a fixed dictionary label in the
                            // receiver column and every digital output of the class in the routes
                            // column.
                            case ActionTypeRenderMode.relay:
                                htmlCode.Append("<tr>");
                                if (alarmClassCommonCells)
                                {
                                    alarmClassCommonCells = false;
                                    htmlCode.Append(RenderAlarmClassCommonCells(alarmClass, numberOfActionsToBeDisplayed));
                                }
                                actionDescriptionTDNot = false;
                                htmlCode.Append(RenderActionCell(currentAction.Description,
                                    1));

                                htmlCode.Append(String.Format(
                                   "<td class=\"childwrap\">" +
                                   "<TABLE class=\"receiverslist\">" +
                                   "<TBODY>" +
                                   "<TR>" +
                                   "<TD>{0}</TD>" +
                                   "</TR>" +
                                   "</TBODY>" +
                                   "</TABLE>" +
                                   "</td>",
                                   DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 1, 0x2e1)
                                   )
                               );
                                htmlCode.Append("<TD class=\"childwrap\"><TABLE class=\"routeslist\"><TBODY>");
                                foreach (IAlarmClassDigitalOutput aCDO in currentAction.DigitalOutputsCollection)
                                {
                                    htmlCode.Append(
                                        String.Format(
                                            "<TR><TH class=\"device\"></TH><TD><STRONG>{0}</STRONG></TD></TR>",
                                            HttpUtility.HtmlEncode(aCDO.Description))
                                        );
                                }
                                htmlCode.Append("</TBODY></TABLE></TD>");
                                htmlCode.Append("</tr>");
                                break;
                            // A popup row has an empty receiver table and an empty routes cell,
                            // which keeps the row's column count in line with the header.
                            case ActionTypeRenderMode.popup:
                                htmlCode.Append("<tr>");
                                if (alarmClassCommonCells)
                                {
                                    alarmClassCommonCells = false;
                                    htmlCode.Append(RenderAlarmClassCommonCells(alarmClass, numberOfActionsToBeDisplayed));
                                }
                                actionDescriptionTDNot = false;
                                htmlCode.Append(RenderActionCell(
                                    currentAction.Description,
                                    1));

                                htmlCode.Append(
                                   "<td class=\"childwrap\">" +
                                   "<TABLE class=\"receiverslist\">" +
                                   "<TBODY>" +
                                   "<TR>" +
                                   "<TD></TD>" +
                                   "</TR>" +
                                   "</TBODY>" +
                                   "</TABLE>" +
                                   "</td>"
                               );
                                htmlCode.Append("<TD class=\"childwrap\"></TD>");
                                htmlCode.Append("</tr>");
                                break;

                            // A print row shows a dictionary label as its receiver and one
                            // printer-icon row with an empty label in the routes column.
                            case ActionTypeRenderMode.print:
                                htmlCode.Append("<tr>");
                                if (alarmClassCommonCells)
                                {
                                    alarmClassCommonCells = false;
                                    htmlCode.Append(RenderAlarmClassCommonCells(alarmClass, numberOfActionsToBeDisplayed));
                                }
                                actionDescriptionTDNot = false;
                                htmlCode.Append(RenderActionCell(
                                    currentAction.Description,
                                    1));

                                htmlCode.Append(String.Format(
                                   "<td class=\"childwrap\">" +
                                   "<TABLE class=\"receiverslist\">" +
                                   "<TBODY>" +
                                   "<TR>" +
                                   "<TD>{0}</TD>" +
                                   "</TR>" +
                                   "</TBODY>" +
                                   "</TABLE>" +
                                    "</td>", DictionaryFacade.GetDictionaryItem(base.SessionHelper.CultureCode, 0, 0x4e)
                                   )
                               );

                                htmlCode.Append("<TD class=\"childwrap\"><TABLE class=\"routeslist\"><TBODY>");
                                string strPrint = String.Empty;
                                   htmlCode.Append(
                                       String.Format(
                                           "<TR><TH class=\"printer\"></TH><TD><STRONG>{0}</STRONG></TD></TR>",
                                           strPrint)
                               );
                                htmlCode.Append("</TBODY></TABLE></TD>");
                                htmlCode.Append("</tr>");
                                break;
                            // The placeholder row writes the class cells without checking the
                            // flag. It is the only entry of its class, so this is the class's
                            // first row and numberOfActionsToBeDisplayed is 1.
                            case ActionTypeRenderMode.noAction:
                                htmlCode.Append("<tr>");

                                    alarmClassCommonCells = false;
                                    htmlCode.Append(RenderAlarmClassCommonCells(alarmClass, numberOfActionsToBeDisplayed));

                                actionDescriptionTDNot = false;
                                htmlCode.Append(RenderActionCell(
                                    currentAction.Description,
                                    1));


                                // Two empty cells fill the receiver and routes columns.
                                htmlCode.Append(
                                   "<td class=\"childwrap\"></td>");

                                htmlCode.Append("<td class=\"childwrap\"></td>");
                                htmlCode.Append("</tr>");
                                break;
                        } // end of switch statement
                    }
                }
            }

            // The body and table are closed after all classes; when every class is the default
            // one, the table has only its header.
            htmlCode.Append("</tbody></table>");
            // The literal receives the complete table as one string and emits it as markup.
            this.litGridContent.Text = htmlCode.ToString();
        }
        // Renders all alarm class common cells
        public string RenderAlarmClassCommonCells(IAlarmClass theAlarmClass, int rowSpan)
        {
            // Emits the three cells of a class's first row that span all of its rows: the empty th
            // under the blank header, the encoded class name, and the time frames table. A rowSpan
            // of 3 puts rowspan="3" on each of them.
            StringBuilder htmlCode = new StringBuilder();
            htmlCode.Append(String.Format("<th rowspan=\"{0}\"></th>", rowSpan));
            htmlCode.Append(String.Format("<td rowspan=\"{0}\"><strong>{1}</strong></td>", rowSpan, HttpUtility.HtmlEncode(theAlarmClass.Name)));
            htmlCode.Append(String.Format("<td class=\"childwrap\" rowspan=\"{0}\">", rowSpan));
            htmlCode.Append(GetTimeFramesTable(theAlarmClass));
            htmlCode.Append(String.Format("</td>"));
            return htmlCode.ToString();
        }
        // Renders action description cell 
        public string RenderActionCell(string actionName, int cellRowSpan)
        {
            // Wraps one encoded action description in its own small table, inside a cell spanning
            // cellRowSpan rows. Callers pass the receiver count for receiver-based actions and 1
            // otherwise.
            StringBuilder htmlCode = new StringBuilder();
            htmlCode.Append(String.Format("<td class=\"childwrap\" rowspan=\"{0}\">", cellRowSpan));
            htmlCode.Append(
                String.Format("<TABLE class=\"actionslist\"><TBODY><TR><TH></TH><TD>{0}</TD></TR></TBODY></TABLE>",
                HttpUtility.HtmlEncode(actionName))
                );
            htmlCode.Append("</td>");
            return htmlCode.ToString();
        }
        /// <summary>
        /// Lists each responsivity period's encoded description as one row of a nested table; a
        /// class with no periods yields an empty table body.
        /// </summary>
        public string GetTimeFramesTable(IAlarmClass theAlarmClass)
        {
            StringBuilder htmlCode = new StringBuilder();
            htmlCode.Append("<TABLE class=\"timeslist\"><TBODY>");
            foreach (IResponsivityPeriod rP in theAlarmClass.ResponsivityPeriods)
            {
                htmlCode.Append(String.Format("<TR><TH></TH><TD>{0}</TD></TR>", HttpUtility.HtmlEncode(rP.Description)));
            }
            htmlCode.Append("</TBODY></TABLE>");
            return htmlCode.ToString();
        }
        #endregion
        #region declaration		
        /// <summary>
        /// litGridContent receives the finished table string from RenderPage, and listTitle
        /// receives its text in SetLabels.
        /// </summary>
        protected HtmlGenericControl listTitle;
        protected Literal litGridContent;
        protected Ixvoto.Renvora.Presentation.Web.UC.SubtabMenuAlarms SubtabMenuAlarms1;
        protected PageTitle PageTitle1;
        #endregion
    }
}
