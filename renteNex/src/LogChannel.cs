/*
 * Names a log channel with a dotted string; the shared Default instance and the parameterless
 * constructor both use "0".
 */
using System;

namespace renteNex
{
    public class LogChannel
    {
        private static LogChannel _default;
        
        private string m_Channel;
        public static LogChannel Default
        {
            get
            {
                if (_default == null)
                    _default = new LogChannel("0");
                return _default;
            }
        }
        public LogChannel()
            :
            this("0")
        {
        }
        /// <summary>
        /// Joins the string forms of the non-null arguments with dots, e.g. ("db", null, 3) gives
        /// "db.3"; TrimEnd drops every trailing dot, and all-null arguments leave m_Channel null so
        /// TrimEnd throws.
        /// </summary>
        public LogChannel(params object[] pParams)
        {
            if (pParams.Length == 0)
            {
                m_Channel = "0";
                return;
            }
            for (int i = 0; i < pParams.Length; i++)
            {
                if (pParams[i] != null)
                {
                    m_Channel += pParams[i].ToString();
                    m_Channel += ".";
                }
            }
            m_Channel = m_Channel.TrimEnd(new char[] { '.' });
        }

        public string Channel { get { return m_Channel; } set { m_Channel = value; } }
        public override string ToString()
        {
            return m_Channel;
        }
    }
}
