/*
 * Intercepts header notifications in the server list window and refuses column resizing for every
 * column index above 5 by answering the begin-track notification itself; all other messages reach
 * the base handler.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;

namespace UI_API
{
    /// <summary>
    /// 서버 목록 스트립 바 커스터마이즈를 위한 커스터마이즈 클래스이다.
    /// (서버 목록 스트립 바의 입력을 차단하기 위함이다)
    /// </summary>
    class ServerListViewNativeWindow : UserNativeWindow
    {
        public ServerListViewNativeWindow()
        {
        }

        protected override void WndProc(ref Message message)
        {
            bool isCallbase = true;

            // WM_NOTIFY
            if (message.Msg == 0x004E)
            {
                UserNativeWindow.NMHDR nmhdr = (UserNativeWindow.NMHDR)message.GetLParam(
                                         typeof(UserNativeWindow.NMHDR));

                int code = nmhdr.code;
                if (code == HDN_BEGINTRACKW || code == HDN_BEGINTRACKA)
                {
                    UserNativeWindow.NMHEADER nmhead = (UserNativeWindow.NMHEADER)message.GetLParam(
                                         typeof(UserNativeWindow.NMHEADER));
                    // 각 서버리스트 컬럼의 resizing방지를 위해 6까지만 허용함
                    if (nmhead.iItem > 5)
                    {
                        // A nonzero result to the begin-track notification makes the header refuse
                        // the drag; skipping the base call keeps that result from being replaced.
                        message.Result = (IntPtr)1;
                        isCallbase = false;                    
                    }
                }
            }

            if (isCallbase)
            {
                base.WndProc(ref message);
            }
        }
    }
}
