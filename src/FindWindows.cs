/*
 * Collects the top-level windows whose title contains a fixed text fragment and whose class name
 * contains a Windows Forms class prefix. GetAllDesktopWindows passes an anonymous callback to
 * EnumWindows, which calls it once for each top-level window before the enumeration returns. The
 * callback reads each window's text and class name into a buffer and adds matches to a list
 * captured from the enclosing method.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;

namespace assistant
{
    class FindWindows
    {
        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetClassNameW")]
        private static extern int GetClassNameW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", EntryPoint = "GetWindowTextW")]
        private static extern int GetWindowTextW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpString, int nMaxCount);

        private delegate bool WNDENUMPROC(IntPtr hWnd, int lParam);

        public struct WindowInfo
        {
            public IntPtr hWnd;
            public string szWindowName;
            public string szClassName;
        }

        public static List<WindowInfo> GetAllDesktopWindows()
        {
            List<WindowInfo> wndList = new List<WindowInfo>();

            EnumWindows(delegate(IntPtr hWnd, int lParam)
            {
                WindowInfo wnd = new WindowInfo();
                // One 256-character buffer serves both reads, and each read passes its capacity,
                // so a title or class name longer than 255 characters comes back cut off.
                StringBuilder sb = new StringBuilder(256);

                // hWnd
                wnd.hWnd = hWnd;

                // Window Text
                GetWindowTextW(hWnd, sb, sb.Capacity);
                wnd.szWindowName = sb.ToString();

                // Class Name
                GetClassNameW(hWnd, sb, sb.Capacity);
                wnd.szClassName = sb.ToString();

                // Both tests must pass, so a window with the right title but another class is left
                // out.
                if (wnd.szWindowName.Contains("女神联盟2八爪辅助") && wnd.szClassName.Contains("WindowsForms10.Window.8.app"))
                {
                    wndList.Add(wnd);
                }

                // Returning true keeps the enumeration going, so every top-level window is checked
                // rather than stopping at the first match.
                return true;
            }, 0);

            return wndList;
        }

    }
}
