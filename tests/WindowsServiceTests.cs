/*
 * Tests the service's scheduler tick and its session-factory check by calling their private
 * members through reflection. Each test puts scheduled maps into the service's active list, with
 * threads blocked on a shared ManualResetEvent, then calls one private method and checks the list
 * or the service's flags; the finally block sets the event so those threads end.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using lanleRa.PelroTec.WindowsService;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class WindowsServiceTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static IList<ScheduledMap> ActiveMaps(PelroTecService service)
        {
            // Returns the service's own list, not a copy, so maps added through it are the ones
            // the tick sees.
            return (IList<ScheduledMap>)typeof(PelroTecService).GetField("_activeScheduledMaps", Private).GetValue(service);
        }

        private static Thread Waiting(ManualResetEvent release)
        {
            // A background thread still blocked when a test fails does not keep the test process
            // running.
            var thread = new Thread(() => release.WaitOne()) { IsBackground = true };
            thread.Start();
            return thread;
        }

        [Fact]
        public void SchedulerTickDropsFinishedThreadsAndAbortsThoseOverTheTimeOut()
        {
            Engine.Setup.WindowsServiceThreadTimeOut = 60;
            var release = new ManualResetEvent(false);
            var service = new PelroTecService();
            var maps = ActiveMaps(service);

            var finished = new Thread(() => { });
            finished.Start();
            finished.Join();
            maps.Add(new ScheduledMap { MapId = "done", Thread = finished, StartDateTime = DateTime.Now });
            var late = Waiting(release);
            // With the timeout at 60, a start 61 minutes ago is over the limit; the "run" maps,
            // started 59 minutes ago, are under it.
            maps.Add(new ScheduledMap { MapId = "late", Thread = late, StartDateTime = DateTime.Now.AddMinutes(-61) });
            // eleven live threads: the tick then stops at the thread cap, before any database read
            for (var i = 0; i < 11; i++)
                maps.Add(new ScheduledMap { MapId = "run" + i, Thread = Waiting(release), StartDateTime = DateTime.Now.AddMinutes(-59) });

            try
            {
                // The sender and event arguments are both passed as null.
                typeof(PelroTecService).GetMethod("scheduleTimer_Elapsed", Private).Invoke(service, new object[] { null, null });

                // The late thread must end within five seconds of the tick, though the event is
                // not yet set.
                Assert.True(late.Join(5000));
                // Thirteen maps were added; the finished and the late one are dropped, leaving 11.
                Assert.Equal(11, maps.Count);
                Assert.DoesNotContain(maps, m => m.MapId == "done" || m.MapId == "late");
            }
            finally
            {
                release.Set();
            }
        }

        [Fact]
        public void ExpiredSessionIsNotRebuiltWhileAScheduledMapRuns()
        {
            Engine.Setup.FactoryRefreshInterval = 720;
            var release = new ManualResetEvent(false);
            var service = new PelroTecService();
            ActiveMaps(service).Add(new ScheduledMap { MapId = "run", Thread = Waiting(release), StartDateTime = DateTime.Now });

            try
            {
                var ready = (bool)typeof(PelroTecService).GetMethod("CheckSessionFactory", Private).Invoke(service, new object[] { false });

                // A map is still running, so the factory is not ready and a refresh stays pending
                // rather than starting.
                Assert.False(ready);
                Assert.True((bool)typeof(PelroTecService).GetField("_refreshRequired", Private).GetValue(service));
                Assert.False((bool)typeof(PelroTecService).GetField("_refreshingFactory", Private).GetValue(service));
            }
            finally
            {
                release.Set();
            }
        }
    }
}
