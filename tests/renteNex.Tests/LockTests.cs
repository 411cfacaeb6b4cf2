/*
 * Tests the named lock helpers z4lock, pelvazaLock, z4lock3 and z4lock2. A writer held on one
 * thread must block readers elsewhere, which shows as ApplicationException once the short timeout
 * passes. Holding provides the cross-thread setup: it takes a lock on a worker thread, runs the
 * checks on the test thread while the lock is held, and then lets that same worker release it.
 */
using System;
using System.Text;
using System.Threading;
using Xunit;

namespace renteNex.Tests
{
    [Collection("renteNex")]
    public class LockTests
    {
        static readonly TimeSpan Short = TimeSpan.FromMilliseconds(50);
        /// <summary>
        /// These empty classes serve only as type keys, so KeyA and KeyB name two separate locks.
        /// </summary>
        class KeyA { }
        class KeyB { }

        /// <summary>Takes a lock on another thread, runs whileHeld here, then lets that thread release it.</summary>
        static void Holding(Action take, Action release, Action whileHeld)
        {
            var held = new ManualResetEventSlim();
            var done = new ManualResetEventSlim();
            var t = new Thread(() => { take(); held.Set(); done.Wait(); release(); });
            t.Start();
            held.Wait();
            // finally releases the worker and joins it even when an assertion fails, so a lock is
            // never left held into the next test.
            try { whileHeld(); }
            finally { done.Set(); t.Join(); }
        }

        [Fact]
        public void NamedReaderWriterLocks()
        {
            Holding(() => z4lock.LockW<KeyA>(TimeSpan.FromSeconds(5)), z4lock.UnLockW<KeyA>, () =>
            {
                Assert.Throws<ApplicationException>(() => z4lock.LockR<KeyA>(Short));
                // A different key is free while KeyA is write-locked.
                z4lock.LockW<KeyB>(Short);
                z4lock.UnLockW<KeyB>();
            });
            z4lock.LockR<KeyA>(Short);
            z4lock.UnLockR<KeyA>();
        }

        [Fact]
        public void LockNamesAndSharing()
        {
            Holding(() => pelvazaLock.WLock(5), () => pelvazaLock.WUnlock(5), () =>
            {
                Assert.Throws<ApplicationException>(() => pelvazaLock.RLock(5, 50));
                // 5L reaches a different lock from the int 5, so this read succeeds while the int
                // lock is write-held.
                pelvazaLock.RLock(5L, 50);
                pelvazaLock.RUnlock(5L);
                pelvazaLock.WUnlock(5);   // not held here: does nothing
            });
            Holding(() => z4lock3.LockW("k3", TimeSpan.FromSeconds(5)), () => z4lock3.UnLockW("k3"), () =>
                Assert.Throws<ApplicationException>(() => z4lock3.LockR(new StringBuilder("k3"), Short)));
            // Unlocking a key type that was never locked throws NullReferenceException.
            Assert.Throws<NullReferenceException>(() => z4lock.UnLockW<LockTests>());

            // z4lock2 instances share one static lock.
            var rv = z4exResult.Create(new LogChannel("t27"), "lock2");
            var a = new z4lock2();
            Holding(() => a.AcquireWriterLock(rv, TimeSpan.FromSeconds(5)), () => a.ReleaseWriterLock(rv), () =>
            {
                // IsWLocked reports false on this thread while the worker holds the writer lock.
                Assert.False(a.IsWLocked());
                Assert.Throws<ApplicationException>(() => new z4lock2().AcquireReaderLock(z4exResult.Create(new LogChannel("t27b"), "r"), Short));
            });
            a.AcquireReaderLock(rv, Short);
            // A new instance sees the reader lock taken through a, because the lock is static.
            Assert.True(new z4lock2().IsRLocked());
            a.ReleaseReaderLock(rv);
        }
    }
}
