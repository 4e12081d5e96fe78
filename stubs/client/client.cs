/*
 * Stand-in for the game client (mm2game.exe) that the assistant starts and follows (see README).
 * It plays no game: it shows a window whose title the assistant's FindWindows matches, reads its
 * settings from account\<savefn> and what the game would tell it from game\<savefn> (section
 * [stats]) beside itself, reports to the assistant's window with WM_COPYDATA, answers the
 * assistant's posted commands, and appends what it does to client.log beside itself.
 * Arguments: none (no account: a window, no reports), or "savefn hide bind".
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace mm2game
{
    public class Client : Form
    {
        const string AssistantTitle = "女神联盟2多开助理";
        const int WM_COPYDATA = 0x004A;
        const int WM_USER = 0x400A;
        static readonly string[] StatKeys = { "act", "lv", "vip", "tili", "diamond", "gift", "gold", "ap", "ability", "bag", "cangku" };

        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        delegate bool EnumProc(IntPtr hWnd, int lParam);

        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumProc proc, int lParam);
        [DllImport("user32.dll")]
        static extern int GetWindowTextW(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder text, int max);
        [DllImport("user32.dll")]
        static extern IntPtr SendMessageW(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT data);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, byte[] buffer, int size, string file);

        // The assistant starts it by a path joined with a backslash.
        string dir = Path.GetDirectoryName(typeof(Client).Assembly.Location.Replace('\\', '/'));
        string savefn;
        bool hide;
        string state = "login";
        Label lbState = new Label();
        Timer timer = new Timer();

        public Client(string[] args)
        {
            Text = "女神联盟2八爪辅助";
            ClientSize = new Size(320, 120);
            lbState.Dock = DockStyle.Fill;
            Controls.Add(lbState);
            savefn = args.Length >= 3 ? args[0] : null;
            Log("args: " + string.Join(" ", args));
            if (savefn != null)
            {
                hide = args[1] == "1";
                int i = savefn.LastIndexOf('_');
                Text += " " + (i > 0 ? savefn.Substring(0, i) : savefn);
                lbState.Text = string.Format("{0}\r\n绑定 {1}", savefn, args[2]);
                timer.Interval = 1000;
                timer.Tick += delegate
                {
                    timer.Stop();
                    Reload();
                    if (hide && state == "run")
                    {
                        WindowState = FormWindowState.Minimized;
                    }
                };
                Shown += delegate
                {
                    ReadSettings();
                    Report();
                    timer.Start();
                };
            }
        }

        void Log(string line)
        {
            File.AppendAllText(Path.Combine(dir, "client.log"), string.Format("{0} {1}\n", savefn, line));
        }

        string Ini(string section, string key, string file)
        {
            byte[] buffer = new byte[4096];
            int n = GetPrivateProfileString(section, key, "", buffer, buffer.Length, file);
            return Encoding.UTF8.GetString(buffer, 0, n);
        }

        string[] Names(string section, string file)
        {
            return Ini(section, null, file).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Reads every section of its save file, as text for the log.</summary>
        string ReadSettings()
        {
            string file = Path.Combine(Path.Combine(dir, "account"), savefn);
            List<string> sections = new List<string>();
            foreach (string section in Names(null, file))
            {
                List<string> keys = new List<string>();
                foreach (string key in Names(section, file))
                {
                    keys.Add(key + "=" + Ini(section, key, file));
                }
                sections.Add("[" + section + "] " + string.Join(" ", keys.ToArray()));
            }
            return string.Join(" ", sections.ToArray());
        }

        /// <summary>Reads what the game would tell it: its state and numbers.</summary>
        void Reload()
        {
            string s = Ini("stats", "state", Path.Combine(Path.Combine(dir, "game"), savefn));
            state = s == "zanting" || s == "chongzhi" || s == "down" || s == "unknow" ? s : "run";
            Report();
        }

        void Report()
        {
            Report(state);
        }

        void Report(string reportState)
        {
            string game = Path.Combine(Path.Combine(dir, "game"), savefn);
            List<string> fields = new List<string>();
            fields.Add(savefn);
            fields.Add(reportState);
            fields.Add(Handle.ToInt64().ToString());
            foreach (string key in StatKeys)
            {
                string v = Ini("stats", key, game);
                fields.Add(v == "" ? "0" : v);
            }
            string text = string.Join("|", fields.ToArray());
            byte[] bytes = Encoding.UTF8.GetBytes(text + "\0");
            IntPtr data = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, data, bytes.Length);
            COPYDATASTRUCT cds = new COPYDATASTRUCT() { dwData = IntPtr.Zero, cbData = bytes.Length, lpData = data };
            List<IntPtr> targets = new List<IntPtr>();
            EnumWindows(delegate(IntPtr h, int l)
            {
                StringBuilder sb = new StringBuilder(256);
                GetWindowTextW(h, sb, sb.Capacity);
                if (sb.ToString() == AssistantTitle)
                {
                    targets.Add(h);
                }
                return true;
            }, 0);
            foreach (IntPtr h in targets)
            {
                SendMessageW(h, WM_COPYDATA, Handle, ref cds);
            }
            Marshal.FreeHGlobal(data);
            lbState.Text = savefn + "\r\n" + reportState;
            Log("report: " + text);
        }

        protected override void WndProc(ref Message m)
        {
            if (savefn != null && m.Msg >= WM_USER + 0x4D && m.Msg <= WM_USER + 0x55)
            {
                switch (m.Msg - WM_USER)
                {
                    case 0x51:
                        Log("command: hide");
                        Hide();
                        break;
                    case 0x52:
                        Log("command: show");
                        Show();
                        WindowState = FormWindowState.Normal;
                        break;
                    case 0x53:
                        Log("command: switchView");
                        Visible = !Visible;
                        break;
                    case 0x54:
                        Log("command: report");
                        Report();
                        break;
                    case 0x55:
                        Log("command: exit");
                        Report("exiting");
                        Report("exit");
                        Close();
                        break;
                    case 0x4D:
                        Log("command: reload " + ReadSettings());
                        Reload();
                        break;
                }
                return;
            }
            base.WndProc(ref m);
        }

        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Client(args));
        }
    }
}
