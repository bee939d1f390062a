/*
 * Runs the task scheduler for real with short delays. One test checks that a due task runs and is
 * rescheduled on its period grid. The other checks that a throwing task is retried within its
 * duration and then marked failed. Each test adds its task before calling Start and closes the
 * scheduler in finally, so its worker does not outlive the test.
 */
using System;
using System.Linq;
using System.Threading;
using Ixvoto.Scheduler;
using Xunit;

namespace Ixvoto.Tests.Business
{
    public class TaskSchedulerTests
    {
        [Fact]
        public void ATaskRunsWhenDueAndWaitsForItsNextPeriod()
        {
            var scheduler = new TaskScheduler();
            var ran = new ManualResetEvent(false);
            // The 300 ms lead leaves time for AddTask and Start to finish before the task is due.
            var first = DateTime.Now.AddMilliseconds(300);
            var task = new SimpleActivityScheduledTask(() => ran.Set()) { TaskName = "periodic", Schedulation = new PeriodicSchedulation(first, TimeSpan.FromHours(1)) };
            try
            {
                scheduler.AddTask(task);
                scheduler.Start();

                // The action sets the event, so this wait ends as soon as the task has run once.
                Assert.True(ran.WaitOne(5000));
                // Polled, because the task shows in Tasks again only some time after its action
                // signals.
                Assert.True(SpinWait.SpinUntil(() => scheduler.Tasks.Contains(task), 2000));
                // The next run is the first planned time plus one period, taken from the grid, not
                // from when the run actually happened.
                Assert.Equal(first.AddHours(1), task.NextExecution);
            }
            finally
            {
                scheduler.Close();
            }
        }

        [Fact]
        public void AFailedRunIsRetriedUntilItsDurationIsUsedUp()
        {
            var scheduler = new TaskScheduler();
            int runs = 0;
            // A one-second duration with a 300 ms retry timeout allows three retries.
            var task = new SimpleActivityScheduledTask(() => { Interlocked.Increment(ref runs); throw new InvalidOperationException(); }, TimeSpan.FromSeconds(1), TimeSpan.FromMilliseconds(300))
                       { TaskName = "failing", Schedulation = new PeriodicSchedulation(DateTime.Now.AddMilliseconds(200), TimeSpan.FromHours(1)) };
            try
            {
                scheduler.AddTask(task);
                scheduler.Start();

                // One failed run plus three retries gives four runs.
                Assert.True(SpinWait.SpinUntil(() => runs == 4, 5000));
                // The pause covers more than the rest of the one-second duration, so a fifth retry
                // would show up here.
                Thread.Sleep(800);
                Assert.Equal(4, runs);
                Assert.Equal(TaskTerminatedResult.Failed, task.LastResult);
            }
            finally
            {
                scheduler.Close();
            }
        }
    }
}
