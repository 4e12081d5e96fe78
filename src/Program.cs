/*
 * Starts the main form only when no other instance holds the named mutex and the process has the
 * Administrator role. Otherwise it shows a message box and exits.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;

namespace assistant
{
    static class Program
    {
        static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            // IsInRole checks the token the process runs with, so under UAC an administrator
            // account that starts the program without elevation gets false.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool bCreateNew;
            // The mutex is created unowned; bCreateNew is false when a mutex with this name
            // already exists, and that is how a second launch is detected.
            System.Threading.Mutex MMGameBotMutex = new System.Threading.Mutex(false, "elnedorMutexGUIDflagforMMGameBotbazhua", out bCreateNew);
            if (bCreateNew)
            {
                if (IsAdministrator())
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Application.Run blocks until the main form closes.
                    Application.Run(new fmAssistant());
                }
                else
                {
                    MessageBox.Show("你必须以管理员身份运行多开助理，才能正常使用多开助理的功能。\r\n\r\n你可以进行以下操作：\r\n\r\n在多开助理上点击右键，选择 [以管理员身份运行]。\r\n\r\n或者\r\n\r\n关闭Windows的UAC功能。", "女神联盟2多开助理");
                }
            }
            else
            {
                MessageBox.Show("女神联盟2八爪多开助理已经在运行中了...", "多开助理", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Keeps the mutex, and with it the name, alive until the form has closed.
            GC.KeepAlive(MMGameBotMutex);
        }
    }
}
