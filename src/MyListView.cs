/*
 * A ListView that toggles the checkbox of the item under the mouse when the left button is
 * double-clicked in its window.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace assistant
{
    public class MyListView : ListView
    {
        [DllImport("User32.dll", EntryPoint = "GetCursorPos")]

        public static extern int GetCursorPos(out Point point);

        const int WM_LBUTTONDBLCLK = 0x203;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                Point screenPoint;
                // The cursor position is read when the message is handled and mapped into client
                // coordinates; base.WndProc still runs afterwards, so the list's own double-click
                // handling is kept.
                GetCursorPos(out screenPoint);
                Point point = this.PointToClient(screenPoint);
                ListViewItem item = this.GetItemAt(point.X, point.Y);
                if (item != null)
                {
                    item.Checked = !item.Checked;
                }
            }
            base.WndProc(ref m);
        }

    }
}
