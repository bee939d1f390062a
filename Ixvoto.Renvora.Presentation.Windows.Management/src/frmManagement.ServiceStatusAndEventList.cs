#region Using Directives

using System;
using System.Reflection;
using System.Globalization;
using System.Data;
using DT = System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Security.Principal;
using System.Windows.Forms;
using System.Diagnostics;
using System.ServiceProcess;
using ServiceController = ServiceControllerStandIn.ServiceController;

using Ixvoto.Business;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using Ixvoto.Enums;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Trace;

#endregion

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
	/// <summary>
	/// RENVORA. This class provides access to the RENVORA Server Management application.
	/// </summary>
	public partial class frmManagement : Form
	{

		#region Private Methods

			#region Timer

				#region Status and actions management methods

				/// <summary>
				/// Event raised when the service status timer has expired.
				/// </summary>
				/// <param name="sender">Service status timer</param>
				/// <param name="e">Event arguments</param>
				private void trmServiceStatus_Tick(object sender, EventArgs e)
				{
					// Any failure while polling, including opening the service controller or
					// querying the supervisor, lands in the outer catch. That catch marks the
					// service as not ready, drops the supervisor manager instance and still
					// redraws the indicators, so the next tick starts from a clean state.
					try
					{
						// Instantiate the RENVORA service controller
						ServiceController _sc = new ServiceController("Ixvoto.Renvora.Service");

						// A new controller is created on every tick and disposed in the finally
						// block, so the status read below is always current and no handle outlives
						// the tick.
						try
						{
							// Check the RENVORA Service is running to determine the supervisor status
							if (_sc != null)
							{
								// The Windows service state only sets the starting point. When the
								// service is running, the supervisor itself is queried further
								// down for the real status.
								switch (_sc.Status)
								{
									// Check if the status of the RENVORA service is stopped or pending stop
									case ServiceControllerStatus.Stopped:
									// Paused and pausing states are shown as stopped, because the
									// console offers no resume action.
									case ServiceControllerStatus.StopPending:
                                    case ServiceControllerStatus.PausePending:
									case ServiceControllerStatus.Paused:

										// Set the supervisor's status to stop
										_serviceReady			= false;
										_serviceStatus			= ServiceStatus.Stopped;
										_dataAcquisitionStatus	= DataAcquisitionStatus.NotAcquisition;
										_alarmStatus			= AlarmsStatus.Undetermined;
										_schedulerStatus		= SchedulerStatus.Stopped;
										trmAnimation.Enabled	= false;
										trmAlarm.Enabled		= false;
										// Arm a fresh read of the licence flag, so the demo label
										// is updated again the next time the service comes up.
										_readDemoMode			= true;
										break;

									// Check if the status of the RENVORA service is startup pending or continue pending
									case ServiceControllerStatus.StartPending:
									case ServiceControllerStatus.ContinuePending:

										// Set the supervisor's status to pending
										_serviceReady			= false;
										_serviceStatus			= ServiceStatus.Pending;
										_dataAcquisitionStatus	= DataAcquisitionStatus.NotAcquisition;
										_alarmStatus			= AlarmsStatus.Undetermined;
										_schedulerStatus		= SchedulerStatus.Stopped;
										// The service icon animates while Windows reports a start
										// or continue in progress. The alarm animation stays off
										// until alarms are known.
										trmAnimation.Enabled	= true;
										trmAlarm.Enabled		= false;
										break;

									// Check if the status of the RENVORA service is running
									case ServiceControllerStatus.Running:

										// Set the supervisor's status to pending
										_serviceReady			= true;
										// The state stays Pending until the supervisor answers
										// below. The animation timers are left as they are,
										// because the supervisor status decides them.
										_serviceStatus			= ServiceStatus.Pending;
										_dataAcquisitionStatus	= DataAcquisitionStatus.NotAcquisition;
										_alarmStatus			= AlarmsStatus.Undetermined;
										_schedulerStatus		= SchedulerStatus.Stopped;
										break;

									default:

										// Set the supervisor's status to unknown
										_serviceReady			= false;
										// This covers any controller state not listed above. Both
										// animations stop, so static icons are shown.
										_serviceStatus			= ServiceStatus.NotDetermined;
										_dataAcquisitionStatus	= DataAcquisitionStatus.NotAcquisition;
										_alarmStatus			= AlarmsStatus.Undetermined;
										_schedulerStatus		= SchedulerStatus.Stopped;
										trmAnimation.Enabled	= false;
										trmAlarm.Enabled		= false;
										break;
								}

								// Check if it is possible to access the supervisor's status information
								if (_serviceReady)
								{
									// Get the Renvora site's name
									SupervisorStatus.ComputerNameText	= SupervisorManager.Instance.GetSiteName();
									// The site name is read only when the supervisor is reachable.
									// Otherwise the label keeps the last value it received.
									lblSiteName.Text					= SupervisorStatus.ComputerNameText;
									
									// Get the RENVORA service's status
									_serviceStatus = SupervisorManager.Instance.GetServiceStatus();

									// Check if the RENVORA service is running
									if ((_serviceStatus == ServiceStatus.Running)
									||	(_serviceStatus == ServiceStatus.Responding))
									{
										// Get the current data acquisition status from the supervisor manager
										_dataAcquisitionStatus = SupervisorManager.Instance.GetDataAcquisitionStatus();

										// Check the current data acquisition status
										if (_dataAcquisitionStatus == DataAcquisitionStatus.Resume)
										{
											// Get the current alarms status from the supervisor manager
											_alarmStatus = SupervisorManager.Instance.GetAlarmsStatus();
										}
										else
										{
											// Set the alarms status to no information
											_alarmStatus = AlarmsStatus.Undetermined;
										}

										// Get the current scheduler status from the scheduler manager
										_schedulerStatus = ((ISchedulerManager4Service)SchedulerManager.Instance).GetSchedulerStatus();

										// Check if an update must be made from the license information
										if (_readDemoMode)
										{
											// Display the demonstration mode flag from the license information
											lblDemoMode.Visible = LicenceManager.Instance.GetLicensePermissions().DemoMode;
											// The licence is read once per run of the service, not
											// on every tick.
											_readDemoMode = false;
										}

										// Set the permission to control the data acquisition
										switch (_dataAcquisitionStatus)
										{
											// Without acquisition, or with an unknown state, the
											// data acquisition action shows no highlight.
											case DataAcquisitionStatus.NotAcquisition:
											case DataAcquisitionStatus.Undetermined:

												// Disable the OPC data acquisition access
												SetStartStopAction(ActionIndex.Action3, ActionStatus.None);
												break;

											case DataAcquisitionStatus.Resume:

												// Enable the OPC data acquisition access
												SetStartStopAction(ActionIndex.Action3, ActionStatus.Succeeded);
												break;

											case DataAcquisitionStatus.Exceptional:

												// Enable with orange highlighting to OPC data acquisition access
												SetStartStopAction(ActionIndex.Action3, ActionStatus.Skipped);
												break;

											case DataAcquisitionStatus.Catastrophic:

												// Enable with red highlighting to OPC data acquisition access
												SetStartStopAction(ActionIndex.Action3,ActionStatus.Failed);
												break;

											default:

												// Disable the OPC data acquisition access
												SetStartStopAction(ActionIndex.Action3, ActionStatus.None);
												break;
										}

										// Set the action state for scheduler
										SetStartStopAction(	ActionIndex.Action4,
															(_serviceStatus == ServiceStatus.Responding
															? ActionStatus.Running
															: ActionStatus.Initial),
															DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1069));

									}
									else if (_serviceStatus == ServiceStatus.Pending)
									{
										// While the supervisor itself reports Pending, the
										// acquisition action shows as running and the service icon
										// animates.
										SetStartStopAction(ActionIndex.Action3, ActionStatus.Running, DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 958));

										// Start the service animation
										trmAnimation.Enabled = true;
									}

									// Check if the alarms subscription of the RENVORA service is subscribed
									trmAlarm.Enabled = (_alarmStatus == AlarmsStatus.Subscribed);
								}
								else
								{
									// Reset the supervisor manager instance
									SupervisorManager.ResetInstance();
								}

								// Set the start / stop option service to enabled or disabled
								btnStartStopService.Enabled = (((_serviceStatus == ServiceStatus.Running)
																||  (_serviceStatus == ServiceStatus.Responding))
															  ||   (_sc.Status == ServiceControllerStatus.Stopped));

								// Set the visual elements to start / stop option service
								btnStartStopService.Image = new Bitmap((Application.StartupPath
													 + @"\Resources\"
													 + ((_serviceStatus == ServiceStatus.Stopped)
													 ? "RenvoraApplicationServerStart.png"
													 : "RenvoraApplicationServerStop.png")).Replace('\\', '/'));

								// The text follows the image choice: 1041 goes with the start
								// image and 1042 with the stop image, as the page setup at startup
								// also pairs them.
								btnStartStopService.Text = DictionaryFacade.GetDictionaryItem(	_cultureCode,
																								1,
																								(_serviceStatus == ServiceStatus.Stopped
																								? 1041
																								: 1042));
							}
						}
						finally
						{
							// Check the supervisor controller for disposal
							if (_sc != null)
							{
								// The controller is disposed here, but the start/stop button above
								// has already used its Status.
								_sc.Dispose();
							}
						}

						// Show in the control panel the indicators of the supervisor's status
						SetImagesStatus();
					}
					catch (Exception ex)
					{
						// Add a trace level error
						Tracer.Trace(Ixvoto.Trace.TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex);

						// Set the global variable of state to the supervisor to unknown, since it has been impossible
						// to obtain the status of the supervisor
						_serviceReady = false;

						// Reset the supervisor manager instance
						SupervisorManager.ResetInstance();

						// Show in the control panel the indicators of the supervisor's status
						SetImagesStatus();
					}

				}

				/// <summary>
				/// Method that sets the supervisor status in the graphical interface.
				/// </summary>
				private void SetImagesStatus()
				{
					// Declare internal properties
					string picturePathToService			= string.Empty;
					// Each dictionary constant and image path comes from SupervisorStatus after
					// Update. Update must therefore run first, or the labels would show the
					// previous tick's state.
					string descriptionPathToService		= string.Empty;
					string picturePathToAcquisition		= string.Empty;
					string descriptionPathToAcquisition	= string.Empty;
					string picturePathToAlarms			= string.Empty;
					string descriptionPathToAlarms		= string.Empty;

					// Set the supervisor status information in the supervisor status manager object
					SupervisorStatus.Update(_serviceStatus, _dataAcquisitionStatus, _alarmStatus, _schedulerStatus);

					// Get from supervisor status manager the information of the status of the service
					descriptionPathToService	= DictionaryFacade.GetDictionaryItem(_cultureCode, 1, SupervisorStatus.ServiceStatusDictionaryConst);
					picturePathToService		= Application.StartupPath + SupervisorStatus.ServiceStatusWindowsImagePath;

					// Get from supervisor status manager the information of the status of the data acquisition
					descriptionPathToAcquisition= DictionaryFacade.GetDictionaryItem(_cultureCode, 1, SupervisorStatus.DataAcquisitionStatusDictionaryConst);
					picturePathToAcquisition	= Application.StartupPath + SupervisorStatus.DataAcquisitionStatusWindowsImagePath;

					// Get from supervisor status manager the information of the status of the alarms
					descriptionPathToAlarms		= DictionaryFacade.GetDictionaryItem(_cultureCode, 1, SupervisorStatus.AlarmStatusDictionaryConst);
					picturePathToAlarms			= Application.StartupPath + SupervisorStatus.AlarmStatusWindowsImagePath;

					// Set the content to the status of the service
					lblServiceStatus.Text = descriptionPathToService;
					// Highlighted states are drawn in red so the operator notices degraded
					// service.
					lblServiceStatus.ForeColor = (SupervisorStatus.ServiceStatusIsHighlighted
												 ? Color.Red
												 : Color.Black);

					// Check if the animation is already started
					if (!trmAnimation.Enabled)
					{
						// While the service animation runs, its timer owns this picture box.
						// Setting the static image here would fight the animation frames.
						pbServiceStatus.ImageLocation = picturePathToService.Replace('\\', '/');
					}

					// Set the content to the status of the data acquisition
					lblDataAcquisitionStatus.Text = descriptionPathToAcquisition;
					// The highlight flag's name is spelled this way on SupervisorStatus.
					lblDataAcquisitionStatus.ForeColor = (SupervisorStatus.DataAcquistionStatusIsHighlighted
														 ? Color.Red
														 : Color.Black);
					// Data acquisition has no animation, so its image is always refreshed.
					pbDataAcquisitionStatus.ImageLocation = picturePathToAcquisition.Replace('\\', '/');

					// Set the content to the status of the alarms
					lblAlarmStatus.Text = descriptionPathToAlarms;
					lblAlarmStatus.ForeColor = (SupervisorStatus.AlarmStatusIsHighlighted
											   ? Color.Red
											   : Color.Black);
					// Check if the animation is already started
					if (!trmAlarm.Enabled)
					{
						// While the alarm animation runs, its timer owns this picture box.
						pbAlarmStatus.ImageLocation = picturePathToAlarms.Replace('\\', '/');
					}

					// Enable or disable the supervisor configuration information
					bool mustApplicationServerToRun = _serviceStatus == ServiceStatus.Stopped;
					// Configuration pages are editable only while the service is stopped.
					// tbpGeneral serves as the marker for their current state, so the pages are
					// toggled only when the state changes and not on every tick.
					if (tbpGeneral.Enabled != mustApplicationServerToRun)
					{
						// Enable/Disable the tab pages
						EnableConfigurationTabPages(mustApplicationServerToRun);
					}
				}
				#endregion Status and actions management methods

				#region Trace and events management methods
					/// <summary>
					/// Load the events log from the Renvora log.
					/// </summary>
					/// <param name="sortColumn">Value indicating the column to be sort</param>
					/// <param name="sortType">Value indicating the sort type</param>
					private void LoadEventViewItems(EventLogItemSortColumn sortColumn, EventLogItemSortType sortType)
					{
						// Without an opened log there is nothing to list, and the list and cursor
						// are left untouched.
						if (_eventLog != null)
						{
							// Set the wait cursor
							Cursor.Current = Cursors.WaitCursor;

							// Ensure that the window has finished painting before continuing
							Application.DoEvents();

							// suspend painting while loading
							lvTrace.BeginUpdate();

							// clear the current list
							lvTrace.Items.Clear();

							// Create the events log data model to filter and sort the event log
							DT.DataTable eventViewDataTable = new DT.DataTable("EventLogItems");
							// A DataTable is built so that Select can filter and sort the entries.
							// EventLogEntries offers neither.
							eventViewDataTable.Columns.Add(new DataColumn("Type", Type.GetType("System.Int32")));
							eventViewDataTable.Columns.Add(new DataColumn("Date", Type.GetType("System.DateTime")));
							eventViewDataTable.Columns.Add(new DataColumn("Description", Type.GetType("System.String")));

							// Enumerates all entries within the host entry log
							foreach (EventLogEntry entry in _eventLog.Entries)
							{
								// Discards all the entries which are not from this or descendant applications
								if (entry.Source != "Application Server")
								{
									// It is not the subject, myout
								}
								else
								{
									// Create the events log data row
									DT.DataRow dataRow = eventViewDataTable.NewRow();
									// The entry type enum is stored in an Int32 column. Reading it
									// back below casts the boxed integer to EventLogEntryType
									// again.
									dataRow["Type"] = entry.EntryType;
									dataRow["Date"] = entry.TimeGenerated;
									dataRow["Description"] = entry.Message;

									// Append the events log data row to the events log data model
									eventViewDataTable.Rows.Add(dataRow);
								}
							}

						#region add trace items to the list

						// Calculate the sort expression
						string eventListFilter = string.Empty;

						// Set the sort column name
						switch (sortColumn)
						{
							// Although it is named as a filter, this string is the sort expression
							// passed as the second argument of Select. An empty string keeps the
							// log order.
							case EventLogItemSortColumn.None :
								eventListFilter = string.Empty;
								break;

							case EventLogItemSortColumn.Type :
								eventListFilter = "Type";
								break;
		
							case EventLogItemSortColumn.Date :
								eventListFilter = "Date";
								break;

							case EventLogItemSortColumn.Description :
								eventListFilter = "Description";
								break;
						}

						// Check whether the sort column name has been set
						if (eventListFilter.Length > 0)
						{
							// Evaluate the sort type
							switch (sortType)
							{
								// With no sort type, the column sorts ascending, which is the
								// DataTable default.
								case EventLogItemSortType.None :

									// No sort type is specificity; ignore this
									break;

								case EventLogItemSortType.Ascending :
									// Ascending is the default sort order
									break;

								// Only Descending changes the sort string, by adding the DESC
								// suffix to the column name.
								case EventLogItemSortType.Descending :
		
									// Set the additional sort value
									eventListFilter += " DESC";
									break;
							}
						}

						// Calculate the filter expression
						string sortExpression = string.Empty;

						// Check whether the datasource is filtered
						if ((_startDateTimeEventFilter != DateTime.MinValue)
						&&  (_endDateTimeEventFilter != DateTime.MinValue))
						{
							// Add the datasource records filter expression
							sortExpression += "     Date " + ">= #" + _startDateTimeEventFilter.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", DateTimeFormatInfo.InvariantInfo) + "#";
							// Although it is named as a sort, this string is the row filter. Dates
							// are written in invariant round-trip form between # signs, as
							// DataTable expressions require, so the user's culture cannot change
							// how the literal is parsed. The range is applied only when both
							// bounds differ from DateTime.MinValue, which marks an unset bound,
							// and both bounds are inclusive.
							sortExpression += " AND Date " + "<= #" + _endDateTimeEventFilter.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", DateTimeFormatInfo.InvariantInfo) + "#";
						}

						// Set the sorted events data rows from data model
						DT.DataRow[] dataRows = eventViewDataTable.Select(sortExpression, eventListFilter);

						// For each event log entry, creates a list item from the information
						foreach(DT.DataRow dataRow in dataRows)
						{
							// Create the list item with event log data row information
							ListViewItem item = new ListViewItem(((EventLogEntryType) dataRow[0]).ToString());
							// The date is rendered with the current culture, so the column text
							// follows the user's regional settings.
							item.SubItems.Add(dataRow[1].ToString());					// Date
							item.SubItems.Add(dataRow[2].ToString());					// Message
							item.ToolTipText = dataRow[2].ToString();					// Tool tip for message

							// Using the entry type which is an integer and assigned a value from the EventLogEntryType enumeration, 
							// set up the appropriate event icon 
							switch ((EventLogEntryType) dataRow[0])
							{
								// event information
								case EventLogEntryType.Information :
									// Image indexes 0, 1 and 2 must match the order of the icons
									// in the list view's image list.
									item.ImageIndex = 0;
									break;

								// event warning
								case EventLogEntryType.Warning :
									item.ImageIndex = 1;
									break;

								// event error
								case EventLogEntryType.Error :
									item.ImageIndex = 2;
									break;

								default :
									// Other types, such as audit entries, get the information
									// icon.
									item.ImageIndex = 0;		// default 
									break;
							}

							// Add the event array log to the list
							lvTrace.Items.Add(item);
						}

						#endregion

						// Resume painting and redisplay immediately
						lvTrace.EndUpdate();

						// Select the first item in the log list
						if (lvTrace.Items.Count > 0)
							lvTrace.Items[0].Selected = true;

						// Restore the default cursor
						Cursor.Current = Cursors.Default;
					}

				}
			#endregion

			#region Animation

				/// <summary>
				/// Indicates the status of the supervisor in its animation.
				/// </summary>
				/// <param name="sender">Animation supervisor status timer</param>
				/// <param name="e">Event arguments</param>
				private void trmAnimation_Tick(object sender, EventArgs e)
				{
					// This timer is enabled only while the service is pending, as set by the
					// status timer.
					string picturePathToService = string.Empty;

					// Check if the service is running
					if (_serviceStatus != ServiceStatus.Pending)
					{
						// Once the state leaves Pending, the timer stops itself and draws the
						// static icon for the new state.
						trmAnimation.Enabled = false;
						SetImagesStatus();
					}
					else
					{
						// Get the image path of the animation step
						picturePathToService = Application.StartupPath
											 + StatusHelper.GetServiceStatusAnimationStepImagePath(_serviceAnimationStep);

						// Indicates the supervisor image in the current animation step
						pbServiceStatus.ImageLocation = picturePathToService.Replace('\\', '/');

						// Check the step of animation against the number of steps defined
						if (++_serviceAnimationStep > 4)
						{
							// The animation steps cycle from 1 to 4: after step 4 the counter is
							// reset to 1.
							_serviceAnimationStep = 1;
						}
					}
				}

				/// <summary>
				/// Indicates the alarms status of the supervisor in its animation.
				/// </summary>
				/// <param name="sender">Animation alarms supervisor status timer</param>
				/// <param name="e">Event arguments</param>
				private void trmAlarm_Tick(object sender, EventArgs e)
				{
					// This timer runs only while the alarm subscription is active.
					string picturePathToAlarms = string.Empty;

					// Check if the alarms status are being to be a subscription 
					if (! ((_serviceStatus == ServiceStatus.Responding)
					&& (_dataAcquisitionStatus == DataAcquisitionStatus.Resume)))
					{
						// The animation stops as soon as the supervisor stops responding or
						// acquisition is no longer resumed, and the static alarm icon is drawn.
						trmAlarm.Enabled = false;
						SetImagesStatus();
					}
					else
					{
						// Get the image path of the animation alarms step
						picturePathToAlarms = Application.StartupPath
                                     + StatusHelper.GetAlarmStatusAnimationStepImagePath(_alarmsAnimationStep);

						// Indicates the supervisor image in the current animation step
						pbAlarmStatus.ImageLocation = picturePathToAlarms.Replace('\\', '/');

						// The alarm animation cycles through steps 1 to 6.
						if (++_alarmsAnimationStep > 6)
							_alarmsAnimationStep = 1;
					}
				}

				#endregion

			#endregion Timer

			#region Components

				/// <summary>
				/// Method that enables and disables all existing tab pages and buttons.
				/// </summary>
				/// <param name="flag">Value indicating whether all existing tab pages and buttons must be enabled or disabled</param>
				private void EnableTabPages(bool flag)
				{
					// Unlike EnableConfigurationTabPages, this also switches the application
					// server page.
					tbpApplicationServer.Enabled	= flag;
					tbpGeneral.Enabled         = flag;
					tbpNetworks.Enabled        = flag;
					tbpFieldBus.Enabled        = flag;
					tbpDatabase.Enabled        = flag;
					tbpSoftwareLicense.Enabled = flag;
				}

				/// <summary>
				/// Method that enables and disables all existing tab configuration pages.
				/// </summary>
				/// <param name="flag">Value indicating whether all existing tab configuration pages must be enabled or disabled</param>
				private void EnableConfigurationTabPages(bool flag)
				{
					// Excepto this tab pages that must be acces whatever the situation
					tbpGeneral.Enabled			= flag;
					// The application server page is left out, so the start/stop controls and the
					// event log stay reachable whatever the service state.
					tbpNetworks.Enabled		= flag;
					tbpFieldBus.Enabled		= flag;
					tbpDatabase.Enabled		= flag;
					tbpSoftwareLicense.Enabled	= flag;					
				}

				/// <summary>
				/// Method that sets up the buttons user interface access associated with the application server.
				/// </summary>
				private void InitPageApplicationServer()
				{
					// Sets the start/stop options service image
					btnStartStopService.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "RenvoraApplicationServerStart.png").Replace('\\', '/'));

					// Set the dictionary values in the controls
					gbAction.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 968) + '/' + DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 969) ;
					// At startup the button offers Start. Later status ticks switch it according
					// to the service state.
					btnStartStopService.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1041);
					gbEvents.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1110);
					btnRefreshEvent.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1076);
					btnRefreshEvent.ToolTipText = btnRefreshEvent.Text;
					btnClearEvent.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1077);
					btnClearEvent.ToolTipText = btnClearEvent.Text;
					btnFilterEvent.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1021);
					btnFilterEvent.ToolTipText = btnFilterEvent.Text;
					btnClearFilterEvent.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1111);
					btnClearFilterEvent.ToolTipText = btnClearFilterEvent.Text;
					btnExportEvent.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 888);
					btnExportEvent.ToolTipText = btnExportEvent.Text;
					// Clearing the filter starts disabled because no date filter is applied yet.
					btnClearFilterEvent.Enabled = false;

					chSeverity.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1083);
					chTimestamp.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 193);
					chDescription.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 480);
					btnRefreshEvent.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Refresh.png").Replace('\\', '/'));
					btnClearEvent.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Clean.png").Replace('\\', '/'));
					btnFilterEvent.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Search.png").Replace('\\', '/'));
					btnClearFilterEvent.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "RestoreDefaults.png").Replace('\\', '/'));
					btnExportEvent.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Export.png").Replace('\\', '/'));

					// Disable all start/stop action controls
					InitStartStopActions(InitAction.DisableAll);
				}

				/// <summary>
				/// Method that sets up the buttons user interface access associated with the general supervisor's configuration.
				/// </summary>
				private void InitPageGeneral()
				{
					// Set the dictionary values in the controls
					btnSaveGeneral.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 4); 
					btnRestoreGeneral.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1112); 
					btnUndoGeneral.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 1); 
					gbPlantIdentification.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 17); 
					lblPlantName.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 637); 
					lblPlantDescription.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 480); 
					lblPlantNameComment.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1401); 
					gbApplicationSettings.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1115); 
					lblSystemLanguage.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1074); 
					lblServiceStartupTimeoutDesc.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1075);  
					lblMinutes.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 554); 
					lblTempDataStorage.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 852); 
					lblDays.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 223); 
					gbDatabaseSchedulerSettings.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 851); 
					lblDatabaseSize.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 91); 
					// These two labels are fixed names and are not taken from the dictionary.
					lblConfiguration.Text = "ConfigDB"; 
					lblAcquisition.Text = "AcquiredDB"; 
					lblAllowed.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1116); 
					lblBackupDirectory.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1117); 
					btnChooseBackupDirectory.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 530); 
					ckEnablePeriodicDatabaseBackup.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 881);  
					gbSchedulerSettings.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 23); 
					lblReportDirectory.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 898); 
					btnChooseReportDirectory.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 530);  

					// Sets the control properties
					SetErrorProvider(epPlantName, txtPlantName);
					SetErrorProvider(epServiceStartupTimeout, txtServiceStartupTimeout);
					SetErrorProvider(epTempDataStorage, txtTempDataStorage);
					SetErrorProvider(epDatabaseSizeConfiguration, txtDatabaseSizeConfiguration);
					SetErrorProvider(epDatabaseSizeAcquisition, txtDatabaseSizeAcquisition);
					SetErrorProvider(epBackupDirectory, txtBackupDirectory);
					SetErrorProvider(epReportDirectory, txtReportDirectory);
					btnSaveGeneral.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Save.png").Replace('\\', '/'));
					btnRestoreGeneral.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "RestoreDefaults.png").Replace('\\', '/'));
					btnUndoGeneral.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Cancel.png").Replace('\\', '/'));
				}

				/// <summary>
				/// Method that sets up the buttons user interface access associated with the networks configuration.
				/// </summary>
				private void InitPageNetworks()
				{
					// Sets the control properties
					btnSaveNetworks.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 4); 
					btnSaveNetworks.ToolTipText = btnSaveNetworks.Text;
					btnRestoreNetworks.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1112); 
					btnRestoreNetworks.ToolTipText = btnRestoreNetworks.Text;
					btnUndoNetworks.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 1); 
					btnUndoNetworks.ToolTipText = btnUndoNetworks.Text;
					gbComPortsScan.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 27); 
					lblComStartFrom.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 10); 
					lblPortStart.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 271); 
					lblComEndTo.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 11); 
					lblPortEnd.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 271); 
					lblComAllowed.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1116); 
					gbDataAcquisitionIntervals.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 958); 
					lblTemporary.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 183); 
					lblHistorical.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 182); 
					lblFlushData.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1212); 
					lblIntervalsAllowed.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1116); 
					gbLanAdapterIPSettings.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1119); 
					lblIPAddress.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1120); 
					btnAddIPAddress.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 77);  
					btnRemoveIPAddress.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 76);  
					gbPollingCycle.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1124);  
					lblAnalogInputs.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 282); 
					lblDigitalInputs.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 283); 
					lblStates.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 144); 
					lblAlarms.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 57); 
					lblSec.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1121); 
					lblSec2.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1121);  
					lblSec3.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1121);  
					lblSec4.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1121);  
					gbAlarmDelay.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1122); 
					lblAlarmDelay.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1123); 
					lblAlarmDelayAllowed.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1116); 
					lblHour.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 0, 222); 
					gbUDPPorts.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1125); 
					lblMicronetUdpPort.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1126); 
					lblModbusUdpPort.Text = DictionaryFacade.GetDictionaryItem(_cultureCode, 1, 1127); 
					SetErrorProvider(epComStartFrom, txtComStartFrom); 
					SetErrorProvider(epComEndTo, txtComEndTo); 
					SetErrorProvider(epHistorical, dtpHistorical); 
					SetErrorProvider(epFlush, dtpFlush); 
					SetErrorProvider(epTemporary, dtpTemporary); 
					SetErrorProvider(epIP, pnIP, true); 
					SetErrorProvider(epAlarmDelay, txtAlarmDelay); 
					SetErrorProvider(epMicronetUdpPort, txtMicronetUdpPort); 
					SetErrorProvider(epModbusUdpPort, txtModbusUdpPort); 
					btnSaveNetworks.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Save.png").Replace('\\', '/'));
					btnRestoreNetworks.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "RestoreDefaults.png").Replace('\\', '/'));
					btnUndoNetworks.Image = new Bitmap((Application.StartupPath + @"\Resources\" + "Cancel.png").Replace('\\', '/'));
				}
			#endregion Components

		#endregion Private Methods

		#region Private Events

        private void btnCancel_Click(object sender, EventArgs e)
		{
			// Closing the form also ends the timers it owns.
			Close();
		}

		#endregion Private Events
	}
}
