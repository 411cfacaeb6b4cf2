/*
 * Times nested operations per log channel and writes indented start, progress and end lines
 * through Z4Log. Each channel name maps to its own stack in hashTable. Start2 pushes an element
 * recording its depth, start time and message, LogWrite peeks at the top to log at that depth, and
 * Stop2 pops the top and logs the elapsed seconds. Calls on one channel must therefore nest, with
 * each Stop2 ending the most recent unfinished Start2 on that channel.
 */
using System;
using System.Collections;
using System.Text;

namespace renteNex
{
    public static class Z4Timer
    {
        static Stack stackElement = new Stack();

        /// <summary>
        /// Represents one running timer. m_nTimerIndex is its depth on the channel stack when
        /// pushed, and it serves both as the indent width and as the printed number.
        /// </summary>
        private class Z4TimerElement
        {
            public int m_nTimerIndex = 0;
            public object[] m_timerParams = null;



            public LogChannel    m_timerLogchannel;
            public DateTime m_dateTimer = DateTime.Now;
            public string m_timerFommater = string.Empty;            
        }

        /// <summary>
        /// Maps each channel name from LogChannel.ToString() to a Stack of Z4TimerElement. Entries
        /// are added on first use and never removed, so channels whose names are equal share one
        /// stack.
        /// </summary>
        static Hashtable hashTable = new Hashtable();

        #region Z4Timer

        public static void Start2(string pFommater, params object[] pParams)
        {
            Start2(LogChannel.Default, pFommater, pParams);
        }
        public static void Start2(z4exResult pEXRV,string pFommater, params object[] pParams)
        {
            Start2(pEXRV.Logch, pFommater, pParams);
        }
        public static void Stop2()
        {
            Stop2(LogChannel.Default, string.Empty);
        }
        public static void Stop2(string pFommater, params object[] pParams)
        {
            Stop2(LogChannel.Default, pFommater, pParams);

        }
        public static void Stop2(z4exResult pEXRV,string pFommater, params object[] pParams)
        {
            Stop2(pEXRV.Logch, pFommater, pParams); 
        }
        public static void Stop2(z4exResult pEXRV)
        {
            Stop2(pEXRV.Logch);
        }
        #endregion

        #region old Z4Timer
        public static void Start2(LogChannel pLogChannel, string pFommater, params object[] pParams)
        {
            string strLogCH = pLogChannel.ToString();

            // Only the create-if-missing step is locked, so two threads starting the first timer
            // on a channel add one stack between them.
            lock (hashTable.SyncRoot)
            {
                if (false == hashTable.ContainsKey(strLogCH))
                {
                    hashTable.Add(strLogCH, new Stack());
                }
                 
            }

            Stack stack = (Stack)hashTable[strLogCH];

            Z4TimerElement element = new Z4TimerElement();

            element.m_timerLogchannel = pLogChannel;
            element.m_timerFommater = pFommater;
            element.m_timerParams = pParams;
            element.m_dateTimer = DateTime.Now;

            // Count is read and the push is done under the same lock, which keeps each index equal
            // to the element's depth. For example, the third open timer gets 2.
            lock (stack.SyncRoot)
            {
                element.m_nTimerIndex = stack.Count;
                stack.Push(element);
            }

            StringBuilder timerIndex = new StringBuilder();
            timerIndex.Append(' ',element.m_nTimerIndex);
            // The line is laid out as index spaces, then '-' for a formatter starting with "try "
            // or the '\x1' character otherwise, then the index, '-', and the formatter. For index
            // 2 and formatter "load" this gives two spaces, '\x1', then "2-load".
            Z4Log.Write(pLogChannel, timerIndex.ToString() + (element.m_timerFommater.StartsWith("try ") ? '-' : '\x1') + element.m_nTimerIndex + '-' + pFommater, pParams);
        }

        public static void Stop2(LogChannel pLogChannel, string pFommater, params object[] pParams)
        {
            Stack stack = null;

            string channelKey = pLogChannel.ToString();
            
            // A channel with no earlier Start2 has no entry, so the lock below fails with
            // NullReferenceException. An empty stack makes Pop throw InvalidOperationException.
            lock (hashTable.SyncRoot)
            {
                stack = (Stack)hashTable[channelKey];
            }


            Z4TimerElement element = null;

            lock (stack.SyncRoot)
            {
                element = (Z4TimerElement)stack.Pop();
            }

            TimeSpan span = DateTime.Now - element.m_dateTimer;

            // Timers started with a "try " formatter log only a short completion line. Others
            // repeat the indent, the '\x3' character, the index and the start formatter. Elapsed
            // time is printed with three decimals, so 1.5 seconds shows as 1.500, and the stop
            // text formatted with pParams is appended.
            if (element.m_timerFommater.StartsWith("try "))
            {
                Z4Log.Write(element.m_timerLogchannel, "- 완료 :" + span.TotalSeconds.ToString("F03") + "초." + string.Format(pFommater, pParams), element.m_timerParams);
            }
            else
            {
                StringBuilder timerIndex = new StringBuilder();
                timerIndex.Append(' ', element.m_nTimerIndex);

                Z4Log.Write(element.m_timerLogchannel, timerIndex.ToString() + '\x3' +  element.m_nTimerIndex + '-' + element.m_timerFommater + "완료 :"
                                                                                     + span.TotalSeconds.ToString("F03") + "초." +
                                                                                     string.Format(pFommater, pParams), element.m_timerParams);
            }
        }

        public static void Stop2(LogChannel pLogCH)
        {
            Stop2(pLogCH, string.Empty);
        }
        #endregion


        public static void LogWrite(z4exResult pEXRV, string pFommater, params object[] pParams)
        {
            LogWrite(pEXRV.Logch, pFommater, pParams);
        }

        public static void LogWrite(LogChannel pLogChannel, string pFommater, params object[] pParams)
        {
            // Unlike Start2 and Stop2, a null channel falls back to the default, and a channel
            // with no running timer makes the call a silent no-op.
            if (pLogChannel == null)
            {
                pLogChannel = LogChannel.Default;
            }

            Stack stack = null;         

            lock (hashTable.SyncRoot)
            {
                if (false == hashTable.ContainsKey(pLogChannel.ToString()))
                {
                    return;
                }
                stack = (Stack)hashTable[pLogChannel.ToString()];
            }

            Z4TimerElement element = null;

            lock (stack.SyncRoot)
            {
                if (stack.Count == 0)
                {
                    return;
                }
                element = (Z4TimerElement)stack.Peek();
            }

            StringBuilder timerIndex = new StringBuilder();
            timerIndex.Append(' ', element.m_nTimerIndex);


            // Uses the top timer's indent with a '+' marker. The text is formatted here, so no
            // parameters are passed on to Z4Log.Write.
            Z4Log.Write(element.m_timerLogchannel, timerIndex.ToString()+ '+' + element.m_nTimerIndex + '-' + string.Format(pFommater, pParams));

		}




	}

    public class Z4ExControl
    {
        /// <summary>
        /// Returns true only if every bit of pExCompare is set in pExCon, so a pExCompare of zero
        /// always gives true.
        /// </summary>
        public static bool Is(e_Z4ExControl pExCon, e_Z4ExControl pExCompare)
        {
            return (pExCon & pExCompare) == pExCompare;
        }

	}
}
