using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace UI_API
{
    /// <summary>
    /// 폼의 위치, 크기, 상태를 문자열로 저장
    /// </summary>
    internal static class WindowPositionInfo
    {
        /// <summary>
        /// "X,Y,Width,Height,WindowState". A maximized or minimized form gives its normal bounds.
        /// </summary>
        public static string GeometryToString(Form form)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}",
                                 bounds.X, bounds.Y, bounds.Width, bounds.Height, form.WindowState);
        }
    }
}
