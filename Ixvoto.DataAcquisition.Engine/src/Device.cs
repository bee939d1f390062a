/*
 * Models a field-bus device whose resources, network commands and RVD layout are pulled by its
 * driver out of a detected memory map. ApplyDetectedMemoryMap points the lazily created workspace
 * at the map and runs the extraction steps in a fixed order. On success it adds no-link and
 * mismatch resources; on failure it resets everything to empty collections.
 * CheckInstrumentMismatch reuses the same workspace to compare extraction from the stored
 * detection map with extraction from a new map. The resource handler is cached and rebuilt only
 * when the stale flag is set. Buffer sizes and access timings combine driver anagraphics or device
 * overrides with interface-wide defaults and a global upper bound.
 */
namespace Ixvoto.DataAcquisition.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using Common;
    using Constants;
    using Common.Interfaces;
    using BusinessObjects;
    using Ixvoto.Common;
    using Engine.DataModels;
    using Engine.Drivers;
    using Engine.Binarization;
    using Engine.ProtocolCodecs;
    using Engine.Operations;
    using Engine.Requests;
    using Engine.FieldBusManagement;
    using BinaryConversion;

    using DriverParts = Engine.Drivers.DriverParts;
    using DamRequest = Engine.Requests.DamRequest;

    [ArchiveType(33000U)]
    public class Device : DeviceCore, IDaDevice
    {
        /// <summary>
        /// Backing delegate for ResourceValuesUpdated; it is changed only inside the synchronized
        /// add and remove accessors and is invoked by RaiseResourceValuesUpdated.
        /// </summary>
        private System.EventHandler mResourceValuesUpdated;

        /// <summary>
        /// Cached handler over mResources, rebuilt by ResourceOperations whenever
        /// mResourcesHandlerNeedsUpdate is set or no handler exists yet.
        /// </summary>
        private ResourcesHandler mResourcesHandler;
        private bool mResourcesHandlerNeedsUpdate;

        /// <summary>
        /// Used when the driver supplies no receive buffer size; the global upper bound still
        /// applies to it.
        /// </summary>
        private const uint DefaultRxBufferSize = 16u;

        private const uint DefaultTxBufferSize = 16u;

        /// <summary>
        /// Both collections are replaced as a whole through the driver's out parameters, or by new
        /// empty collections when detection fails.
        /// </summary>
        private DataModelCollection mResources;
        private DataModelCollection mNetworkCommands;

        private const string UnknownDeviceName = "Unknown device";
        private const string UnknownAddress = "Unknown address";
        private const string DescriptionFormat = "{0} @ {1} R:{2}";

        /// <summary>
        /// Counts consecutive UpdateNoLinkValue calls made with linkInfo true; a call with false
        /// resets it to zero.
        /// </summary>
        private int mConsecutiveNoLinkCount;

        /// <summary>
        /// Filled by SetRVD; HasRVD reports whether it is non-null, and each new RVD handler
        /// receives it.
        /// </summary>
        private RvdLayout mRvds;
        private RvdOperationHandler mRvdHandler;

        /// <summary>
        /// Created only by SetNoLinkResource after a fully successful extraction with at least one
        /// resource; a failed detection does not clear it.
        /// </summary>
        private ResourceDataModel mNoLinkQuaroro;

        private ResourceDataModel mMismatchQuaroro;

        /// <summary>
        /// May be null after the parameterless constructor; ForwardDamRequest, UpdateNoLinkValue
        /// and AccessTimings dereference it without checking.
        /// </summary>
        private NetworkInterface mNetworkInterface;

        /// <summary>
        /// Some members fall back to defaults when this is null, but CheckInstrumentMismatch and
        /// the Set* extraction helpers dereference it directly.
        /// </summary>
        private Ixvoto.DataAcquisition.Engine.Drivers.Driver mDriver;

        /// <summary>
        /// Created on first use by Workspace; every extraction first reassigns its MemoryMap, so
        /// the map it holds is whichever one was used last.
        /// </summary>
        private EWorkspace mWorkspace;

        /// <summary>
        /// Read by State to choose between the Primary and Secondary flags.
        /// </summary>
        private bool mIsMismatched;

        public Device() : base()
        {
            ConstructorHelper(null);
        }

        public Device(NetworkInterface networkInterface) : base()
        {
            ConstructorHelper(networkInterface);
        }

        /// <summary>
        /// Each call returns a new handler bound to this device for the given level.
        /// </summary>
        IDeviceReadResourcesOperationHandler IDaDevice.GetReadResourcesOperationHandler(int level)
        {
            return new ReadResourcesOperationHandler(level, this);
        }

        /// <summary>
        /// With Name "Pump" and five extracted resources plus the two error resources, the result
        /// has the form "Pump @ &lt;coordinates&gt; R:7"; a missing name or address falls back to
        /// the fixed placeholder text.
        /// </summary>
        public override string ToString()
        {
            string deviceName = "Unknown device";
            string deviceAddress = "Unknown address";
            int resourceCount = 0;

            if (Name != null)
            {
                deviceName = Name;
            }

            if (NetworkCoordinates != null)
            {
                deviceAddress = NetworkCoordinates.ToString();
            }

            if (mResources != null)
            {
                resourceCount = mResources.Count;
            }

            return String.Format("{0} @ {1} R:{2}", deviceName, deviceAddress, resourceCount);
        }

        IParameterOperationHandler IDaDevice.GetParameterOperationHandler(int fromLevel, int toLevel, int index)
        {
            return new ParameterOperationHandler(fromLevel, toLevel, index, this);
        }

        /// <summary>
        /// A visibility summary, when present, answers directly; otherwise a handler is built for
        /// the single level and its parameters are counted, giving 0 when it has none.
        /// </summary>
        public int HowManyParameters(int level)
        {
            if (ParametersVisibilitySummary != null)
            {
                return ParametersVisibilitySummary.HowManyParameters(level);
            }
            else
            {
                var p = new ParameterOperationHandler(level, level, 0, this);
                DataModelCollection dvs = p.Parameters;
                if (dvs != null)
                {
                    return dvs.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Any earlier handler is stopped before it is replaced. The current mRvds is passed even
        /// when it is null.
        /// </summary>
        IRVDHandler IDaDevice.GetRVDOperationHandler()
        {
            if (mRvdHandler != null)
            {
                mRvdHandler.Stop();
            }

            mRvdHandler = new RvdOperationHandler(this, mRvds);

            return mRvdHandler;
        }

        /// <summary>
        /// Builds a new list on every call that holds only models with Visible visibility. The cast
        /// requires each visible model in mResources to implement IDaResource; with no collection
        /// the list is empty.
        /// </summary>
        public IList<IDaResource> Resources
        {
            get
            {
                List<IDaResource> list = new List<IDaResource>();
                if (mResources == null)
                {
                    return list;
                }
                DataModelList r = mResources.ToList(UserVisibility.Visible);
                for (int c = 0; c < r.Count; c++)
                {
                    list.Add((IDaResource)r[c]);
                }
                return list;
            }
        }

        /// <summary>
        /// Same pattern as Resources: a fresh list of the Visible network command models, empty
        /// when no commands were extracted.
        /// </summary>
        public IList<IDaNetworkCommand> NetworkCommands
        {
            get
            {
                IList<IDaNetworkCommand> list = new List<IDaNetworkCommand>();
                if (mNetworkCommands == null)
                    return list;

                DataModelList r = mNetworkCommands.ToList(UserVisibility.Visible);
                for (int c = 0; c < r.Count; c++)
                {
                    list.Add((IDaNetworkCommand)r[c]);
                }
                return list;
            }
        }

        IDaNetworkInterface IDaDevice.ParentNetworkInterface
        {
            get
            {
                return mNetworkInterface;
            }
        }

        /// <summary>
        /// Undefined when no driver is assigned.
        /// </summary>
        [XmlIgnore]
        public DriverInfo DriverInfo
        {
            get
            {
                if (mDriver == null)
                {
                    return DriverInfo.Undefined;
                }

                return mDriver.DriverInfo;
            }
        }

        /// <summary>
        /// Each identity property delegates to ReturnIdentityCode with a different code class.
        /// </summary>
        [XmlIgnore]
        public uint? MaskNumber
        {
            get
            {
                return ReturnIdentityCode(IdentityCodeClass.AsFamilyCode);
            }
        }

        [XmlIgnore]
        public uint? RevisionNumber
        {
            get
            {
                return ReturnIdentityCode(IdentityCodeClass.AsRevisionCode);
            }
        }

        [XmlIgnore]
        public uint? PolycarbonateNumber
        {
            get
            {
                return ReturnIdentityCode(IdentityCodeClass.AsPolyCode);
            }
        }

        [XmlIgnore]
        public uint? ModelNumber
        {
            get
            {
                return ReturnIdentityCode(IdentityCodeClass.AsModelCode);
            }
        }

        [XmlIgnore]
        bool IDaDevice.HasRVD
        {
            get
            {
                return !(mRvds == null);
            }
        }

        /// <summary>
        /// Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
        /// calls don't lose handlers.
        /// </summary>
        public event System.EventHandler ResourceValuesUpdated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mResourceValuesUpdated += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mResourceValuesUpdated -= value;
            }
        }

        /// <summary>
        /// Assigning DriverDefinition first is required, because GetAnagraphicRecord reads mDriver,
        /// and the assignment also updates DriverGuid. Timeout is overwritten only when the driver
        /// defines a basic timeout; otherwise the earlier value stays. The driver must be non-null,
        /// since its Anagraphics is dereferenced.
        /// </summary>
        internal void ConfigureFromDriver(NetworkCoordinates nc, Driver driver, IdentityCodeCollection identityCodes)
        {
            NetworkCoordinates = nc;
            DriverDefinition = driver;
            IdentityCodeCollection = identityCodes;
            AnagraphicRecord ar = mDriver.GetAnagraphicRecord(identityCodes);
            if (ar != null)
            {
                AnagraphicRecord = ar;
            }
            else
            {
                AnagraphicRecord = null;
            }

            if (driver.Anagraphics.BasicTimeout.HasValue)
            {
                Timeout = driver.Anagraphics.BasicTimeout;
            }

            IsEnabled = true;
        }

        /// <summary>
        /// Requires the parent interface to be set.
        /// </summary>
        internal void ForwardDamRequest(DamRequest request)
        {
            mNetworkInterface.ForwardDamRequest(request);
        }

        /// <summary>
        /// The out values are set before any early return, so on failure callers get an empty
        /// collection and nulls. The parameters body is loaded from the binary driver on first
        /// need, and the method returns false when there is no driver or that load fails.
        /// </summary>
        internal bool TryGetParameters(int fromLevel, int toLevel, out DataModelCollection dvs, out EProgram preWriteProgram, out EProgram postWriteProgram, out string[] groups)
        {
            dvs = new DataModelCollection();
            preWriteProgram = null;
            postWriteProgram = null;
            groups = null;
            if (mDriver == null)
            {
                return false;
            }

            if (!mDriver.IsParametersBodyLoaded)
            {
                if (!mDriver.LoadBinaryDriverParts(DriverParts.ParametersBody))
                {
                    return false;
                }
            }

            dvs = mDriver.GetParameters(this, fromLevel, toLevel);
            preWriteProgram = mDriver.ParametersBody.PreWriteProgram;
            postWriteProgram = mDriver.ParametersBody.PostWriteProgram;
            groups = mDriver.ParametersBody.Groups;

            return true;
        }

        /// <summary>
        /// A two-step request is chosen only when the driver has an auto-acquisition body with a
        /// pre-acquisition loop program; in every other case, including no driver, a plain read
        /// request is created.
        /// </summary>
        internal DamRequest CreateAcquisitionRequest()
        {
            bool isTwoStepReading = false;

            if (mDriver != null)
            {
                if (mDriver.AutoAcquisitionBody != null)
                {
                    isTwoStepReading = (mDriver.AutoAcquisitionBody.PreAcquisitionLoopProgram != null);
                }
            }


            DamRequest request;
            if (isTwoStepReading)
            {
                request = new TwoStepsReadResourceRequest(this, mDriver.AutoAcquisitionBody.PreAcquisitionLoopProgram);
            }
            else
            {
                request = new ReadResourcesRequest(this);
            }

            return request;
        }

        /// <summary>
        /// Because &amp;= does not short-circuit, every extraction step runs even after an earlier
        /// one fails. SetNoLinkResource receives !ok, meaning whether any earlier step failed, and
        /// always returns true. For example, if resources succeed but commands fail, ok becomes
        /// false, no error resources are added, and the failure branch below resets the device.
        /// </summary>
        internal void ApplyDetectedMemoryMap(MemoryMap mm)
        {
            bool ok = true;
            if (mm != null)
            {
                ok &= SetResources(mm);
                ok &= SetNetworkCommands(mm);
                ok &= SetRVD(mm);
                ok &= SetNoLinkResource(!ok, mResources.Count);
            }
            else
            {
                ok = false;
            }

            // On any failure, including a null map, the device is left with an empty memory map
            // and empty resource and command lists rather than partial results, and the resource
            // handler is marked stale so that it is rebuilt over the empty list.
            if (!ok)
            {
                DetectionInfo = DetectionInfo.Failed;
                DetectionMemoryMap = new MemoryMap();
                mResources = new DataModelCollection();
                mResourcesHandlerNeedsUpdate = true;
                mNetworkCommands = new DataModelCollection();
            }
            else
            {
                DetectionInfo = DetectionInfo.Ok;
                DetectionMemoryMap = mm;
            }
        }

        /// <summary>
        /// Used to calculate instrument mismatch.
        /// </summary>
        internal InstrumentMismatchResult CheckInstrumentMismatch(MemoryMap mm)
        {
            // The shared workspace map is switched to the stored detection map, then to mm. It is
            // left pointing at mm when the method returns.
            Workspace.MemoryMap = DetectionMemoryMap;

            DataModelCollection dvs1;
            bool ok1 = mDriver.ExtractResources(out dvs1, Workspace);

            Workspace.MemoryMap = mm;

            DataModelCollection dvs2;
            bool ok2 = mDriver.ExtractResources(out dvs2, Workspace);

            // A failure to extract from the new map is reported as NoLink, whatever the first
            // extraction returned.
            if (!ok2)
            {
                return InstrumentMismatchResult.NoLink;
            }

            InstrumentMismatchResult ret = InstrumentMismatchResult.Successful;

            // Failed when the counts differ, when a key from the first set is missing from the
            // second, or when any pair of resources is not Equal; the loop stops at the first
            // difference. For example, keys {1,2} against {1,3} fail on key 2.
            if (dvs1.Count == dvs2.Count)
            {
                foreach (System.Collections.Generic.KeyValuePair<uint, IdCoreModel> kvp in dvs1)
                {
                    // Fetch the resource from the original list
                    ResourceDataModel quaroro1 = (ResourceDataModel)kvp.Value;

                    // Check if the key is available in the new list
                    if (!dvs2.ContainsKey(kvp.Key))
                    {
                        ret = InstrumentMismatchResult.Failed;
                        break;
                    }

                    // OK! fetch the resource from the second list... and compare it!
                    ResourceDataModel quaroro2 = (ResourceDataModel)dvs2[kvp.Key];

                    if (!quaroro2.Equals(quaroro1))
                    {
                        ret = InstrumentMismatchResult.Failed;
                        break;
                    }
                }
            }
            else
            {
                ret = InstrumentMismatchResult.Failed;
            }

            return ret;
        }

        internal void UpdateNoLinkValue(ResourceDataValueList rdvl, bool linkInfo)
        {
            // Without a no-link resource, which exists only after successful detection, the call
            // logs a message and adds nothing.
            if (mNoLinkQuaroro == null)
            {
                EngineLog.AddMessage(EngineLogClass.Device, new string[] { DiagnosticTools.CodeToMessage(EngineLogMessages._0106) });
                return;
            }

            if (linkInfo)
            {
                mConsecutiveNoLinkCount++;
            }
            else
            {
                mConsecutiveNoLinkCount = 0;
            }

            // A device-level NoLinkLimit overrides the interface's global limit.
            uint globalNoLinkLimit = mNetworkInterface.GlobalNoLinkLimit;
            if (NoLinkLimit.HasValue)
            {
                globalNoLinkLimit = NoLinkLimit.Value;
            }

            // linkInfo is reused to hold the resulting value, which is true only once the count
            // exceeds the limit. With a limit of 3, the fourth consecutive true call yields true;
            // one false call resets the count and yields false.
            linkInfo = mConsecutiveNoLinkCount > globalNoLinkLimit;

            // A value for the no-link resource is appended to rdvl on every call, whether it is
            // true or false.
            DataValue dv = mNoLinkQuaroro.CreateDataValueWithSameProperties();
            dv.SetValue(linkInfo);

            ResourceDataValue rdv = new ResourceDataValue(mNoLinkQuaroro);
            rdv.DataValue = dv;
            rdvl.Add(rdv);
        }

        internal void RaiseResourceValuesUpdated()
        {
            // Does nothing when there are no subscribers; the field is read without the lock the
            // accessors use.
            if (mResourceValuesUpdated != null)
            {
                mResourceValuesUpdated(this, new EventArgs());
            }
        }

        /// <summary>
        /// A null Timeout and RetryCount mean that AccessTimings uses the interface's global
        /// values. The handler is marked stale so that it is built over the new empty resource
        /// collection; commands and the driver start null.
        /// </summary>
        private void ConstructorHelper(NetworkInterface networkInterface)
        {
            mNetworkInterface = networkInterface;

            Timeout = null;
            RetryCount = null;

            DetectionInfo = DetectionInfo.NotTried;

            mResources = new DataModelCollection();
            mResourcesHandler = null;
            mResourcesHandlerNeedsUpdate = true;
        }

        private bool SetResources(MemoryMap mm)
        {
            bool ok = true;

            Workspace.MemoryMap = mm;
            ok = mDriver.ExtractResources(out mResources, Workspace);

            // Stale is set whether extraction succeeded or not, because mResources has been
            // replaced in either case.
            mResourcesHandlerNeedsUpdate = true;

            return ok;
        }

        private bool SetNetworkCommands(MemoryMap mm)
        {
            Workspace.MemoryMap = mm;
            return mDriver.ExtractNetworkCommands(out mNetworkCommands, Workspace);
        }

        /// <summary>
        /// Adds the no-link and mismatch resources to mResources, keyed by their Id, only when no
        /// earlier step failed and at least one resource was extracted. It always returns true, so
        /// it never changes the overall result.
        /// </summary>
        private bool SetNoLinkResource(bool failed, int resourceCount)
        {
            if (!failed && (resourceCount > 0))
            {
                mNoLinkQuaroro = new NoLinkErrorDataModel(this);
                mResources.Add(mNoLinkQuaroro.Id, mNoLinkQuaroro);

                mMismatchQuaroro = new InstrumentMismatchErrorDataModel(this);
                mResources.Add(mMismatchQuaroro.Id, mMismatchQuaroro);
            }

            return true;
        }

        private bool SetRVD(MemoryMap mm)
        {
            bool ok = true;

            Workspace.MemoryMap = mm;
            ok = mDriver.ExtractRVDInformations(out mRvds, Workspace);
            return ok;
        }

        /// <summary>
        /// Exposes the current driver, which may be null, to the base class.
        /// </summary>
        protected override Driver GetDriver()
        {
            return mDriver;
        }

        /// <summary>
        /// Setting a driver copies its generation Guid into DriverGuid; setting null resets
        /// DriverGuid to a default Guid.
        /// </summary>
        internal Driver DriverDefinition
        {
            get
            {
                return mDriver;
            }
            set
            {
                mDriver = value;

                if (value != null)
                {
                    DriverGuid = value.Anagraphics.GenerationGuid;
                }
                else
                {
                    DriverGuid = new System.Guid();
                }
            }
        }

        /// <summary>
        /// A configured bound of zero or less means no cap; otherwise the requested size is passed
        /// through Utilities.NoMoreThan with the bound.
        /// </summary>
        private static uint ApplyUpperBoundBufferLimit(uint requested)
        {
            return GenericSettings.DeviceBufferUpperBound <= 0 ? requested : Utilities.NoMoreThan(requested, (uint)GenericSettings.DeviceBufferUpperBound.Value);
        }

        /// <summary>
        /// Falls back to the default size when there is no driver, its anagraphics are not loaded,
        /// or it defines no receive size. The upper bound is applied in both branches.
        /// </summary>
        internal uint RxBufferSize
        {
            get
            {
                if ((mDriver == null) ||
                    !mDriver.IsAnagraphicsLoaded ||
                    !mDriver.Anagraphics.RxBufferSize.HasValue)
                    return ApplyUpperBoundBufferLimit(DefaultRxBufferSize);
                else
                    return ApplyUpperBoundBufferLimit(mDriver.Anagraphics.RxBufferSize.Value);
            }
        }

        /// <summary>
        /// Same fallback and capping rules as RxBufferSize, applied to the transmit size.
        /// </summary>
        internal uint TxBufferSize
        {
            get
            {
                if ((mDriver == null) ||
                    !mDriver.IsAnagraphicsLoaded ||
                    !mDriver.Anagraphics.TxBufferSize.HasValue)
                    return ApplyUpperBoundBufferLimit(DefaultTxBufferSize);
                else
                    return ApplyUpperBoundBufferLimit(mDriver.Anagraphics.TxBufferSize.Value);
            }
        }

        /// <summary>
        /// Returns the live collection; callers that change it should set ResourcesStale so the
        /// handler is rebuilt.
        /// </summary>
        internal DataModelCollection ResourceModels
        {
            get
            {
                return mResources;
            }
        }

        internal NetworkInterface ParentInterface
        {
            get
            {
                return mNetworkInterface;
            }
            set
            {
                mNetworkInterface = value;
            }
        }

        /// <summary>
        /// A device RetryCount replaces the global retry count. A device Timeout is used only when
        /// it is larger than the global one, so a device can raise the timeout but not lower it.
        /// With a global 500 and a device 200 the result is 500; with a device 800 it is 800.
        /// </summary>
        internal FieldBusAccessTimings AccessTimings
        {
            get
            {
                uint timeout = ParentInterface.GlobalTimeout;
                uint retry = ParentInterface.GlobalRetryCount;

                if (RetryCount.HasValue)
                {
                    retry = RetryCount.Value;
                }
                if (Timeout.HasValue)
                {
                    if (timeout < Timeout.Value)
                    {
                        timeout = Timeout.Value;
                    }
                }

                return new FieldBusAccessTimings(new TimeOut(timeout), retry);
            }
        }

        /// <summary>
        /// Goes through ResourceOperations, which may rebuild the handler, and packs the read
        /// addresses under the current capped buffer sizes.
        /// </summary>
        internal uint PackedAddressCount
        {
            get
            {
                MemoryAddressCollection mas = ResourceOperations.MemoryAddresses;

                MemoryAddressList mal = mas.GetPackedAddresses(OperationType.Reading, RxBufferSize, TxBufferSize, false);
                return (uint)mal.Count;
            }
        }

        /// <summary>
        /// Null until SetNoLinkResource has created the resource.
        /// </summary>
        internal NoLinkErrorDataModel NoLinkError
        {
            get
            {
                return (NoLinkErrorDataModel)mNoLinkQuaroro;
            }
        }

        internal InstrumentMismatchErrorDataModel InstrumentMismatchError
        {
            get
            {
                return (InstrumentMismatchErrorDataModel)mMismatchQuaroro;
            }
        }

        internal bool IsMismatched
        {
            get => mIsMismatched;
            set => mIsMismatched = value;
        }

        /// <summary>
        /// None when the device is disabled; otherwise Primary if it is mismatched, Secondary if it
        /// is not.
        /// </summary>
        internal ValueFlags State
        {
            get
            {
                ValueFlags info = ValueFlags.None;

                if (IsEnabled)
                {
                    if (IsMismatched)
                    {
                        info |= ValueFlags.Primary;
                    }
                    else
                    {
                        info |= ValueFlags.Secondary;
                    }
                }

                return info;
            }
        }

        internal ResourcesHandler ResourceOperations
        {
            get
            {
                // The flag is cleared before the new handler is built over the current mResources,
                // so later calls reuse it until something marks it stale again.
                if (mResourcesHandlerNeedsUpdate || mResourcesHandler == null)
                {
                    mResourcesHandlerNeedsUpdate = false;
                    ResourcesHandler h = new ResourcesHandler(this, mResources);


                    mResourcesHandler = h;
                }
                return mResourcesHandler;
            }
        }

        /// <summary>
        /// Write-only switch that lets callers force ResourceOperations to rebuild on its next
        /// read.
        /// </summary>
        internal bool ResourcesStale
        {
            set
            {
                mResourcesHandlerNeedsUpdate = value;
            }
        }

        /// <summary>
        /// Created lazily with this device as its owner and then shared by every extraction.
        /// </summary>
        internal EWorkspace Workspace
        {
            get
            {
                if (mWorkspace == null)
                {
                    mWorkspace = new EWorkspace(this);
                }
                return mWorkspace;
            }
        }
    }
}
