/*
 * Saves resources 101, 102 and 205 on a helper-made task and checks the reread list. It then
 * replaces the list with 102 alone and checks that only 102 comes back, so a save replaces the
 * list rather than merging into it. The task is deleted in finally.
 */
using System.Linq;
using Ixvoto.Business.Interfaces;
using Ixvoto.Renvora.Scheduler;
using Xunit;

namespace Ixvoto.Tests.WebScheduler
{
    /// <summary>
    /// Settings > Scheduler > Devices (Scheduler_Devices): the page replaces the task's resource list
    /// with the resources ticked in the networks grid and saves the task.
    /// </summary>
    public class SchedulerDevicesTests
    {
        [Fact]
        public void TheTickedResourcesReplaceTheTasksResources()
        {
            ISchedulerManager mgr = SchedulerTestTasks.Manager();
            SchedulerTask task = SchedulerTestTasks.New(mgr, "Devices");
            try
            {
                SchedulerTask first = (SchedulerTask)mgr.GetScheduledTask(task.ID);
                // Clear comes before AddRange so that the list holds exactly the ticked IDs.
                first.ResourcesList.Clear();
                first.ResourcesList.AddRange(new[] { 101, 102, 205 });
                mgr.SaveTask(first);
                // Equal on arrays compares element by element, so the order must match as well.
                Assert.Equal(new[] { 101, 102, 205 }, ((SchedulerTask)mgr.GetScheduledTask(task.ID)).ResourcesList.ToArray());

                SchedulerTask second = (SchedulerTask)mgr.GetScheduledTask(task.ID);
                second.ResourcesList.Clear();
                second.ResourcesList.Add(102);
                mgr.SaveTask(second);
                // Reducing the list to one ID shows that 101 and 205 were removed, not kept.
                Assert.Equal(new[] { 102 }, ((SchedulerTask)mgr.GetScheduledTask(task.ID)).ResourcesList.ToArray());
            }
            finally
            {
                mgr.DeleteTask(mgr.GetScheduledTask(task.ID));
            }
        }
    }
}
