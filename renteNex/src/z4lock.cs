/*
 * Provides named reader/writer locks built on System.Threading.ReaderWriterLock. z4lock and
 * z4lock3 keep a static table from a string key to a lock and add the lock under the table's
 * SyncRoot on first acquire, so equal keys share one lock and different keys never block each
 * other. z4lock2 instead wraps a single static lock and logs each acquire and release through
 * Z4Timer on the caller's channel. Each acquire must be paired with a release of the same kind on
 * the same thread.
 */
using System;
using System.Collections;

namespace renteNex
{
    public static class z4lock
    {
        private static Hashtable m_hashLock = new Hashtable();
        
        /// <summary>
        /// Waits up to sp; on timeout ReaderWriterLock throws ApplicationException and no lock is
        /// held. The key is typeof(T).ToString(), so each closed type gets its own lock.
        /// </summary>
        public static void LockW<T>(TimeSpan sp)
        {
            lock (m_hashLock.SyncRoot)
            {
                if (!m_hashLock.Contains(typeof(T).ToString()))
                    m_hashLock.Add(typeof(T).ToString(), new System.Threading.ReaderWriterLock());
            }
            var rw = m_hashLock[typeof(T).ToString()] as System.Threading.ReaderWriterLock;
            rw.AcquireWriterLock(sp);
        }
        public static void UnLockW<T>()
        {
            // Only looks the lock up, so calling this for a T never passed to LockW or LockR gives
            // null here and throws.
            var rw = m_hashLock[typeof(T).ToString()] as System.Threading.ReaderWriterLock;
            rw.ReleaseWriterLock();
        }
        public static void LockR<T>(TimeSpan sp)
        {
            lock (m_hashLock.SyncRoot)
            {
                if (!m_hashLock.Contains(typeof(T).ToString()))
                    m_hashLock.Add(typeof(T).ToString(), new System.Threading.ReaderWriterLock());
            }
            var rw = m_hashLock[typeof(T).ToString()] as System.Threading.ReaderWriterLock;
            rw.AcquireReaderLock(sp);
        }
        public static void UnLockR<T>()
        {
            var rw = m_hashLock[typeof(T).ToString()] as System.Threading.ReaderWriterLock;
            rw.ReleaseReaderLock();
        }
    }
    /// <summary>
    /// Test해본 결과
    /// AcquireReaderLock은 재진입이 가능하다
    /// </summary>
    public class z4lock2
    {
        /// <summary>
        /// Static, so every z4lock2 instance shares this one lock.
        /// </summary>
        private static System.Threading.ReaderWriterLock m_rwLock = new System.Threading.ReaderWriterLock();
        public z4lock2()
        {
        }
        /// <summary>
        /// 저장,입력,수정
        /// </summary>
        /// <param name="pEXRV"></param>
        /// <param name="tp"></param>
        public void AcquireWriterLock(z4exResult pEXRV, TimeSpan tp)
        {
            // Times the wait for the lock, then opens a second timer that the first Stop2 in
            // ReleaseWriterLock closes, so the log shows wait time and hold time separately.
            Z4Timer.Start2(pEXRV.Logch, "try AcquireWriterLock seq-{0} ", m_rwLock.WriterSeqNum);
            m_rwLock.AcquireWriterLock(tp);
            Z4Timer.Stop2(pEXRV.Logch);
            Z4Timer.Start2(pEXRV.Logch, "WriterlockStart...");
        }
        public void ReleaseWriterLock(z4exResult pEXRV)
        {
            Z4Timer.Stop2(pEXRV.Logch);
            Z4Timer.Start2(pEXRV.Logch, "try ReleaseWriterLock");
            m_rwLock.ReleaseWriterLock();
            Z4Timer.Stop2(pEXRV.Logch);
        }
        /// <summary>
        /// 질의
        /// </summary>
        /// <param name="pEXRV"></param>
        /// <param name="tp"></param>
        public void AcquireReaderLock(z4exResult pEXRV, TimeSpan tp)
        {
            Z4Timer.Start2(pEXRV.Logch, "try AcquireReaderLock seq-{0} ", m_rwLock.WriterSeqNum);
            m_rwLock.AcquireReaderLock(tp);
            Z4Timer.Stop2(pEXRV.Logch);
            Z4Timer.Start2(pEXRV.Logch, "ReaderlockStart...");
        }
        public void ReleaseReaderLock(z4exResult pEXRV)
        {
            Z4Timer.Stop2(pEXRV.Logch);
            Z4Timer.Start2(pEXRV.Logch, "try ReleaseReaderLock");
            m_rwLock.ReleaseReaderLock();
            Z4Timer.Stop2(pEXRV.Logch);
        }
        public bool IsRLocked()
        {
            // True only when the calling thread holds a reader lock.
            return m_rwLock.IsReaderLockHeld;
        }
        public bool IsWLocked()
        {
            return m_rwLock.IsWriterLockHeld;
        }
    }
    public static class z4lock3
    {
        private static Hashtable m_hashLock = new Hashtable();

        /// <summary>
        /// Keys by T.ToString(), so distinct objects with equal string forms share one lock, and a
        /// null T throws.
        /// </summary>
        public static void LockW(object T, TimeSpan sp)
        {
            lock (m_hashLock.SyncRoot)
            {
                if (!m_hashLock.Contains(T.ToString()))
                    m_hashLock.Add(T.ToString(), new System.Threading.ReaderWriterLock());
            }
            var rw = m_hashLock[T.ToString()] as System.Threading.ReaderWriterLock;
            rw.AcquireWriterLock(sp);
        }
        public static void UnLockW(object T)
        {
            var rw = m_hashLock[T.ToString()] as System.Threading.ReaderWriterLock;
            rw.ReleaseWriterLock();
        }
        public static void LockR(object T, TimeSpan sp)
        {
            lock (m_hashLock.SyncRoot)
            {
                if (!m_hashLock.Contains(T.ToString()))
                    m_hashLock.Add(T.ToString(), new System.Threading.ReaderWriterLock());
            }
            var rw = m_hashLock[T.ToString()] as System.Threading.ReaderWriterLock;
            rw.AcquireReaderLock(sp);
        }
        public static void UnLockR(object T)
        {
            var rw = m_hashLock[T.ToString()] as System.Threading.ReaderWriterLock;
            rw.ReleaseReaderLock();
        }
    }
}
