using System;
using System.Collections.Generic;
using Ixvoto.BusinessObjects;

using Ixvoto.Enums;
using Ixvoto.Business.Interfaces;

namespace Ixvoto.Business
{
	/// <summary>
	/// SchedulerManager
	/// </summary>
	public class SchedulerManager : ISchedulerManager, ISchedulerManager4Service, ISchedulerManager4Storage
	{
		#region Private members
		/// <summary>
		/// Fixed the first time Instance is read; later changes have no effect on the existing
		/// singleton.
		/// </summary>
		private static ManagerType _type = ManagerType.Undefined;
		private static ISchedulerManager _specializedManager = null;
		private static ISchedulerManager _manager = null;
		private static object _syncLock = new object();
		#endregion

		#region Public static readonly properties
		/// <summary>
		/// Return the type of the manager.
		/// </summary>
		public static ManagerType Type
		{
			get 
			{
				return _type;
			}
			set 
			{
				_type = value;
			}
		}

		/// <summary>
		/// Return the instance of the manager.
		/// </summary>
		public static ISchedulerManager Instance
		{
			// Builds the singleton under the lock with the Type in effect, so concurrent first
			// reads share one manager.
			get 
			{
				lock(_syncLock)
				{
					if (_manager == null)
					{
						_manager = new SchedulerManager(_type);
					} 
				}
				return _manager;
			}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// SchedulerManager constructor.
		/// </summary>
		/// <param name="type">Manager type</param>
		private SchedulerManager(ManagerType type)
		{            
			// Static state: the switch below replaces the implementation for every caller.
			_type = type;

			switch (_type)
			{
				// Undefined, or any unlisted type, leaves no implementation, and every method
				// below then throws NullReferenceException.
				case ManagerType.Undefined:
					_specializedManager = null;
					break;
				case ManagerType.Renvoraion:
					_specializedManager = new SchedulerManagerRenvoraProxy();
					break;
				case ManagerType.Compact:
					_specializedManager = new SchedulerManagerCompactProxy();
					break;
			}
		}
		#endregion

		#region ISchedulerManager Members
		/// <summary>
		/// Start scheduler
		/// </summary>
		/// <returns>True if scheduler is started or False if there is an errore</returns>
		public bool StartScheduler()
		{
			// All members forward to the chosen implementation, with no checks or state of their
			// own.
			return _specializedManager.StartScheduler();	
		}
		/// <summary>
		/// Stop Scheduler
		/// </summary>
		/// <returns>True if scheduler is stopped or False if there is an errore</returns>
		public bool StopScheduler()
		{
			return _specializedManager.StopScheduler();
		}
		/// <summary>
		/// Enable Scheduler
		/// </summary>
		public void EnableScheduler()
		{
			_specializedManager.EnableScheduler();
		}
		/// <summary>
		/// Disable Scheduler
		/// </summary>
		public void DisableScheduler()
		{
			_specializedManager.DisableScheduler();
		}
		/// <summary>
		/// Check if scheduler is enable
		/// </summary>
		/// <returns>True if scheduler is enable or False</returns>
		public bool IsSchedulerEnabled()
		{
			return _specializedManager.IsSchedulerEnabled();
		}
		/// <summary>
		/// Check if scheduler is running
		/// </summary>
		/// <returns>True if scheduler is running or False if it is not running</returns>
		public bool IsSchedulerRunning()
		{
			return _specializedManager.IsSchedulerRunning();
		}

		/// <summary>
		/// Retrieve Scheduler status
		/// </summary>
		/// <returns>Scheduler status</returns>
		public SchedulerStatus GetSchedulerStatus()
		{
			return _specializedManager.GetSchedulerStatus();
		}

		/// <summary>
		/// Retrieve list of scheduled tasks
		/// </summary>
		/// <returns>List of ISchedulerTask objects</returns>
		public List<ISchedulerTask> GetScheduledTasks()
		{
			return _specializedManager.GetScheduledTasks();
		}
		/// <summary>
		/// Retrieve specified scheduled task
		/// </summary>
		/// <param name="taskID">Specified task</param>
		/// <returns>Task as ISchedulerTask object</returns>
		public ISchedulerTask GetScheduledTask(int taskID)
		{
			return _specializedManager.GetScheduledTask(taskID);
		}
		/// <summary>
		/// Retrieve list of available SchedulerActionTypes
		/// </summary>
		/// <returns>List of ISchedulerActionType objects</returns>
		public List<ISchedulerActionType> GetAllSchedulerActionTypes()
		{
			return _specializedManager.GetAllSchedulerActionTypes();
		}
		/// <summary>
		/// Retrireve the specified SchedulerActionType
		/// </summary>
		/// <param name="actionTypeID">SchedulerActionType to retrieve</param>
		/// <returns>SchedulerActionType as an ISchedulerActionType object</returns>
		public ISchedulerActionType GetSchedulerActionType(short actionTypeID)
		{
			return _specializedManager.GetSchedulerActionType(actionTypeID);
		}
		/// <summary>
		/// Retrieve list of available Network Commands
		/// </summary>
		/// <returns>List of ISchedulerNetworkCommand objects</returns>
		public List<ISchedulerCommand> GetAllSchedulerNetworkCommands()
		{
			return _specializedManager.GetAllSchedulerNetworkCommands();
		}
		/// <summary>
		/// Retrieve the specified NetworkCommand
		/// </summary>
		/// <param name="commandID">NetworkCommand to retrieve</param>
		/// <returns>NetworkCommand as an ISchedulerNetworkCommand object</returns>
		public ISchedulerCommand GetSchedulerNetworkCommand(int commandID)
		{
			return _specializedManager.GetSchedulerNetworkCommand(commandID);
		}
		/// <summary>
		/// Retrieve list of available Extended Commands
		/// </summary>
		/// <returns>List of ISchedulerExtendedCommand objects</returns>		
		public List<ISchedulerCommand> GetAllSchedulerExtendedCommands()
		{
			return _specializedManager.GetAllSchedulerExtendedCommands();
		}
		/// <summary>
		/// Retrieve the specified ExtendedCommand
		/// </summary>
		/// <param name="commandID">ExtendedCommand to retrieve</param>
		/// <returns>ExtendedCommand as an ISchedulerExtendedCommand object</returns>
		public ISchedulerCommand GetSchedulerExtendedCommand(int commandID)
		{
			return _specializedManager.GetSchedulerExtendedCommand(commandID);
		}
		/// <summary>
		/// Create a new scheduled task
		/// </summary>
		/// <returns>The new task as ISchedulerTask object</returns>
		public ISchedulerTask CreateNewSchedulerTask()
		{
			// A new task exists only in memory until SaveTask is called with it.
			return _specializedManager.CreateNewSchedulerTask();
		}
		/// <summary>
		/// Save task
		/// </summary>
		/// <param name="theTask"></param>
		public void SaveTask(ISchedulerTask theTask)
		{
			_specializedManager.SaveTask(theTask);
		}
		/// <summary>
		/// Remove task
		/// </summary>
		/// <param name="theTask"></param>
		public void DeleteTask(ISchedulerTask theTask)
		{
			_specializedManager.DeleteTask(theTask);
		}
		#endregion
	}
}
