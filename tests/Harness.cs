using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using assistant;
using Xunit;

namespace assistant.tests
{
    /// <summary>
    /// Builds fmAssistant in this folder (Application.StartupPath) as Program.Main does, with a
    /// fresh account folder, and drives it through its private handlers as the menus do.
    /// </summary>
    public class Harness : IDisposable
    {
        public static readonly string Dir = Application.StartupPath;
        public static string Acc(string savefn) { return Path.Combine(Dir, "account", savefn); }
        public static string Game(string savefn) { return Path.Combine(Dir, "game", savefn); }
        public static string Log { get { return File.Exists(Path.Combine(Dir, "client.log")) ? File.ReadAllText(Path.Combine(Dir, "client.log")) : ""; } }
        public fmAssistant Form;

        public Harness()
        {
            KillClients();
            foreach (string d in new[] { "account", "game" })
            {
                if (Directory.Exists(Path.Combine(Dir, d))) Directory.Delete(Path.Combine(Dir, d), true);
                Directory.CreateDirectory(Path.Combine(Dir, d));
            }
            File.Delete(Path.Combine(Dir, "option.ini"));
            File.Delete(Path.Combine(Dir, "client.log"));
            fmAssistant.PaiZhi = false;
            fmAssistant.PaiZhiList.Clear();
            Util.exited = false;
        }

        public static void Write(string path, string text)
        {
            File.WriteAllText(path, text.Replace("\n", Environment.NewLine));
        }

        /// <summary>An account file with a [login] section, and optional extra text.</summary>
        public static void Account(string savefn, string sname, string oname, string more = "")
        {
            Write(Acc(savefn), "[login]\nsname=" + sname + "\noname=" + oname + "\n" + more);
        }

        /// <summary>Creates the form and shows it, which runs the Load event (the first refresh).</summary>
        public fmAssistant Open()
        {
            Form = new fmAssistant();
            Form.Show();
            Application.DoEvents();
            return Form;
        }

        public T Get<T>(string field)
        {
            return (T)typeof(fmAssistant).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public ListView List { get { return Get<ListView>("lvAccount"); } }

        public object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(fmAssistant).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { Form, EventArgs.Empty };
            return m.Invoke(Form, args);
        }

        /// <summary>A client report: WM_COPYDATA with a COPYDATASTRUCT in unmanaged memory.</summary>
        public void Report(string text)
        {
            fmAssistant.COPYDATASTRUCT cds = new fmAssistant.COPYDATASTRUCT { dwData = 0, cbData = text.Length + 1, lpData = text };
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, p, false);
            Message m = Message.Create(Form.Handle, 0x004A, IntPtr.Zero, p);
            typeof(fmAssistant).GetMethod("DefWndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { m });
            Marshal.DestroyStructure(p, typeof(fmAssistant.COPYDATASTRUCT));
            Marshal.FreeHGlobal(p);
        }

        public string[] Row(int i)
        {
            ListViewItem it = List.Items[i];
            string[] r = new string[it.SubItems.Count];
            for (int j = 0; j < r.Length; j++) r[j] = it.SubItems[j].Text;
            return r;
        }

        /// <summary>Pumps messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> done, int seconds = 20)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (!done())
            {
                if (w.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs an action that opens a modal box or dialog and answers it from a timer: the
        /// answer gets the open form of that type name, and its return closes the modal loop.
        /// </summary>
        public static void Answer(string formType, Func<Form, DialogResult> answer, Action action)
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == formType && f.Visible)
                    {
                        t.Stop();
                        DialogResult r = answer(f);
                        if (r != DialogResult.None) f.DialogResult = r;
                        return;
                    }
                }
            };
            t.Start();
            try { action(); } finally { t.Stop(); t.Dispose(); }
        }

        /// <summary>Answers a MessageBox and returns its text, or null when none opened.</summary>
        public static string AnswerBox(DialogResult result, Action action)
        {
            string text = null;
            Answer("MessageBoxForm", f =>
            {
                text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                return result;
            }, action);
            return text;
        }

        public static void KillClients()
        {
            Process.Start("pkill", "-f mm2game.exe").WaitForExit();
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Dispose();
            }
            Util.exited = false;
            KillClients();
            Application.DoEvents();
        }
    }
}
