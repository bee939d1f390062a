/*
 * Keeps a live cache of the latest value for each logical resource and, every 5 seconds, saves a
 * copy of it into a history of at most 40 snapshots. StartAcquisition sets up a new cache and
 * history, starts the EAM, configures and connects the CDM, and seeds the cache from the current
 * values. It then turns on the snapshot timer and the flush timer. After that,
 * cdm_NotifyLRsLevelANewValue updates the cache in place. Alarm print notifications are queued and
 * printed one at a time through ExecuteNotifyAction. StopAcquisition reverses the steps and waits
 * for the EAM completion callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CDMLib;
using EAMLib;
using Ixvoto.BusinessObjects;
using Ixvoto.Renvora.Common;
using Ixvoto.Trace;
using System.Reflection;
using System.Timers;
using System.Threading;
using Ixvoto.Renvora.Business;
using Ixvoto.Enums;
using System.Diagnostics;
using Ixvoto.Common;
using Ixvoto.Dictionary;
using System.Drawing.Printing;
using System.Drawing;
using Timer = System.Timers.Timer;
using TraceLevel = Ixvoto.Trace.TraceLevel;

namespace Ixvoto.Renvora.Service.COMWrapper
{
    public partial class CDMWrapper : IDisposable
    {
        #region private vars

        /// <summary>
        /// Capacity of the snapshot history in _lastNResValues; OnTimerEvent drops the oldest
        /// snapshot once this many are held.
        /// </summary>
        public const short MAX_NUM_VALUES = 40;
        private CollectedDataManagerClass _cdm;
        private EventAlarmManager _eam;

        /// <summary>
        /// Passed unchanged to SetCDMConfigData in InitCDMResource; Init falls back to 1440 when
        /// the setting is absent.
        /// </summary>
        private int _tempDataPeriod;
        /// <summary>
        /// Holds milliseconds after Init: the setting is read in seconds and multiplied by 1000
        /// when positive.
        /// </summary>
        private int _flashDataPeriod;

        /// <summary>
        /// Keyed by resource id, and each value's ResourceId equals its key in every insert shown
        /// here; CloneHashTable relies on that when it re-keys the copies.
        /// </summary>
        private Dictionary<int, CdmValue> _cacheValues;
        private Queue _lastNResValues;
        private Timer _timer;
        private Timer _flushTimer;

        private bool _isEAMRunning;
        private bool _isAcquisitionRunning;
        private ServiceContainer _serviceContainer;

        private SyncQueue<string> _actionsBuffer;
        private string _printMessage = string.Empty;

        private static CDMWrapper _cdmWapper = null;
        #endregion private vars
        #region --> Public Methods

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static CDMWrapper GetInstance()
        {
            // The parameterless overload never creates the instance, so the overload that takes a
            // ServiceContainer must have run first.
            if (_cdmWapper == null)
            {
                throw new Exception("Call GetInstance with complete parameters first");
            }

            return _cdmWapper;
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <param name="serviceContainer">The service container.</param>
        public static CDMWrapper GetInstance(ServiceContainer serviceContainer)
        {
            // Only the first call creates and initialises the instance; later calls return it and
            // ignore their serviceContainer argument.
            if (_cdmWapper == null)
            {
                _cdmWapper = new CDMWrapper();
                _cdmWapper.Init(serviceContainer);
            }
            return _cdmWapper;
        }

        public Dictionary<int, CdmValue> CacheValues
        {
            // Returns the live dictionary itself, so readers see in-place updates made by
            // cdm_NotifyLRsLevelANewValue.
            get { return _cacheValues; }
        }

        public Queue LastNResValues
        {
            // Each element is a Dictionary<int, CdmValue> snapshot, oldest first.
            get { return _lastNResValues; }
        }

        #region --> Basic Methods

        /// <summary>
        /// Initializes the wrapper with the specified service container.
        /// </summary>
        /// <param name="serviceContainer">The service container.</param>
        public void Init(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;

            String defaultMessage;

            // A missing setting is logged as an error to the tracer, and to the event log when one
            // is set, and then a fallback value is used. A non-numeric value makes Convert.ToInt32
            // throw instead.
            if (_serviceContainer.GenericSettings.ContainsKey("TempDataPeriod"))
            {
                _tempDataPeriod = Convert.ToInt32(
                    _serviceContainer.GenericSettings["TempDataPeriod"]);
            }
            else
            {
                defaultMessage =
                    DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode,
                    (int)DictionaryGroupID.FLD_UTILITY, 1160)
                    + " - TempDataPeriod";

                Tracer.Trace(TraceLevel.ERROR, defaultMessage);
                if (_serviceContainer.EventLog != null)
                    _serviceContainer.EventLog.WriteEntry(defaultMessage, EventLogEntryType.Error);

                _tempDataPeriod = Convert.ToInt32("1440");
            }

            //Inicializo o temporizador para a coleção de valores
            this._timer = new System.Timers.Timer(5000);

            this._timer.Elapsed += new ElapsedEventHandler(this.OnTimerEvent);
            this._timer.Enabled = false;

            //Inicializo o temporizador para a flush que as mudanças de cache
            //são enviadas pera o sgbd.
            if (_serviceContainer.GenericSettings.ContainsKey("FlushDataPeriod"))
            {
                _flashDataPeriod = Convert.ToInt32(
                    _serviceContainer.GenericSettings["FlushDataPeriod"]);
            }
            else
            {
                defaultMessage =
                    DictionaryFacade.GetDictionaryItem(
                    _serviceContainer.CultureCode,
                    (int)DictionaryGroupID.FLD_UTILITY, 1160)
                    + " - FlushDataPeriod";

                Tracer.Trace(TraceLevel.ERROR, defaultMessage);
                if (_serviceContainer.EventLog != null)
                    _serviceContainer.EventLog.WriteEntry(defaultMessage, EventLogEntryType.Error);

                _flashDataPeriod = Convert.ToInt32("50");
            }

            // A zero or negative period leaves _flushTimer null, so no periodic
            // FlushPendingDataToDB happens; for example 50 becomes a 50000 ms interval.
            if (_flashDataPeriod > 0)
            {
                _flashDataPeriod *= 1000;
                this._flushTimer = new System.Timers.Timer(_flashDataPeriod);

                this._flushTimer.Elapsed += new ElapsedEventHandler(this.OnTimerFlushEvent);
                this._flushTimer.Enabled = false;
            }

            //Notify actions

            _actionsBuffer = new SyncQueue<string>(new Procedure<string>(this.ExecuteNotifyAction));
            // The queue is built around ExecuteNotifyAction and started here, before
            // eam_NotifyNewAlarmPrint can enqueue any message.
            _actionsBuffer.Start();
        }

        /// <summary>
        /// Starts or stops the timer.
        /// </summary>
        /// <param name="start">if set to <c>true</c> [start].</param>
        public void StartStopTimer(bool start)
        {
            // Acts only on a change of state: asking to start a running timer, or to stop a
            // stopped one, does nothing.
            if (this._timer.Enabled)
            {
                if (!start)
                {
                    this._timer.Stop();
                }
            }
            else if (start)
            {
                this._timer.Enabled = true;
                this._timer.Start();
                // Takes a snapshot at once, so the history holds the seeded values without waiting
                // for the first 5-second tick.
                this.OnTimerEvent(null, null);
            }
        }

        /// <summary>
        /// Starts the acquisition.
        /// </summary>
        /// <param name="resources">The resources.</param>
        /// <param name="isNewNetConfigForCDM">if set to <c>true</c> [is new net config for CDM].</param>
        /// <param name="language">The language.</param>
        public void StartAcquisition(IList<PhysicalResource> resources,
            bool isNewNetConfigForCDM, int language)
        {
            Tracer.Entering(typeof(CDMWrapper),
                            MethodBase.GetCurrentMethod().Name, resources, isNewNetConfigForCDM, language);
            _serviceContainer.Resources = resources;
            // The cache and history must exist before StartStopTimer, because its immediate
            // OnTimerEvent call reads both. Recreating them on every start discards any data from
            // an earlier run.
            _cacheValues = new Dictionary<int, CdmValue>();
            _lastNResValues = new Queue(MAX_NUM_VALUES);
            Init();
            // Runs before the timer starts, so the first snapshot already contains the values read
            // from the DAM; on failure it throws CDMException and the timers stay off.
            this.InitCDMResource(isNewNetConfigForCDM);
            this.StartStopTimer(true);

            if (_flushTimer != null)
                _flushTimer.Enabled = true;

            // Set only after every step above succeeds, so a failed start reports Deactivated.
            _isAcquisitionRunning = true;
            Tracer.Exiting(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Stop the acquisiton.
        /// </summary>
        public void StopAcquisition()
        {
            Tracer.Entering(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);

            // The flush timer is turned off first, so no FlushPendingDataToDB is issued while the
            // EAM is stopping and the DAM is being disconnected.
            if (_flushTimer != null)
                _flushTimer.Enabled = false;

            // Blocks until the EAM completion callback arrives, polling once a second.
            this.StopEam();

            if (_cdm != null)
            {
                _cdm.DisconnectFromDAM();
            }

            _isAcquisitionRunning = false;

            //Desligo o temporizador.
            this._timer.Enabled = false;
            Tracer.Exiting(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Determines whether [is acquisition running].
        /// </summary>
        public DataAcquisitionStatus IsAcquisitionRunning()
        {
            return (_isAcquisitionRunning) ? DataAcquisitionStatus.Activated : DataAcquisitionStatus.Deactivated;
        }

        #endregion --> Basic Methods

        #endregion --> Public Methods

        #region --> Events treatment

        private void OnTimerEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            //Adiciono os valores da hash para a fila do tamanho fixo
            //Se a fila estiver cheia, removo o último elemento
            //e retiro o indice daquela hash da memória

            if (_lastNResValues.Count >= MAX_NUM_VALUES)
                _lastNResValues.Dequeue();

            // Stores a deep copy, because the cache's CdmValue objects are changed in place and a
            // plain reference would alter saved history.
            Dictionary<int, CdmValue> hash = CloneHashTable(_cacheValues);

            _lastNResValues.Enqueue(hash);
        }

        private void OnTimerFlushEvent(object source, System.Timers.ElapsedEventArgs e)
        {
            if (_cdm != null)
            {
                _cdm.FlushPendingDataToDB();
            }
        }

        /// <summary>
        /// Clones the hash table.
        /// </summary>
        /// <param name="cacheValues">The cache values.</param>
        private Dictionary<int, CdmValue> CloneHashTable(Dictionary<int, CdmValue> cacheValues)
        {
            Dictionary<int, CdmValue> res = new Dictionary<int, CdmValue>();

            // Entries are re-keyed by ResourceId; two values with the same ResourceId would make
            // Add throw.
            foreach (CdmValue c in cacheValues.Values)
            {
                CdmValue newCdmValue = new CdmValue(c.ResourceTimestamp,
                    c.ResourceId, c.ResourceValue);
                res.Add(newCdmValue.ResourceId, newCdmValue);
            }
            return res;
        }

        #endregion --> Events treatment

        #region --> --> Private Methods

        #region --> CDM Methods

        /// <summary>
        /// Initializes the CDM events.
        /// </summary>
        private void InitCDMResource(bool isNewNetConfigForCDM)
        {
            try
            {
                Tracer.Entering(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name, isNewNetConfigForCDM);
                // The EAM is started and marked running before any CDM configuration, so a later
                // StopEam has something to wait for.
                this.StartEAM();

                int[] idResources;
                float[] varDelta;
                int[] idAlarm;
                // The three arrays come back split: event-type resources go to idAlarm, and every
                // other resource goes to idResources with a matching varDelta entry at the same
                // index.
                GetResourcesCDM(out idResources, out varDelta, out idAlarm);

                Boolean resultSetCDM = _cdm.SetCDMConfigData(_serviceContainer.Language, _tempDataPeriod,
                    10,
                    10, idResources, idAlarm, isNewNetConfigForCDM);

                //Alimentar a caixa hash de cache aqui deve ser feito depois que
                //os virtual resources já estão conectados ao dam.

                _cdm.ConnectToDAM();
                // Gives the DAM connection 5 seconds before the current values are read.
                Thread.Sleep(5000);
                System.Array currentValues =
                    (System.Array)_cdm.GetVirtualResourcesValues(idResources, false);
                // currentValues.GetValue(i) is taken as the value for idResources[i]; a duplicate
                // id makes Add throw, which ends up as a CDMException.
                for (int i = 0; i < idResources.Length; i++)
                {
                    _cacheValues.Add(idResources[i], new CdmValue(DateTime.Now,
                        idResources[i], Convert.ToDouble(currentValues.GetValue(i))));
                }

                // Level A events are enabled only after the cache is seeded, so incoming
                // notifications normally find an existing key to update.
                _cdm.EnableVirtualResourcesForEventsLevelA(true);
                _cdm.SetVirtualResourcesforEventsLevelA(idResources, varDelta);

                Tracer.Exiting(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);
            }
            catch (Exception e)
            {
                // Any failure in the sequence is traced and rethrown wrapped in a CDMException
                // named after this method.
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, e);
                throw new CDMException("InitCDMResource", e);
            }
        }

        private void StartEAM()
        {
            _eam.Start(_serviceContainer.Language);
            _isEAMRunning = true;
        }

        /// <summary>
        /// Gets the resources CDM.
        /// </summary>
        private void GetResourcesCDM(out int[] idResources, out float[] varDelta,
            out int[] idAlarm)
        {
            ArrayList resources = new ArrayList();
            ArrayList deltaResources = new ArrayList();
            ArrayList alarmResources = new ArrayList();

            // Element order is kept, which is what pairs each resource id with its delta in the
            // arrays passed to the CDM.
            foreach (PhysicalResource res in _serviceContainer.Resources)
            {
                if (res.ResourceType == (int)AppEnums.ResourceType.Event)
                {
                    alarmResources.Add(res.ResourceCode);
                }
                else if (res.ResourceType != (int)AppEnums.ResourceType.Event)
                {
                    resources.Add(res.Id);
                    deltaResources.Add(GetDecimalResolution(res));
                }
            }
            varDelta = (float[])deltaResources.ToArray(typeof(float));
            idResources = (int[])resources.ToArray(typeof(int));
            idAlarm = (int[])alarmResources.ToArray(typeof(int));
        }

        /// <summary>
        /// Chooses the change threshold sent to SetVirtualResourcesforEventsLevelA from the
        /// resource's resolution: Integer and OneDecimal both give 0.1, TwoDecimal gives 0.01,
        /// ThreeDecimal gives 0.001, and any other id gives 0.0001.
        /// </summary>
        private float GetDecimalResolution(PhysicalResource res)
        {
            switch (res.ResolutionId)
            {
                case (int)AppEnums.ResourceResolution.Integer:
                case (int)AppEnums.ResourceResolution.OneDecimal:
                    return 0.1f;
                case (int)AppEnums.ResourceResolution.TwoDecimal:
                    return 0.01f;
                case (int)AppEnums.ResourceResolution.ThreeDecimal:
                    return 0.001f;
                default:
                    return 0.0001f;
            }
        }

        #endregion --> CDM Methods

        #region --> EAM Methods

        private void eam_NotifyCmdCompletion(EAM_OPERATIONS_COMPLETION
            nCmdCode, int nParam1, int nParam2, int nParam3)
        {
            // Clears the flag for any completion code, which is what ends the wait loop in
            // StopEam.
            this._isEAMRunning = false;
            Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                         "-->" + MethodBase.GetCurrentMethod().Name);
        }

        private void eam_NotifyNewAlarmPrint(int nAlarmID, string bstrHead, string bstrBody)
        {
            Tracer.Entering(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name, nAlarmID,
                            bstrHead, bstrBody);
            Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                         "-->" + MethodBase.GetCurrentMethod().Name);

            // The head and body are joined with a line break, and the printing is handed to the
            // action queue rather than done on the notifying thread.
            _actionsBuffer.Enqueue(string.Format("{0} \r\n {1}", bstrHead, bstrBody));

            Tracer.Exiting(typeof(CDMWrapper), MethodBase.GetCurrentMethod().Name);
        }

        private void ExecuteNotifyAction(string message)
        {
            // The message is kept in a field because pDoc_PrintPage reads it while Print runs.
            _printMessage = message;
            Tracer.Trace(TraceLevel.DEBUG, "notify by print: " + _printMessage);
            ComputerManager computerManager = new ComputerManager(_serviceContainer.CultureCode);
            // The target printer is whichever one is recorded as selected in the database.
            PrinterInfo printerInfo = computerManager.InstalledPrinters.GetSelectedPrinterFromDB();

            PrintDocument pDocument = new PrintDocument();
            pDocument.PrintPage += new PrintPageEventHandler(this.pDoc_PrintPage);

            PrinterSettings settings = new PrinterSettings();

            settings.PrinterName = printerInfo.Name;
            pDocument.PrinterSettings = settings;
            pDocument.Print();
            // Each print job is followed by a 5-second pause before this call returns.
            Thread.Sleep(5000);
        }

        /// <summary>
        /// Draws a fixed title at (10,10) and the message at (20,30) on one page; HasMorePages is
        /// never set, so the job ends after this page.
        /// </summary>
        void pDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.DrawString("RenvoraNet", new Font("Verdana", 10), Brushes.Black, 10, 10);
            e.Graphics.DrawString(_printMessage, new Font("Verdana", 10), Brushes.Black, 20, 30);
        }


        private void eam_NotifyNewAlarmInDB()
        {
            Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                         "-->" + MethodBase.GetCurrentMethod().Name);
        }

        private void eam_NotifyNewAlarmPopUp(int nAlarmID, string bstrHead, string bstrBody)
        {
            Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                         "-->" + MethodBase.GetCurrentMethod().Name +
                         " [nAlarmID: " + nAlarmID + " -- bstrBody: " + bstrBody + "]");
        }

        private void cdm_NotifyLRsLevelANewValue(int nLogResID, float fValue,
            DateTime dTimestamp)
        {
            try
            {
                Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                             "-->" + MethodBase.GetCurrentMethod().Name);

                Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                             "   Resource: " + nLogResID);
                Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                             "      Value: " + fValue);
                Tracer.Trace(TraceLevel.DEBUG, typeof(CDMWrapper),
                             "  Timestamp: " + dTimestamp);

                //Salvo o valor na cache
                if (_cacheValues.ContainsKey(nLogResID))
                {
                    // An existing entry is updated in place rather than replaced, so the same
                    // object stays in the cache and earlier snapshots remain unaffected only
                    // because they hold copies.
                    _cacheValues[nLogResID].ResourceTimestamp = dTimestamp;
                    _cacheValues[nLogResID].ResourceValue = fValue;
                }
                else
                {
                    // Ids not seeded by InitCDMResource are added on first notification.
                    _cacheValues.Add(nLogResID,
                                     new CdmValue(dTimestamp, nLogResID, fValue));
                }
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.ERROR, this, MethodBase.GetCurrentMethod().Name, e);
                throw new CDMException(MethodBase.GetCurrentMethod().Name, e);
            }
        }

        private void StopEam()
        {
            // Returns at once when no EAM exists; otherwise Abort is sent and the loop waits for
            // eam_NotifyCmdCompletion to clear _isEAMRunning.
            if (_eam == null)
                return;

            _eam.Abort();
            while (_isEAMRunning)
            {
                Thread.Sleep(1000);
            }
        }

        #endregion --> EAM Methods

        #endregion --> --> Private Methods
    }
}
