/*
 * Lets a user choose an installed SMS modem and an alphabet, save them, and send a test message.
 * Page_Load rebuilds the modem grid, alphabet list and banner text on every request. Toolbar
 * clicks then switch between a locked view mode and an edit mode through enabledPage; a cancel or
 * a successful save returns to view mode. The stored SmsDeviceID and SmsAlphabet settings decide
 * which grid row and list item are preselected and whether the test panel is usable. A test send
 * always ends by reloading the stored values and locking the page.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Ixvoto.BusinessObjects;
using Ixvoto.Business;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Presentation.Web;
using Ixvoto.Presentation.Web.Common;
using Ixvoto.Presentation.Web.UC;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Presentation.Common;
using Ixvoto.Trace;

#endregion

namespace Ixvoto.Presentation.Web
{
	public class SMS : WebPage
	{
		protected ToolBar tlbPage;
		protected Literal gridSMSTitle;
		protected GenericGrid gGridModemList;
		protected GenericContainer modems;
		protected GenericRadio columnRadio;
		protected GenericText columnPort;
		protected GenericText columnDescription;
		protected GenericText columnServiceCenter;
		protected Literal settingsBoxTitle;
		protected Label lblIdentifier;
		protected TextBox txtIdentifier;
		protected Label lblAlphabet;
		protected DropDownList ddlAlphabet;
		protected Literal testBoxTitle;
		protected Label lblNumber;
		protected TextBox txtNumber;
		protected Label lblMessage;
		protected TextBox txtMessage;
		protected Button btnSendMessage;
		protected Label lblMessageToUser;
		protected PageTitle PageTitle1;

		/// <summary>
		/// Rebuilt in each Page_Load from the plant name, so it never carries over between
		/// requests; savePage and btnSendMessage_Click both pass it to RoutingManager.
		/// </summary>
		private string _bannerText = string.Empty;

		/// <summary>
		/// Identity conversion for ConvertAll, turning the typed modem list into the
		/// List&lt;object&gt; that the grid's ObjectList takes.
		/// </summary>
		private object itemToObject(SMSModemInfo theItem)
		{
			return theItem;
		}

		/// <summary>
		/// Discards edits and returns to view mode. SelectedKeys must be cleared first, because
		/// loadGridValuesFromDB only adds the stored key; without the clear, an unsaved pick would
		/// stay selected next to it.
		/// </summary>
		private void cancelPage()
		{
			txtMessage.Text = string.Empty;
			txtNumber.Text = string.Empty;
			columnRadio.SelectedKeys.Clear();

			loadValuesFromDB();
			enabledPage(false);
		}

		/// <summary>
		/// Preselects the stored device key in the radio column. The test panel is enabled only
		/// when SmsDeviceID exists and is not blank. The parameterless manageTestPanelEnableStatus
		/// is looser and accepts any existing setting.
		/// </summary>
		private void loadGridValuesFromDB()
		{
			GenericSetting gen = GenericSettingsManager.GetGenericSetting("SmsDeviceID");
			if (gen != null)
			{
				columnRadio.SelectedKeys.Add(gen.Value);
			}
			manageTestPanelEnableStatus(true, (gen != null) && (gen.Value.Trim().Length > 0));
		}

		private void loadAlphabetValuesFromDB()
		{
			// selecciono por defecto el primer item, así si no existe ningún valor definido luego en la db, ya queda el seleccionado
			ddlAlphabet.SelectedIndex = 0;
			// The stored value is matched against each item's Value, not its position. With items
			// valued 0 and 8 and a stored "8", index 1 is chosen. A value with no match leaves
			// index 0, and a stored value that is not an integer makes int.Parse throw.
			GenericSetting gen = GenericSettingsManager.GetGenericSetting("SmsAlphabet");
			if (gen != null)
			{
				int theValue = int.Parse(gen.Value);
				List<SMSAlphabet> list = (List<SMSAlphabet>) ddlAlphabet.DataSource;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Value == theValue)
					{
						ddlAlphabet.SelectedIndex = i;
						break;
					}
				}
			}
		}

		private void loadValuesFromDB()
		{
			loadGridValuesFromDB();
			loadAlphabetValuesFromDB();
		}

		private void editPage()
		{
			lblMessageToUser.CssClass = string.Empty;
			lblMessageToUser.Text = string.Empty;
			txtMessage.Text = string.Empty;
			txtNumber.Text = string.Empty;
			enabledPage(true);

			// cargo los datos manualmente (ya que el control esta deshabilitado y no guarda el estado en el viewstate)
			loadGridValuesFromDB();

			// mantengo el test deshabilitado (ya que los datos se cargaron manualmente)
			manageTestPanelEnableStatus(true, false);
		}

		/// <summary>
		/// Uses the first grid row whose DeviceID, as a string, is among the radio's selected keys.
		/// RoutingManager saves the modem and alphabet first, and then port and description are
		/// stored as two separate settings. A failure partway through keeps the saves already made.
		/// The alphabet comes from the rebound DataSource list at SelectedIndex.
		/// </summary>
		private void savePage()
		{
			SMSModemInfo selectedCard = null;

			if (columnRadio.SelectedKeys.Count > 0)
			{
				foreach (object o in gGridModemList.ObjectList)
				{
					if (columnRadio.SelectedKeys.Contains(((SMSModemInfo) o).DeviceID.ToString()))
					{
						selectedCard = (SMSModemInfo) o;
						break;
					}
				}
			}

			try
			{
				if (selectedCard != null)
				{
					RoutingManager.Instance.SaveSmsSettings(selectedCard.DeviceID, selectedCard.ServiceCenter, _bannerText, ((List<SMSAlphabet>) ddlAlphabet.DataSource)[ddlAlphabet.SelectedIndex].Value);
					GenericSettingsManager mngr = new GenericSettingsManager();
					GenericSetting gen = new GenericSetting("SmsModemPort", selectedCard.Port);
					mngr.SaveGenericSetting(gen);

					gen = new GenericSetting("SmsModemDescription", selectedCard.Description);
					mngr.SaveGenericSetting(gen);

					enabledPage(false);
					manageTestPanelEnableStatus(true, true);
				}
				else
				{
					// Please select one modem installed before saving.
					writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 1161));
					manageTestPanelEnableStatus(true, false);
				}
			}
			catch (Exception ex)
			{
				// On failure the test panel state is re-derived from whether SmsDeviceID exists,
				// rather than forced.
				writeErrorMessageToUser(ex.Message);
				manageTestPanelEnableStatus();
			}
		}

		/// <summary>
		/// true is edit mode: the grid and alphabet list become editable and Save and Cancel are
		/// offered. false is view mode, where only Edit is offered.
		/// </summary>
		private void enabledPage(bool enabled)
		{
			gGridModemList.ReadOnly = !enabled;
			ddlAlphabet.Enabled = enabled;

			tlbPage.SetButtonEnabled(ToolbarButtonType.SavePage, enabled);
			tlbPage.SetButtonEnabled(ToolbarButtonType.CancelPage, enabled);
			tlbPage.SetButtonEnabled(ToolbarButtonType.EditRecord, !enabled);
		}

		private void writeInfoMessageToUser(string theMessage)
		{
			lblMessageToUser.ForeColor = System.Drawing.Color.Black;
			lblMessageToUser.CssClass = String.Empty;
			lblMessageToUser.Text = theMessage;
		}

		private void writeErrorMessageToUser(string theMessage)
		{
			lblMessageToUser.CssClass = "fbackerrors";
			lblMessageToUser.Text = theMessage;
		}

		/// <summary>
		/// Runs before the toolbar and button click handlers, so it rebuilds everything those
		/// handlers read. Its SetLabels call clears lblMessageToUser before any handler writes a
		/// message, so handler messages survive.
		/// </summary>
		protected void Page_Load(object sender, EventArgs e)
		{
			DataAcquisitionStatusHelper.ManageRenvoraStatus(false);
			tlbPage.ButtonClick += new ButtonClickEventHandler(tlbPage_ButtonClick);

			// cálculo de datos a mostrar
			string plantName = String.Empty;
			GenericSetting gen = GenericSettingsManager.GetGenericSetting("PlantName");
			if (gen != null)
				plantName = gen.Value;

			// With plant name "North" this gives "RenvoraNet - " + prompt 443 + ":North". If
			// PlantName is missing, the text ends at the colon.
			string bannerText = string.Format("{0} - {1}:{2}", "RenvoraNet", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 443), plantName);
			txtIdentifier.Text = plantName;
			_bannerText = bannerText;

			ComputerManager computerManager = new ComputerManager(SessionHelper.CultureCode);
			Converter<SMSModemInfo, object> converter = new Converter<SMSModemInfo, object>(itemToObject);
			List<object> smsModemList = computerManager.InstalledSMSModems.List.ConvertAll(converter);
			gGridModemList.ObjectList = smsModemList;

			// DataSource is reassigned on every request because it is not kept across postbacks,
			// yet savePage and btnSendMessage_Click cast it back and index it by SelectedIndex.
			// Binding happens only on first load, so the list order must stay the same between
			// requests.
			ddlAlphabet.DataSource = computerManager.SMSAlphabetItems.List;
			ddlAlphabet.DataTextField = "Description";
			ddlAlphabet.DataValueField = "Value";

			if (!Page.IsPostBack)
			{
				ddlAlphabet.DataBind();
				loadAlphabetValuesFromDB();
			}

			if (smsModemList.Count > 0)
			{
				if (!Page.IsPostBack)
				{
					ddlAlphabet.DataBind();
					loadValuesFromDB();
					enabledPage(false);
				}
				else
				{
					// On postback the radio selection comes from the posted form instead of stored
					// settings, and the grid rebuilds its rendering from the fresh ObjectList.
					columnRadio.ReadFromPost = true;
					gGridModemList.LoadRenderingStructure();
				}
			}
			else
			{
				manageTestPanelEnableStatus(true, false);
				tlbPage.SetButtonEnabled(ToolbarButtonType.EditRecord, false);
				tlbPage.SetButtonEnabled(ToolbarButtonType.SavePage, false);
				tlbPage.SetButtonEnabled(ToolbarButtonType.CancelPage, false);
				ddlAlphabet.Enabled = false;
			}

			SetLabels();
			SetImages();
		}

		protected void tlbPage_ButtonClick(object sender, ToolbarEventArgs fea)
		{
			switch (fea.ToolbarButtonType)
			{
				case ToolbarButtonType.SavePage:
					savePage();
					break;

				case ToolbarButtonType.CancelPage:
					cancelPage();
					break;

				case ToolbarButtonType.EditRecord:
					editPage();
					break;

				default:
					Tracer.Trace(Ixvoto.Trace.TraceLevel.WARN, this, string.Format(".tlbPage_ButtonClick(Object, ToolbarEventArgs) - An unhandled ToolbarButtonType ({0}) was provided.", fea.ToolbarButtonType.ToString()));
					break;
			}
		}

		protected override void SetLabels()
		{
			string cultureCode = SessionHelper.CultureCode;
			gridSMSTitle.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 674);
			testBoxTitle.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 571);
			settingsBoxTitle.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 1039);
			lblAlphabet.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 942);
			lblIdentifier.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 637);
			lblMessage.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 574);
			lblNumber.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 199);
			btnSendMessage.Text = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 575);
			lblMessageToUser.Text = string.Empty;

			columnPort.HeaderText = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 288);
			columnDescription.HeaderText = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 480);
			columnServiceCenter.HeaderText = DictionaryFacade.GetDictionaryItem(cultureCode, DictionaryType.WebPrompt, 580);

			gGridModemList.EmptyDataMessage = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 1163);
		}

        protected override void SetImages()
		{
		}

		protected override void SetTitle()
		{
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 1040)); // component control
			PageTitle1.AddLevel(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 579)); // SMS
		}

		private void manageTestPanelEnableStatus()
		{
			manageTestPanelEnableStatus(false, false);
		}

		/// <summary>
		/// With forceValue true, the value argument is used as is. Otherwise the panel is enabled
		/// whenever a SmsDeviceID setting exists, even a blank one.
		/// </summary>
		private void manageTestPanelEnableStatus(bool forceValue, bool value)
		{
			bool enableTest = value;
			if (!forceValue)
			{
				GenericSetting gen = GenericSettingsManager.GetGenericSetting("SmsDeviceID");
				enableTest = (gen != null);
			}

			btnSendMessage.Enabled = enableTest;
			txtMessage.Enabled = enableTest;
			txtNumber.Enabled = enableTest;
		}

		/// <summary>
		/// Sends a test SMS through RoutingManager to the typed number; the stored device setting
		/// only serves as a precondition. The chosen alphabet is set on the message for IsValid but
		/// is not passed to SendSMS. The finally block reloads stored selections and locks the page
		/// on every exit, including the early return.
		/// </summary>
		protected void btnSendMessage_Click(object sender, EventArgs e)
		{
			try
			{
				GenericSetting gen = GenericSettingsManager.GetGenericSetting("SmsDeviceID");

				if (gen == null)
				{
					writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 192));
					return;
				}

				SMSMessage newMess = new SMSMessage();
				newMess.Identifier = _bannerText;
				newMess.Recipient = txtNumber.Text;
				newMess.Text = txtMessage.Text;
				newMess.Alphabet = ((List<SMSAlphabet>) ddlAlphabet.DataSource)[ddlAlphabet.SelectedIndex];
				if (newMess.IsValid())
				{
					try
					{
						RoutingManager.Instance.SendSMS(newMess.Recipient, newMess.Text, _bannerText);
						writeInfoMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 841));
					}
					catch (Exception exx)
					{
						// The type check is exact, so subclasses of ServiceProxyException fall to
						// the generic branch. The message must equal the given text, ignoring
						// case, for the dedicated prompt to be shown.
						string strErrorMessageToUser = string.Empty;

						// aca de da el caso cuando Renvora no esta abierto y el proceso que debe recibir los mensajes (Ixvoto.Smsrouting)
						// no esta escuchando (no esta abierto), o no esta inicializado.
						if (exx.GetType() == typeof(ServiceProxyException) && 
							exx.Message.Equals("The given key was not present in the dictionary.", StringComparison.InvariantCultureIgnoreCase) )
						{
							// No licence
							strErrorMessageToUser = DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 782);
						}
						else
						{
							// SMS has not been sent to {0}. Please verify your device settings.
							strErrorMessageToUser = string.Format("{0} {1}", DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 1282), exx.Message);
						}

						writeErrorMessageToUser(strErrorMessageToUser);
					}
				}
				else
				{
					//Invalid Sms Message, please check for missing parameters
					writeErrorMessageToUser(DictionaryFacade.GetDictionaryItem(SessionHelper.CultureCode, DictionaryType.WebPrompt, 1146));
				}
			}
			finally
			{
				loadValuesFromDB();
				enabledPage(false);
			}
		}
	}
}
