/*
 * Drives the remote display mode of instruments for the service layer. StartRVDMode parses a mask
 * description from XML, stores it together with an inactivity timer, and starts the mode in the
 * DAM manager. GetDisplayRVD4Service and GetMaskStatusRVD4Service read that stored mask; the
 * status call decodes the live display buffer, with this class passed as the IDamReader.
 * Instruments are keyed by network handle and address joined with a bar, and one lock guards both
 * dictionaries. A timer not reset by status polls calls RVDTimeoutCallback, which stops the mode
 * and drops the entry.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;
using System.IO;
using Ixvoto.Dictionary;
using Ixvoto.Trace;
using Ixvoto.Renvora.Common;
using Ixvoto.Renvora.Service.COMWrapper;
using Ixvoto.Renvora.Service.Common;
using Ixvoto.Renvora.Service.Common.RVD;
using Ixvoto.Renvora.Service.Common.RVD.Decoders;

namespace Ixvoto.Renvora.Service.Core
{
    /// <summary>
    /// Renvora Plant RVD methods.
    /// </summary>
    public class RenvoraPlantRVD : IRenvoraPlantRVD, IDamReader
    {
        /// <summary>
        /// Joins and splits the instrument key. For example, handle 3 and address 12 give "3|12",
        /// which RVDTimeoutCallback splits back into 3 and 12.
        /// </summary>
        private const char RVD_KEY_SEPARATOR = '|';

        private ServiceContainer _serviceContainer;
        /// <summary>
        /// Holds one inactivity timer per active instrument key. An entry exists from StartRVDMode
        /// until StopRVDMode, or the timer's own expiry, removes it.
        /// </summary>
        private Dictionary<string, Timer> _rvdTimers;
        /// <summary>
        /// Holds the parsed mask for each active key, stamped with the instrument's handle and
        /// address. The read methods index it directly, so they throw for an instrument that is not
        /// in RVD mode.
        /// </summary>
        private Dictionary<string, MaskInfo> _rvdMasksInfo;
        /// <summary>
        /// Created once and shared by every timer; each timer passes its instrument key as the
        /// callback state.
        /// </summary>
        private TimerCallback _rvdTimerCallback;
        /// <summary>
        /// Holds the inactivity period in milliseconds once the constructor has finished.
        /// </summary>
        private int _rvdTimeout;
        /// <summary>
        /// Guards both dictionaries and every timer change. The timer callback also reaches this
        /// lock through StopRVDMode, on a thread-pool thread.
        /// </summary>
        private readonly object _rvdLock = new object();
        
        #region Constructor

        /// <summary>
        /// Create an instance of <see cref="RenvoraPlantRVD"/>.
        /// </summary>
        /// <param name="serviceContainer"></param>
        public RenvoraPlantRVD(ServiceContainer serviceContainer)
        {
            _serviceContainer = serviceContainer;
            _rvdTimers = new Dictionary<string, Timer>();
            _rvdMasksInfo = new Dictionary<string, MaskInfo>();
            _rvdTimerCallback = new TimerCallback(RVDTimeoutCallback);
            // The default of 60 seconds is kept when the RVDStopTimeout setting is absent; the
            // missing setting is only logged and is not fatal.
            _rvdTimeout = 60;

            if (_serviceContainer.GenericSettings.ContainsKey("RVDStopTimeout"))
            {
                // A non-numeric setting makes Convert.ToInt32 throw out of the constructor.
                _rvdTimeout = Convert.ToInt32(_serviceContainer.GenericSettings["RVDStopTimeout"]);
            }
            else
            {
                string errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode,
                                                              1,
                                                              1160) + 
                    " - RVDStopTimeout";
                Tracer.Trace(TraceLevel.Error, errorMessage);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(errorMessage, System.Diagnostics.EventLogEntryType.Error);
                }
            }

            // Applies to both the default and a configured value, so 60 becomes 60000 ms.
            _rvdTimeout *= 1000; // x1000 convert to miliseconds.
        }

        #endregion Constructor

        #region IRenvoraPlantRvd Members

        /// <summary>
        /// Start RVD mode for an instrument.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        /// <param name="maskFolder"></param>
        /// <param name="fileName"></param>
        public void StartRVDMode(int networkHandle, int address, string maskFolder, string fileName)
        {
            try
            {             
                Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                
                // update RVD Settings
                if (_serviceContainer.GenericSettings.ContainsKey("RVDRootFolder"))
                {
                    // Settings.Instance is shared, so these paths apply to every instrument. Where
                    // a key is missing, the value set earlier is left in place and the gap is only
                    // logged.
                    Common.RVD.Settings.Instance.RootFolder = _serviceContainer.GenericSettings["RVDRootFolder"];
                    Common.RVD.Settings.Instance.ResourceRootUrl = _serviceContainer.GenericSettings["RVDRootUrl"];
                }
                else
                {
                    string errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode,
                                                              1,
                                                              1160) + 
                        " - RVDRootFolder";
                    Tracer.Trace(TraceLevel.Error, errorMessage);

                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(errorMessage, System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                if (_serviceContainer.GenericSettings.ContainsKey("RVDImagesPath"))
                {
                    Common.RVD.Settings.Instance.ImagesPath = _serviceContainer.GenericSettings["RVDImagesPath"];
                }
                else
                {
                    string errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode,
                                                              1,
                                                              1160) + 
                        " - RVDImagesPath";
                    Tracer.Trace(TraceLevel.Error, errorMessage);

                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(errorMessage, System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                if (_serviceContainer.GenericSettings.ContainsKey("RVDDisplayElementsPath"))
                {
                    Common.RVD.Settings.Instance.DisplayElementsPath = _serviceContainer.GenericSettings["RVDDisplayElementsPath"];
                }
                else
                {
                    string errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode, 
                                                              1, 
                                                              1160) + 
                        " - RVDDisplayElementsPath";
                    Tracer.Trace(TraceLevel.Error, errorMessage);

                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(errorMessage, System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                if (_serviceContainer.GenericSettings.ContainsKey("RVDEmptyImage"))
                {
                    // The file name is appended as is, so the configured value must end with its
                    // own path separator.
                    Common.RVD.Settings.Instance.EmptyImagePath = _serviceContainer.GenericSettings["RVDEmptyImage"] + "EmptySmall.gif";
                }
                else
                {
                    string errorMessage = DictionaryFacade.GetDictionaryItem(_serviceContainer.CultureCode,
                                                              1,
                                                              1160) + 
                        " - RVDEmptyImage";
                    Tracer.Trace(TraceLevel.Error, errorMessage);

                    if (_serviceContainer.EventLog != null)
                    {
                        _serviceContainer.EventLog.WriteEntry(errorMessage, System.Diagnostics.EventLogEntryType.Error);
                    }
                }

                // Built outside the lock from the shared settings just written; the mask itself is
                // only read later, by GetMaskInfo inside the lock.
                XmlParser xmlParser = new XmlParser(Common.RVD.Settings.Instance.RootFolder,
                                                    Common.RVD.Settings.Instance.ResourceRootUrl,
                                                    maskFolder,
                                                    fileName);
                
                lock (_rvdLock)
                {
                string key = GetRvdKey(networkHandle, address);
                // Replaces any mask left by an earlier start for the same instrument.
                if (_rvdMasksInfo.ContainsKey(key))
                {
                    _rvdMasksInfo.Remove(key);
                }

                _rvdMasksInfo.Add(key, xmlParser.GetMaskInfo());
                // Sets the handle and address on the stored MaskInfo, so the stored mask carries
                // the instrument's identity next to its parsed layout.
                _rvdMasksInfo[key].NetworkHandle = networkHandle;
                _rvdMasksInfo[key].Address = address;
             
                // A repeated start disposes the old timer and stops the mode first. The instrument
                // therefore goes through a full stop and start, and no more than one timer exists
                // per key.
                if (_rvdTimers.ContainsKey(key))
                {
                    _rvdTimers[key].Dispose();
                    _rvdTimers.Remove(key);                    
                    _serviceContainer.DamManager.StopRVD(networkHandle, address);
                }
                
                _serviceContainer.DamManager.StartRVD(networkHandle, address);
                // The timer first fires after _rvdTimeout ms and then repeats with the same
                // period. Its callback stops the mode and removes the timer, so it normally fires
                // once unless the stop fails.
                _rvdTimers.Add(key, new Timer(_rvdTimerCallback, key, _rvdTimeout, _rvdTimeout));
                }

                Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Stop RVD mode for an instrument.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        public void StopRVDMode(int networkHandle, int address)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                lock (_rvdLock)
                {
                // The DAM stop is issued before the lookups, so it runs even for an instrument
                // with no stored entry. If it throws, the mask and timer stay registered and the
                // timer tries again on its next period.
                _serviceContainer.DamManager.StopRVD(networkHandle, address);

                string key = GetRvdKey(networkHandle, address);

                // Both removals are guarded, so a second stop, or a timer expiry after a manual
                // stop, only repeats the DAM call.
                if(_rvdMasksInfo.ContainsKey(key))
                {
                    _rvdMasksInfo.Remove(key);
                }

                if (_rvdTimers.ContainsKey(key))
                {
                    _rvdTimers[key].Dispose();
                    _rvdTimers.Remove(key);
                }
                }

                Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Get mask info data of the instrument in RVD mode.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        /// <returns>DisplayRVD4Service object.</returns>
        public DisplayRVD4Service GetDisplayRVD4Service(int networkHandle, int address)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                DisplayRVD4Service ret;
                lock (_rvdLock)
                {
                    // If no mask is stored for the instrument, the KeyNotFoundException is wrapped
                    // into a PlantException by the catch. Unlike the status call, this read does
                    // not reset the inactivity timer.
                    ret = new DisplayRVD4Service(
                        _rvdMasksInfo[GetRvdKey(networkHandle, address)] );
                }

                // Set after the lock is released. The value comes from the shared settings, not
                // from the stored mask.
                ret.general.emptyImageUrl = Common.RVD.Settings.Instance.EmptyImagePath;

                Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                return ret;
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Get mask status of a given instrument.
        /// Each call restarts the RVD stop timeout of the instrument.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        /// <param name="factoryCode"></param>
        /// <returns>GetMaskStatusRVD4Service object.</returns>
        public MaskStatusRVD4Service GetMaskStatusRVD4Service(int networkHandle, int address, string factoryCode)
        {
            try
            {
                // Any factory code other than TEST takes the decoding path.
                if (factoryCode != "TEST") // Real instrument
                {
                    Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                    string rvdKey = GetRvdKey(networkHandle, address);

                    MaskDecoder maskDecoder;
                    lock (_rvdLock)
                    {
                    // Both dictionary lookups throw if the instrument is not in RVD mode,
                    // including after its timer has expired. Polling after an expiry therefore
                    // needs a new StartRVDMode.
                    maskDecoder = MaskDecoder.GetMaskDecoder(factoryCode, _rvdMasksInfo[rvdKey], (IDamReader)this);
                    // Resetting both the due time and the period keeps an actively polled
                    // instrument alive. Only a gap longer than _rvdTimeout between polls stops it.
                    _rvdTimers[rvdKey].Change(_rvdTimeout, _rvdTimeout);
                    }

                    // Decoding runs outside the lock. The decoder was given this instance as its
                    // IDamReader, whose ReadBuffer fetches the raw buffer from the DAM manager.
                    System.Collections.Generic.IList<ElementStatusRVD4Service> elementStatus = maskDecoder.GetMaskStatus();
                    MaskStatusRVD4Service ret = new MaskStatusRVD4Service(elementStatus);

                    Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                    return ret;
                }
                else // TEST: serialization of the display buffer to a file
                {
                    MaskDecoder.BufferDisplay bufferDisplay = new MaskDecoder.BufferDisplay();
                    bufferDisplay._bufferDisplayFromDam = _serviceContainer.DamManager.GetDisplayRVDBuffer(networkHandle, address);
                    XmlSerializer mySerializer = new XmlSerializer(typeof(MaskDecoder.BufferDisplay));
                    StreamWriter myWriter = new StreamWriter("C:\\BufferDisplay.xml");
                    mySerializer.Serialize(myWriter, bufferDisplay);
                    myWriter.Flush();
                    myWriter.Close();

                    return null;
                }
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Execute action when press mouse button over a value on the mask.
        /// This method is to be called inside MouseDown event.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        /// <param name="functionCode"></param>
        /// <param name="timestamp"></param>
        public void ExecuteMouseDownRVD(int networkHandle, int address, string functionCode, string timestamp)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
                // The function code arrives as text and must parse as an integer; otherwise
                // Convert.ToInt32 throws and the caller gets a PlantException.
                _serviceContainer.DamManager.PressButtonRVD(networkHandle, address, Convert.ToInt32(functionCode));

                Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        /// <summary>
        /// Execute action when release mouse button over a value on the mask.
        /// This method is to be called inside MouseUp event.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        /// <param name="functionCode"></param>
        /// <param name="timestamp"></param>
        public void ExecuteMouseClickRVD(int networkHandle, int address, string functionCode, string timestamp)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // The release counterpart of ExecuteMouseDownRVD, with the same parsing of the
                // function code. Neither mouse method resets the inactivity timer.
                _serviceContainer.DamManager.ReleaseButtonRVD(networkHandle, address, Convert.ToInt32(functionCode));

                Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                throw new PlantException(e);
            }
        }

        #endregion IRenvoraPlantRvd Members

        #region IDamReader Members

	    /// <summary>
        /// Return the display buffer read from the dam lib.
        /// </summary>
        /// <param name="networkHandle"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public byte[] ReadBuffer(int networkHandle, int address)
        {
            // The buffer is read straight from the DAM manager on each call, with no locking or
            // caching here.
            return _serviceContainer.DamManager.GetDisplayRVDBuffer(networkHandle, address);
        }
	    #endregion IDamReader Members

        #region Protected

        protected void RVDTimeoutCallback(object oStateInfo)
        {
            try
            {
                Tracer.Entering(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);

                // The state is the key built by GetRvdKey, so index 0 holds the handle and index 1
                // the address.
                string[] keys = ((string)oStateInfo).Split(RVD_KEY_SEPARATOR);

                // Runs on a timer thread and takes the same lock as the public methods, through
                // StopRVDMode.
                StopRVDMode(Convert.ToInt32(keys[0]), Convert.ToInt32(keys[1]));

                Tracer.Exiting(typeof(RenvoraPlantRVD), System.Reflection.MethodBase.GetCurrentMethod().Name, null);
            }
            catch (Exception e)
            {
                Tracer.Trace(TraceLevel.Error, this, System.Reflection.MethodBase.GetCurrentMethod().Name, e);

                if (_serviceContainer.EventLog != null)
                {
                    _serviceContainer.EventLog.WriteEntry(e.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }

                // The error is only logged here; the timer calls again on its next period.
            }
        }

        /// <summary>
        /// RVDTimeoutCallback and both dictionaries depend on this exact format, so any change here
        /// must be matched in the split.
        /// </summary>
        protected string GetRvdKey(int networkHandle, int address)
        {
            return String.Format("{0}{1}{2}", networkHandle, RVD_KEY_SEPARATOR, address);
        }

        #endregion Protected
    }
}
