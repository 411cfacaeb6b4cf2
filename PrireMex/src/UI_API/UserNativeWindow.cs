/*
 * Subclasses a window's message loop to stop column resizing in a list view header.
 * UserNativeWindow holds the Win32 message and notification codes plus struct layouts for reading
 * notification data. LocalListViewNativeWindow overrides WndProc and reads WM_NOTIFY payloads. It
 * answers header begin-track notifications for columns past index 3 with a result of 1, which
 * cancels the drag. Every other message reaches the base handler unchanged.
 */
using System;

namespace UI_API
{
    class UserNativeWindow : System.Windows.Forms.NativeWindow
    {
        #region NativeWindow's Message
        protected const int WM_NOTIFY = 0x004E;
        protected const int WM_SETCURSOR = 0x0020;
        #endregion

        #region NativeWindow's ListView Header Control's Material
        /// <summary>
        /// Header notification codes count down from -300, giving -306 for the ANSI and -326 for
        /// the Unicode begin-track code.
        /// </summary>
        protected const int HDN_FIRST = -300;
        protected const int HDN_BEGINTRACKA = HDN_FIRST - 6;
        protected const int HDN_BEGINTRACKW = HDN_FIRST - 26;
        #endregion

        public UserNativeWindow()
        {
        }

        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public int idFrom;
            public int code;
        }

        public struct NMHEADER
        {
            public NMHDR hdr;
            public int iItem;
            public int iButton;
            public IntPtr pitem;
        }

        public struct NMLISTVIEW
        {
            public NMHDR hdr;
            public int iItem;
            public int iSubItem;
            public int uNewState;
            public int uOldState;
            public int uChanged;
            public POINT ptAction;
            public int lParam;
        }

        public struct POINT
        {
            public int x;
            public int y;
        }
    }

    class LocalListViewNativeWindow :  UI_API.UserNativeWindow
    {
        public LocalListViewNativeWindow()
            : base()
        {

        }

        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            bool callBase = true;

            switch (message.Msg)
            {
                case WM_NOTIFY :
                    // Only the common header is read first, because its code decides whether the
                    // larger NMHEADER layout applies.
                    NMHDR hD = (NMHDR)message.GetLParam(typeof(NMHDR));
                    switch (hD.code)
                    {
                        case HDN_BEGINTRACKW :
                        case HDN_BEGINTRACKA :
                            NMHEADER hdr = (NMHEADER)message.GetLParam(typeof(NMHEADER));
                            // iItem is the zero-based column index, so columns 0 to 3 stay
                            // resizable. For iItem 4 the base call is skipped.
                            if (hdr.iItem > 3)
                            {
                                message.Result = (IntPtr)1;
                                callBase = false;
                            }
                            break;
                    }
                    break;  
            }
            if (callBase)
            {
                base.WndProc(ref message);
            }
        }
    }
}
