/*
 * Gives the settings form private access to two user32 calls: GetWindowRect, which fills a Rect
 * passed by reference with a window's edges, and PrintWindow, which draws a window into a device
 * context.
 */
using BitFactory.Logging;
using BitFactory.Logging.Implementation;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Web;
using System.Media;
using System.Windows.Forms;
using System.Collections.Concurrent;
using TBE.Common;
using MIVEFEN.Data;
using MIVEFEN.Utils;

namespace SyveVo
{
    public partial class Settings : DevExpress.XtraEditors.XtraForm
    {
        private class User32
        {
            /// <summary>
            /// Sequential layout keeps the fields in the left, top, right, bottom order that the
            /// native RECT expects.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct Rect
            {
                public int left;
                public int top;
                public int right;
                public int bottom;
            }

            [DllImport("user32.dll")]
            public static extern IntPtr GetWindowRect(IntPtr hWnd, ref Rect rect);

            [DllImport("user32.dll")]
            public static extern bool PrintWindow(IntPtr hWnd, IntPtr hdcBlt, int nFlags);

        }
    }
}
