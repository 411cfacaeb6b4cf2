namespace UI_API
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// "Browse only mode", "Checkboxes mode" 등을 현재 PowerTCP에서 지원되지 않기 때문에
    /// Kernel을 이용용하여 식설한다.
    /// FullRowSelect를 true로 하면 TreeListView처리가 되기 때문에 Secect가 동작 하지 안어서 사용
    /// LVS_EX_TRACKSELECT를 이용해 TreeListView을 식현한다.
    /// 
    /// 참고 URL
    /// http://www.developer.com/net/csharp/article.php/2229031
    /// http://aspalliance.com/273
    /// </summary>
    internal class ListViewStyle
    {	
        /// <summary>
        /// These are the extended-style messages sent through SendMessage. Reading Handle creates
        /// the window if needed.
        /// </summary>
        private const int LVM_SETEXTENDEDLISTVIEWSTYLE = 4150;
        private const int LVM_GETEXTENDEDLISTVIEWSTYLE = 4151;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr handle, int messg, int wparam, int lparam);

        private LVS_EX	styles;	// 확장 스타일

		/// <summary>
		/// 생성자
		/// </summary>
		public ListViewStyle()
		{

		}

        /// <summary>
        /// 확장 스타일을 적용한다.
        /// </summary>
        public void SetExStyles(ListView sender) 
        {
            // 우선 기존 확장 스타일을 얻는다.
            styles = (LVS_EX)SendMessage(sender.Handle,LVM_GETEXTENDEDLISTVIEWSTYLE,0,0);	
            // ORing keeps every extended style already set and adds a fixed bit set.
            styles |= (LVS_EX)98304;

            SendMessage(sender.Handle,LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)styles);				
        } 

        /// <summary>
        /// 확장 스타을을 적용한다.
        /// </summary>
        /// <param name="exStyle"></param>
        public void SetExStyles(LVS_EX exStyle,ListView sender) 
        {
            // This is a read-modify-write, so existing extended styles are preserved and only bits
            // in exStyle are added.
            styles = (LVS_EX)SendMessage(sender.Handle,LVM_GETEXTENDEDLISTVIEWSTYLE,0,0);
            styles |= exStyle;
				
            SendMessage(sender.Handle,LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)styles);				
        }
    }
}
