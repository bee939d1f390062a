/*
 * The first test adds two helper-made tasks and checks their IDs differ, the listing and their
 * Monthly periodicity. It then changes the first task's description and Enabled flag, and deletes
 * the second, which GetScheduledTask then returns as null. The second test shows that saving a
 * task with an empty name throws BusinessLayerException with label 1146 and stores nothing.
 */
using System.Linq;
using Ixvoto.Business.Interfaces;
using Ixvoto.BusinessObjects;
using Ixvoto.Common;
using Ixvoto.Renvora.Scheduler;
using Xunit;

namespace Ixvoto.Tests.WebScheduler
{
    /// <summary>
    /// Settings > Scheduler > Tasks (Scheduler_Tasks): tasks are added, changed and deleted through
    /// SchedulerManager; a task with no name is refused.
    /// </summary>
    public class SchedulerTasksTests
    {
        [Fact]
        public void TwoTasksAreAddedOneChangedAndOneDeleted()
        {
            ISchedulerManager mgr = SchedulerTestTasks.Manager();
            SchedulerTask first = SchedulerTestTasks.New(mgr, "First");
            SchedulerTask second = SchedulerTestTasks.New(mgr, "Second");
            try
            {
                Assert.NotEqual(first.ID, second.ID);
                Assert.Contains(mgr.GetScheduledTasks(), t => t.Name == first.Name);
                Assert.Equal(SchedulerPeriodicityClass.Monthly, ((SchedulerTask)mgr.GetScheduledTask(second.ID)).Periodicity.Class);

                ISchedulerTask changed = mgr.GetScheduledTask(first.ID);
                changed.Description = "changed";
                changed.Enabled = false;
                mgr.SaveTask(changed);
                ISchedulerTask reread = mgr.GetScheduledTask(first.ID);
                Assert.Equal("changed", reread.Description);
                Assert.False(reread.Enabled);

                mgr.DeleteTask(mgr.GetScheduledTask(second.ID));
                // A deleted task reads back as null rather than throwing.
                Assert.Null(mgr.GetScheduledTask(second.ID));
                Assert.Contains(mgr.GetScheduledTasks(), t => t.ID == first.ID);
            }
            finally
            {
                // ToList collects the still-existing tasks before any DeleteTask call; the already
                // deleted second task is simply not matched.
                foreach (ISchedulerTask t in mgr.GetScheduledTasks().Where(t => t.ID == first.ID || t.ID == second.ID).ToList())
                    mgr.DeleteTask(t);
            }
        }

        [Fact]
        public void ATaskWithNoNameIsNotSaved()
        {
            ISchedulerManager mgr = SchedulerTestTasks.Manager();
            ISchedulerTask task = mgr.CreateNewSchedulerTask();
            task.Name = string.Empty;
            // Only the DictionaryLabelId is checked, not the exception's message text.
            BusinessLayerException refused = Assert.Throws<BusinessLayerException>(() => mgr.SaveTask(task));
            Assert.Equal(1146, refused.DictionaryLabelId);
            // Looking up the unsaved task's ID finds nothing.
            Assert.Null(mgr.GetScheduledTask(task.ID));
        }
    }
}
