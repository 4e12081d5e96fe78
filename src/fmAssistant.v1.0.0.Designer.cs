using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace assistant
{
	/// <summary>
	/// Form 的摘要说明。
	/// </summary>
	public partial class fmAssistant : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuStrip mainMenu;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_File;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_BatchLogin;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Save;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Exit;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Version;
		private System.Windows.Forms.ToolStrip toolBar;
		private System.Windows.Forms.ToolStripButton tbNew;
		private System.Windows.Forms.ToolStripButton tbBatchLogin;
		/// <summary>
		/// Columns: 0 name, 1 status, 2 to 12 helper stats, 13 server, 14 memo. DefWndProc and the
		/// memo handlers index subitems by these positions.
		/// </summary>
		private MyListView lvAccount;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colGold;
		private System.Windows.Forms.ColumnHeader colDiamond;
		private System.Windows.Forms.ColumnHeader colAP;
		private System.Windows.Forms.ColumnHeader colAbility;
		private System.Windows.Forms.ColumnHeader colLv;
		private System.Windows.Forms.StatusStrip SB;
		private System.Windows.Forms.ToolStripStatusLabel SBMessage;
		private System.Windows.Forms.ToolStripSeparator tbSP1;
		private System.Windows.Forms.ToolStripButton tbSelectAll;
		private System.Windows.Forms.ToolStripButton tbSelectRev;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_SelectAll;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_SelectRev;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		/// <summary>
		/// Per-account items are inserted at index 2, between the two separators, and removed by
		/// their non-null Tag.
		/// </summary>
		private System.Windows.Forms.ContextMenuStrip popMnuNotify;
		private System.Windows.Forms.ToolStripMenuItem mnuNotifyShow;
		private System.Windows.Forms.ToolStripMenuItem mnuNotifyExit;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Set;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Hide;
		private System.Windows.Forms.ColumnHeader colGift;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ColumnHeader colSever;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColServer;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColStatus;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColAct;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColLv;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColGold;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColDiamond;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColGift;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColAP;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColAbility;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.ColumnHeader colAct;
		/// <summary>
		/// The 200 ms docking poll. Load enables it only when edge hiding is on.
		/// </summary>
		private System.Windows.Forms.Timer JudgeWinMouPosition;
		private System.Windows.Forms.ContextMenuStrip menuPop;
		private System.Windows.Forms.ToolStripMenuItem menuItemLogin;
		private System.Windows.Forms.ToolStripMenuItem menuItemClose;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_BatchClose;
		private System.Windows.Forms.ToolStripSeparator MenuItem_SP2;
		private System.Windows.Forms.ToolStripSeparator menuItemSP;
		private System.Windows.Forms.ToolStripMenuItem menuItemTop;
		private System.Windows.Forms.ToolStripMenuItem menuItemUp;
		private System.Windows.Forms.ToolStripMenuItem menuItemDown;
		private System.Windows.Forms.ToolStripMenuItem menuItemBottom;
		private System.Windows.Forms.ToolStripButton tbBatchClose;
		private System.Windows.Forms.ToolStripMenuItem menuItemDel;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_BatchDel;
		private System.Windows.Forms.ToolStripButton tbBatchDel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripSeparator MenuItem_SP1;
		private System.Windows.Forms.ToolStripSeparator menuItemSP1;
		private System.Windows.Forms.ToolStripMenuItem menuItemCopyName;
		private System.Windows.Forms.ToolStripMenuItem menuItemAddMemo;
		private System.Windows.Forms.ToolStripMenuItem menuItemDelMemo;
		private System.Windows.Forms.ColumnHeader colMemo;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_New;
		private System.Windows.Forms.ToolStripStatusLabel lbCount;
		/// <summary>
		/// Index 0 is 多开绑定 and 1 单开绑定. The index is passed to each helper as its third argument and
		/// saved under "bind".
		/// </summary>
		private System.Windows.Forms.ToolStripComboBox tbBind;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColMemo;
		private System.Windows.Forms.ToolStripButton tbRefresh;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Refresh;
		private System.Windows.Forms.ToolStripSeparator MenuItem_SP3;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ShowCol;
		private System.Windows.Forms.ToolStripSeparator menuItemSP2;
		private System.Windows.Forms.ToolStripSeparator popMenu_Notify_SP1;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_HideWin;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_BossKey;
		private System.Windows.Forms.ToolStripSeparator MenuItem_SP4;
		/// <summary>
		/// 600000 ms is ten minutes. Load enables it.
		/// </summary>
		private System.Windows.Forms.Timer timerMemory;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_Memory;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Column menu items are set Checked before their CheckedChanged handlers are attached, so
		/// no layout handler runs here. They fire only when load() changes a value.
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
            this.MenuItem_Memory});
			this.mainMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.mainMenu.Location = new System.Drawing.Point(0, 0);
			this.mainMenu.Name = "mainMenu";
			this.mainMenu.Size = new System.Drawing.Size(970, 25);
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
			this.MenuItem_File.Size = new System.Drawing.Size(44, 21);
			this.MenuItem_File.Text = "操作";
			// 
			// MenuItem_Refresh
			// 
			this.MenuItem_Refresh.Name = "MenuItem_Refresh";
			this.MenuItem_Refresh.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_Refresh.Text = "刷新所有帐号";
			this.MenuItem_Refresh.Click += new System.EventHandler(this.MenuItem_Refresh_Click);
			// 
			// MenuItem_New
			// 
			this.MenuItem_New.Name = "MenuItem_New";
			this.MenuItem_New.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_New.Text = "新开一个不进行自动登录的八爪";
			this.MenuItem_New.Click += new System.EventHandler(this.MenuItem_New_Click);
			// 
			// MenuItem_SP1
			// 
			this.MenuItem_SP1.Name = "MenuItem_SP1";
			this.MenuItem_SP1.Size = new System.Drawing.Size(241, 6);
			// 
			// MenuItem_SelectAll
			// 
			this.MenuItem_SelectAll.Name = "MenuItem_SelectAll";
			this.MenuItem_SelectAll.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_SelectAll.Text = "全选";
			this.MenuItem_SelectAll.Click += new System.EventHandler(this.MenuItem_SelectAll_Click);
			// 
			// MenuItem_SelectRev
			// 
			this.MenuItem_SelectRev.Name = "MenuItem_SelectRev";
			this.MenuItem_SelectRev.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_SelectRev.Text = "反选";
			this.MenuItem_SelectRev.Click += new System.EventHandler(this.MenuItem_SelectRev_Click);
			// 
			// MenuItem_BatchLogin
			// 
			this.MenuItem_BatchLogin.Name = "MenuItem_BatchLogin";
			this.MenuItem_BatchLogin.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_BatchLogin.Text = "批量登录勾选的帐号";
			this.MenuItem_BatchLogin.Click += new System.EventHandler(this.MenuItem_BatchLogin_Click);
			// 
			// MenuItem_BatchClose
			// 
			this.MenuItem_BatchClose.Name = "MenuItem_BatchClose";
			this.MenuItem_BatchClose.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_BatchClose.Text = "批量关闭勾选的帐号";
			this.MenuItem_BatchClose.Click += new System.EventHandler(this.MenuItem_BatchClose_Click);
			// 
			// MenuItem_BatchDel
			// 
			this.MenuItem_BatchDel.Name = "MenuItem_BatchDel";
			this.MenuItem_BatchDel.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_BatchDel.Text = "批量删除勾选的帐号";
			this.MenuItem_BatchDel.Click += new System.EventHandler(this.MenuItem_BatchDel_Click);
			// 
			// MenuItem_SP2
			// 
			this.MenuItem_SP2.Name = "MenuItem_SP2";
			this.MenuItem_SP2.Size = new System.Drawing.Size(241, 6);
			// 
			// MenuItem_Save
			// 
			this.MenuItem_Save.Name = "MenuItem_Save";
			this.MenuItem_Save.Size = new System.Drawing.Size(244, 22);
			this.MenuItem_Save.Text = "立即保存设置";
			this.MenuItem_Save.Click += new System.EventHandler(this.MenuItem_Save_Click);
			// 
			// MenuItem_Exit
			// 
			this.MenuItem_Exit.Name = "MenuItem_Exit";
			this.MenuItem_Exit.Size = new System.Drawing.Size(244, 22);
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
			this.MenuItem_Set.Size = new System.Drawing.Size(44, 21);
			this.MenuItem_Set.Text = "设置";
			// 
			// MenuItem_HideWin
			// 
			this.MenuItem_HideWin.Checked = true;
			this.MenuItem_HideWin.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_HideWin.Name = "MenuItem_HideWin";
			this.MenuItem_HideWin.Size = new System.Drawing.Size(220, 22);
			this.MenuItem_HideWin.Text = "自动最小化挂机成功的窗口";
			this.MenuItem_HideWin.Click += new System.EventHandler(this.MenuItem_HideWin_Click);
			// 
			// MenuItem_Hide
			// 
			this.MenuItem_Hide.Checked = true;
			this.MenuItem_Hide.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_Hide.Name = "MenuItem_Hide";
			this.MenuItem_Hide.Size = new System.Drawing.Size(220, 22);
			this.MenuItem_Hide.Text = "停靠在桌面边缘时隐藏";
			this.MenuItem_Hide.Click += new System.EventHandler(this.MenuItem_Hide_Click);
			// 
			// MenuItem_SP3
			// 
			this.MenuItem_SP3.Name = "MenuItem_SP3";
			this.MenuItem_SP3.Size = new System.Drawing.Size(217, 6);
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
			this.MenuItem_ShowCol.Size = new System.Drawing.Size(220, 22);
			this.MenuItem_ShowCol.Text = "显示列";
			// 
			// MenuItem_ColStatus
			// 
			this.MenuItem_ColStatus.Checked = true;
			this.MenuItem_ColStatus.CheckOnClick = true;
			this.MenuItem_ColStatus.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColStatus.Name = "MenuItem_ColStatus";
			this.MenuItem_ColStatus.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColStatus.Text = "状态";
			this.MenuItem_ColStatus.CheckedChanged += new System.EventHandler(this.MenuItem_ColStatus_CheckedChanged);
			// 
			// MenuItem_ColAct
			// 
			this.MenuItem_ColAct.Checked = true;
			this.MenuItem_ColAct.CheckOnClick = true;
			this.MenuItem_ColAct.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColAct.Name = "MenuItem_ColAct";
			this.MenuItem_ColAct.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColAct.Text = "每日积分";
			this.MenuItem_ColAct.CheckedChanged += new System.EventHandler(this.MenuItem_ColAct_CheckedChanged);
			// 
			// MenuItem_ColLv
			// 
			this.MenuItem_ColLv.Checked = true;
			this.MenuItem_ColLv.CheckOnClick = true;
			this.MenuItem_ColLv.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColLv.Name = "MenuItem_ColLv";
			this.MenuItem_ColLv.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColLv.Text = "等级";
			this.MenuItem_ColLv.CheckedChanged += new System.EventHandler(this.MenuItem_ColLv_CheckedChanged);
			// 
			// MenuItem_ColVIP
			// 
			this.MenuItem_ColVIP.Checked = true;
			this.MenuItem_ColVIP.CheckOnClick = true;
			this.MenuItem_ColVIP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColVIP.Name = "MenuItem_ColVIP";
			this.MenuItem_ColVIP.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColVIP.Text = "VIP";
			this.MenuItem_ColVIP.CheckedChanged += new System.EventHandler(this.MenuItem_ColVIP_CheckedChanged);
			// 
			// MenuItem_ColShengWang
			// 
			this.MenuItem_ColShengWang.Checked = true;
			this.MenuItem_ColShengWang.CheckOnClick = true;
			this.MenuItem_ColShengWang.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColShengWang.Name = "MenuItem_ColShengWang";
			this.MenuItem_ColShengWang.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColShengWang.Text = "体力";
			this.MenuItem_ColShengWang.CheckedChanged += new System.EventHandler(this.MenuItem_ColShengWang_CheckedChanged);
			// 
			// MenuItem_ColDiamond
			// 
			this.MenuItem_ColDiamond.Checked = true;
			this.MenuItem_ColDiamond.CheckOnClick = true;
			this.MenuItem_ColDiamond.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColDiamond.Name = "MenuItem_ColDiamond";
			this.MenuItem_ColDiamond.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColDiamond.Text = "钻石";
			this.MenuItem_ColDiamond.CheckedChanged += new System.EventHandler(this.MenuItem_ColDiamond_CheckedChanged);
			// 
			// MenuItem_ColGift
			// 
			this.MenuItem_ColGift.Checked = true;
			this.MenuItem_ColGift.CheckOnClick = true;
			this.MenuItem_ColGift.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColGift.Name = "MenuItem_ColGift";
			this.MenuItem_ColGift.Size = new System.Drawing.Size(124, 22);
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
			this.MenuItem_ColGold.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColGold.Text = "金币";
			this.MenuItem_ColGold.CheckedChanged += new System.EventHandler(this.MenuItem_ColGold_CheckedChanged);
			// 
			// MenuItem_ColAP
			// 
			this.MenuItem_ColAP.Checked = true;
			this.MenuItem_ColAP.CheckOnClick = true;
			this.MenuItem_ColAP.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColAP.Name = "MenuItem_ColAP";
			this.MenuItem_ColAP.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColAP.Text = "精力";
			this.MenuItem_ColAP.CheckedChanged += new System.EventHandler(this.MenuItem_ColAP_CheckedChanged);
			// 
			// MenuItem_ColAbility
			// 
			this.MenuItem_ColAbility.Checked = true;
			this.MenuItem_ColAbility.CheckOnClick = true;
			this.MenuItem_ColAbility.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColAbility.Name = "MenuItem_ColAbility";
			this.MenuItem_ColAbility.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColAbility.Text = "总战力";
			this.MenuItem_ColAbility.CheckedChanged += new System.EventHandler(this.MenuItem_ColAbility_CheckedChanged);
			// 
			// MenuItem_ColBag
			// 
			this.MenuItem_ColBag.Checked = true;
			this.MenuItem_ColBag.CheckOnClick = true;
			this.MenuItem_ColBag.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColBag.Name = "MenuItem_ColBag";
			this.MenuItem_ColBag.Size = new System.Drawing.Size(124, 22);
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
			this.MenuItem_ColCangKu.Size = new System.Drawing.Size(124, 22);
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
			this.MenuItem_ColServer.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColServer.Text = "服务器";
			this.MenuItem_ColServer.CheckedChanged += new System.EventHandler(this.MenuItem_ColServer_CheckedChanged);
			// 
			// MenuItem_ColMemo
			// 
			this.MenuItem_ColMemo.Checked = true;
			this.MenuItem_ColMemo.CheckOnClick = true;
			this.MenuItem_ColMemo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.MenuItem_ColMemo.Name = "MenuItem_ColMemo";
			this.MenuItem_ColMemo.Size = new System.Drawing.Size(124, 22);
			this.MenuItem_ColMemo.Text = "备注";
			this.MenuItem_ColMemo.CheckedChanged += new System.EventHandler(this.MenuItem_ColMemo_CheckedChanged);
			// 
			// MenuItem_SP4
			// 
			this.MenuItem_SP4.Name = "MenuItem_SP4";
			this.MenuItem_SP4.Size = new System.Drawing.Size(217, 6);
			// 
			// MenuItem_BossKey
			// 
			this.MenuItem_BossKey.Name = "MenuItem_BossKey";
			this.MenuItem_BossKey.Size = new System.Drawing.Size(220, 22);
			this.MenuItem_BossKey.Text = "老板键设置";
			this.MenuItem_BossKey.Click += new System.EventHandler(this.MenuItem_BossKey_Click);
			// 
			// MenuItem_Version
			// 
			this.MenuItem_Version.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.MenuItem_Version.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.MenuItem_Version.Name = "MenuItem_Version";
			this.MenuItem_Version.Size = new System.Drawing.Size(74, 21);
			this.MenuItem_Version.Text = "版本:1.0.0";
			// 
			// MenuItem_Memory
			// 
			this.MenuItem_Memory.Name = "MenuItem_Memory";
			this.MenuItem_Memory.Size = new System.Drawing.Size(68, 21);
			this.MenuItem_Memory.Text = "清理内存";
			this.MenuItem_Memory.Click += new System.EventHandler(this.MenuItem_Memory_Click);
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
			this.toolBar.Location = new System.Drawing.Point(0, 25);
			this.toolBar.Name = "toolBar";
			this.toolBar.Size = new System.Drawing.Size(970, 25);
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
            this.popMenu_Notify_SP1,
            this.popMenu_Notify_SP2,
            this.mnuNotifyExit});
			this.popMnuNotify.Name = "popMenu_Notify";
			this.popMnuNotify.Size = new System.Drawing.Size(152, 60);
			// 
			// mnuNotifyShow
			// 
			this.mnuNotifyShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mnuNotifyShow.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.mnuNotifyShow.Name = "mnuNotifyShow";
			this.mnuNotifyShow.Size = new System.Drawing.Size(151, 22);
			this.mnuNotifyShow.Text = "显示 多开助理";
			this.mnuNotifyShow.Click += new System.EventHandler(this.mnuNotifyShow_Click);
			// 
			// popMenu_Notify_SP1
			// 
			this.popMenu_Notify_SP1.Name = "popMenu_Notify_SP1";
			this.popMenu_Notify_SP1.Size = new System.Drawing.Size(148, 6);
			// 
			// popMenu_Notify_SP2
			// 
			this.popMenu_Notify_SP2.Name = "popMenu_Notify_SP2";
			this.popMenu_Notify_SP2.Size = new System.Drawing.Size(148, 6);
			// 
			// mnuNotifyExit
			// 
			this.mnuNotifyExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.mnuNotifyExit.Name = "mnuNotifyExit";
			this.mnuNotifyExit.Size = new System.Drawing.Size(151, 22);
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
            this.menuItemDel});
			this.menuPop.Name = "menuStar";
			this.menuPop.Size = new System.Drawing.Size(209, 242);
			// 
			// menuItemLogin
			// 
			this.menuItemLogin.Name = "menuItemLogin";
			this.menuItemLogin.Size = new System.Drawing.Size(208, 22);
			this.menuItemLogin.Text = "登录(切换显示/隐藏)";
			this.menuItemLogin.Click += new System.EventHandler(this.menuItemLogin_Click);
			// 
			// menuItemClose
			// 
			this.menuItemClose.Name = "menuItemClose";
			this.menuItemClose.Size = new System.Drawing.Size(208, 22);
			this.menuItemClose.Text = "关闭";
			this.menuItemClose.Click += new System.EventHandler(this.menuItemClose_Click);
			// 
			// menuItemCopyName
			// 
			this.menuItemCopyName.Name = "menuItemCopyName";
			this.menuItemCopyName.Size = new System.Drawing.Size(208, 22);
			this.menuItemCopyName.Text = "复制该角色名字到剪贴板";
			this.menuItemCopyName.Click += new System.EventHandler(this.menuItemCopyName_Click);
			// 
			// menuItemSP
			// 
			this.menuItemSP.Name = "menuItemSP";
			this.menuItemSP.Size = new System.Drawing.Size(205, 6);
			// 
			// menuItemTop
			// 
			this.menuItemTop.Name = "menuItemTop";
			this.menuItemTop.Size = new System.Drawing.Size(208, 22);
			this.menuItemTop.Text = "上移到顶部";
			this.menuItemTop.Click += new System.EventHandler(this.menuItemTop_Click);
			// 
			// menuItemUp
			// 
			this.menuItemUp.Name = "menuItemUp";
			this.menuItemUp.Size = new System.Drawing.Size(208, 22);
			this.menuItemUp.Text = "上移";
			this.menuItemUp.Click += new System.EventHandler(this.menuItemUp_Click);
			// 
			// menuItemDown
			// 
			this.menuItemDown.Name = "menuItemDown";
			this.menuItemDown.Size = new System.Drawing.Size(208, 22);
			this.menuItemDown.Text = "下移";
			this.menuItemDown.Click += new System.EventHandler(this.menuItemDown_Click);
			// 
			// menuItemBottom
			// 
			this.menuItemBottom.Name = "menuItemBottom";
			this.menuItemBottom.Size = new System.Drawing.Size(208, 22);
			this.menuItemBottom.Text = "下移到底部";
			this.menuItemBottom.Click += new System.EventHandler(this.menuItemBottom_Click);
			// 
			// menuItemSP1
			// 
			this.menuItemSP1.Name = "menuItemSP1";
			this.menuItemSP1.Size = new System.Drawing.Size(205, 6);
			// 
			// menuItemAddMemo
			// 
			this.menuItemAddMemo.Name = "menuItemAddMemo";
			this.menuItemAddMemo.Size = new System.Drawing.Size(208, 22);
			this.menuItemAddMemo.Text = "添加备注...";
			this.menuItemAddMemo.Click += new System.EventHandler(this.menuItemAddMemo_Click);
			// 
			// menuItemDelMemo
			// 
			this.menuItemDelMemo.Name = "menuItemDelMemo";
			this.menuItemDelMemo.Size = new System.Drawing.Size(208, 22);
			this.menuItemDelMemo.Text = "删除备注";
			this.menuItemDelMemo.Click += new System.EventHandler(this.menuItemDelMemo_Click);
			// 
			// menuItemSP2
			// 
			this.menuItemSP2.Name = "menuItemSP2";
			this.menuItemSP2.Size = new System.Drawing.Size(205, 6);
			// 
			// menuItemDel
			// 
			this.menuItemDel.Name = "menuItemDel";
			this.menuItemDel.Size = new System.Drawing.Size(208, 22);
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
			this.SB.Size = new System.Drawing.Size(970, 22);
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
			this.label1.Location = new System.Drawing.Point(0, 50);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(970, 18);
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
            this.colMemo});
			this.lvAccount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvAccount.FullRowSelect = true;
			this.lvAccount.GridLines = true;
			this.lvAccount.Location = new System.Drawing.Point(0, 68);
			this.lvAccount.Name = "lvAccount";
			this.lvAccount.Size = new System.Drawing.Size(970, 383);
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
			// colVip
			// 
			this.colVip.Text = "VIP";
			// 
			// colShengWang
			// 
			this.colShengWang.Text = "体力";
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
			// fmAssistant
			// 
			this.ClientSize = new System.Drawing.Size(970, 473);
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

		private System.Windows.Forms.ColumnHeader colVip;
		private System.Windows.Forms.ColumnHeader colShengWang;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColVIP;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColShengWang;
		private System.Windows.Forms.ColumnHeader colBag;
		private System.Windows.Forms.ColumnHeader colCangKu;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColBag;
		private System.Windows.Forms.ToolStripMenuItem MenuItem_ColCangKu;
		/// <summary>
		/// Separates account items from the exit item. updateMenu hides it when nothing is running.
		/// </summary>
		private System.Windows.Forms.ToolStripSeparator popMenu_Notify_SP2;
	}
}
