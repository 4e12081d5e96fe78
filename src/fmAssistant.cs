/*
 * Main window of the multi-instance manager. It keeps one list row per saved account file, starts
 * the client executable for a row, and learns each running client's state only from WM_COPYDATA
 * reports the clients send back; DefWndProc parses those reports into the row, the runList cache
 * and the tray menu. Commands go the other way as posted WM_USER-range messages through SendCmd,
 * addressed by the window handle each client last reported. Startup order matters: the
 * constructor's load() restores placement, options and the saved row order, then the Load event
 * runs tbRefresh_Click, which rebuilds the rows from the account folder in that order and asks
 * every desktop window to report. A 200 ms timer drives edge docking and pending PaiZhi
 * broadcasts, and a 10 minute timer runs cleanMemory. toolBar.Enabled doubles as a busy flag that
 * long operations clear and the menu wrappers check.
 */
using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
namespace assistant
{
	public class fmAssistant : System.Windows.Forms.Form
	{
		/// <summary>
		/// Ticks every 200 ms while the dock-and-hide option is on. Besides edge hiding, it is the
		/// only place pending PaiZhi broadcasts are sent, so those broadcasts wait while the option
		/// is off.
		/// </summary>
		private System.Windows.Forms.Timer JudgeWinMouPosition;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The column order set for this list fixes the SubItems indexes used everywhere: 0 name, 1
		/// status, 2 to 12 stats filled from client reports, 13 server, 14 memo, 15 bind.
		/// </summary>
		private MyListView lvAccount;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colSever;
		private System.Windows.Forms.ColumnHeader colLv;
		private System.Windows.Forms.ColumnHeader colGift;
		private System.Windows.Forms.ColumnHeader colGold;
		private System.Windows.Forms.ColumnHeader colAP;
		private System.Windows.Forms.ColumnHeader colAct;
        private System.Windows.Forms.ColumnHeader colDiamond;
		private System.Windows.Forms.StatusStrip SB;
		private System.Windows.Forms.ToolStripStatusLabel SBMessage;
		private System.Windows.Forms.ToolStripStatusLabel lbCount;
		private System.Windows.Forms.ContextMenuStrip menuPop;
		private System.Windows.Forms.ToolStripMenuItem menuItemLogin;
		private System.Windows.Forms.ToolStripMenuItem menuItemClose;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.ColumnHeader colAbility;
		/// <summary>
		/// Fires every 600000 ms, which is 10 minutes, once the Load event enables it, and calls
		/// cleanMemory.
		/// </summary>
		private System.Windows.Forms.Timer timerMemory;
		private System.Windows.Forms.ColumnHeader colMemo;
        private System.Windows.Forms.ColumnHeader colBind;
        private System.Windows.Forms.ContextMenuStrip popMnuNotify;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyShow;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyShow2;
        private System.Windows.Forms.ToolStripSeparator popMenu_Notify_SP1;
        private System.Windows.Forms.ToolStripMenuItem mnuNotifyExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemCopyName;
        private System.Windows.Forms.ToolStripSeparator menuItemSP;
        private System.Windows.Forms.ToolStripMenuItem menuItemTop;
        private System.Windows.Forms.ToolStripMenuItem menuItemUp;
        private System.Windows.Forms.ToolStripMenuItem menuItemDown;
        private System.Windows.Forms.ToolStripMenuItem menuItemBottom;
        private System.Windows.Forms.ToolStripSeparator menuItemSP1;
        private System.Windows.Forms.ToolStripSeparator menuItemSP2;
        private System.Windows.Forms.ToolStripMenuItem menuItemAddMemo;
        private System.Windows.Forms.ToolStripMenuItem menuItemDelMemo;
        private System.Windows.Forms.ToolStripMenuItem menuItemBind0;
        private System.Windows.Forms.ToolStripMenuItem menuItemBind1;
        private System.Windows.Forms.ToolStripMenuItem menuItemBind2;
        private System.Windows.Forms.ToolStripMenuItem menuItemDel;
        private System.Windows.Forms.ToolStrip toolBar;
        private System.Windows.Forms.ToolStripButton tbRefresh;
        private System.Windows.Forms.ToolStripButton tbNew;
        private System.Windows.Forms.ToolStripSeparator tbSP1;
        private System.Windows.Forms.ToolStripButton tbSelectAll;
        private System.Windows.Forms.ToolStripButton tbSelectRev;
        private System.Windows.Forms.ToolStripButton tbBatchLogin;
        private System.Windows.Forms.ToolStripButton tbBatchClose;
        private System.Windows.Forms.ToolStripButton tbBatchDel;
        /// <summary>
        /// Item order matters here: index 0 is 多开绑定 and index 1 is 单开绑定. The selected index is
        /// passed to the client as its bind argument unless the account has its own bind.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tbBind;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_New;
        private System.Windows.Forms.ToolStripSeparator MenuItem_SP1;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_BatchClose;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_BatchDel;
        private System.Windows.Forms.ToolStripSeparator MenuItem_SP2;
        private System.Windows.Forms.ToolStripSeparator MenuItem_SP3;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_BossKey;
        private System.Windows.Forms.ToolStripSeparator MenuItem_SP4;
        private System.Windows.Forms.ToolStripSeparator menuItemSP3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator popMenu_Notify_SP2;
        private System.Windows.Forms.ColumnHeader colVip;
        private System.Windows.Forms.ColumnHeader colShengWang;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ColVIP;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ColShengWang;
        private System.Windows.Forms.ColumnHeader colBag;
        private System.Windows.Forms.ColumnHeader colCangKu;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ColBag;
        private System.Windows.Forms.ToolStripMenuItem MenuItem_ColCangKu;
        /// <summary>
        /// Stays null until something assigns it. load and the boss-key menu subscribe OnHotkey
        /// only when it is set by then.
        /// </summary>
        public Hotkey hotkey = null;
        /// <summary>
        /// Hotkey id compared in OnHotkey; only a matching id toggles visibility.
        /// </summary>
        public int BossKey = 0;
        /// <summary>
        /// Scratch value for MouseNowPosition; it holds the last handle reached while climbing the
        /// parent chain.
        /// </summary>
        private nint CurrentHandle;
        /// <summary>
        /// Last untucked position of the form. It is recorded when the cursor reveals a docked form
        /// and before minimizing, and the tray show command returns the form there instead of to
        /// its tucked position.
        /// </summary>
        private System.Drawing.Point location;

        /// <summary>
        /// WParam value of the system minimize command, checked in WndProc.
        /// </summary>
        const int SC_MINIMIZE = 0xf020;
        /// <summary>
        /// Base for every command id posted to clients. SendCmd and the PaiZhi broadcast add fixed
        /// offsets to it, so the client must use the same numbers.
        /// </summary>
        const int WM_USER = 0x400A;
         /// <summary>
         /// Id of WM_COPYDATA, the only message DefWndProc handles itself.
         /// </summary>
         const int WM_COPYDATA    = 0x004A;
        /// <summary>
        /// 使用发送消息 WM_COPYDATA 来传递命令文本
        /// 先定义 WM_COPYDATA 使用的 COPYDATASTRUCT 结构
        /// </summary>
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Not read on receipt; only lpData is used.
            /// </summary>
            public nint dwData;
            public int cbData;
            /// <summary>
            /// lpData is marshalled as a null-terminated ANSI string, so the sender's text must be
            /// in the system ANSI code page for the bar-separated fields to split correctly.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("User32.DLL")]
        private static extern bool PostMessage(nint hwnd, int msg, uint wParam, uint lParam);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern nint GetParent(nint hWnd);

        //延迟调用瞬间将鼠标坐标位置.所在的窗口句柄返回
        [DllImport("user32.dll")]
        public static extern int WindowFromPoint(int xPoint, int yPoint);

        //取得系统资料
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern int GetSystemMetrics(
            int mVal
            );

        /// <summary>
        /// Client executable expected beside this program. The constructor exits when it is
        /// missing, and both RunMainExe overloads start it.
        /// </summary>
        private string exeFile = Application.StartupPath + "\\mm2game.exe";
        /// <summary>
        /// The boss-key dialog is created once and reused, so its combo boxes keep the selection
        /// that load() restores and save() writes back.
        /// </summary>
        fmHotKey fmHotKey = new fmHotKey();
        /// <summary>
        /// Handshake flag for batch login. It is cleared after each launch and set by DefWndProc
        /// when the client waited for reports run, zanting or chongzhi. It is also set on timeout
        /// and on close, so the wait loop always ends.
        /// </summary>
        bool loginOK = false;
        /// <summary>
        /// While true, the docking timer leaves the form where it is. It is set at startup and when
        /// the form is shown from the tray, and cleared the first time the cursor is over the form;
        /// after that the form tucks away again once the cursor leaves.
        /// </summary>
        private bool pause = false;
        /// <summary>
        /// Save file name of the account batch login is waiting for; it is compared with field 0 of
        /// each report.
        /// </summary>
        private string dangqian = "";

        //账号保存
        public struct account
        {
            /// <summary>
            /// File name inside the account folder, without a directory; reports are matched on it
            /// through Path.GetFileName. Because account is a struct, every read from a Tag is a
            /// copy, and changes stick only when the copy is assigned back to the Tag.
            /// </summary>
            public string savefn;//存档文件名
            /// <summary>
            /// Part of the save file name before its last underscore.
            /// </summary>
            public string playerName; //角色名
            /// <summary>
            /// Server label from the save file, possibly prefixed with oname. Together with
            /// playerName it locates the account in runList.
            /// </summary>
            public string server;//服务器
            /// <summary>
            /// Copy of server, used for sorting and display.
            /// </summary>
            public string serverCN;//服务器中文
            /// <summary>
            /// Client window handle from the latest report. 0 means no report has arrived yet, and
            /// commands are skipped for such a row.
            /// </summary>
            public Int64 handle;//用户窗口句柄
            /// <summary>
            /// Last status text written by DefWndProc. It is used to ignore repeated down reports
            /// and is shown in the tray menu.
            /// </summary>
            public string status;//状态
            /// <summary>
            /// Checked state, carried only across a refresh or from option.ini.
            /// </summary>
            public bool check;//是否勾选
            /// <summary>
            /// Read from the memo section of the save file on refresh.
            /// </summary>
            public string memo;//备注
            /// <summary>
            /// Empty, 单开绑定 or 多开绑定. Any value containing 单开 launches with bind 1; any other
            /// non-empty value launches with 0.
            /// </summary>
            public string bind;//绑定
        }
        //保存运行中的八爪(暂停/挂起/运行)。
        List<account> runList = new List<account>();

        //多拍助理设置
        config conf = new config();

		/// <summary>
		/// Order matters: InitializeComponent must build the controls before load() sets their
		/// values.
		/// </summary>
		public fmAssistant()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            // tbBind gets index 1 first, so it has a value when option.ini is absent or lacks the
            // key.
            tbBind.SelectedIndex = 1;
            fmHotKey.Owner = this;
            // Restores placement, options and the saved row order. The rows added here are
            // placeholders that tbRefresh_Click replaces during the Load event.
            load();
            // Keeps the form from tucking against an edge until the cursor has been over it once.
            pause = true;
            // With no client there is nothing to launch, so a message is shown and the process
            // ends before the form opens.
            if (!File.Exists(exeFile))
            {
                MessageBox.Show("女神联盟2八爪主程序丢失，请重新下载完整版本。");
                notifyIcon.Visible = false;
                Environment.Exit(0);
            }
        }

		/// <summary>
		/// 清理资源
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns the timers, the tray icon and the
			// context menus created with it.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmAssistant));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.MenuItem_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SP1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SelectRev = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_BatchLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_BatchClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_BatchDel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SP2 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Set = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_HideWin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Hide = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SP3 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_ShowCol = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColAct = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColLv = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColVIP = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColShengWang = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColDiamond = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColGift = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColGold = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColAP = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColAbility = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColBag = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColCangKu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColServer = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ColMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_SP4 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItem_BossKey = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Version = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Memory = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.toolBar = new System.Windows.Forms.ToolStrip();
            this.tbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tbNew = new System.Windows.Forms.ToolStripButton();
            this.tbSP1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSelectAll = new System.Windows.Forms.ToolStripButton();
            this.tbSelectRev = new System.Windows.Forms.ToolStripButton();
            this.tbBatchLogin = new System.Windows.Forms.ToolStripButton();
            this.tbBatchClose = new System.Windows.Forms.ToolStripButton();
            this.tbBatchDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbBind = new System.Windows.Forms.ToolStripComboBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.popMnuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuNotifyShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNotifyShow2 = new System.Windows.Forms.ToolStripMenuItem();
            this.popMenu_Notify_SP1 = new System.Windows.Forms.ToolStripSeparator();
            this.popMenu_Notify_SP2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNotifyExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemLogin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCopyName = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSP = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSP1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemAddMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDelMemo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSP2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemBind0 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBind1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemBind2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSP3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDel = new System.Windows.Forms.ToolStripMenuItem();
            this.SB = new System.Windows.Forms.StatusStrip();
            this.SBMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.JudgeWinMouPosition = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.timerMemory = new System.Windows.Forms.Timer(this.components);
            this.lvAccount = new assistant.MyListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colAct = new System.Windows.Forms.ColumnHeader();
            this.colLv = new System.Windows.Forms.ColumnHeader();
            this.colVip = new System.Windows.Forms.ColumnHeader();
            this.colShengWang = new System.Windows.Forms.ColumnHeader();
            this.colDiamond = new System.Windows.Forms.ColumnHeader();
            this.colGift = new System.Windows.Forms.ColumnHeader();
            this.colGold = new System.Windows.Forms.ColumnHeader();
            this.colAP = new System.Windows.Forms.ColumnHeader();
            this.colAbility = new System.Windows.Forms.ColumnHeader();
            this.colBag = new System.Windows.Forms.ColumnHeader();
            this.colCangKu = new System.Windows.Forms.ColumnHeader();
            this.colSever = new System.Windows.Forms.ColumnHeader();
            this.colMemo = new System.Windows.Forms.ColumnHeader();
            this.colBind = new System.Windows.Forms.ColumnHeader();
            this.mainMenu.SuspendLayout();
            this.toolBar.SuspendLayout();
            this.popMnuNotify.SuspendLayout();
            this.menuPop.SuspendLayout();
            this.SB.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_File,
            this.MenuItem_Set,
            this.MenuItem_Version,
            this.MenuItem_Memory,
            this.MenuItem_Config});
            this.mainMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1055, 24);
            this.mainMenu.TabIndex = 4;
            this.mainMenu.Text = "mainMenu";
            // 
            // MenuItem_File
            // 
            this.MenuItem_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Refresh,
            this.MenuItem_New,
            this.MenuItem_SP1,
            this.MenuItem_SelectAll,
            this.MenuItem_SelectRev,
            this.MenuItem_BatchLogin,
            this.MenuItem_BatchClose,
            this.MenuItem_BatchDel,
            this.MenuItem_SP2,
            this.MenuItem_Save,
            this.MenuItem_Exit});
            this.MenuItem_File.Name = "MenuItem_File";
            this.MenuItem_File.Size = new System.Drawing.Size(41, 20);
            this.MenuItem_File.Text = "操作";
            // 
            // MenuItem_Refresh
            // 
            this.MenuItem_Refresh.Name = "MenuItem_Refresh";
            this.MenuItem_Refresh.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_Refresh.Text = "刷新所有帐号";
            this.MenuItem_Refresh.Click += new System.EventHandler(this.MenuItem_Refresh_Click);
            // 
            // MenuItem_New
            // 
            this.MenuItem_New.Name = "MenuItem_New";
            this.MenuItem_New.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_New.Text = "新开一个不进行自动登录的八爪";
            this.MenuItem_New.Click += new System.EventHandler(this.MenuItem_New_Click);
            // 
            // MenuItem_SP1
            // 
            this.MenuItem_SP1.Name = "MenuItem_SP1";
            this.MenuItem_SP1.Size = new System.Drawing.Size(235, 6);
            // 
            // MenuItem_SelectAll
            // 
            this.MenuItem_SelectAll.Name = "MenuItem_SelectAll";
            this.MenuItem_SelectAll.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_SelectAll.Text = "全选";
            this.MenuItem_SelectAll.Click += new System.EventHandler(this.MenuItem_SelectAll_Click);
            // 
            // MenuItem_SelectRev
            // 
            this.MenuItem_SelectRev.Name = "MenuItem_SelectRev";
            this.MenuItem_SelectRev.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_SelectRev.Text = "反选";
            this.MenuItem_SelectRev.Click += new System.EventHandler(this.MenuItem_SelectRev_Click);
            // 
            // MenuItem_BatchLogin
            // 
            this.MenuItem_BatchLogin.Name = "MenuItem_BatchLogin";
            this.MenuItem_BatchLogin.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_BatchLogin.Text = "批量登录勾选的帐号";
            this.MenuItem_BatchLogin.Click += new System.EventHandler(this.MenuItem_BatchLogin_Click);
            // 
            // MenuItem_BatchClose
            // 
            this.MenuItem_BatchClose.Name = "MenuItem_BatchClose";
            this.MenuItem_BatchClose.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_BatchClose.Text = "批量关闭勾选的帐号";
            this.MenuItem_BatchClose.Click += new System.EventHandler(this.MenuItem_BatchClose_Click);
            // 
            // MenuItem_BatchDel
            // 
            this.MenuItem_BatchDel.Name = "MenuItem_BatchDel";
            this.MenuItem_BatchDel.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_BatchDel.Text = "批量删除勾选的帐号";
            this.MenuItem_BatchDel.Click += new System.EventHandler(this.MenuItem_BatchDel_Click);
            // 
            // MenuItem_SP2
            // 
            this.MenuItem_SP2.Name = "MenuItem_SP2";
            this.MenuItem_SP2.Size = new System.Drawing.Size(235, 6);
            // 
            // MenuItem_Save
            // 
            this.MenuItem_Save.Name = "MenuItem_Save";
            this.MenuItem_Save.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_Save.Text = "立即保存设置";
            this.MenuItem_Save.Click += new System.EventHandler(this.MenuItem_Save_Click);
            // 
            // MenuItem_Exit
            // 
            this.MenuItem_Exit.Name = "MenuItem_Exit";
            this.MenuItem_Exit.Size = new System.Drawing.Size(238, 22);
            this.MenuItem_Exit.Text = "退出";
            this.MenuItem_Exit.Click += new System.EventHandler(this.MenuItem_Exit_Click);
            // 
            // MenuItem_Set
            // 
            this.MenuItem_Set.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_HideWin,
            this.MenuItem_Hide,
            this.MenuItem_SP3,
            this.MenuItem_ShowCol,
            this.MenuItem_SP4,
            this.MenuItem_BossKey});
            this.MenuItem_Set.Name = "MenuItem_Set";
            this.MenuItem_Set.Size = new System.Drawing.Size(41, 20);
            this.MenuItem_Set.Text = "设置";
            // 
            // MenuItem_HideWin
            // 
            this.MenuItem_HideWin.Checked = true;
            this.MenuItem_HideWin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_HideWin.Name = "MenuItem_HideWin";
            this.MenuItem_HideWin.Size = new System.Drawing.Size(214, 22);
            this.MenuItem_HideWin.Text = "自动最小化挂机成功的窗口";
            this.MenuItem_HideWin.Click += new System.EventHandler(this.MenuItem_HideWin_Click);
            // 
            // MenuItem_Hide
            // 
            this.MenuItem_Hide.Checked = true;
            this.MenuItem_Hide.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_Hide.Name = "MenuItem_Hide";
            this.MenuItem_Hide.Size = new System.Drawing.Size(214, 22);
            this.MenuItem_Hide.Text = "停靠在桌面边缘时隐藏";
            this.MenuItem_Hide.Click += new System.EventHandler(this.MenuItem_Hide_Click);
            // 
            // MenuItem_SP3
            // 
            this.MenuItem_SP3.Name = "MenuItem_SP3";
            this.MenuItem_SP3.Size = new System.Drawing.Size(211, 6);
            // 
            // MenuItem_ShowCol
            // 
            this.MenuItem_ShowCol.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_ColStatus,
            this.MenuItem_ColAct,
            this.MenuItem_ColLv,
            this.MenuItem_ColVIP,
            this.MenuItem_ColShengWang,
            this.MenuItem_ColDiamond,
            this.MenuItem_ColGift,
            this.MenuItem_ColGold,
            this.MenuItem_ColAP,
            this.MenuItem_ColAbility,
            this.MenuItem_ColBag,
            this.MenuItem_ColCangKu,
            this.MenuItem_ColServer,
            this.MenuItem_ColMemo});
            this.MenuItem_ShowCol.Name = "MenuItem_ShowCol";
            this.MenuItem_ShowCol.Size = new System.Drawing.Size(214, 22);
            this.MenuItem_ShowCol.Text = "显示列";
            // 
            // MenuItem_ColStatus
            // 
            this.MenuItem_ColStatus.Checked = true;
            this.MenuItem_ColStatus.CheckOnClick = true;
            this.MenuItem_ColStatus.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColStatus.Name = "MenuItem_ColStatus";
            this.MenuItem_ColStatus.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColStatus.Text = "状态";
            this.MenuItem_ColStatus.CheckedChanged += new System.EventHandler(this.MenuItem_ColStatus_CheckedChanged);
            // 
            // MenuItem_ColAct
            // 
            this.MenuItem_ColAct.Checked = true;
            this.MenuItem_ColAct.CheckOnClick = true;
            this.MenuItem_ColAct.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColAct.Name = "MenuItem_ColAct";
            this.MenuItem_ColAct.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColAct.Text = "每日积分";
            this.MenuItem_ColAct.CheckedChanged += new System.EventHandler(this.MenuItem_ColAct_CheckedChanged);
            // 
            // MenuItem_ColLv
            // 
            this.MenuItem_ColLv.Checked = true;
            this.MenuItem_ColLv.CheckOnClick = true;
            this.MenuItem_ColLv.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColLv.Name = "MenuItem_ColLv";
            this.MenuItem_ColLv.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColLv.Text = "等级";
            this.MenuItem_ColLv.CheckedChanged += new System.EventHandler(this.MenuItem_ColLv_CheckedChanged);
            // 
            // MenuItem_ColVIP
            // 
            this.MenuItem_ColVIP.Checked = true;
            this.MenuItem_ColVIP.CheckOnClick = true;
            this.MenuItem_ColVIP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColVIP.Name = "MenuItem_ColVIP";
            this.MenuItem_ColVIP.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColVIP.Text = "VIP";
            this.MenuItem_ColVIP.CheckedChanged += new System.EventHandler(this.MenuItem_ColVIP_CheckedChanged);
            // 
            // MenuItem_ColShengWang
            // 
            this.MenuItem_ColShengWang.Checked = true;
            this.MenuItem_ColShengWang.CheckOnClick = true;
            this.MenuItem_ColShengWang.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColShengWang.Name = "MenuItem_ColShengWang";
            this.MenuItem_ColShengWang.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColShengWang.Text = "体力";
            this.MenuItem_ColShengWang.CheckedChanged += new System.EventHandler(this.MenuItem_ColShengWang_CheckedChanged);
            // 
            // MenuItem_ColDiamond
            // 
            this.MenuItem_ColDiamond.Checked = true;
            this.MenuItem_ColDiamond.CheckOnClick = true;
            this.MenuItem_ColDiamond.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColDiamond.Name = "MenuItem_ColDiamond";
            this.MenuItem_ColDiamond.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColDiamond.Text = "钻石";
            this.MenuItem_ColDiamond.CheckedChanged += new System.EventHandler(this.MenuItem_ColDiamond_CheckedChanged);
            // 
            // MenuItem_ColGift
            // 
            this.MenuItem_ColGift.Checked = true;
            this.MenuItem_ColGift.CheckOnClick = true;
            this.MenuItem_ColGift.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColGift.Name = "MenuItem_ColGift";
            this.MenuItem_ColGift.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColGift.Text = "彩钻";
            this.MenuItem_ColGift.Visible = false;
            this.MenuItem_ColGift.CheckedChanged += new System.EventHandler(this.MenuItem_ColGift_CheckedChanged);
            // 
            // MenuItem_ColGold
            // 
            this.MenuItem_ColGold.Checked = true;
            this.MenuItem_ColGold.CheckOnClick = true;
            this.MenuItem_ColGold.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColGold.Name = "MenuItem_ColGold";
            this.MenuItem_ColGold.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColGold.Text = "金币";
            this.MenuItem_ColGold.CheckedChanged += new System.EventHandler(this.MenuItem_ColGold_CheckedChanged);
            // 
            // MenuItem_ColAP
            // 
            this.MenuItem_ColAP.Checked = true;
            this.MenuItem_ColAP.CheckOnClick = true;
            this.MenuItem_ColAP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColAP.Name = "MenuItem_ColAP";
            this.MenuItem_ColAP.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColAP.Text = "精力";
            this.MenuItem_ColAP.CheckedChanged += new System.EventHandler(this.MenuItem_ColAP_CheckedChanged);
            // 
            // MenuItem_ColAbility
            // 
            this.MenuItem_ColAbility.Checked = true;
            this.MenuItem_ColAbility.CheckOnClick = true;
            this.MenuItem_ColAbility.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColAbility.Name = "MenuItem_ColAbility";
            this.MenuItem_ColAbility.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColAbility.Text = "总战力";
            this.MenuItem_ColAbility.CheckedChanged += new System.EventHandler(this.MenuItem_ColAbility_CheckedChanged);
            // 
            // MenuItem_ColBag
            // 
            this.MenuItem_ColBag.Checked = true;
            this.MenuItem_ColBag.CheckOnClick = true;
            this.MenuItem_ColBag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColBag.Name = "MenuItem_ColBag";
            this.MenuItem_ColBag.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColBag.Text = "背包";
            this.MenuItem_ColBag.Visible = false;
            this.MenuItem_ColBag.CheckedChanged += new System.EventHandler(this.MenuItem_ColBag_CheckedChanged);
            // 
            // MenuItem_ColCangKu
            // 
            this.MenuItem_ColCangKu.Checked = true;
            this.MenuItem_ColCangKu.CheckOnClick = true;
            this.MenuItem_ColCangKu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColCangKu.Name = "MenuItem_ColCangKu";
            this.MenuItem_ColCangKu.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColCangKu.Text = "仓库";
            this.MenuItem_ColCangKu.Visible = false;
            this.MenuItem_ColCangKu.CheckedChanged += new System.EventHandler(this.MenuItem_ColCangKu_CheckedChanged);
            // 
            // MenuItem_ColServer
            // 
            this.MenuItem_ColServer.Checked = true;
            this.MenuItem_ColServer.CheckOnClick = true;
            this.MenuItem_ColServer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColServer.Name = "MenuItem_ColServer";
            this.MenuItem_ColServer.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColServer.Text = "服务器";
            this.MenuItem_ColServer.CheckedChanged += new System.EventHandler(this.MenuItem_ColServer_CheckedChanged);
            // 
            // MenuItem_ColMemo
            // 
            this.MenuItem_ColMemo.Checked = true;
            this.MenuItem_ColMemo.CheckOnClick = true;
            this.MenuItem_ColMemo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_ColMemo.Name = "MenuItem_ColMemo";
            this.MenuItem_ColMemo.Size = new System.Drawing.Size(118, 22);
            this.MenuItem_ColMemo.Text = "备注";
            this.MenuItem_ColMemo.CheckedChanged += new System.EventHandler(this.MenuItem_ColMemo_CheckedChanged);
            // 
            // MenuItem_SP4
            // 
            this.MenuItem_SP4.Name = "MenuItem_SP4";
            this.MenuItem_SP4.Size = new System.Drawing.Size(211, 6);
            // 
            // MenuItem_BossKey
            // 
            this.MenuItem_BossKey.Name = "MenuItem_BossKey";
            this.MenuItem_BossKey.Size = new System.Drawing.Size(214, 22);
            this.MenuItem_BossKey.Text = "老板键设置";
            this.MenuItem_BossKey.Click += new System.EventHandler(this.MenuItem_BossKey_Click);
            // 
            // MenuItem_Version
            // 
            this.MenuItem_Version.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.MenuItem_Version.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuItem_Version.Name = "MenuItem_Version";
            this.MenuItem_Version.Size = new System.Drawing.Size(77, 20);
            this.MenuItem_Version.Text = "版本:1.0.2";
            // 
            // MenuItem_Memory
            // 
            this.MenuItem_Memory.Name = "MenuItem_Memory";
            this.MenuItem_Memory.Size = new System.Drawing.Size(65, 20);
            this.MenuItem_Memory.Text = "清理内存";
            this.MenuItem_Memory.Click += new System.EventHandler(this.MenuItem_Memory_Click);
            // 
            // MenuItem_Config
            // 
            this.MenuItem_Config.Name = "MenuItem_Config";
            this.MenuItem_Config.Size = new System.Drawing.Size(65, 20);
            this.MenuItem_Config.Text = "批量设置";
            this.MenuItem_Config.Click += new System.EventHandler(this.MenuItem_Config_Click);
            // 
            // toolBar
            // 
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbRefresh,
            this.tbNew,
            this.tbSP1,
            this.tbSelectAll,
            this.tbSelectRev,
            this.tbBatchLogin,
            this.tbBatchClose,
            this.tbBatchDel,
            this.toolStripSeparator1,
            this.tbBind});
            this.toolBar.Location = new System.Drawing.Point(0, 24);
            this.toolBar.Name = "toolBar";
            this.toolBar.Size = new System.Drawing.Size(1055, 25);
            this.toolBar.TabIndex = 5;
            this.toolBar.Text = "toolBar";
            this.toolBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolBar_MouseMove);
            // 
            // tbRefresh
            // 
            this.tbRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tbRefresh.Image")));
            this.tbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new System.Drawing.Size(23, 22);
            this.tbRefresh.Text = "刷新所有帐号";
            this.tbRefresh.Click += new System.EventHandler(this.tbRefresh_Click);
            // 
            // tbNew
            // 
            this.tbNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbNew.Image = ((System.Drawing.Image)(resources.GetObject("tbNew.Image")));
            this.tbNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbNew.Name = "tbNew";
            this.tbNew.Size = new System.Drawing.Size(23, 22);
            this.tbNew.Text = "新开一个不进行自动登录的八爪";
            this.tbNew.Click += new System.EventHandler(this.tbNew_Click);
            // 
            // tbSP1
            // 
            this.tbSP1.Name = "tbSP1";
            this.tbSP1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbSelectAll
            // 
            this.tbSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("tbSelectAll.Image")));
            this.tbSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSelectAll.Name = "tbSelectAll";
            this.tbSelectAll.Size = new System.Drawing.Size(23, 22);
            this.tbSelectAll.Text = "全选";
            this.tbSelectAll.Click += new System.EventHandler(this.tbSelectAll_Click);
            // 
            // tbSelectRev
            // 
            this.tbSelectRev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSelectRev.Image = ((System.Drawing.Image)(resources.GetObject("tbSelectRev.Image")));
            this.tbSelectRev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSelectRev.Name = "tbSelectRev";
            this.tbSelectRev.Size = new System.Drawing.Size(23, 22);
            this.tbSelectRev.Text = "反选";
            this.tbSelectRev.Click += new System.EventHandler(this.tbSelectRev_Click);
            // 
            // tbBatchLogin
            // 
            this.tbBatchLogin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbBatchLogin.Image = ((System.Drawing.Image)(resources.GetObject("tbBatchLogin.Image")));
            this.tbBatchLogin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbBatchLogin.Name = "tbBatchLogin";
            this.tbBatchLogin.Size = new System.Drawing.Size(23, 22);
            this.tbBatchLogin.Text = "批量登录勾选的帐号";
            this.tbBatchLogin.Click += new System.EventHandler(this.tbBatchLogin_Click);
            // 
            // tbBatchClose
            // 
            this.tbBatchClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbBatchClose.Image = ((System.Drawing.Image)(resources.GetObject("tbBatchClose.Image")));
            this.tbBatchClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbBatchClose.Name = "tbBatchClose";
            this.tbBatchClose.Size = new System.Drawing.Size(23, 22);
            this.tbBatchClose.Text = "批量关闭勾选的帐号";
            this.tbBatchClose.Click += new System.EventHandler(this.tbBatchClose_Click);
            // 
            // tbBatchDel
            // 
            this.tbBatchDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbBatchDel.Image = ((System.Drawing.Image)(resources.GetObject("tbBatchDel.Image")));
            this.tbBatchDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbBatchDel.Name = "tbBatchDel";
            this.tbBatchDel.Size = new System.Drawing.Size(23, 22);
            this.tbBatchDel.Text = "批量删除勾选的帐号";
            this.tbBatchDel.Click += new System.EventHandler(this.tbBatchDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbBind
            // 
            this.tbBind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbBind.Items.AddRange(new object[] {
            "多开绑定",
            "单开绑定"});
            this.tbBind.Name = "tbBind";
            this.tbBind.Size = new System.Drawing.Size(121, 25);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.popMnuNotify;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "女神联盟2多开助理";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // popMnuNotify
            // 
            this.popMnuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNotifyShow,
            this.mnuNotifyShow2,
            this.popMenu_Notify_SP1,
            this.popMenu_Notify_SP2,
            this.mnuNotifyExit});
            this.popMnuNotify.Name = "popMenu_Notify";
            this.popMnuNotify.Size = new System.Drawing.Size(215, 82);
            // 
            // mnuNotifyShow
            // 
            this.mnuNotifyShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuNotifyShow.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mnuNotifyShow.Name = "mnuNotifyShow";
            this.mnuNotifyShow.Size = new System.Drawing.Size(214, 22);
            this.mnuNotifyShow.Text = "显示 多开助理";
            this.mnuNotifyShow.Click += new System.EventHandler(this.mnuNotifyShow_Click);
            // 
            // mnuNotifyShow2
            // 
            this.mnuNotifyShow2.Name = "mnuNotifyShow2";
            this.mnuNotifyShow2.Size = new System.Drawing.Size(214, 22);
            this.mnuNotifyShow2.Text = "无法正常显示助理点击这里";
            this.mnuNotifyShow2.Click += new System.EventHandler(this.mnuNotifyShow2_Click);
            // 
            // popMenu_Notify_SP1
            // 
            this.popMenu_Notify_SP1.Name = "popMenu_Notify_SP1";
            this.popMenu_Notify_SP1.Size = new System.Drawing.Size(211, 6);
            // 
            // popMenu_Notify_SP2
            // 
            this.popMenu_Notify_SP2.Name = "popMenu_Notify_SP2";
            this.popMenu_Notify_SP2.Size = new System.Drawing.Size(211, 6);
            // 
            // mnuNotifyExit
            // 
            this.mnuNotifyExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuNotifyExit.Name = "mnuNotifyExit";
            this.mnuNotifyExit.Size = new System.Drawing.Size(214, 22);
            this.mnuNotifyExit.Text = "退出";
            this.mnuNotifyExit.Click += new System.EventHandler(this.mnuNotifyExit_Click);
            // 
            // menuPop
            // 
            this.menuPop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemLogin,
            this.menuItemClose,
            this.menuItemCopyName,
            this.menuItemSP,
            this.menuItemTop,
            this.menuItemUp,
            this.menuItemDown,
            this.menuItemBottom,
            this.menuItemSP1,
            this.menuItemAddMemo,
            this.menuItemDelMemo,
            this.menuItemSP2,
            this.menuItemBind0,
            this.menuItemBind1,
            this.menuItemBind2,
            this.menuItemSP3,
            this.menuItemDel});
            this.menuPop.Name = "menuStar";
            this.menuPop.Size = new System.Drawing.Size(203, 314);
            // 
            // menuItemLogin
            // 
            this.menuItemLogin.Name = "menuItemLogin";
            this.menuItemLogin.Size = new System.Drawing.Size(202, 22);
            this.menuItemLogin.Text = "登录(切换显示/隐藏)";
            this.menuItemLogin.Click += new System.EventHandler(this.menuItemLogin_Click);
            // 
            // menuItemClose
            // 
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.Size = new System.Drawing.Size(202, 22);
            this.menuItemClose.Text = "关闭";
            this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
            // 
            // menuItemCopyName
            // 
            this.menuItemCopyName.Name = "menuItemCopyName";
            this.menuItemCopyName.Size = new System.Drawing.Size(202, 22);
            this.menuItemCopyName.Text = "复制该角色名字到剪贴板";
            this.menuItemCopyName.Click += new System.EventHandler(this.menuItemCopyName_Click);
            // 
            // menuItemSP
            // 
            this.menuItemSP.Name = "menuItemSP";
            this.menuItemSP.Size = new System.Drawing.Size(199, 6);
            // 
            // menuItemTop
            // 
            this.menuItemTop.Name = "menuItemTop";
            this.menuItemTop.Size = new System.Drawing.Size(202, 22);
            this.menuItemTop.Text = "上移到顶部";
            this.menuItemTop.Click += new System.EventHandler(this.menuItemTop_Click);
            // 
            // menuItemUp
            // 
            this.menuItemUp.Name = "menuItemUp";
            this.menuItemUp.Size = new System.Drawing.Size(202, 22);
            this.menuItemUp.Text = "上移";
            this.menuItemUp.Click += new System.EventHandler(this.menuItemUp_Click);
            // 
            // menuItemDown
            // 
            this.menuItemDown.Name = "menuItemDown";
            this.menuItemDown.Size = new System.Drawing.Size(202, 22);
            this.menuItemDown.Text = "下移";
            this.menuItemDown.Click += new System.EventHandler(this.menuItemDown_Click);
            // 
            // menuItemBottom
            // 
            this.menuItemBottom.Name = "menuItemBottom";
            this.menuItemBottom.Size = new System.Drawing.Size(202, 22);
            this.menuItemBottom.Text = "下移到底部";
            this.menuItemBottom.Click += new System.EventHandler(this.menuItemBottom_Click);
            // 
            // menuItemSP1
            // 
            this.menuItemSP1.Name = "menuItemSP1";
            this.menuItemSP1.Size = new System.Drawing.Size(199, 6);
            // 
            // menuItemAddMemo
            // 
            this.menuItemAddMemo.Name = "menuItemAddMemo";
            this.menuItemAddMemo.Size = new System.Drawing.Size(202, 22);
            this.menuItemAddMemo.Text = "添加备注...";
            this.menuItemAddMemo.Click += new System.EventHandler(this.menuItemAddMemo_Click);
            // 
            // menuItemDelMemo
            // 
            this.menuItemDelMemo.Name = "menuItemDelMemo";
            this.menuItemDelMemo.Size = new System.Drawing.Size(202, 22);
            this.menuItemDelMemo.Text = "删除备注";
            this.menuItemDelMemo.Click += new System.EventHandler(this.menuItemDelMemo_Click);
            // 
            // menuItemSP2
            // 
            this.menuItemSP2.Name = "menuItemSP2";
            this.menuItemSP2.Size = new System.Drawing.Size(199, 6);
            // 
            // menuItemBind0
            // 
            this.menuItemBind0.Name = "menuItemBind0";
            this.menuItemBind0.Size = new System.Drawing.Size(202, 22);
            this.menuItemBind0.Text = "设置空";
            this.menuItemBind0.Click += new System.EventHandler(this.menuItemBind0_Click);
            // 
            // menuItemBind1
            // 
            this.menuItemBind1.Name = "menuItemBind1";
            this.menuItemBind1.Size = new System.Drawing.Size(202, 22);
            this.menuItemBind1.Text = "单开绑定";
            this.menuItemBind1.Click += new System.EventHandler(this.menuItemBind1_Click);
            // 
            // menuItemBind2
            // 
            this.menuItemBind2.Name = "menuItemBind2";
            this.menuItemBind2.Size = new System.Drawing.Size(202, 22);
            this.menuItemBind2.Text = "多开绑定";
            this.menuItemBind2.Click += new System.EventHandler(this.menuItemBind2_Click);
            // 
            // menuItemSP3
            // 
            this.menuItemSP3.Name = "menuItemSP3";
            this.menuItemSP3.Size = new System.Drawing.Size(199, 6);
            // 
            // menuItemDel
            // 
            this.menuItemDel.Name = "menuItemDel";
            this.menuItemDel.Size = new System.Drawing.Size(202, 22);
            this.menuItemDel.Text = "删除";
            this.menuItemDel.Click += new System.EventHandler(this.menuItemDel_Click);
            // 
            // SB
            // 
            this.SB.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SBMessage,
            this.lbCount});
            this.SB.Location = new System.Drawing.Point(0, 451);
            this.SB.Name = "SB";
            this.SB.Size = new System.Drawing.Size(1055, 22);
            this.SB.TabIndex = 10;
            this.SB.Text = "statusStrip1";
            // 
            // SBMessage
            // 
            this.SBMessage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.SBMessage.Name = "SBMessage";
            this.SBMessage.Size = new System.Drawing.Size(0, 17);
            this.SBMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCount
            // 
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(0, 17);
            // 
            // JudgeWinMouPosition
            // 
            this.JudgeWinMouPosition.Interval = 200;
            this.JudgeWinMouPosition.Tick += new System.EventHandler(this.JudgeWinMouPosition_Tick);
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Location = new System.Drawing.Point(0, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1055, 18);
            this.label1.TabIndex = 11;
            this.label1.Text = "双击或右键菜单操作以下角色";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timerMemory
            // 
            this.timerMemory.Interval = 600000;
            this.timerMemory.Tick += new System.EventHandler(this.timerMemory_Tick);
            // 
            // lvAccount
            // 
            this.lvAccount.CheckBoxes = true;
            this.lvAccount.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colStatus,
            this.colAct,
            this.colLv,
            this.colVip,
            this.colShengWang,
            this.colDiamond,
            this.colGift,
            this.colGold,
            this.colAP,
            this.colAbility,
            this.colBag,
            this.colCangKu,
            this.colSever,
            this.colMemo,
            this.colBind});
            this.lvAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvAccount.FullRowSelect = true;
            this.lvAccount.GridLines = true;
            this.lvAccount.Location = new System.Drawing.Point(0, 67);
            this.lvAccount.Name = "lvAccount";
            this.lvAccount.Size = new System.Drawing.Size(1055, 384);
            this.lvAccount.TabIndex = 9;
            this.lvAccount.UseCompatibleStateImageBehavior = false;
            this.lvAccount.View = System.Windows.Forms.View.Details;
            this.lvAccount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvAccount_KeyUp);
            this.lvAccount.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvAccount_MouseDoubleClick);
            this.lvAccount.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvAccount_MouseUp);
            // 
            // colName
            // 
            this.colName.Text = "角色名";
            this.colName.Width = 130;
            // 
            // colStatus
            // 
            this.colStatus.Text = "状态";
            // 
            // colAct
            // 
            this.colAct.Text = "每日积分";
            this.colAct.Width = 65;
            // 
            // colLv
            // 
            this.colLv.Text = "等级";
            this.colLv.Width = 80;
            // 
            // colVip
            // 
            this.colVip.Text = "VIP";
            // 
            // colShengWang
            // 
            this.colShengWang.Text = "体力";
            // 
            // colDiamond
            // 
            this.colDiamond.Text = "钻石";
            // 
            // colGift
            // 
            this.colGift.Text = "彩钻";
            this.colGift.Width = 0;
            // 
            // colGold
            // 
            this.colGold.Text = "金币";
            this.colGold.Width = 80;
            // 
            // colAP
            // 
            this.colAP.Text = "精力";
            this.colAP.Width = 50;
            // 
            // colAbility
            // 
            this.colAbility.Text = "总战力";
            this.colAbility.Width = 80;
            // 
            // colBag
            // 
            this.colBag.Text = "背包";
            this.colBag.Width = 0;
            // 
            // colCangKu
            // 
            this.colCangKu.Text = "仓库";
            this.colCangKu.Width = 0;
            // 
            // colSever
            // 
            this.colSever.Text = "服务器";
            this.colSever.Width = 120;
            // 
            // colMemo
            // 
            this.colMemo.Text = "备注";
            this.colMemo.Width = 100;
            // 
            // colBind
            // 
            this.colBind.Text = "验证方式";
            // 
            // fmAssistant
            // 
            this.ClientSize = new System.Drawing.Size(1055, 473);
            this.Controls.Add(this.lvAccount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.SB);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.mainMenu);
            this.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fmAssistant";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "女神联盟2多开助理";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fmAssistant_FormClosed);
            this.Load += new System.EventHandler(this.fmAssistant_Load);
            this.SizeChanged += new System.EventHandler(this.fmAssistant_SizeChanged);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.popMnuNotify.ResumeLayout(false);
            this.menuPop.ResumeLayout(false);
            this.SB.ResumeLayout(false);
            this.SB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        //鼠标目的窗口句柄(箭头所指)
        public nint MouseNowPosition(int x, int y)
        {
            // Climbs from the window under the point through GetParent until it returns zero, so
            // the result is the outermost window there. The docking timer compares this result
            // with the form's Handle to tell whether the cursor is over any part of the form,
            // child controls included.
            nint MouseHwnd = WindowFromPoint(x, y);
            CurrentHandle = MouseHwnd;
            while (MouseHwnd != IntPtr.Zero)
            {
                CurrentHandle = MouseHwnd;
                MouseHwnd = GetParent(CurrentHandle);
            }

            return CurrentHandle;
        }

        //判断鼠标位置
		private void JudgeWinMouPosition_Tick(object sender, System.EventArgs e)
		{
            // PaiZhi is a one-shot request flag that other code can set. It is cleared first, so
            // one request sends one round.
            if (PaiZhi)
            {
                PaiZhi = false;
                // For each file name in PaiZhiList, posts WM_USER + 0x4D to every row with that
                // save file whose status is neither empty (not running) nor 启动中 and whose handle
                // has been reported. The list is not cleared here, so the next request reuses it.
                for (int i = 0; i < PaiZhiList.Count; i++)
                {
                    foreach (ListViewItem it in lvAccount.Items)
                    {
                        string sta = it.SubItems[1].Text;
                        if (sta == "")//未启动跳出
                        {
                            continue;
                        }
                        else if (sta == "启动中")//启动中
                        {
                            continue;
                        }
                        account acc1 = (account)it.Tag;
                        if (acc1.savefn == PaiZhiList[i])
                        {
                            if (acc1.handle != 0)
                            {
                                PostMessage((nint)acc1.handle, WM_USER + 0x4D, 0, 0);
                            }
                        }
                    }
                }
            }
			// A form whose top is within 3 pixels of the screen top is treated as top-docked, and
			// the side checks are skipped. Otherwise a side within 3 pixels of either screen edge
			// counts as docked.
			if (Top < 3) 
			{ // now only hide if we are placed at the top of the screen
				// Cursor over the form: the form is shown flush with the edge, pause is cleared
				// and the position is recorded for the tray restore.
				if(Handle == MouseNowPosition(Cursor.Position.X, Cursor.Position.Y))
				{
                    pause = false;
					Top = 0; 
                    location = Location;
				}
				else if (!pause)
				{
					// Slides up so only a 3 pixel strip stays visible; with Height 520, Top
					// becomes -517. The cursor lands on that strip to bring the form back.
					Top = -(Height - 3);
				}
			} 
			else if ((Left < 3 || Left + Width > (GetSystemMetrics(0) - 3)))
			{
				if (Left < 3)
				{
					if(Handle==MouseNowPosition(Cursor.Position.X, Cursor.Position.Y))
					{
                        pause = false;
						Left = 0; // tuck right border
                        location = Location;
					}
					else if (!pause)
					{
						// With Width 230, Left becomes -227, leaving 3 pixels on screen.
						Left = -(Width - 3);
					}
				}
				// GetSystemMetrics(0) returns the primary screen width in pixels. This test runs
				// even after the left-edge branch has moved the form.
				if ((Left + Width) > (GetSystemMetrics(0) - 3))
				{
					if(Handle==MouseNowPosition(Cursor.Position.X, Cursor.Position.Y))
					{
                        pause = false;
						// On a 1920 pixel wide screen with Width 230, Left becomes 1690, flush
						// with the right edge.
						Left = GetSystemMetrics(0) - Width; // tuck left border
                        location = Location;
					}
					else if (!pause)
					{
						// Leaves the form's first 3 pixel columns on screen, for example Left 1917
						// on a 1920 pixel wide screen.
						Left = GetSystemMetrics(0) - 3;
					}
				}
			}
		}

        /// <summary>
        /// Reads option.ini beside the executable. If the file is missing, nothing changes, and the
        /// designer size and constructor defaults stay. A parse failure throws into the empty catch
        /// and skips every later setting, which is why the account list, read last, is lost first.
        /// </summary>
        private void load()
        {
            try
            {
                string fn = Application.StartupPath + "\\option.ini";
                if (File.Exists(fn))
                {
                    IniFile ini = new IniFile(fn);
                    // The working area of the primary screen bounds the restored position.
                    int x = Screen.PrimaryScreen.WorkingArea.Width;
                    int y = Screen.PrimaryScreen.WorkingArea.Height;
                    string sLeft = ini.Read("AssWin", "left");
                    if (sLeft == "")
                    {
                        // Default left is the working width minus the form width minus 50, for
                        // example 1920 - 230 - 50 = 1640. The width here is still the designer
                        // value, because width is read further down.
                        Left = x - Width - 50;
                    }
                    else
                    {
                        Left = Convert.ToInt32(sLeft);
                    }
                    // Only a position at or beyond the right side of the working area is reset.
                    // Negative values saved from a tucked form are kept, and the docking timer
                    // handles them.
                    if (!(Left < x))
                    {
                        Left = x - Width - 50;
                    }
                    // Top defaults to 50 and is reset to 50 when it is at or below the working
                    // height.
                    Top = Convert.ToInt32(ini.Read("AssWin", "top", "50"));
                    if (!(Top < y))
                    {
                        Top = 50;
                    }
                    Width = Convert.ToInt32(ini.Read("AssWin", "width", "230"));
                    Height = Convert.ToInt32(ini.Read("AssWin", "height", "520"));
                    // Setting Checked raises the item's CheckedChanged handler whenever the value
                    // differs, so a false read here hides that column at once.
                    MenuItem_HideWin.Checked = Convert.ToBoolean(ini.Read("AssSet", "hideWin", "true"));
                    MenuItem_Hide.Checked = Convert.ToBoolean(ini.Read("AssSet", "hide", "true"));
                    MenuItem_ColStatus.Checked = Convert.ToBoolean(ini.Read("AssSet", "showStatus", "true"));
                    MenuItem_ColAct.Checked = Convert.ToBoolean(ini.Read("AssSet", "showAct", "true"));
                    MenuItem_ColLv.Checked = Convert.ToBoolean(ini.Read("AssSet", "showLv", "true"));
                    MenuItem_ColGold.Checked = Convert.ToBoolean(ini.Read("AssSet", "showGold", "true"));
                    MenuItem_ColDiamond.Checked = Convert.ToBoolean(ini.Read("AssSet", "showDiamond", "true"));
                    MenuItem_ColGift.Checked = Convert.ToBoolean(ini.Read("AssSet", "showGift", "true"));
                    MenuItem_ColAP.Checked = Convert.ToBoolean(ini.Read("AssSet", "showAP", "true"));
                    MenuItem_ColAbility.Checked = Convert.ToBoolean(ini.Read("AssSet", "showAbility", "true"));
                    MenuItem_ColServer.Checked = Convert.ToBoolean(ini.Read("AssSet", "showServer", "false"));
                    MenuItem_ColMemo.Checked = Convert.ToBoolean(ini.Read("AssSet", "showMemo", "false"));
                    MenuItem_ColShengWang.Checked = Convert.ToBoolean(ini.Read("AssSet", "showShengWang", "true"));
                    MenuItem_ColVIP.Checked = Convert.ToBoolean(ini.Read("AssSet", "showVIP", "true"));
                    MenuItem_ColBag.Checked = Convert.ToBoolean(ini.Read("AssSet", "showBag", "true"));
                    MenuItem_ColCangKu.Checked = Convert.ToBoolean(ini.Read("AssSet", "showCangKu", "true"));
                    // The saved key choices go into the boss-key dialog, and its OK handler is
                    // invoked directly to apply them without showing the dialog.
                    fmHotKey.cbKey1.SelectedIndex = Convert.ToInt32(ini.Read("AssSet", "bossKey1", "0"));
                    fmHotKey.cbKey2.SelectedIndex = Convert.ToInt32(ini.Read("AssSet", "bossKey2", "0"));
                    fmHotKey.btnBossKeyOK_Click(this, null);
                    if (hotkey != null)
                    {
                        hotkey.OnHotkey += new HotkeyEventHandler(this.OnHotkey);
                    }
                    // The bind index defaults to 1, the 单开绑定 item.
                    tbBind.SelectedIndex = Convert.ToInt32(ini.Read("AssSet", "bind", "1"));
                    // Accounts are stored as accCount entries under keys 0 to n-1, each in the
                    // savefn|checked form that save() writes. Entries that do not split into
                    // exactly two parts are skipped.
                    int q = Convert.ToInt32(ini.Read("AssSet", "accCount", "0"));
                    for (int i = 0; i < q; i++)
                    {
                        string[] s = ini.Read("AssAccount", Convert.ToString(i)).Split('|');
                        if (s.Length == 2)
                        {
                            account acc = new account()
                            {
                                savefn = s[0],
                                check = Convert.ToBoolean(s[1])
                            };
                            // These items get only a Tag and a check state, with no text or
                            // sub-items, because tbRefresh_Click uses them only to carry order and
                            // checks.
                            ListViewItem it = new ListViewItem()
                            {
                                Tag = acc,
                                Checked = acc.check
                            };
                            lvAccount.Items.Add(it);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        ///退出时保存
        private void save()
        {
            // Writes every option back to option.ini. Any exception is swallowed, so a failed save
            // shows nothing.
            try
            {
                IniFile ini = new IniFile(Application.StartupPath + "\\option.ini");
                // Position and size are written only in the normal state, so a minimized form's
                // coordinates are never stored.
                if (this.WindowState == FormWindowState.Normal)
                {
                    ini.Write("AssWin", "left", Convert.ToString(Left));
                    ini.Write("AssWin", "top", Convert.ToString(Top));
                    ini.Write("AssWin", "width", Convert.ToString(Width));
                    ini.Write("AssWin", "height", Convert.ToString(Height));
                }
                ini.Write("AssSet", "hideWin", Convert.ToString(MenuItem_HideWin.Checked));
                ini.Write("AssSet", "hide", Convert.ToString(MenuItem_Hide.Checked));
                ini.Write("AssSet", "showStatus", Convert.ToString(MenuItem_ColStatus.Checked));
                ini.Write("AssSet", "showAct", Convert.ToString(MenuItem_ColAct.Checked));
                ini.Write("AssSet", "showLv", Convert.ToString(MenuItem_ColLv.Checked));
                ini.Write("AssSet", "showGold", Convert.ToString(MenuItem_ColGold.Checked));
                ini.Write("AssSet", "showDiamond", Convert.ToString(MenuItem_ColDiamond.Checked));
                ini.Write("AssSet", "showGift", Convert.ToString(MenuItem_ColGift.Checked));
                ini.Write("AssSet", "showAP", Convert.ToString(MenuItem_ColAP.Checked));
                ini.Write("AssSet", "showAbility", Convert.ToString(MenuItem_ColAbility.Checked));
                ini.Write("AssSet", "showServer", Convert.ToString(MenuItem_ColServer.Checked));
                ini.Write("AssSet", "showMemo", Convert.ToString(MenuItem_ColMemo.Checked));
                ini.Write("AssSet", "showShengWang", Convert.ToString(MenuItem_ColShengWang.Checked));
                ini.Write("AssSet", "showVIP", Convert.ToString(MenuItem_ColVIP.Checked));
                ini.Write("AssSet", "bossKey1", Convert.ToString(fmHotKey.cbKey1.SelectedIndex));
                ini.Write("AssSet", "bossKey2", Convert.ToString(fmHotKey.cbKey2.SelectedIndex));
                ini.Write("AssSet", "bind", Convert.ToString(tbBind.SelectedIndex));
                ini.Write("AssSet", "accCount", Convert.ToString(lvAccount.Items.Count));
                // The account section is written with a null key and value before the entries are
                // rewritten in the current list order.
                ini.Write("AssAccount", null, null);
                for (int i = 0; i < lvAccount.Items.Count; i++)
                {
                    account acc = (account)lvAccount.Items[i].Tag;
                    // Entry format is savefn|Checked, for example abc_1.stc|True. load() splits it
                    // on the bar and parses the second part with Convert.ToBoolean.
                    ini.Write("AssAccount", Convert.ToString(i), acc.savefn + "|" + lvAccount.Items[i].Checked);
                }
            }
            catch
            {
            }
        }

        ///发送
        private void SendCmd(string cmd, Int64 handle)
        {
            // Maps a command name to WM_USER plus a fixed offset from 0x51 to 0x55 and posts it to
            // the client window; an unknown name returns without posting. PostMessage returns
            // without waiting, so any outcome arrives later as a WM_COPYDATA report.
            int c;
            switch (cmd)
            {
                case "hide":
                    c = WM_USER + 0x51; //排序123456不能修改
                    break;
                case "show":
                    c = WM_USER + 0x52; //排序123456不能修改
                    break;
                case "switchView":
                    c = WM_USER + 0x53; //排序123456不能修改
                    break;
                case "report":
                    c = WM_USER + 0x54; //排序123456不能修改
                    break;
                case "exit":
                    c = WM_USER + 0x55;  //排序123456不能修改
                    break;
                default:
                    return;
            }
            PostMessage((nint)handle, c, 0, 0);
        }

        /// <summary>
        /// 重写 DefWndProc() 函数
        /// 当消息发送过来时首先该消息被本函数捕获
        /// 如果不是控制消息 
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            // Client reports arrive as WM_COPYDATA carrying a bar-separated text of exactly 14
            // fields: [0] save file name, [1] state keyword, [2] client window handle, and [3] to
            // [13] stats that go into sub-items 2 to 12. A WM_COPYDATA with any other field count
            // is passed to the base. A 14-field report that matches no row is consumed silently,
            // and any exception, such as a non-numeric handle, is swallowed.
            if (m.Msg == WM_COPYDATA)
            {
                try
                {
                    // Copies the structure that lParam points to. That data is valid only during
                    // this call, so the text is split right away.
                    var stcData = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));

                    string[] ss = stcData.lpData.Split('|');

                    if (ss.Length == 14)
                    {
                        for (int i = 0; i < lvAccount.Items.Count; i++)
                        {
                            account acct = (account)lvAccount.Items[i].Tag;
                            // Finds this account in runList by player name and server. A missing
                            // account gets position 0, so newly reported accounts are inserted at
                            // the front and known ones go back where they were.
                            int idx = runList.FindIndex(a => (a.playerName == acct.playerName && a.server == acct.server));
                            if (idx < 0)
                            {
                                idx = 0;
                            }
                            // Rows match on the save file name only, and the loop stops at the
                            // first match.
                            if (Path.GetFileName(acct.savefn) == ss[0])
                            {
                                // The handle is refreshed on every report, so commands always go
                                // to the window that reported last.
                                acct.handle = Convert.ToInt64(ss[2]);
                                // exit means the client has closed. The row returns to the empty
                                // not-running texts and default colors, and the toolbar is
                                // re-enabled.
                                if (ss[1] == "exit")
                                {
                                    runList.Remove(acct);
                                    acct.status = "";
                                    lvAccount.Items[i].SubItems[1].Text = "";
                                    lvAccount.Items[i].SubItems[2].Text = "";
                                    lvAccount.Items[i].SubItems[3].Text = "";
                                    lvAccount.Items[i].SubItems[4].Text = "";
                                    lvAccount.Items[i].SubItems[5].Text = "";
                                    lvAccount.Items[i].SubItems[6].Text = "";
                                    lvAccount.Items[i].SubItems[7].Text = "";
                                    lvAccount.Items[i].SubItems[8].Text = "";
                                    lvAccount.Items[i].SubItems[9].Text = "";
                                    lvAccount.Items[i].SubItems[10].Text = "";
                                    lvAccount.Items[i].SubItems[11].Text = "";
                                    lvAccount.Items[i].SubItems[12].Text = "";
                                    lvAccount.Items[i].ForeColor = Color.Black;
                                    lvAccount.Items[i].BackColor = SystemColors.Window;
                                    toolBar.Enabled = true;
                                }
                                else if (ss[1] == "down")
                                {
                                    // A repeated down report for an account already marked 异常
                                    // returns without redrawing or touching runList.
                                    if (acct.status == "异常")
                                    {
                                        return;
                                    }
                                    lvAccount.Items[i].SubItems[1].Text = "异常";
                                    lvAccount.Items[i].SubItems[2].Text = "";
                                    lvAccount.Items[i].SubItems[3].Text = "";
                                    lvAccount.Items[i].SubItems[4].Text = "";
                                    lvAccount.Items[i].SubItems[5].Text = "";
                                    lvAccount.Items[i].SubItems[6].Text = "";
                                    lvAccount.Items[i].SubItems[7].Text = "";
                                    lvAccount.Items[i].SubItems[8].Text = "";
                                    lvAccount.Items[i].SubItems[9].Text = "";
                                    lvAccount.Items[i].SubItems[10].Text = "";
                                    lvAccount.Items[i].SubItems[11].Text = "";
                                    lvAccount.Items[i].SubItems[12].Text = "";
                                    lvAccount.Items[i].ForeColor = Color.White;
                                    lvAccount.Items[i].BackColor = Color.Red;
                                    runList.Remove(acct);
                                    acct.status = "异常";
                                    runList.Insert(idx, acct);
                                }
                                else if (ss[1] == "zanting")
                                {
                                    // A state that carries stats also ends a pending batch-login
                                    // wait when it comes from the account being waited for.
                                    if (ss[0] == dangqian)
                                    {
                                        loginOK = true;
                                    }
                                    lvAccount.Items[i].SubItems[1].Text = "暂停中";
                                    lvAccount.Items[i].SubItems[2].Text = ss[3];
                                    lvAccount.Items[i].SubItems[3].Text = ss[4];
                                    lvAccount.Items[i].SubItems[4].Text = ss[5];
                                    lvAccount.Items[i].SubItems[5].Text = ss[6];
                                    lvAccount.Items[i].SubItems[6].Text = ss[7];
                                    lvAccount.Items[i].SubItems[7].Text = ss[8];
                                    // ss[9] goes into the gold column with 万 appended, so 35
                                    // becomes 35万.
                                    lvAccount.Items[i].SubItems[8].Text = ss[9] + "万";
                                    lvAccount.Items[i].SubItems[9].Text = ss[10];
                                    lvAccount.Items[i].SubItems[10].Text = ss[11];
                                    lvAccount.Items[i].SubItems[11].Text = ss[12];
                                    lvAccount.Items[i].SubItems[12].Text = ss[13];
                                    lvAccount.Items[i].ForeColor = Color.White;
                                    lvAccount.Items[i].BackColor = Color.Red;
                                    runList.Remove(acct);
                                    acct.status = "暂停中";
                                    runList.Insert(idx, acct);
                                }
                                else if (ss[1] == "chongzhi")
                                {
                                    // chongzhi is handled like zanting, with 已过期 as the status
                                    // text; both use white text on red.
                                    if (ss[0] == dangqian)
                                    {
                                        loginOK = true;
                                    }
                                    lvAccount.Items[i].SubItems[1].Text = "已过期";
                                    lvAccount.Items[i].SubItems[2].Text = ss[3];
                                    lvAccount.Items[i].SubItems[3].Text = ss[4];
                                    lvAccount.Items[i].SubItems[4].Text = ss[5];
                                    lvAccount.Items[i].SubItems[5].Text = ss[6];
                                    lvAccount.Items[i].SubItems[6].Text = ss[7];
                                    lvAccount.Items[i].SubItems[7].Text = ss[8];
                                    lvAccount.Items[i].SubItems[8].Text = ss[9] + "万";
                                    lvAccount.Items[i].SubItems[9].Text = ss[10];
                                    lvAccount.Items[i].SubItems[10].Text = ss[11];
                                    lvAccount.Items[i].SubItems[11].Text = ss[12];
                                    lvAccount.Items[i].SubItems[12].Text = ss[13];
                                    lvAccount.Items[i].ForeColor = Color.White;
                                    lvAccount.Items[i].BackColor = Color.Red;
                                    runList.Remove(acct);
                                    acct.status = "已过期";
                                    runList.Insert(idx, acct);
                                }
                                else
                                {
                                    // exiting, login, run and unknow each set their own status
                                    // text. run is the only one of these that fills the stat
                                    // columns and can end the batch-login wait.
                                    if (ss[1] == "exiting")
                                    {
                                        lvAccount.Items[i].SubItems[1].Text = "关闭中";
                                        lvAccount.Items[i].SubItems[2].Text = "";
                                        lvAccount.Items[i].SubItems[3].Text = "";
                                        lvAccount.Items[i].SubItems[4].Text = "";
                                        lvAccount.Items[i].SubItems[5].Text = "";
                                        lvAccount.Items[i].SubItems[6].Text = "";
                                        lvAccount.Items[i].SubItems[7].Text = "";
                                        lvAccount.Items[i].SubItems[8].Text = "";
                                        lvAccount.Items[i].SubItems[9].Text = "";
                                        lvAccount.Items[i].SubItems[10].Text = "";
                                        lvAccount.Items[i].SubItems[11].Text = "";
                                        lvAccount.Items[i].SubItems[12].Text = "";
                                        runList.Remove(acct);
                                        acct.status = "关闭中";
                                        runList.Insert(idx, acct);
                                    }
                                    else if (ss[1] == "login")
                                    {
                                        lvAccount.Items[i].SubItems[1].Text = "登录中";
                                        lvAccount.Items[i].SubItems[2].Text = "";
                                        lvAccount.Items[i].SubItems[3].Text = "";
                                        lvAccount.Items[i].SubItems[4].Text = "";
                                        lvAccount.Items[i].SubItems[5].Text = "";
                                        lvAccount.Items[i].SubItems[6].Text = "";
                                        lvAccount.Items[i].SubItems[7].Text = "";
                                        lvAccount.Items[i].SubItems[8].Text = "";
                                        lvAccount.Items[i].SubItems[9].Text = "";
                                        lvAccount.Items[i].SubItems[10].Text = "";
                                        lvAccount.Items[i].SubItems[11].Text = "";
                                        lvAccount.Items[i].SubItems[12].Text = "";
                                        runList.Remove(acct);
                                        acct.status = "登录中";
                                        runList.Insert(idx, acct);
                                    }
                                    else if (ss[1] == "run")
                                    {
                                        if (ss[0] == dangqian)
                                        {
                                            loginOK = true;
                                        }
                                        lvAccount.Items[i].SubItems[1].Text = "挂机中";
                                        lvAccount.Items[i].SubItems[2].Text = ss[3];
                                        lvAccount.Items[i].SubItems[3].Text = ss[4];
                                        lvAccount.Items[i].SubItems[4].Text = ss[5];
                                        lvAccount.Items[i].SubItems[5].Text = ss[6];
                                        lvAccount.Items[i].SubItems[6].Text = ss[7];
                                        lvAccount.Items[i].SubItems[7].Text = ss[8];
                                        lvAccount.Items[i].SubItems[8].Text = ss[9] + "万";
                                        lvAccount.Items[i].SubItems[9].Text = ss[10];
                                        lvAccount.Items[i].SubItems[10].Text = ss[11];
                                        lvAccount.Items[i].SubItems[11].Text = ss[12];
                                        lvAccount.Items[i].SubItems[12].Text = ss[13];
                                        runList.Remove(acct);
                                        acct.status = "挂机中";
                                        runList.Insert(idx, acct);
                                    }else if (ss[1] == "unknow")
                                    {
                                        lvAccount.Items[i].SubItems[1].Text = "状态未知";
                                        lvAccount.Items[i].SubItems[2].Text = "";
                                        lvAccount.Items[i].SubItems[3].Text = "";
                                        lvAccount.Items[i].SubItems[4].Text = "";
                                        lvAccount.Items[i].SubItems[5].Text = "";
                                        lvAccount.Items[i].SubItems[6].Text = "";
                                        lvAccount.Items[i].SubItems[7].Text = "";
                                        lvAccount.Items[i].SubItems[8].Text = "";
                                        lvAccount.Items[i].SubItems[9].Text = "";
                                        lvAccount.Items[i].SubItems[10].Text = "";
                                        lvAccount.Items[i].SubItems[11].Text = "";
                                        lvAccount.Items[i].SubItems[12].Text = "";
                                        runList.Remove(acct);
                                        acct.status = "状态未知";
                                        runList.Insert(idx, acct);
                                    }
                                    // Every keyword that reaches this branch gets black text on
                                    // yellow. An unrecognised keyword leaves the texts and runList
                                    // as they were.
                                    lvAccount.Items[i].ForeColor = Color.Black;
                                    lvAccount.Items[i].BackColor = Color.Yellow;
                                }
                                // acct is a copy of the struct, so it is written back to the Tag;
                                // otherwise later commands would not see the new handle and
                                // status.
                                lvAccount.Items[i].Tag = acct;
                                // The tray tooltip, the running count and the tray menu are
                                // refreshed after every matched report.
                                notifyIcon.Text = string.Format("多开助理 {0}个八爪辅助运行中", runList.Count);
                                count();
                                updateMenu();
                                break;
                            }
                        }
                    }
                    else
                    {
                        base.DefWndProc(ref m);
                    }
                }
                catch
                {
                }
            }
            else
            {
                base.DefWndProc(ref m);
            }
        }

        /// <summary>
        /// Designer fields declared apart from the others; InitializeComponent creates and wires
        /// them.
        /// </summary>
        private MenuStrip mainMenu;
        private ToolStripMenuItem MenuItem_File;
        private ToolStripMenuItem MenuItem_Refresh;
        private ToolStripMenuItem MenuItem_Save;
        private ToolStripMenuItem MenuItem_Exit;
        private ToolStripMenuItem MenuItem_Set;
        private ToolStripMenuItem MenuItem_HideWin;
        private ToolStripMenuItem MenuItem_Hide;
        private ToolStripMenuItem MenuItem_ShowCol;
        private ToolStripMenuItem MenuItem_ColStatus;
        private ToolStripMenuItem MenuItem_ColAct;
        private ToolStripMenuItem MenuItem_ColLv;
        private ToolStripMenuItem MenuItem_ColDiamond;
        private ToolStripMenuItem MenuItem_ColGift;
        private ToolStripMenuItem MenuItem_ColGold;
        private ToolStripMenuItem MenuItem_ColAP;
        private ToolStripMenuItem MenuItem_ColAbility;
        private ToolStripMenuItem MenuItem_ColServer;
        private ToolStripMenuItem MenuItem_ColMemo;
        private ToolStripMenuItem MenuItem_Version;
        private ToolStripMenuItem MenuItem_Memory;
        private ToolStripMenuItem MenuItem_Config;

        //启动检测
        private void fmAssistant_Load(object sender, System.EventArgs e)
        {
            // Edge hiding, and with it the PaiZhi broadcast, runs only while the hide option is
            // checked.
            JudgeWinMouPosition.Enabled = MenuItem_Hide.Checked;
            // Seeds the restore position before the form can tuck away.
            location = Location;
            // Rebuilds the rows from the account folder in the order load() restored, and asks
            // running clients to report.
            tbRefresh_Click(this, null);
            // The memory timer starts only after the first refresh.
            timerMemory.Enabled = true;
        }

        //最小化时隐藏，恢复时移回屏幕内
        private void fmAssistant_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the form. It has no taskbar button, so the tray icon or the boss
            // key is the way back.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
            else if (WindowState == FormWindowState.Normal && Left < 0 && Top < 0)
            {
                // Both coordinates negative means the form came back tucked into a corner, so it
                // is moved to 0,0.
                Left = 0;
                Top = 0;
            }
        }

        //关闭时清除注销老板键
		private void fmAssistant_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
            // Setting loginOK and Util.exited lets a batch-login wait loop still running under
            // DoEvents finish and stop launching.
            loginOK = true;
            Util.exited = true;
            if (hotkey != null)
            {
                // Releases the boss-key registration before the process ends.
                hotkey.UnregisterHotkeys();
            }
            // Options and row order are saved on every close, whichever way the form was closed.
            save();
            notifyIcon.Visible = false;
        }

        //清理八爪内存
        private void cleanMemory()
        {
            // Keeps a helper program from the embedded resource in the system directory, rewriting
            // it whenever its MD5 differs from the fixed expected value, then runs it hidden with
            // mm2game as its argument. Writing there can fail without sufficient rights; both
            // callers catch and ignore the exception.
            string fn = Environment.SystemDirectory + "\\empty.exe";
            if (Util.md5_hash(fn).ToLower() != "523d5c39f9d8d2375c3df68251fa2249")
            {
                byte[] data = Properties.Resources.empty;
                FileStream fs = new FileStream(fn, FileMode.Create, FileAccess.Write);
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
            // The using block disposes the Process object right after Start and does not wait for
            // the helper to finish.
            using (Process p = new Process())
            {
                // Started by name only. With UseShellExecute false, the system directory is among
                // the places searched, which is where the file was written.
                p.StartInfo.FileName = "empty";
                p.StartInfo.Arguments = "mm2game";
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.Start();
            }
        }

        //定时清理内存
        private void timerMemory_Tick(object sender, EventArgs e)
        {
            try
            {
                // Errors are swallowed on the timer path, so the timer keeps running.
                cleanMemory();
            }
            catch
            {
            }
        }

        //清理内存
        private void MenuItem_Memory_Click(object sender, EventArgs e)
        {
            try
            {
                // The confirmation appears only when cleanMemory did not throw; a failure shows
                // nothing.
                cleanMemory();
                MessageBox.Show("所有运行中的女神联盟2八爪已完成内存清理。\r\n\r\n多开助理自动每10分钟进行一次八爪内存清理。", "多开助理", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
            }
        }

        //启动新的xxx.exe
        private void RunMainExe()
        {
            // Starts the client with no arguments. This copy does not log in automatically and is
            // tied to no row until it reports.
            new Process
            {
                StartInfo =
                    {
                        FileName=exeFile
                    }
            ,
            }
            .Start();
        }

        private void RunMainExe(account account)
        {
            // The bind argument defaults to the toolbar choice: 0 for 多开绑定, 1 for 单开绑定.
            string bind = tbBind.SelectedIndex.ToString();
            // A per-account bind overrides the default: text containing 单开 gives 1, any other
            // non-empty text gives 0.
            if (account.bind != "")
            {
                if (account.bind.Contains("单开"))
                {
                    bind = "1";
                }
                else
                {
                    bind = "0";
                }
            }
            // The command line is savefn, hide flag and bind, separated by spaces. For example,
            // abc_1.stc 1 0 is passed when auto-minimize is checked and the account uses 多开绑定.
            new Process
            {
                StartInfo =
                    {
                        FileName=exeFile,
                        Arguments=account.savefn + " " +(MenuItem_HideWin.Checked ? "1":"0") + " " + bind
                    }
            ,
            }
            .Start();
        }

        //账号存档目录
        private string AccPath()
        {
            // Account folder beside the executable, created on first use so the refresh scan and
            // the memo and bind writes find it.
            string d = Application.StartupPath + "\\account";
            if (!Directory.Exists(d)) Directory.CreateDirectory(d);
            return d;
        }

        //刷新
        private void tbRefresh_Click(object sender, System.EventArgs e)
        {
            // Disables the toolbar until the rebuild finishes, which also marks the form busy for
            // the menu wrappers.
            toolBar.Enabled = false;
            //保存是否勾选状态
            ListViewItem it;
            account acc;
            List<account> chekedAccount = new List<account>();
            // Snapshots each row's account and check state in the current order; that order
            // decides where known accounts go after the rebuild.
            foreach (var item in lvAccount.Items)
            {
                it = ((ListViewItem)item);
                acc = ((account)it.Tag);
                acc.check = it.Checked;
                chekedAccount.Add(acc);
            }
            List<account> rList = new List<account>();
            DirectoryInfo di = new DirectoryInfo(AccPath());
            // Each *.stc file in the account folder is one account.
            foreach (FileInfo fi in di.GetFiles("*.stc"))
            {
                string fn = fi.Name;
                // Drops the 4-character extension and takes the text before the last underscore as
                // the player name: Hero_s12.stc gives Hero_s12, then Hero. Files with no
                // underscore, or with one only at the start, are skipped.
                fn = fn.Substring(0, fn.Length - 4);
                int i = fn.LastIndexOf('_');
                if (i > 0)
                {
                    string s = new IniFile(AccPath() + "\\" + fi.Name).Read("login", "sname", "");
                    string o = new IniFile(AccPath() + "\\" + fi.Name).Read("login", "oname", "");
                    // The server label is sname alone when it already contains oname, which
                    // includes an empty oname; otherwise it is oname-sname.
                    if (!s.Contains(o))
                    {
                        s = o + "-" + new IniFile(AccPath() + "\\" + fi.Name).Read("login", "sname", "");
                    }
                    acc = new account()
                    {
                        savefn = fi.Name,
                        playerName = fn.Substring(0, i),
                        server = s
                    };
                    acc.serverCN = acc.server;
                    acc.memo = new IniFile(AccPath() + "\\" + fi.Name).Read("memo", "memo", "");
                    acc.bind = new IniFile(AccPath() + "\\" + fi.Name).Read("bind", "bind", "");
                    rList.Add(acc);
                }
            }
            // New accounts are ordered by server label with the default string comparer.
            rList.Sort((a1, a2) => Comparer<string>.Default.Compare(a1.serverCN, a2.serverCN));
            lvAccount.Items.Clear();
            // Known accounts come first, in their previous order and with their previous check.
            // Each one is removed from rList once placed, and accounts whose file is gone drop
            // out.
            foreach (account ac in chekedAccount)
            {
                int idx = rList.FindIndex(a => (a.savefn == ac.savefn));
                if (idx >= 0)
                {
                    account nacc = rList[idx];
                    // Every row gets 16 cells, so DefWndProc can index sub-items 1 to 12 and the
                    // memo and bind handlers can index 14 and 15. Empty stats mean not running.
                    it = new ListViewItem(nacc.playerName);
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add("");
                    it.SubItems.Add(nacc.serverCN);
                    it.SubItems.Add(nacc.memo);
                    it.SubItems.Add(nacc.bind);
                    it.Tag = nacc;
                    it.Checked = ac.check;
                    lvAccount.Items.Add(it);
                    rList.RemoveAt(idx);
                    // DoEvents keeps the window responsive, and it also lets queued reports be
                    // handled in the middle of the rebuild.
                    Application.DoEvents();
                }
            }
            // Accounts not listed before are appended after the known ones, in server order and
            // unchecked.
            foreach (account ac in rList)
            {
                it = new ListViewItem(ac.playerName);
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add("");
                it.SubItems.Add(ac.serverCN);
                it.SubItems.Add(ac.memo);
                it.SubItems.Add(ac.bind);
                it.Tag = ac;
                lvAccount.Items.Add(it);
                Application.DoEvents();
            }
            // runList is emptied here and rebuilt only from the reports that follow.
            runList.Clear();
            List<FindWindows.WindowInfo> l = FindWindows.GetAllDesktopWindows();
            foreach (var w in l)
            {
                nint h = w.hWnd;
                if (h != 0)
                {
                    // The report request is posted to every window that
                    // FindWindows.GetAllDesktopWindows returns, not just to clients. Running
                    // clients answer with WM_COPYDATA, which fills in their status, stats and
                    // handle.
                    SendCmd("report", h);
                    Application.DoEvents();
                }
            }
            count();
            updateMenu();
            toolBar.Enabled = true;
        }

        //统计
        private void count()
        {
            // A row counts as running when its status text is non-empty, so 启动中, 异常 and 关闭中 rows
            // are counted too.
            int c = 0;
            foreach (ListViewItem it in lvAccount.Items)
            {
                if (it.SubItems[1].Text != "")
                {
                    c++;
                }
            }
            lbCount.Text = string.Format("运行中/总数： {0}/{1}", c, lvAccount.Items.Count);
        }

        //老板键
        private void MenuItem_BossKey_Click(object sender, System.EventArgs e)
        {
            // When the dialog closes with OK, OnHotkey is subscribed to hotkey if hotkey has been
            // set by then.
            if (fmHotKey.ShowDialog() == DialogResult.OK)
            {
                //点击注册时的回调函数
                if (hotkey != null)
                {
                    hotkey.OnHotkey += new HotkeyEventHandler(this.OnHotkey);
                }
            }
        }

        //老板键响应：切换显示/隐藏
        public void OnHotkey(int HotkeyID)
        {
            // The boss key toggles the tray icon and, unless the form is minimized, the form with
            // it, so both disappear and return together.
            if (HotkeyID == BossKey)
            {
                notifyIcon.Visible = !notifyIcon.Visible;
                if (WindowState != FormWindowState.Minimized)
                {
                    Visible = notifyIcon.Visible;
                }
            }
        }

        //全选 
        private void tbSelectAll_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem it in lvAccount.Items)
            {
                it.Checked = true;
            }
        }

        //反选
        private void tbSelectRev_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem it in lvAccount.Items)
            {
                it.Checked = !it.Checked;
            }
        }

        //批量登录
        private void tbBatchLogin_Click(object sender, System.EventArgs e)
        {
            // Launches checked rows one at a time; only rows with an empty status are started, and
            // running rows are passed over.
            toolBar.Enabled = false;
            if (lvAccount.CheckedItems.Count == 0)
            {
                MessageBox.Show("请先勾选需要登录的账号。", null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {                
                foreach (ListViewItem it in lvAccount.CheckedItems)
                {
                    if (it.SubItems[1].Text == "")
                    {
                        // Marks the row 启动中 at once, so double-click and the PaiZhi broadcast skip
                        // it while it starts.
                        it.SubItems[1].Text = "启动中";
                        Application.DoEvents();
                        account acc = (account)it.Tag;
                        // Records which save file the wait below is for; DefWndProc compares it
                        // with report field 0.
                        dangqian = acc.savefn;
                        RunMainExe(acc);
                        loginOK = false;
                        // Waits until DefWndProc sets loginOK for this account or 15 seconds pass,
                        // pumping messages every 10 ms so reports can arrive. The clock counts
                        // whole seconds.
                        long n = time();
                        while (!loginOK)
                        {
                            if (time() - n >= 15)
                            {
                                loginOK = true;
                            }
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(10);
                        }
                        // Stops the batch if the form was closed during the wait.
                        if (Util.exited)
                        {
                            break;
                        }
                    }
                }
            }
            // The toolbar is re-enabled on the warning path as well.
            toolBar.Enabled = true;
        }
        // 时间戳 秒数
        private long time()
        {
            // Returns seconds since the Unix epoch in UTC, rounded to a whole second by
            // Convert.ToInt64. Only differences between two calls are used.
            DateTime Jan1st1970 = new DateTime(1970, 1, 1);
            TimeSpan ts = DateTime.Now.ToUniversalTime() - Jan1st1970;
            return Convert.ToInt64(ts.TotalSeconds);
        }

        //批量关闭
        private void tbBatchClose_Click(object sender, System.EventArgs e)
        {
            // Posts exit to each checked row whose handle has been reported. Rows clear only when
            // the client answers with an exit report.
            toolBar.Enabled = false;
            if (lvAccount.CheckedItems.Count == 0)
            {
                MessageBox.Show("请先勾选需要关闭的账号。", null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                foreach (ListViewItem it in lvAccount.CheckedItems)
                {
                    account acc = (account)it.Tag;
                    if (acc.handle != 0)
                    {
                        SendCmd("exit", acc.handle);
                        Application.DoEvents();
                    }
                }
            }
            toolBar.Enabled = true;
        }

        //批量删除
        private void tbBatchDel_Click(object sender, System.EventArgs e)
        {
            toolBar.Enabled = false;
            // f becomes true when at least one row is checked; without it, and without the
            // confirmation, nothing is deleted.
            bool f = false;
            foreach (ListViewItem it in lvAccount.Items)
            {
                if (it.Checked)
                {
                    f = true;
                    break;
                }
            }
            if (!f)
            {
                MessageBox.Show("请先勾选需要删除的账号。", null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                if (DialogResult.OK == MessageBox.Show("你将删除勾选的账号的所有八爪设置。\r\n\r\n确认继续吗？", "删除账号", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                {
                    foreach (ListViewItem it in lvAccount.Items)
                    {
                        if (it.Checked)
                        {
                            try
                            {
                                // Deletes the save file first and removes the row only when the
                                // file existed. A failure for one row is swallowed and the loop
                                // goes on.
                                string fn = AccPath() + "\\" + ((account)it.Tag).savefn;
                                if (File.Exists(fn))
                                {
                                    File.Delete(fn);
                                    lvAccount.Items.Remove(it);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            toolBar.Enabled = true;
        }

        //新开一个八爪
        private void tbNew_Click(object sender, EventArgs e)
        {
            RunMainExe();
        }

        //工具栏获取焦点
        private void toolBar_MouseMove(object sender, MouseEventArgs e)
        {
            toolBar.Focus();
        }

        //刷新菜单
        private void MenuItem_Refresh_Click(object sender, EventArgs e)
        {
            // toolBar.Enabled serves as the busy flag. The action runs only when no
            // toolbar-disabling operation is in progress; otherwise the user is told to wait.
            if (toolBar.Enabled)
            {
                tbRefresh_Click(this, null);
            }
            else
            {
                MessageBox.Show("忙碌中，请稍候操作...");
            }
        }

        private void MenuItem_New_Click(object sender, EventArgs e)
        {
            tbNew_Click(this, null);
        }

        private void MenuItem_SelectAll_Click(object sender, EventArgs e)
        {
            tbSelectAll_Click(this, null);
        }

        private void MenuItem_SelectRev_Click(object sender, EventArgs e)
        {
            tbSelectRev_Click(this, null);
        }

        private void MenuItem_BatchLogin_Click(object sender, EventArgs e)
        {
            // Same busy check as refresh; a second batch login cannot start while one is waiting.
            if (toolBar.Enabled)
            {
                tbBatchLogin_Click(this, null);
            }
            else
            {
                MessageBox.Show("忙碌中，请稍候操作...");
            }
        }

        private void MenuItem_BatchClose_Click(object sender, EventArgs e)
        {
            if (toolBar.Enabled)
            {
                tbBatchClose_Click(this, null);
            }
            else
            {
                MessageBox.Show("忙碌中，请稍候操作...");
            }
        }

        private void MenuItem_BatchDel_Click(object sender, EventArgs e)
        {
            if (toolBar.Enabled)
            {
                tbBatchDel_Click(this, null);
            }
            else
            {
                MessageBox.Show("忙碌中，请稍候操作...");
            }
        }

        private void MenuItem_Save_Click(object sender, EventArgs e)
        {
            // Writes option.ini now instead of waiting for the form to close.
            save();
        }

        //退出
        private void MenuItem_Exit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        //自动最小化不显示
        private void MenuItem_HideWin_Click(object sender, System.EventArgs e)
        {
            // The item is not CheckOnClick, so this handler flips it. The value is read at each
            // launch and passed to the client as its hide flag.
            MenuItem_HideWin.Checked = !MenuItem_HideWin.Checked;
        }

        //靠边隐藏
        private void MenuItem_Hide_Click(object sender, System.EventArgs e)
        {
            MenuItem_Hide.Checked = !MenuItem_Hide.Checked;
            // Toggling also starts or stops the docking timer, and with it the PaiZhi broadcast.
            JudgeWinMouPosition.Enabled = MenuItem_Hide.Checked;
        }

        //显示/隐藏 窗体
        private void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            mnuNotifyShow_Click(this, null);
        }

        //显示助理
        private void mnuNotifyShow_Click(object sender, EventArgs e)
        {
            // pause keeps the docking timer from tucking the form away again until the cursor has
            // been over it.
            pause = true;
            // Returns the form to its last untucked position rather than the tucked one.
            Location = location;
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = FormWindowState.Normal;
            }
            Activate();
            // If the restored position is at or beyond the right or bottom edge of the working
            // area, that coordinate is reset to 0.
            int x = Screen.PrimaryScreen.WorkingArea.Width;
            int y = Screen.PrimaryScreen.WorkingArea.Height;
            if (!(Left < x))
            {
                Left = 0;
            }
            if (!(Top < y))
            {
                Top = 0;
            }
        }

        private void mnuNotifyExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        //清除托盘菜单中的账号项
        private void clearMenu()
        {
            // Walks backwards so a removal does not shift items still to be checked. Only account
            // items carry a Tag, so the fixed items stay.
            for (int i = popMnuNotify.Items.Count - 1; i >= 0; i--)
            {
                if (popMnuNotify.Items[i].Tag != null)
                {
                    popMnuNotify.Items.RemoveAt(i);
                }
            }
        }

        //更新托盘菜单中的运行账号
        private void updateMenu()
        {
            // The second separator is shown only when at least one account item is added.
            popMenu_Notify_SP2.Visible = false;
            clearMenu();
            foreach (account acc in runList)
            {
                if (!popMenu_Notify_SP2.Visible)
                {
                    popMenu_Notify_SP2.Visible = true;
                }
                ToolStripMenuItem mi = new ToolStripMenuItem(string.Format("{0}[{1}] {2}", acc.playerName, acc.serverCN, acc.status));
                mi.Tag = acc;
                mi.Click += new EventHandler(MenuItem_Account_Click);
                // Each item is inserted at index 3, just after the first separator, so the last
                // account in runList ends up on top. Labels read name[server] status.
                popMnuNotify.Items.Insert(3, mi);
            }
        }

        private void MenuItem_Account_Click(object sender, EventArgs e)
        {
            // The Tag holds a copy made when the menu was built, so the handle is the one known at
            // that time.
            account acc = (account)((ToolStripMenuItem)sender).Tag;
            if (acc.handle != 0)
            {
                SendCmd("show", acc.handle);
            }
        }

        //按 Delete 删除
        private void lvAccount_KeyUp(object sender, KeyEventArgs e)
        {
            // The Delete key goes through the same confirmation as the menu command.
            if (e.KeyCode == Keys.Delete)
            {
                menuItemDel_Click(this, null);
            }
        }

        //双击登录或切换显示
        private void lvAccount_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts only for a single selected row and the left button. A not-running row is
            // launched without the batch wait; any other row except 启动中 gets switchView when its
            // handle is known.
            if (lvAccount.SelectedItems.Count == 1 && e.Button == MouseButtons.Left)
            {
                account acc;
                string sta = lvAccount.SelectedItems[0].SubItems[1].Text;
                if (sta == "")
                {
                    lvAccount.SelectedItems[0].SubItems[1].Text = "启动中";
                    Application.DoEvents();
                    acc = (account)lvAccount.SelectedItems[0].Tag;
                    RunMainExe(acc);
                }
                else if (sta != "启动中")
                {
                    acc = (account)lvAccount.SelectedItems[0].Tag;
                    if (acc.handle != 0)
                    {
                        SendCmd("switchView", acc.handle);
                    }
                }
            }
        }

        //右键菜单
        private void lvAccount_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && lvAccount.SelectedItems.Count > 0)
            {
                // The row context menu opens only when something is selected, which the per-row
                // handlers rely on.
                menuPop.Show((ListView)sender, e.X, e.Y);
            }
        }

        //登录(切换显示/隐藏)
        private void menuItemLogin_Click(object sender, EventArgs e)
        {
            toolBar.Enabled = false;
            // Selected rows are handled in index order: an empty status launches the row, and any
            // other status sends switchView.
            foreach (ListViewItem it in lvAccount.SelectedItems)
            {
                account acc;
                string sta = it.SubItems[1].Text;
                if (sta == "")
                {
                    it.SubItems[1].Text = "启动中";
                    acc = (account)it.Tag;
                    RunMainExe(acc);
                    Util.delay(10);
                }
                else
                {
                    if (sta == "启动中")
                    {
                        // A row still at 启动中 ends the whole loop, so selected rows after it are
                        // left untouched.
                        break;
                    }
                    acc = (account)it.Tag;
                    if (acc.handle != 0)
                    {
                        SendCmd("switchView", acc.handle);
                    }
                }
            }
            toolBar.Enabled = true;
        }

        //关闭
        private void menuItemClose_Click(object sender, EventArgs e)
        {
            toolBar.Enabled = false;
            // Only rows with a reported handle get exit; their rows clear when the client reports
            // back.
            foreach (ListViewItem it in lvAccount.SelectedItems)
            {
                account acc = (account)it.Tag;
                if (acc.handle != 0)
                {
                    SendCmd("exit", acc.handle);
                }
            }
            toolBar.Enabled = true;
        }

        //复制角色名
        private void menuItemCopyName_Click(object sender, EventArgs e)
        {
            // SubItems[0] holds the player name. The menu opens only with a selection, so index 0
            // exists.
            ListViewItem it = lvAccount.SelectedItems[0];
            Clipboard.SetText(it.SubItems[0].Text);
        }

        //上移到顶部
        private void menuItemTop_Click(object sender, EventArgs e)
        {
            // Moves the i-th selected row to position i, keeping the selection's order: rows 3 and
            // 5 become rows 0 and 1. If the first selected row is already at 0, the method
            // returns.
            for (int i = 0; i < lvAccount.SelectedItems.Count; i++)
            {
                if (lvAccount.SelectedItems[i].Index == 0)
                {
                    return;
                }
                ListViewItem it = lvAccount.SelectedItems[i];
                lvAccount.Items.Remove(it);
                lvAccount.Items.Insert(i, it);
            }
        }

        //上移
        private void menuItemUp_Click(object sender, EventArgs e)
        {
            // Working top-down, each selected row moves up one place. If the first selected row is
            // already at the top, nothing moves, so a block of rows keeps its shape.
            for (int i = 0; i < lvAccount.SelectedItems.Count; i++)
            {
                if (lvAccount.SelectedItems[i].Index == 0)
                {
                    return;
                }
                ListViewItem it = lvAccount.SelectedItems[i];
                int idx = it.Index;
                lvAccount.Items.Remove(it);
                lvAccount.Items.Insert(idx - 1, it);
            }
        }

        //下移
        private void menuItemDown_Click(object sender, EventArgs e)
        {
            // Works from the last selected row upward, so adjacent selected rows move down
            // together. If the last selected row is already at the end, nothing moves.
            for (int i = lvAccount.SelectedItems.Count; i > 0; i--)
            {
                if (lvAccount.SelectedItems[i - 1].Index == lvAccount.Items.Count - 1)
                {
                    return;
                }
                ListViewItem it = lvAccount.SelectedItems[i - 1];
                int idx = it.Index;
                lvAccount.Items.Remove(it);
                lvAccount.Items.Insert(idx + 1, it);
            }
        }

        //下移到底部
        private void menuItemBottom_Click(object sender, EventArgs e)
        {
            // Does nothing when the last selected row is already last. Otherwise each selected row
            // is removed and appended in turn, so their relative order is kept at the end.
            if (lvAccount.SelectedItems[lvAccount.SelectedItems.Count - 1].Index != lvAccount.Items.Count - 1)
            {
                foreach (ListViewItem it in lvAccount.SelectedItems)
                {
                    lvAccount.Items.Remove(it);
                    lvAccount.Items.Add(it);
                }
            }
        }

        //添加备注
        private void menuItemAddMemo_Click(object sender, EventArgs e)
        {
            // Memo edits use SubItems[14] and the memo entry in the account's own save file. The
            // Tag's memo is not updated; a refresh reads the file again.
            ListViewItem it = lvAccount.SelectedItems[0];
            fmMemo fm = new fmMemo(it.Text, it.SubItems[14].Text);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                it.SubItems[14].Text = fm.memo;
                new IniFile(AccPath() + "\\" + ((account)it.Tag).savefn).Write("memo", "memo", fm.memo);
            }
        }

        //删除备注
        private void menuItemDelMemo_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem it in lvAccount.SelectedItems)
            {
                it.SubItems[14].Text = "";
                // Writes a null key and value to the memo section of each selected account's save
                // file.
                new IniFile(AccPath() + "\\" + ((account)it.Tag).savefn).Write("memo", null, null);
            }
        }

        //删除
        private void menuItemDel_Click(object sender, EventArgs e)
        {
            // Removes each selected account's save file, then its row; if the file is missing, the
            // row stays.
            if (DialogResult.OK == MessageBox.Show("你将删除选择的账号的所有八爪设置。\r\n\r\n确认继续吗？", "删除账号", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
            {
                toolBar.Enabled = false;
                foreach (ListViewItem it in lvAccount.SelectedItems)
                {
                    try
                    {
                        string fn = ((account)it.Tag).savefn;
                        if (File.Exists(AccPath() + "\\" + fn))
                        {
                            File.Delete(AccPath() + "\\" + fn);
                            lvAccount.Items.Remove(it);
                        }
                    }
                    catch { }
                }
                toolBar.Enabled = true;
            }
        }

        //最小化时记录位置
        protected override void WndProc(ref Message m)
        {
            // Any message whose WParam equals SC_MINIMIZE records the position, so it is captured
            // before the window minimizes and the tray show command restores it.
            if (m.WParam.ToInt64() == SC_MINIMIZE)
            {
                location = Location;
            }
            base.WndProc(ref m);
        }

        private ToolStripMenuItem MenuItem_SelectAll;
        private ToolStripMenuItem MenuItem_SelectRev;
        private ToolStripMenuItem MenuItem_BatchLogin;

        /// <summary>
        /// Status goes right after the name column. Showing a column uses its width, here 60;
        /// hiding sets width 0 and moves the column to display position 0.
        /// </summary>
        private void MenuItem_ColStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColStatus.Checked)
            {
                colStatus.Width = 60;
                colStatus.DisplayIndex = colName.DisplayIndex;
            }
            else
            {
                colStatus.Width = 0;
                colStatus.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        /// <summary>
        /// Each column handler places its column at the name column's display position plus one for
        /// every checked column before it, in the fixed order status, act, level, VIP, ShengWang,
        /// diamond, gift, gold, AP, ability, bag, CangKu, server, memo.
        /// </summary>
        private void MenuItem_ColAct_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColAct.Checked)
            {
                colAct.Width = 65;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                colAct.DisplayIndex = idx;
            }
            else
            {
                colAct.Width = 0;
                colAct.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColLv_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColLv.Checked)
            {
                // Level goes after status and act when those are checked: with the name at 0 and
                // both checked, its position is 2.
                colLv.Width = 80;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                colLv.DisplayIndex = idx;
            }
            else
            {
                colLv.Width = 0;
                colLv.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColVIP_CheckedChanged(object sender, EventArgs e)
        {
            // Handler for the VIP column; it follows the same placement rule after status, act and
            // level.
            if (MenuItem_ColVIP.Checked)
            {
                colVip.Width = 60;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                colVip.DisplayIndex = idx;
            }
            else
            {
                colVip.Width = 0;
                colVip.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColShengWang_CheckedChanged(object sender, EventArgs e)
        {
            // Places the ShengWang column after status, act, level and VIP.
            if (MenuItem_ColShengWang.Checked)
            {
                colShengWang.Width = 60;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                colShengWang.DisplayIndex = idx;
            }
            else
            {
                colShengWang.Width = 0;
                colShengWang.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColDiamond_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColDiamond.Checked)
            {
                colDiamond.Width = 60;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                colDiamond.DisplayIndex = idx;
            }
            else
            {
                colDiamond.Width = 0;
                colDiamond.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColGift_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColGift.Checked)
            {
                colGift.Width = 60;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                colGift.DisplayIndex = idx;
            }
            else
            {
                colGift.Width = 0;
                colGift.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColGold_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColGold.Checked)
            {
                colGold.Width = 80;
                // With the name at 0, and status, act, level, ShengWang, diamond and gift checked
                // but VIP not, gold goes to 0 + 6 = 6.
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                // Gift counts whenever it is checked, even though its menu item is not visible.
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                colGold.DisplayIndex = idx;
            }
            else
            {
                colGold.Width = 0;
                colGold.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColAP_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColAP.Checked)
            {
                colAP.Width = 50;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGold.Checked)
                {
                    idx++;
                }
                colAP.DisplayIndex = idx;
            }
            else
            {
                colAP.Width = 0;
                colAP.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColAbility_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColAbility.Checked)
            {
                colAbility.Width = 80;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGold.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAP.Checked)
                {
                    idx++;
                }
                colAbility.DisplayIndex = idx;
            }
            else
            {
                colAbility.Width = 0;
                colAbility.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColBag_CheckedChanged(object sender, EventArgs e)
        {
            // Bag goes after everything up to ability; its menu item is also not visible, but its
            // checked state still shifts CangKu, server and memo.
            if (MenuItem_ColBag.Checked)
            {
                colBag.Width = 60;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGold.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAbility.Checked)
                {
                    idx++;
                }
                colBag.DisplayIndex = idx;
            }
            else
            {
                colBag.Width = 0;
                colBag.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColCangKu_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColCangKu.Checked)
            {
                colCangKu.Width = 60;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGold.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAbility.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColBag.Checked)
                {
                    idx++;
                }
                colCangKu.DisplayIndex = idx;
            }
            else
            {
                colCangKu.Width = 0;
                colCangKu.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColServer_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColServer.Checked)
            {
                // Server uses width 120 and goes after every stat column that is checked.
                colSever.Width = 120;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGold.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAbility.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColBag.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColCangKu.Checked)
                {
                    idx++;
                }
                colSever.DisplayIndex = idx;
            }
            else
            {
                colSever.Width = 0;
                colSever.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void MenuItem_ColMemo_CheckedChanged(object sender, EventArgs e)
        {
            if (MenuItem_ColMemo.Checked)
            {
                // Memo uses width 100 and comes last, after server when server is shown.
                colMemo.Width = 100;
                int idx = colName.DisplayIndex;
                if (MenuItem_ColStatus.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAct.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColLv.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColVIP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColShengWang.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColDiamond.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGift.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColGold.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAP.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColAbility.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColBag.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColCangKu.Checked)
                {
                    idx++;
                }
                if (MenuItem_ColServer.Checked)
                {
                    idx++;
                }
                colMemo.DisplayIndex = idx;
            }
            else
            {
                colMemo.Width = 0;
                colMemo.DisplayIndex = 0;
            }
            lvAccount.Refresh();
        }

        private void mnuNotifyShow2_Click(object sender, EventArgs e)
        {
            // Fallback for a form that cannot be brought back: it is moved to 0,0, shown and
            // restored to normal state regardless of the saved position.
            pause = true;
            Location = new System.Drawing.Point(0, 0);
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
            int x = Screen.PrimaryScreen.WorkingArea.Width;
            int y = Screen.PrimaryScreen.WorkingArea.Height;
            if (!(Left < x))
            {
                Left = 0;
            }
            if (!(Top < y))
            {
                Top = 0;
            }
        }

        private void menuItemBind1_Click(object sender, EventArgs e)
        {
            // Works on the first selected row only. It shows the text in SubItems[15], writes the
            // changed struct copy back to the Tag so RunMainExe sees it, and stores it in the bind
            // entry of the save file for the next refresh.
            ListViewItem it = lvAccount.SelectedItems[0];
            it.SubItems[15].Text = "单开绑定";
            account acc = (account)it.Tag;
            acc.bind = "单开绑定";
            lvAccount.SelectedItems[0].Tag = acc;
            new IniFile(AccPath() + "\\" + acc.savefn).Write("bind", "bind", "单开绑定");
        }

        private void menuItemBind2_Click(object sender, EventArgs e)
        {
            // Same steps as the single-open item, with 多开绑定, which RunMainExe turns into bind 0.
            ListViewItem it = lvAccount.SelectedItems[0];
            it.SubItems[15].Text = "多开绑定";
            account acc = (account)it.Tag;
            acc.bind = "多开绑定";
            lvAccount.SelectedItems[0].Tag = acc;
            new IniFile(AccPath() + "\\" + acc.savefn).Write("bind", "bind", "多开绑定");
        }

        private void menuItemBind0_Click(object sender, EventArgs e)
        {
            ListViewItem it = lvAccount.SelectedItems[0];
            // An empty bind makes RunMainExe fall back to the toolbar choice.
            it.SubItems[15].Text = "";
            account acc = (account)it.Tag;
            acc.bind = "";
            lvAccount.SelectedItems[0].Tag = acc;
            new IniFile(AccPath() + "\\" + acc.savefn).Write("bind", "bind", "");
        }

        private void MenuItem_Config_Click(object sender, EventArgs e)
        {
            // Shows the config dialog; the result is not acted on here.
            if (conf.ShowDialog() == DialogResult.OK)
            {

            }
        }
        /// <summary>
        /// Public static request flag that the docking timer reads and clears. Setting it asks for
        /// one broadcast to the accounts named in PaiZhiList.
        /// </summary>
        public static bool PaiZhi = false;
        /// <summary>
        /// Save file names to broadcast to; each is compared with every row's savefn.
        /// </summary>
        public static List<string> PaiZhiList = new List<string>();

    } //class
}
