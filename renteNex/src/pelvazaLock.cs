/*
 * Hands out ReaderWriterLocks by name, creating one the first time a type-and-value key is seen
 * and keeping it for the process, so separate code can lock the same logical item by passing an
 * equal value. Acquiring waits 300000 ms by default, and the unlock methods release only when the
 * calling thread holds that kind of lock.
 */
using System.Collections.Generic;
using System.Threading;

namespace renteNex
{
    public static class pelvazaLock
    {
        private static Dictionary<string, ReaderWriterLock> m_slLocker = new Dictionary<string, ReaderWriterLock>();
        private static ReaderWriterLock GetLocker<T>(T pObj)
        {
            lock (m_slLocker)
            {
                ReaderWriterLock _rv;
                _rv = null;
                // The key is the type name followed by the value's text: WLock<int>(5) uses
                // "System.Int325" and WLock<string>("5") uses "System.String5", so they never
                // share a lock.
                if (m_slLocker.TryGetValue(typeof(T).ToString() + pObj, out _rv) == false)
                    _rv = m_slLocker[typeof(T).ToString() + pObj] = new ReaderWriterLock();
                return _rv;
            }
        }
        public static void WLock<T>(T pObj)
        {
            WLock<T>(pObj, 300000);
        }
        public static void WLock<T>(T pObj, int pTP)
        {
            ReaderWriterLock _m_rl = GetLocker<T>(pObj);
            {
                _m_rl.AcquireWriterLock(pTP);
            }
        }
        public static void WUnlock<T>(T pObj)
        {
            ReaderWriterLock _m_rl = GetLocker<T>(pObj);
            if (_m_rl.IsWriterLockHeld == true)
                _m_rl.ReleaseWriterLock();
        }
        public static void RLock<T>(T pObj)
        {
            RLock<T>(pObj, 300000);
        }
        public static void RLock<T>(T pObj, int pTP)
        {
            ReaderWriterLock _m_rl = GetLocker(pObj);
            {
                _m_rl.AcquireReaderLock(pTP);
            }
        }
        public static void RUnlock<T>(T pObj)
        {
            ReaderWriterLock _m_rl = GetLocker<T>(pObj);
            if (_m_rl.IsReaderLockHeld == true)
                _m_rl.ReleaseReaderLock();
        }

    }
}
