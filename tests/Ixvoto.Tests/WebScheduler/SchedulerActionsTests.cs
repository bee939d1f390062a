/*
 * Creates a task through SchedulerTestTasks and sets its action to the XLS export with a file
 * name, then saves and rereads it. It then switches the action to a network command, saves and
 * rereads again. Each reread checks the stored action class. For the command it also checks the
 * command's InternalValue, and that the Monthly periodicity set when the task was made is
 * unchanged. The task is deleted in finally.
 */
using System.Linq;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Enums;
using Ixvoto.Renvora.Scheduler;
using Xunit;

namespace Ixvoto.Tests.WebScheduler
{
    /// <summary>
    /// Settings > Scheduler > Actions (Scheduler_Actions): the action the page picks from
    /// GetAllSchedulerActionTypes (an export with its file, a network command) is kept with the task.
    /// </summary>
    public class SchedulerActionsTests
    {
        [Fact]
        public void AnExportAndThenACommandAreKeptAsTheTasksAction()
        {
            ISchedulerManager mgr = SchedulerTestTasks.Manager();
            SchedulerTask task = SchedulerTestTasks.New(mgr, "Action");
            try
            {
                ISchedulerTask export = mgr.GetScheduledTask(task.ID);
                // Single throws unless exactly one action type has this class.
                export.ActionType = mgr.GetAllSchedulerActionTypes().Single(a => a.Class == SchedulerActionTypeClass.Export_XLS);
                export.ExportFileName = "report.xls";
                mgr.SaveTask(export);
                ISchedulerTask reread = mgr.GetScheduledTask(task.ID);
                Assert.Equal(SchedulerActionTypeClass.Export_XLS, reread.ActionType.Class);
                Assert.Equal("report.xls", reread.ExportFileName);

                // Index 3 is the fourth network command, so at least four must exist.
                ISchedulerCommand lightOff = mgr.GetAllSchedulerNetworkCommands()[3];
                reread.ActionType = mgr.GetAllSchedulerActionTypes().Single(a => a.Class == SchedulerActionTypeClass.Command);
                reread.Command = lightOff;
                mgr.SaveTask(reread);
                ISchedulerTask command = mgr.GetScheduledTask(task.ID);
                Assert.Equal(SchedulerActionTypeClass.Command, command.ActionType.Class);
                // The commands are compared by InternalValue rather than by reference, since the
                // reread task holds its own command object.
                Assert.Equal(((SchedulerCommand)lightOff).InternalValue, ((SchedulerCommand)command.Command).InternalValue);
                // The periodicity the task had stays.
                Assert.Equal(SchedulerPeriodicityClass.Monthly, ((SchedulerTask)command).Periodicity.Class);
            }
            finally
            {
                // The task is fetched again by ID so that DeleteTask gets the stored version.
                mgr.DeleteTask(mgr.GetScheduledTask(task.ID));
            }
        }
    }
}
