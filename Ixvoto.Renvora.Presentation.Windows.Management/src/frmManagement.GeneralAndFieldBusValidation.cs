using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration;
using System.ServiceProcess;
using Ixvoto.BusinessObjects;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Renvora.Business;
using Ixvoto.Common;
using Ixvoto.Renvora.Persistence;
using System.Reflection;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Common.BusinessObjects;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
    public partial class frmManagement : System.Windows.Forms.Form
    {
		
	    /// <summary>
	    /// The same enable rule is repeated in all four part handlers, so a change to the rule has
	    /// to be made in each of them.
	    /// </summary>
	    private void txtIPPart1_TextChanged(object sender, System.EventArgs e)
		{
			// The single & evaluates every operand. The add button is enabled only when all four
			// address parts are non-empty and the provider has no error text on the IP panel.
			btnAddIPAddress.Enabled = ((this.txtIPPart1.Text.Length > 0) & (this.txtIPPart2.Text.Length > 0) & (this.txtIPPart3.Text.Length > 0) & (this.txtIPPart4.Text.Length > 0) & (this.epIP.GetError(this.pnIP).Length == 0));
		}

		private void txtIPPart2_TextChanged(object sender, System.EventArgs e)
		{
			btnAddIPAddress.Enabled = ((this.txtIPPart1.Text.Length > 0) & (this.txtIPPart2.Text.Length > 0) & (this.txtIPPart3.Text.Length > 0) & (this.txtIPPart4.Text.Length > 0) & (this.epIP.GetError(this.pnIP).Length == 0));
		}

		private void txtIPPart3_TextChanged(object sender, System.EventArgs e)
		{
			btnAddIPAddress.Enabled = ((this.txtIPPart1.Text.Length > 0) & (this.txtIPPart2.Text.Length > 0) & (this.txtIPPart3.Text.Length > 0) & (this.txtIPPart4.Text.Length > 0) & (this.epIP.GetError(this.pnIP).Length == 0));
		}

		private void txtIPPart4_TextChanged(object sender, System.EventArgs e)
		{
			btnAddIPAddress.Enabled = ((this.txtIPPart1.Text.Length > 0) & (this.txtIPPart2.Text.Length > 0) & (this.txtIPPart3.Text.Length > 0) & (this.txtIPPart4.Text.Length > 0) & (this.epIP.GetError(this.pnIP).Length == 0));
		}

		#region Page General

		/// <summary>
		/// Setting e.Cancel keeps focus in the field until the plant name passes the 8 to 20 check,
		/// and the error provider shows the reason.
		/// </summary>
		private void txtPlantName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !ValidateField.ValidateStringValue(this.txtPlantName, 8, 20, this.epPlantName);
		}

		private void txtServiceStartupTimeout_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The startup timeout is accepted only within 1 to 30; a failed check keeps focus on
			// the field.
			e.Cancel = !ValidateField.ValidateNumberValue(txtServiceStartupTimeout, 1, 30, this.epServiceStartupTimeout);
		}

		private void txtTempDataStorage_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The temp-data storage is limited to 1 to 7. Save converts it to minutes, so the
			// largest stored value is 10080.
			e.Cancel = !ValidateField.ValidateNumberValue(txtTempDataStorage, 1, 7, this.epTempDataStorage);
		}

		private void txtBackupDirectory_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The path check blocks leaving the field while the error provider shows the problem.
			e.Cancel = !ValidateField.ValidatePathValue(this.txtBackupDirectory, this.epBackupDirectory);
		}

		private void txtReportDirectory_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !ValidateField.ValidatePathValue(this.txtReportDirectory, this.epReportDirectory);
		}

		private void btnChooseBackupDirectory_Click(object sender, System.EventArgs e)
		{ 
			// Only an OK result overwrites the text, so Cancel keeps the typed folder. Setting
			// Text here does not itself raise Validating.
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				txtBackupDirectory.Text = dlg.SelectedPath;
			}			
		}

		private void btnChooseReportDirectory_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				txtReportDirectory.Text = dlg.SelectedPath;
			}
		}

		/// <summary>
		/// Both database sizes are bounded to 500 to 1500, and save relies on them being numeric
		/// before it calls Convert.ToInt32.
		/// </summary>
		private void txtDatabaseSizeConfiguration_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !ValidateField.ValidateNumberValue(txtDatabaseSizeConfiguration, 500, 1500, this.epDatabaseSizeConfiguration);
		}

		private void txtDatabaseSizeAcquisition_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !ValidateField.ValidateNumberValue(txtDatabaseSizeAcquisition, 500, 1500, this.epDatabaseSizeAcquisition);
		}
		#endregion


		#region Page Telephone calls

		/// <summary>
		/// Each factor handler first range-checks its own field to 1 to 6. Only if that passes does
		/// it cross-check all five factors and the retry count of the same adapter kind against one
		/// shared error provider. A change to the rules must be repeated in all thirty handlers.
		/// </summary>
		private void txtFactor1BusAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor1BusAdapter, this.txtFactor5BusAdapter, true, 1, 6, epBusAdapter);

			//se il valore contenuto nella txtFactor1BusAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi
	
			}
			//se il valore contenuto nella txtFactor1BusAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXBusAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(txtFactor5BusAdapter, txtRetryBusAdapter, this.txtFactor1BusAdapter, this.txtFactor2BusAdapter, this.txtFactor3BusAdapter, this.txtFactor4BusAdapter, this.txtFactor5BusAdapter, epBusAdapter);
			}
		}

		private void txtFactor2BusAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor2BusAdapter, this.txtFactor5BusAdapter, true, 1, 6, epBusAdapter);

			//se il valore contenuto nella txtFactor2BusAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor2BusAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXBusAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(txtFactor5BusAdapter, txtRetryBusAdapter, this.txtFactor1BusAdapter, this.txtFactor2BusAdapter, this.txtFactor3BusAdapter, this.txtFactor4BusAdapter, this.txtFactor5BusAdapter, epBusAdapter);
			}
		}

		private void txtFactor3BusAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor3BusAdapter, this.txtFactor5BusAdapter, true, 1, 6, epBusAdapter);

			//se il valore contenuto nella txtFactor3BusAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor3BusAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXBusAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(txtFactor5BusAdapter, txtRetryBusAdapter, this.txtFactor1BusAdapter, this.txtFactor2BusAdapter, this.txtFactor3BusAdapter, this.txtFactor4BusAdapter, this.txtFactor5BusAdapter, epBusAdapter);
			}
		}

		private void txtFactor4BusAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor4BusAdapter, this.txtFactor5BusAdapter, true, 1, 6, epBusAdapter);

			//se il valore contenuto nella txtFactor4BusAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor4BusAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXBusAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(txtFactor5BusAdapter, txtRetryBusAdapter, this.txtFactor1BusAdapter, this.txtFactor2BusAdapter, this.txtFactor3BusAdapter, this.txtFactor4BusAdapter, this.txtFactor5BusAdapter, epBusAdapter);
			}
		}

		private void txtFactor5BusAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor5BusAdapter, this.txtFactor5BusAdapter, true, 1, 6, epBusAdapter);

			//se il valore contenuto nella txtFactor5BusAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor5BusAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXBusAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(txtFactor5BusAdapter, txtRetryBusAdapter, this.txtFactor1BusAdapter, this.txtFactor2BusAdapter, this.txtFactor3BusAdapter, this.txtFactor4BusAdapter, this.txtFactor5BusAdapter, epBusAdapter);
			}
		}

		/// <summary>
		/// Radio adapter: same two-step check as the bus adapter, using the radio fields and
		/// epRadioAdapter.
		/// </summary>
		private void txtFactor1RadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor1RadioAdapter, this.txtFactor5RadioAdapter, true, 1, 6, epRadioAdapter);

			//se il valore contenuto nella txtFactor1RadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor1RadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5RadioAdapter, this.txtRetryRadioAdapter, this.txtFactor1RadioAdapter, this.txtFactor2RadioAdapter, this.txtFactor3RadioAdapter, this.txtFactor4RadioAdapter, this.txtFactor5RadioAdapter, this.epRadioAdapter);
			}
		}

		private void txtFactor2RadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor2RadioAdapter, this.txtFactor5RadioAdapter, true, 1, 6, epRadioAdapter);

			//se il valore contenuto nella txtFactor2RadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor2RadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5RadioAdapter, this.txtRetryRadioAdapter, this.txtFactor1RadioAdapter, this.txtFactor2RadioAdapter, this.txtFactor3RadioAdapter, this.txtFactor4RadioAdapter, this.txtFactor5RadioAdapter, this.epRadioAdapter);
			}
		}

		private void txtFactor3RadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor3RadioAdapter, this.txtFactor5RadioAdapter, true, 1, 6, epRadioAdapter);

			//se il valore contenuto nella txtFactor3RadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor3RadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5RadioAdapter, this.txtRetryRadioAdapter, this.txtFactor1RadioAdapter, this.txtFactor2RadioAdapter, this.txtFactor3RadioAdapter, this.txtFactor4RadioAdapter, this.txtFactor5RadioAdapter, this.epRadioAdapter);
			}
		}

		private void txtFactor4RadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor4RadioAdapter, this.txtFactor5RadioAdapter, true, 1, 6, epRadioAdapter);

			//se il valore contenuto nella txtFactor4RadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor4RadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5RadioAdapter, this.txtRetryRadioAdapter, this.txtFactor1RadioAdapter, this.txtFactor2RadioAdapter, this.txtFactor3RadioAdapter, this.txtFactor4RadioAdapter, this.txtFactor5RadioAdapter, this.epRadioAdapter);
			}
		}

		private void txtFactor5RadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor5RadioAdapter, this.txtFactor5RadioAdapter, true, 1, 6, epRadioAdapter);

			//se il valore contenuto nella txtFactor5RadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor5RadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5RadioAdapter, this.txtRetryRadioAdapter, this.txtFactor1RadioAdapter, this.txtFactor2RadioAdapter, this.txtFactor3RadioAdapter, this.txtFactor4RadioAdapter, this.txtFactor5RadioAdapter, this.epRadioAdapter);
			}
		}

		/// <summary>
		/// Smart adapter: same two-step check, using the smart fields and epSmartAdapter.
		/// </summary>
		private void txtFactor1SmartAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor1SmartAdapter, this.txtFactor5SmartAdapter, true, 1, 6, epSmartAdapter);

			//se il valore contenuto nella txtFactor1SmartAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor1SmartAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXSmartAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5SmartAdapter, this.txtRetrySmartAdapter, this.txtFactor1SmartAdapter, this.txtFactor2SmartAdapter, this.txtFactor3SmartAdapter, this.txtFactor4SmartAdapter, this.txtFactor5SmartAdapter, this.epSmartAdapter);
			}
		}

		private void txtFactor2SmartAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor2SmartAdapter, this.txtFactor5SmartAdapter, true, 1, 6, epSmartAdapter);

			//se il valore contenuto nella txtFactor2SmartAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor2SmartAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXSmartAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5SmartAdapter, this.txtRetrySmartAdapter, this.txtFactor1SmartAdapter, this.txtFactor2SmartAdapter, this.txtFactor3SmartAdapter, this.txtFactor4SmartAdapter, this.txtFactor5SmartAdapter, this.epSmartAdapter);
			}
		}

		private void txtFactor3SmartAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor3SmartAdapter, this.txtFactor5SmartAdapter, true, 1, 6, epSmartAdapter);

			//se il valore contenuto nella txtFactor3SmartAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor3SmartAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXSmartAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5SmartAdapter, this.txtRetrySmartAdapter, this.txtFactor1SmartAdapter, this.txtFactor2SmartAdapter, this.txtFactor3SmartAdapter, this.txtFactor4SmartAdapter, this.txtFactor5SmartAdapter, this.epSmartAdapter);
			}
		}

		private void txtFactor4SmartAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor4SmartAdapter, this.txtFactor5SmartAdapter, true, 1, 6, epSmartAdapter);

			//se il valore contenuto nella txtFactor4SmartAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor4SmartAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXSmartAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5SmartAdapter, this.txtRetrySmartAdapter, this.txtFactor1SmartAdapter, this.txtFactor2SmartAdapter, this.txtFactor3SmartAdapter, this.txtFactor4SmartAdapter, this.txtFactor5SmartAdapter, this.epSmartAdapter);
			}
		}

		private void txtFactor5SmartAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor5SmartAdapter, this.txtFactor5SmartAdapter, true, 1, 6, epSmartAdapter);

			//se il valore contenuto nella txtFactor5SmartAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor5SmartAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXSmartAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5SmartAdapter, this.txtRetrySmartAdapter, this.txtFactor1SmartAdapter, this.txtFactor2SmartAdapter, this.txtFactor3SmartAdapter, this.txtFactor4SmartAdapter, this.txtFactor5SmartAdapter, this.epSmartAdapter);
			}
		}

		/// <summary>
		/// LAN adapter: same two-step check, using the LAN fields and epLanAdapter.
		/// </summary>
		private void txtFactor1LanAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor1LanAdapter, this.txtFactor5LanAdapter, true, 1, 6, epLanAdapter);

			//se il valore contenuto nella txtFactor1LanAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor1LanAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanAdapter, this.txtRetryLanAdapter, this.txtFactor1LanAdapter, this.txtFactor2LanAdapter, this.txtFactor3LanAdapter, this.txtFactor4LanAdapter, this.txtFactor5LanAdapter, this.epLanAdapter);
			}
		}

		private void txtFactor2LanAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor2LanAdapter, this.txtFactor5LanAdapter, true, 1, 6, epLanAdapter);

			//se il valore contenuto nella txtFactor2LanAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor2LanAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanAdapter, this.txtRetryLanAdapter, this.txtFactor1LanAdapter, this.txtFactor2LanAdapter, this.txtFactor3LanAdapter, this.txtFactor4LanAdapter, this.txtFactor5LanAdapter, this.epLanAdapter);
			}
		}

		private void txtFactor3LanAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor3LanAdapter, this.txtFactor5LanAdapter, true, 1, 6, epLanAdapter);

			//se il valore contenuto nella txtFactor3LanAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor3LanAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanAdapter, this.txtRetryLanAdapter, this.txtFactor1LanAdapter, this.txtFactor2LanAdapter, this.txtFactor3LanAdapter, this.txtFactor4LanAdapter, this.txtFactor5LanAdapter, this.epLanAdapter);
			}
		}

		private void txtFactor4LanAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor4LanAdapter, this.txtFactor5LanAdapter, true, 1, 6, epLanAdapter);

			//se il valore contenuto nella txtFactor4LanAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor4LanAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanAdapter, this.txtRetryLanAdapter, this.txtFactor1LanAdapter, this.txtFactor2LanAdapter, this.txtFactor3LanAdapter, this.txtFactor4LanAdapter, this.txtFactor5LanAdapter, this.epLanAdapter);
			}
		}

		private void txtFactor5LanAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor5LanAdapter, this.txtFactor5LanAdapter, true, 1, 6, epLanAdapter);

			//se il valore contenuto nella txtFactor5LanAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor5LanAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanAdapter, this.txtRetryLanAdapter, this.txtFactor1LanAdapter, this.txtFactor2LanAdapter, this.txtFactor3LanAdapter, this.txtFactor4LanAdapter, this.txtFactor5LanAdapter, this.epLanAdapter);
			}
		}

		/// <summary>
		/// LAN WiFi adapter: same two-step check, using the LAN WiFi fields and epLanWiFiAdapter.
		/// </summary>
		private void txtFactor1LanWiFiAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor1LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, true, 1, 6, epLanWiFiAdapter);

			//se il valore contenuto nella txtFactor1LanWiFiAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor1LanWiFiAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanWiFiAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanWiFiAdapter, this.txtRetryLanWiFiAdapter, this.txtFactor1LanWiFiAdapter, this.txtFactor2LanWiFiAdapter, this.txtFactor3LanWiFiAdapter, this.txtFactor4LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, this.epLanWiFiAdapter);
			}
		}

		private void txtFactor2LanWiFiAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor2LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, true, 1, 6, epLanWiFiAdapter);

			//se il valore contenuto nella txtFactor2LanWiFiAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor2LanWiFiAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanWiFiAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanWiFiAdapter, this.txtRetryLanWiFiAdapter, this.txtFactor1LanWiFiAdapter, this.txtFactor2LanWiFiAdapter, this.txtFactor3LanWiFiAdapter, this.txtFactor4LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, this.epLanWiFiAdapter);
			}
		}

		private void txtFactor3LanWiFiAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor3LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, true, 1, 6, epLanWiFiAdapter);

			//se il valore contenuto nella txtFactor3LanWiFiAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor3LanWiFiAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanWiFiAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanWiFiAdapter, this.txtRetryLanWiFiAdapter, this.txtFactor1LanWiFiAdapter, this.txtFactor2LanWiFiAdapter, this.txtFactor3LanWiFiAdapter, this.txtFactor4LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, this.epLanWiFiAdapter);
			}
		}

		private void txtFactor4LanWiFiAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor4LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, true, 1, 6, epLanWiFiAdapter);

			//se il valore contenuto nella txtFactor4LanWiFiAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor4LanWiFiAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanWiFiAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanWiFiAdapter, this.txtRetryLanWiFiAdapter, this.txtFactor1LanWiFiAdapter, this.txtFactor2LanWiFiAdapter, this.txtFactor3LanWiFiAdapter, this.txtFactor4LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, this.epLanWiFiAdapter);
			}
		}

		private void txtFactor5LanWiFiAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor5LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, true, 1, 6, epLanWiFiAdapter);

			//se il valore contenuto nella txtFactor5LanWiFiAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor5LanWiFiAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanWiFiAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanWiFiAdapter, this.txtRetryLanWiFiAdapter, this.txtFactor1LanWiFiAdapter, this.txtFactor2LanWiFiAdapter, this.txtFactor3LanWiFiAdapter, this.txtFactor4LanWiFiAdapter, this.txtFactor5LanWiFiAdapter, this.epLanWiFiAdapter);
			}
		}

		/// <summary>
		/// LAN radio adapter: same two-step check, using the LAN radio fields and
		/// epLanRadioAdapter.
		/// </summary>
		private void txtFactor1LanRadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor1LanRadioAdapter, this.txtFactor5LanRadioAdapter, true, 1, 6, epLanRadioAdapter);

			//se il valore contenuto nella txtFactor1LanRadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor1LanRadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanRadioAdapter, this.txtRetryLanRadioAdapter, this.txtFactor1LanRadioAdapter, this.txtFactor2LanRadioAdapter, this.txtFactor3LanRadioAdapter, this.txtFactor4LanRadioAdapter, this.txtFactor5LanRadioAdapter, this.epLanRadioAdapter);
			}
		}

		private void txtFactor2LanRadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor2LanRadioAdapter, this.txtFactor5LanRadioAdapter, true, 1, 6, epLanRadioAdapter);

			//se il valore contenuto nella txtFactor2LanRadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor2LanRadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanRadioAdapter, this.txtRetryLanRadioAdapter, this.txtFactor1LanRadioAdapter, this.txtFactor2LanRadioAdapter, this.txtFactor3LanRadioAdapter, this.txtFactor4LanRadioAdapter, this.txtFactor5LanRadioAdapter, this.epLanRadioAdapter);
			}
		}

		private void txtFactor3LanRadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor3LanRadioAdapter, this.txtFactor5LanRadioAdapter, true, 1, 6, epLanRadioAdapter);

			//se il valore contenuto nella txtFactor3LanRadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor3LanRadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanRadioAdapter, this.txtRetryLanRadioAdapter, this.txtFactor1LanRadioAdapter, this.txtFactor2LanRadioAdapter, this.txtFactor3LanRadioAdapter, this.txtFactor4LanRadioAdapter, this.txtFactor5LanRadioAdapter, this.epLanRadioAdapter);
			}
		}

		private void txtFactor4LanRadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor4LanRadioAdapter, this.txtFactor5LanRadioAdapter, true, 1, 6, epLanRadioAdapter);

			//se il valore contenuto nella txtFactor4LanRadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor4LanRadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanRadioAdapter, this.txtRetryLanRadioAdapter, this.txtFactor1LanRadioAdapter, this.txtFactor2LanRadioAdapter, this.txtFactor3LanRadioAdapter, this.txtFactor4LanRadioAdapter, this.txtFactor5LanRadioAdapter, this.epLanRadioAdapter);
			}
		}

		private void txtFactor5LanRadioAdapter_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//setto l'evento e.Cancel in base alla validazione del valore inserito (valore da 1 a 6)
			e.Cancel = !ValidateField.ValidateNumberValue(txtFactor5LanRadioAdapter, this.txtFactor5LanRadioAdapter, true, 1, 6, epLanRadioAdapter);

			//se il valore contenuto nella txtFactor5LanRadioAdapter non supera i vincoli
			if (e.Cancel)
			{
				//non proseguo con valori successivi

			}
			//se il valore contenuto nella txtFactor5LanRadioAdapter supera i vincoli
			else
			{
				//effettuo i controlli sulla coerenza dei dati inseriti nei vari txtFactorXLanRadioAdapter 
				e.Cancel = !ValidateField.ValidateAdapterValues(this.txtFactor5LanRadioAdapter, this.txtRetryLanRadioAdapter, this.txtFactor1LanRadioAdapter, this.txtFactor2LanRadioAdapter, this.txtFactor3LanRadioAdapter, this.txtFactor4LanRadioAdapter, this.txtFactor5LanRadioAdapter, this.epLanRadioAdapter);
			}
		}

		/// <summary>
		/// Undo reloads the page from its data source, discarding every unsaved edit on the page,
		/// not only the last one.
		/// </summary>
		private void btnUndoGeneral_Click(object sender, System.EventArgs e)
		{
			LoadDataPageGeneral();
		}

		private void btnUndoNetworks_Click(object sender, System.EventArgs e)
		{
			LoadDataPageNetworks();
		}

		private void btnUndoFieldBus_Click(object sender, System.EventArgs e)
		{
			LoadDataPageFieldBus();
		}

		private void btnUndoSoftwareLicense_Click(object sender, System.EventArgs e)
		{
			LoadDataPageSoftwareLicense();
		}

		/// <summary>
		/// Searches the control tree depth first and undoes the last edit only in the focused
		/// TextBox. It returns true at the first match so the search stops there. A control that
		/// has children is searched only through its children and is never itself treated as a
		/// TextBox.
		/// </summary>
		private bool UndoTextBox(System.Windows.Forms.Control control)
		{			
			if (control.HasChildren)
			{
				foreach (System.Windows.Forms.Control child in control.Controls)
				{
					// The search stops at the first focused TextBox found, so at most one box is
					// undone per call.
					if (UndoTextBox(child))
						return true;
				}
			}
			else if (control is System.Windows.Forms.TextBox)
			{				
				if (control.Focused)
				{
					TextBox textBox = (TextBox)control;
					textBox.Undo();

					return true;
				}
			}
			
			// False means no focused TextBox exists under this control, and nothing was changed.
			return false;
		}

		#endregion

		#region Button Save General

		/// <summary>
		/// Saves the General page. It writes both database sizes, then the generic settings, then
		/// the temp-data period, and finally re-applies the UI language if it changed. Any
		/// exception is traced and shown to the user, not rethrown.
		/// </summary>
		private void btnSaveGeneral_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The confirmation text is read using the culture in force before this save, so a
				// newly chosen language only shows from the next message on.
				string message = DictionaryFacade.GetDictionaryItem(this._cultureCode, (int)DictionaryCategory.SystemMessages, SystemMessages.SAVE_DATA);
				bool msgResult = AskYesNo(message);
				// Answering No returns before the cursor changes and before anything is written.
				if (!msgResult)
					return;

				// The wait cursor is set and pending messages are pumped so the cursor change is
				// painted before the blocking database and settings calls run.
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;				
				System.Windows.Forms.Application.DoEvents();   
                   
				// Convert.ToInt32 throws if the text is not a number. The exception goes to the
				// catch below, and nothing after this point is saved.
				DBMWrapper.GetInstance().SetDBSize(DBMWrapper.DBRenvoraType.Acquisition, Convert.ToInt32(txtDatabaseSizeAcquisition.Text));
				DBMWrapper.GetInstance().SetDBSize(DBMWrapper.DBRenvoraType.Configuration, Convert.ToInt32(txtDatabaseSizeConfiguration.Text));

				GenericSetting genericSetting = null;
				// Each setting is persisted on its own call. If a later call throws, the settings
				// written before it remain saved, because this method does no rollback.
				GenericSettingsManager settingsManager = new GenericSettingsManager();               

				genericSetting = new GenericSetting("PlantName", txtPlantName.Text);
				settingsManager.SaveGenericSetting(genericSetting);

				genericSetting = new GenericSetting("Notes", txtPlantDescription.Text);
				settingsManager.SaveGenericSetting(genericSetting);

				genericSetting = new GenericSetting("BackupDir", txtBackupDirectory.Text);
				settingsManager.SaveGenericSetting(genericSetting);

                // The checkbox is stored as the literal strings "YES" and "NO", so any reader of
                // this setting has to compare against exactly those strings.
                genericSetting = new GenericSetting("EnableAlwaysDBBackup", this.ckEnablePeriodicDatabaseBackup.Checked ? "YES" : "NO");
				settingsManager.SaveGenericSetting(genericSetting);

				genericSetting = new GenericSetting("ReportDir", txtReportDirectory.Text);
				settingsManager.SaveGenericSetting(genericSetting);

				genericSetting = new GenericSetting("ServiceStartupTimeout", txtServiceStartupTimeout.Text);
				settingsManager.SaveGenericSetting(genericSetting);

                // If no language is selected, SelectedValue is null and ToString throws. The catch
                // block then reports the error after the earlier settings have already been
                // written.
                genericSetting = new GenericSetting("ServerLanguage", cbLanguages.SelectedValue.ToString());
                settingsManager.SaveGenericSetting(genericSetting);
                                                
				int val = -1;

				// The temp-data period is saved only when the text parses as an integer; otherwise
				// the previous stored value stays as it was and no error is shown.
				if (int.TryParse(txtTempDataStorage.Text, out val))
				{
					// The field holds days, but the setting is stored in minutes: days times 24
					// times 60, so 1 day gives 1440 and the upper bound of 7 days gives 10080.
					decimal valore = decimal.Truncate((decimal)val * 24 * 60);
					genericSetting = new GenericSetting("TempDataPeriod", valore.ToString());					
					settingsManager.SaveGenericSetting(genericSetting);
				}

                // The language is compared after all settings are written, so a language change
                // only takes effect once the save has completed without an exception.
                if (_language != Convert.ToInt32(cbLanguages.SelectedValue))
                {                    
                    _language = Convert.ToInt32(cbLanguages.SelectedValue);
                    // The culture code must be refreshed from the new language ID before
                    // ApplyCulture2UI runs, so the UI is redrawn in the newly chosen language.
                    _cultureCode = DictionaryFacade.GetCultureCodeFromLanguageID(_language);
                    ApplyCulture2UI();                    
                }
			}
			catch (System.Exception ex)
			{
				// The cursor is reset before the error box opens, so the dialog is not shown under
				// a wait cursor; finally resets it again on every path.
				System.Windows.Forms.Cursor.Current = Cursors.Default;	
				Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);				
				ShowError(ex.Message);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;	
			}            
		}

		#endregion
		#region Button Restore General

		/// <summary>
		/// Errors while loading the defaults are traced and shown to the user, not rethrown, so the
		/// window stays open.
		/// </summary>
		private void btnRestoreGeneral_Click(object sender, System.EventArgs e)
		{
			try
			{
				LoadDefaultDataPageGeneral();
			}
			catch (System.Exception ex)
			{
				Ixvoto.Trace.Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);				
				ShowError(ex.Message);
			}
		}
		#endregion
    }
}
