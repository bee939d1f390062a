/*
 * Runs the server management window. The constructor makes sure the "Renvora" event log and its
 * "Application Server" source exist, sets the supervisor, scheduler, licence and script managers
 * to local mode, and reads the language and database version settings. It catches its own errors
 * and raises MustExit4Error instead of throwing. On load, the form builds the trace list icons,
 * writes all localized text through dictionary lookups keyed by _cultureCode, fills the tab pages
 * and event list, and starts the status timer. LoginForm and EventFilterForm show modal dialogs
 * while this form is disabled, and the filter dates they return are kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using Ixvoto.Enums;
using Ixvoto.Trace;
using Ixvoto.Business;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common.BusinessObjects;
using Ixvoto.Renvora.Business;
using Ixvoto.Renvora.Presentation.Common;
using Ixvoto.Dictionary;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Presentation.Windows.Management
{
	/// <summary>
	/// frmManagement is the form application for the server management
	/// </summary>
	public partial class frmManagement : System.Windows.Forms.Form
	{
		#region Constants

		public const int MAX_IP_ADDRESS = 15;

		#endregion

		#region Fields
		
		/// <summary>
		/// Set from the DB_VERSION setting. If that setting is missing it stays null, and string
		/// concatenation then puts nothing in its place in the version label.
		/// </summary>
		private string _dbVersion;
		private Dictionary<int, string> _blueCodes;

		private ServiceStatus _serviceStatus = ServiceStatus.Unknown;
		private DataAcquisitionStatus _dataAcquisitionStatus = DataAcquisitionStatus.Unknown;
		private AlarmsStatus _alarmStatus = AlarmsStatus.Unknown;
		private SchedulerStatus _schedulerStatus = SchedulerStatus.Unknown;

		private bool _serviceReady = false;
		private int _serviceAnimationStep = 1;
		private int _alarmsAnimationStep = 1;
		/// <summary>
		/// Default culture, used until the constructor derives one from _language; it stays "en-GB"
		/// if the constructor fails before that lookup.
		/// </summary>
		private string _cultureCode = "en-GB";
		private EventLog _eventLog = null;
		private ImageList _imageList = null;
		/// <summary>
		/// Default language ID, replaced only when a ServerLanguage setting exists; the setting
		/// value must be numeric text, or Convert.ToInt32 throws into the constructor's catch.
		/// </summary>
		private int _language = 44;
		/// <summary>
		/// The default sort is Date, Descending; frmManagement_Load uses it both to mark the column
		/// header and to order the event items.
		/// </summary>
		private EventLogItemSortColumn _sortColumn = EventLogItemSortColumn.Date;
		private EventLogItemSortType _sortType = EventLogItemSortType.Descending;
		/// <summary>
		/// Set only by the constructor's catch; callers read it through MustExit4Error after
		/// construction, because the constructor never lets an exception escape.
		/// </summary>
		private bool _mustExit4Error = false;
		/// <summary>
		/// DateTime.MinValue means no bound has been chosen, so EventFilterForm passes only real
		/// bounds to the dialog.
		/// </summary>
		private DateTime _startDateTimeEventFilter = DateTime.MinValue;
		private DateTime _endDateTimeEventFilter = DateTime.MinValue;
		private string _scriptFile = string.Empty;

		private DateTime _temporaryValue = new DateTime(2001,1,1,0,0,0);
		private DateTime _historicalValue = new DateTime(2001,1,1,0,0,0);

		private bool _readDemoMode = true;
		
		#endregion

		#region properies

		public bool MustExit4Error
		{
			get
			{
				return this._mustExit4Error;
			}
		}

		public string CultureCode
		{
			get
			{
				return _cultureCode;
			}
		}

		#endregion

		#region Constructors

		public frmManagement()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// Reused for both existence checks below.
				bool success;

				// The "Renvora" log and the "Application Server" source are created only when the
				// log is missing and the source is not yet registered. Registering a source needs
				// administrative rights, so on a first run without them this throws, and the catch
				// below shows the error instead of ending the constructor.
				success = EventLog.Exists( "Renvora" );
				if ( !success )
				{
					success = EventLog.SourceExists( "Application Server" );

					if ( !success )
					{
						// CreateEventSource registers the source against the "Renvora" log. The
						// EventLog built below needs both the log name and this source before it
						// can write entries.
						EventLog.CreateEventSource( "Application Server", "Renvora" );
					}
				}

				// Writing entries needs both the log name and the source; the source is assigned
				// only after the existence checks above.
				_eventLog = new EventLog( "Renvora" );
				_eventLog.Source = "Application Server";
				SupervisorManager.Type = ManagerType.Local;
				SchedulerManager.Type = ManagerType.Local;
				LicenceManager.Type = ManagerType.Local;

				// A null result means the setting is absent, and the default _language of 44 is
				// kept.
				GenericSetting genericSetting = GenericSettingsManager.GetGenericSetting( "ServerLanguage" );
				if ( genericSetting != null )
				{
					_language = Convert.ToInt32( genericSetting.Value );
				}

				// The culture code derived here feeds every DictionaryFacade lookup in
				// ApplyCulture2UI and frmManagement_Load, so those run only after this
				// constructor.
				_cultureCode = DictionaryFacade.GetCultureCodeFromLanguageID( _language );
				
				GenericSetting dbVersionSetting = GenericSettingsManager.GetGenericSetting( "DB_VERSION" );
				if ( dbVersionSetting != null )
				{
					_dbVersion = dbVersionSetting.Value;
				}

				// ValidateField gets the same culture as this form.
				ValidateField.CultureCode = _cultureCode;
				ExecuteSqlScriptManager.Type = ManagerType.Local;
			}
			catch( Exception ex )
			{
				Tracer.Trace( TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex );
				// Reporting happens here because the constructor cannot return an error value; the
				// caller checks MustExit4Error afterwards.
				MessageBox.Show( ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
				_mustExit4Error = true;
			}
		}

		#endregion

		#region Public methods

		public void ShowError ( string message )
		{
			// Resets any wait cursor before the modal box, so it is not left showing while the
			// message waits.
			Cursor.Current = Cursors.Default;
			MessageBox.Show( message, "Renvora Management", MessageBoxButtons.OK, MessageBoxIcon.Error );
		}
		
		public void ShowWarning ( string message )
		{
			Cursor.Current = Cursors.Default;
			MessageBox.Show( message, "Renvora Management", MessageBoxButtons.OK, MessageBoxIcon.Warning );
		}

		/// <summary>
		/// Disables this form and shows the login dialog. OK re-enables it, turns on the tab pages
		/// and returns true. Cancel ends the application and returns false.
		/// </summary>
		public bool LoginForm ()
		{
			bool result = false;

			try
			{
				this.Enabled = false;

				frmLogin frm = new frmLogin();
				// Hands this form to the dialog.
				frm.Managment = this;

				switch ( frm.ShowDialog() )
				{
					case DialogResult.OK:
						result = true;
						this.Enabled = true;
						EnableTabPages( true );
						break;

					case DialogResult.Cancel:
						result = false;
						Application.Exit();
						break;
				}
			}
			catch( Exception ex )
			{
				Tracer.Trace( TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex );
				ShowError( ex.ToString() );
			}

			return result;
		}

		/// <summary>
		/// Returns true only when the dialog ends with OK. In that case the chosen bounds are
		/// stored and the clear-filter button is enabled. The finally block re-enables this form on
		/// every path, including an exception.
		/// </summary>
		public bool EventFilterForm ()
		{
			bool result = false;

			this.Enabled = false;

			try
			{
				frmEventFilter frm = new frmEventFilter();
				frm.Managment = this;
				
				// On a first call both fields are MinValue, so the dialog keeps its own default
				// dates.
				if ( _startDateTimeEventFilter != DateTime.MinValue )
				{
					frm.StartDateFilter = _startDateTimeEventFilter;	
				}
				
				if ( _endDateTimeEventFilter != DateTime.MinValue )
				{
					frm.EndDateFilter = _endDateTimeEventFilter;
				}

				switch ( frm.ShowDialog() )
				{
					case DialogResult.OK:
						result = true;
						this.Enabled = true;
						btnClearFilterEvent.Enabled = true;
						_startDateTimeEventFilter = frm.StartDateFilter;
						_endDateTimeEventFilter = frm.EndDateFilter;
						break;

					case DialogResult.Cancel:
						result = false;
						break;
				}
			}
			catch( Exception ex )
			{
				Tracer.Trace( TraceLevel.Error, this, MethodBase.GetCurrentMethod().Name, ex );
				ShowError( ex.ToString() );
			}
			finally
			{
				this.Enabled = true;
			}

			return result;
		}

		#endregion

		#region Private events

		private void frmManagement_Load(object sender, System.EventArgs e)
		{
			//Set eventlog icons for ListView
			_imageList = new ImageList();
			// The icon order fixes the indices used elsewhere: 0 to 2 are Information, Warning and
			// Error, 3 is the sort image for false and 4 the one for true. Backslashes in the
			// built paths become forward slashes.
			_imageList.Images.Add( new Bitmap( (Application.StartupPath + StatusHelper.GetEventLogImageUrlWinForm( EventLogEntryType.Information )).Replace('\\', '/') ) );
			_imageList.Images.Add( new Bitmap( (Application.StartupPath + StatusHelper.GetEventLogImageUrlWinForm( EventLogEntryType.Warning )).Replace('\\', '/') ) );
			_imageList.Images.Add( new Bitmap( (Application.StartupPath + StatusHelper.GetEventLogImageUrlWinForm( EventLogEntryType.Error )).Replace('\\', '/') ) );
			_imageList.Images.Add( new Bitmap( (Application.StartupPath + StatusHelper.GetSortColumnImageUrlWinForm( false )).Replace('\\', '/') ) );
			_imageList.Images.Add( new Bitmap( (Application.StartupPath + StatusHelper.GetSortColumnImageUrlWinForm( true )).Replace('\\', '/') ) );
			lvTrace.SmallImageList = _imageList;

			// Runs before ApplyCulture2UI and the status image paths below, which read
			// SupervisorStatus, so both show the Unknown state.
			SupervisorStatus.Update( ServiceStatus.Unknown, DataAcquisitionStatus.Unknown, AlarmsStatus.Unknown, SchedulerStatus.Unknown );

			ApplyCulture2UI();

			// The text is dictionary item 260, the version, then " " plus " SP2". For example,
			// version "5.1" gives "<item> 5.1  SP2", with two spaces before SP2.
			lblSoftwareVersion.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 260 ) + " " + _dbVersion + " " + " SP2";
			lblDemoMode.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 486 );

			//Set status images
			pbLogo.ImageLocation = Application.StartupPath + SupervisorStatus.RenvoraLogoWindowsImagePath;
			pbSiteName.ImageLocation = Application.StartupPath + SupervisorStatus.ComputerNameWindowsImagePath;
			pbServiceStatus.ImageLocation = (Application.StartupPath + SupervisorStatus.ServiceStatusWindowsImagePath).Replace('\\', '/');
			pbDataAcquisitionStatus.ImageLocation = (Application.StartupPath + SupervisorStatus.DataAcquisitionStatusWindowsImagePath).Replace('\\', '/');
			pbAlarmStatus.ImageLocation = (Application.StartupPath + SupervisorStatus.AlarmStatusWindowsImagePath).Replace('\\', '/');
			
			//Load General Data
			LoadDataPageGeneral();
			//Load Networks Data
			LoadDataPageNetworks();
			//Load FieldBus Data
			LoadDataPageFieldBus();
			//Load SoftwareLicense Data
			LoadDataPageSoftwareLicense();

			//Set Sort information
			if ( _sortColumn != EventLogItemSortColumn.None && _sortType != EventLogItemSortType.None )
			{
				// The enum value is used directly as a column index, so EventLogItemSortColumn
				// must match the ListView column order. With the defaults, Date and Descending,
				// image 3 is shown.
				lvTrace.Columns[ (int)_sortColumn ].ImageIndex = _sortType == EventLogItemSortType.Ascending ? 4 : 3;
			}
			
			LoadEventViewItems( _sortColumn, _sortType );

			trmServiceStatus.Enabled = true;
			// Calling the tick handler directly, with null event args, fills the status at once
			// instead of after the first timer interval.
			trmServiceStatus_Tick( this, null );

			//PageApplicationServer
			SetStartStopAction( ActionIndex.Action1, ActionStatus.None, DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1067 ) );
			// Each of the four actions starts with status None and a localized label.
			SetStartStopAction( ActionIndex.Action2, ActionStatus.None, DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1050 ) );
			SetStartStopAction( ActionIndex.Action3, ActionStatus.None, DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 958 ) );
			SetStartStopAction( ActionIndex.Action4, ActionStatus.None, DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1069 ) );
		}

		/// <summary>
		/// Every caption comes from dictionary group 1 for _cultureCode. The status labels take
		/// their item numbers from SupervisorStatus, so they match its current state. The page
		/// initializers run before the tab titles are set, and lblSiteName is cleared.
		/// </summary>
		private void ApplyCulture2UI()
		{
			//Software version
			lblSoftwareVersion.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 260 ) + " " + _dbVersion + " " + " SP2";

			//Status
			gbstatus.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1043 );

			lblSite.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 637 );
			lblSiteName.Text = "";

			lblService.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1044 );
			lblServiceStatus.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, SupervisorStatus.ServiceStatusDictionaryConst );

			lblDataAcquisition.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 958 );
			lblDataAcquisitionStatus.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, SupervisorStatus.DataAcquisitionStatusDictionaryConst );
			
			lblAlarm.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 736 );
			lblAlarmStatus.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, SupervisorStatus.AlarmStatusDictionaryConst );

			//Tabs
			//Application Server
			InitPageApplicationServer();

			//General
			InitPageGeneral();

			//Networks
			InitPageNetworks();

			//Field Bus
			InitPageFieldBus();

			//Database
			InitPageDatabase();

			//Software License
			InitPageSoftwareLicense();
			
			//Tabs
			tbpApplicationServer.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1044 );
			tbpGeneral.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 207 );
			tbpNetworks.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1052 );
			tbpFieldBus.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1072 );
			tbpDatabase.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 35 );
			tbpSoftwareLicense.Text = DictionaryFacade.GetDictionaryItem( _cultureCode, 1, 1073 );
		}
		#endregion
	}
}
