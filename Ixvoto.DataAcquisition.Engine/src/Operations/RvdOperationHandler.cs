using System;
using System.Collections.Generic;
using System.Threading;
using BinaryConversion;
using Ixvoto.DataAcquisition.Common;
using Ixvoto.DataAcquisition.Common.Interfaces;
using Ixvoto.DataAcquisition.Engine.Drivers;
using Ixvoto.DataAcquisition.Engine.Requests;

namespace Ixvoto.DataAcquisition.Engine.Operations
{
    /// <summary>
    /// The remote display of a device: starting it installs its images and runs its enabling
    /// program, buttons run their programs, and the display status is solved on the memory the
    /// display reads.
    /// </summary>
    internal class RvdOperationHandler : OperationHandler, IRVDHandler
    {
        /// <summary>
        /// Longest wait for the memory the display status is solved on.
        /// </summary>
        private const int STATUS_READ_TIMEOUT_MSEC = 5000;

        private readonly RvdLayout _layout;

        public RvdOperationHandler(Device device, RvdLayout layout)
            : base(0, device)
        {
            _layout = layout;
        }

        /// <summary>
        /// Null when the device has no remote display.
        /// </summary>
        public IRVDLayout Start(string imagesRootFolder)
        {
            if (_layout == null)
            {
                return null;
            }
            Driver driver = OperationManager.DriverDefinition;
            if (driver.RVDImagesBody == null)
            {
                driver.LoadBinaryDriverParts(DriverParts.RVDImages);
            }
            if (driver.RVDImagesBody != null)
            {
                driver.RVDImagesBody.InstallImagesToFolder(imagesRootFolder);
            }
            if (_layout.Initialization != null)
            {
                RunProgram(_layout.Initialization.RvdEnable);
            }
            return _layout;
        }

        public void Stop()
        {
            if (_layout != null && _layout.Initialization != null)
            {
                RunProgram(_layout.Initialization.RvdDisable);
            }
        }

        /// <summary>
        /// Releases the button: runs its up program.
        /// </summary>
        public void Click(int functionCode)
        {
            ButtonAdapter button;
            if (_layout != null && _layout.ButtonsById.TryGetValue(functionCode, out button))
            {
                RunProgram(button.Item.UpProgram);
            }
        }

        /// <summary>
        /// Presses the button: runs its down program.
        /// </summary>
        public void Down(int functionCode)
        {
            ButtonAdapter button;
            if (_layout != null && _layout.ButtonsById.TryGetValue(functionCode, out button))
            {
                RunProgram(button.Item.DownProgram);
            }
        }

        /// <summary>
        /// Reads the memory the display needs and tells, for each graphic item, whether it is on
        /// and whether it blinks. Empty when the memory can't be read.
        /// </summary>
        public List<IRVDGraphicItemStatus> GetDisplayStatus()
        {
            List<IRVDGraphicItemStatus> statuses = new List<IRVDGraphicItemStatus>();
            if (_layout == null)
            {
                return statuses;
            }
            MemoryMap map = ReadMemory(_layout.GetMemoryAddresses());
            if (map == null)
            {
                return statuses;
            }
            EWorkspace workspace = OperationManager.Workspace;
            workspace.MemoryMap = map;
            foreach (PushButtonGraphicItem item in _layout.GraphicItems)
            {
                bool isOn = Holds(item.Item.OnCondition, workspace);
                bool isBlinking = Holds(item.Item.BlinkCondition, workspace);
                statuses.Add(new GraphicItemStatus(item.Id, isBlinking, isOn));
            }
            return statuses;
        }

        private static bool Holds(ECondition condition, EWorkspace workspace)
        {
            if (condition == null)
            {
                return false;
            }
            bool? holds = condition.SolveAsBoolean(workspace);
            return holds.HasValue && holds.Value;
        }

        private MemoryMap ReadMemory(MemoryAddressCollection addresses)
        {
            MemoryMap result = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                ReadMemoryMapRequest read = new ReadMemoryMapRequest(OperationManager, addresses, new MemoryMap(), PriorityQueueLevel.UserRequest);
                read.ReadingComplete += delegate(object sender, MemoryMapEventArgs e)
                {
                    if (!e.HasErrors)
                    {
                        result = e.MemoryMap;
                    }
                    done.Set();
                };
                OperationManager.ForwardDamRequest(read);
                done.WaitOne(STATUS_READ_TIMEOUT_MSEC);
            }
            return result;
        }

        private void RunProgram(EProgram program)
        {
            if (program != null)
            {
                new AsyncProgramRunner(program, OperationManager.Workspace).StartRun();
            }
        }
    }
}
