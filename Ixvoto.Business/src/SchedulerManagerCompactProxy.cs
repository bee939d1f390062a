using System.Collections.Generic;

using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Common;
using System.Reflection;

namespace Ixvoto.Business
{
	/// <summary>
	/// Proxy with .NET Compact
	/// </summary>
	public class SchedulerManagerCompactProxy : ISchedulerManager, ISchedulerManager4Service, ISchedulerManager4Storage
	{
		/// <summary>
		/// The edition's assembly is found by this name on first use; renaming it here without
		/// renaming the assembly makes the first forwarded call fail.
		/// </summary>
		protected const string ASSEMBLY_NAME = "Ixvoto.Compact.Supervisor";

		/// <summary>
		/// Stays null until the first call through Remote, so a proxy can be built without the
		/// assembly being present.
		/// </summary>
		protected ISchedulerManager _remote;
		/// <summary>
		/// Loads the assembly and resolves the implementation on first read, then reuses it. The
		/// check is not locked, so two threads reading it first at the same moment may each resolve
		/// an instance, and the last one assigned is kept.
		/// </summary>
		protected ISchedulerManager Remote
		{
			get 
			{
				if (_remote == null)
				{
					Assembly assembly = AssemblyHelper.GetAssembly(ASSEMBLY_NAME);
					_remote = AssemblyHelper.GetInstanceOfInterface<ISchedulerManager>(assembly);
				}
				return _remote; 
			}
			// Lets a caller put in its own implementation; assigning null makes the next read
			// resolve it from the assembly again.
			set { _remote = value; }
		}
		#region ISchedulerManager Members
		/// <summary>
		/// Start scheduler
		/// </summary>
		/// <returns>True if scheduler is started or False if there is an errore</returns>
		public bool StartScheduler()
		{
			// Every member below only forwards to Remote, so the first call of any of them is the
			// one that pays for loading the assembly.
			return this.Remote.StartScheduler();	
		}
		/// <summary>
		/// Stop Scheduler
		/// </summary>
		/// <returns>True if scheduler is stopped or False if there is an errore</returns>
		public bool StopScheduler()
		{
			return this.Remote.StopScheduler();
		}
		/// <summary>
		/// Enable Scheduler
		/// </summary>
		public void EnableScheduler()
		{
			this.Remote.EnableScheduler();
		}
		/// <summary>
		/// Disable Scheduler
		/// </summary>
		public void DisableScheduler()
		{
			this.Remote.DisableScheduler();
		}
		/// <summary>
		/// Check if scheduler is enable
		/// </summary>
		/// <returns>True if scheduler is enable or False</returns>
		public bool IsSchedulerEnabled()
		{
			return this.Remote.IsSchedulerEnabled();
		}
		/// <summary>
		/// Check if scheduler is running
		/// </summary>
		/// <returns>True if scheduler is running or False if it is not running</returns>
		public bool IsSchedulerRunning()
		{
			return this.Remote.IsSchedulerRunning();
		}

		/// <summary>
		/// Retrieve Scheduler status
		/// </summary>
		/// <returns>Scheduler status</returns>
		public SchedulerStatus GetSchedulerStatus()
		{
			return this.Remote.GetSchedulerStatus();
		}

		/// <summary>
		/// Retrieve list of scheduled tasks
		/// </summary>
		/// <returns>List of ISchedulerTask objects</returns>
		public List<ISchedulerTask> GetScheduledTasks()
		{
			return this.Remote.GetScheduledTasks();
		}
		/// <summary>
		/// Retrieve specified scheduled task
		/// </summary>
		/// <param name="taskId">Specified task</param>
		/// <returns>Task as ISchedulerTask object</returns>
		public ISchedulerTask GetScheduledTask(int taskId)
		{
			return this.Remote.GetScheduledTask(taskId);
		}
		/// <summary>
		/// Create a new scheduled task
		/// </summary>
		/// <returns>The new task as ISchedulerTask object</returns>
		public ISchedulerTask CreateNewSchedulerTask()
		{
			// The task is created by the loaded implementation and is only stored once passed to
			// SaveTask.
			return this.Remote.CreateNewSchedulerTask();
		}

		
		/// <summary>
		/// Retrieve list of available SchedulerActionTypes
		/// </summary>
		/// <returns>List of ISchedulerActionType objects</returns>
		public List<ISchedulerActionType> GetAllSchedulerActionTypes()
		{
			return this.Remote.GetAllSchedulerActionTypes();
		}
		/// <summary>
		/// Retrireve the specified SchedulerActionType
		/// </summary>
		/// <param name="actionTypeId">SchedulerActionType to retrieve</param>
		/// <returns>SchedulerActionType as an ISchedulerActionType object</returns>
		public ISchedulerActionType GetSchedulerActionType(short actionTypeId)
		{
			return this.Remote.GetSchedulerActionType(actionTypeId);
		}
		/// <summary>
		/// Retrieve list of available Network Commands
		/// </summary>
		/// <returns>List of ISchedulerNetworkCommand objects</returns>
		public List<ISchedulerCommand> GetAllSchedulerNetworkCommands()
		{
			return this.Remote.GetAllSchedulerNetworkCommands();
		}
		/// <summary>
		/// Retrieve the specified NetworkCommand
		/// </summary>
		/// <param name="commandId">NetworkCommand to retrieve</param>
		/// <returns>NetworkCommand as an ISchedulerNetworkCommand object</returns>
		public ISchedulerCommand GetSchedulerNetworkCommand(int commandId)
		{
			return this.Remote.GetSchedulerNetworkCommand(commandId);
		}
		/// <summary>
		/// Retrieve list of available Extended Commands
		/// </summary>
		/// <returns>List of ISchedulerExtendedCommand objects</returns>		
		public List<ISchedulerCommand> GetAllSchedulerExtendedCommands()
		{
			return this.Remote.GetAllSchedulerExtendedCommands();
		}
		/// <summary>
		/// Retrieve the specified ExtendedCommand
		/// </summary>
		/// <param name="commandId">ExtendedCommand to retrieve</param>
		/// <returns>ExtendedCommand as an ISchedulerExtendedCommand object</returns>
		public ISchedulerCommand GetSchedulerExtendedCommand(int commandId)
		{
			return this.Remote.GetSchedulerExtendedCommand(commandId);
		}

		/// <summary>
		/// Save task
		/// </summary>
		/// <param name="theTask"></param>
		public void SaveTask(ISchedulerTask theTask)
		{
			// The task is handed on as is; what happens with null or an unknown task is decided by
			// the implementation.
			this.Remote.SaveTask(theTask);
		}
		/// <summary>
		/// Remove task
		/// </summary>
		/// <param name="theTask"></param>
		public void DeleteTask(ISchedulerTask theTask)
		{
			this.Remote.DeleteTask(theTask);
		}
		#endregion
	}
}
