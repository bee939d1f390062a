/*
 * Lets one object cover the scheduler's run-state contract and its task-storage contract by
 * routing them to two separately loaded managers. The constructor fetches a service manager from
 * the Renvora service proxy assembly and a storage manager from the Renvora scheduler assembly.
 * Start, stop, enable, disable and status calls go to the service manager. Task, action-type and
 * command lookups, creation, saving and deletion go to the storage manager. The two managers share
 * no state in this class.
 */
using System.Collections.Generic;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;

namespace Ixvoto.Business
{
    /// <summary>
    /// Despite the file name, this is the Renvora proxy for scheduling. Run-state calls go to the
    /// service proxy assembly, and task and command storage go to the scheduler assembly.
    /// </summary>
    public class SchedulerManagerRenvoraProxy : ISchedulerManager, ISchedulerManager4Service, ISchedulerManager4Storage
    {

        #region private members

        // internal service proxy
        private ISchedulerManager4Service _schedulerManager4Service = null;
        /// <summary>
        /// Holds the storage-side manager; every task, action-type and command method goes through
        /// it.
        /// </summary>
        private ISchedulerManager4Storage _schedulerManager4Storage = null;

        #endregion

        #region ctor
        public SchedulerManagerRenvoraProxy()
        {
            // Both lookups run at construction, so the two managers are fixed for the life of this
            // object.
            _schedulerManager4Service = ManagerHelper.ManagerProxyFactory.GetManager<ISchedulerManager4Service>("Ixvoto.Renvora.Service.Proxy.dll");
            // Storage comes from a different assembly than run-state control.
            _schedulerManager4Storage = ManagerHelper.ManagerProxyFactory.GetManager<ISchedulerManager4Storage>("Ixvoto.Renvora.Scheduler.dll");
           
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Starts the Scheduler
        /// </summary>
        /// <returns></returns>
        public bool StartScheduler()
        {
            // Start and stop return the bool from the service manager unchanged.
            return _schedulerManager4Service.StartScheduler();
        }

        /// <summary>
        /// Stops the Scheduler
        /// </summary>
        /// <returns></returns>
        public bool StopScheduler()
        {
            return _schedulerManager4Service.StopScheduler();
        }

        /// <summary>
        /// Enables the scheduler.
        /// </summary>
        public void EnableScheduler()
        {
            _schedulerManager4Service.EnableScheduler();
        }

        /// <summary>
        /// Disables the scheduler.
        /// </summary>
        public void DisableScheduler()
        {
            // Enable and disable go to the same service manager as start and stop, which alone
            // defines how being enabled relates to running.
            _schedulerManager4Service.DisableScheduler();
        }

        /// <summary>
        /// Verifies the schduler is enabled.
        /// </summary>
        /// <returns></returns>
        public bool IsSchedulerEnabled()
        {
            return _schedulerManager4Service.IsSchedulerEnabled();
        }

        /// <summary>
        /// Determines whether the scheduler is started.
        /// </summary>
        /// <returns></returns>
        public bool IsSchedulerRunning()
        {
            return _schedulerManager4Service.IsSchedulerRunning();
        }

        /// <summary>
        /// Gets the scheduler status.
        /// </summary>
        /// <returns></returns>
        public SchedulerStatus GetSchedulerStatus()
        {
            // The status object comes straight from the service manager; nothing is cached here.
            return _schedulerManager4Service.GetSchedulerStatus();
        }

        #endregion

        #region ISchedulerManager4Storage Members

        /// <summary>
        /// Every storage query returns the storage manager's result as is, including its list
        /// instance.
        /// </summary>
        public List<ISchedulerTask> GetScheduledTasks()
        {
            return _schedulerManager4Storage.GetScheduledTasks();
        }

        public ISchedulerTask GetScheduledTask(int taskID)
        {
            return _schedulerManager4Storage.GetScheduledTask(taskID);
        }

        public List<ISchedulerActionType> GetAllSchedulerActionTypes()
        {
            return _schedulerManager4Storage.GetAllSchedulerActionTypes();
        }

        /// <summary>
        /// Action types use a short ID, while tasks and commands use int IDs.
        /// </summary>
        public ISchedulerActionType GetSchedulerActionType(short actionTypeID)
        {
            return _schedulerManager4Storage.GetSchedulerActionType(actionTypeID);
        }

        public List<ISchedulerCommand> GetAllSchedulerNetworkCommands()
        {
            return _schedulerManager4Storage.GetAllSchedulerNetworkCommands();
        }

        /// <summary>
        /// Network and extended commands have separate lookups, so a command ID is looked up only
        /// in the list it belongs to.
        /// </summary>
        public ISchedulerCommand GetSchedulerNetworkCommand(int commandID)
        {
            return _schedulerManager4Storage.GetSchedulerNetworkCommand(commandID);
        }

        public List<ISchedulerCommand> GetAllSchedulerExtendedCommands()
        {
            return _schedulerManager4Storage.GetAllSchedulerExtendedCommands();
        }

        public ISchedulerCommand GetSchedulerExtendedCommand(int commandID)
        {
            return _schedulerManager4Storage.GetSchedulerExtendedCommand(commandID);
        }


        /// <summary>
        /// A new task comes from the storage manager and can be passed back to SaveTask once it is
        /// filled in.
        /// </summary>
        public ISchedulerTask CreateNewSchedulerTask()
        {
            return _schedulerManager4Storage.CreateNewSchedulerTask();
        }

        public void SaveTask(ISchedulerTask theTask)
        {
            _schedulerManager4Storage.SaveTask(theTask);
        }

        /// <summary>
        /// Deletion takes the whole task object, not its ID, and passes it on unchanged.
        /// </summary>
        public void DeleteTask(ISchedulerTask theTask)
        {
            _schedulerManager4Storage.DeleteTask(theTask);
        }
        #endregion
        
    }
}
