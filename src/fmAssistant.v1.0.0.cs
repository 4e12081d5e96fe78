using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

using System.Collections.Generic;
using System.Threading;

namespace assistant {
	/// <summary>
	/// fmAssistant 的摘要说明。
	/// </summary>
	public partial class fmAssistant : System.Windows.Forms.Form
	{
		private const int SC_MINIMIZE = 0xF020;
		private const int WM_COPYDATA = 0x004A;
		private const int WM_USER = 0x400A;
		private string exeFile = Application.StartupPath + @"\mm2game.exe";
		private Point location;
		/// <summary>
		/// Set true after load and when restored from the tray. While true, the docking timer will
		/// not collapse the window until the cursor has been over it once.
		/// </summary>
		private bool pause = false;
		private bool loginOK = false;
		private IntPtr CurrentHandle;

		public int BossKey;
		public Hotkey hotkey;
		private fmHotKey fmHotKey = new fmHotKey();
		/// <summary>
		/// Accounts that helpers have reported as running, in tray-menu order. Entries are struct
		/// copies, so Remove matches only an entry whose every field, including handle and status,
		/// equals the argument.
		/// </summary>
		private List<account> runList = new List<account>();
		/// <summary>
		/// Matches the Win32 COPYDATASTRUCT layout. lpData is marshalled as an ANSI string, so the
		/// helper must send null-terminated ANSI text.
		/// </summary>
		public  struct COPYDATASTRUCT
		{
			public IntPtr dwData;//can be used for any purpose
			public int cbData;//length, in bytes of data pointed to by the lpData member
			[MarshalAs(UnmanagedType.LPStr)]
				public string lpData;
		}
		/// <summary>
		/// Value type. A copy read from a ListViewItem Tag must be stored back into the Tag, or the
		/// change is lost.
		/// </summary>
		public struct account
		{
			public string savefn;
			public string playerName;
			public string server;
			public string serverCN;
			public Int64 handle;
			public string status;
			public bool check;
			public string memo;
		}
		public fmAssistant()
		{
			InitializeComponent();
			// Default binding index is 1, so the combo is valid even when option.ini is absent.
			this.tbBind.SelectedIndex = 1;
			this.fmHotKey.Owner = this;
			load();
			// Keeps the docking timer from collapsing the window before the user has pointed at
			// it.
			pause = true;
			if(!File.Exists(exeFile)){
				MessageBox.Show("女神联盟2八爪主程序丢失，请重新下载完整版本。");
				Environment.Exit(0);
			}
		}

		/// <summary>
		/// Writes the embedded "empty" resource into the system directory when the file's MD5
		/// differs from the expected hash, then starts it with "mm2game" as argument. Close
		/// releases the process handle without waiting for it to finish.
		/// </summary>
		private void cleanMemory()
		{
			string path = System.Environment.SystemDirectory + @"\empty.exe";
			if(Util.md5_hash(path).ToLower() != "523d5c39f9d8d2375c3df68251fa2249"){
				byte[] MyResource = global::assistant.Properties.Resources.empty;
				FileStream emptyFile = new FileStream(path,FileMode.Create,FileAccess.Write);
				emptyFile.Write(MyResource,0,MyResource.Length);
				emptyFile.Close();
			}
			Process p = new Process();
			// With UseShellExecute false, the name is resolved by CreateProcess, which searches
			// the system directory and appends ".exe". That is where the resource was written.
			p.StartInfo.FileName = "empty";
			p.StartInfo.Arguments = "mm2game";
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.RedirectStandardOutput = true;
			p.Start();
			p.Close();
		}

		/// <summary>
		/// A row counts as running whenever its status column is non-empty. This includes the local
		/// "启动中" set before any helper has replied.
		/// </summary>
		private void count()
		{
			int i = 0;
			foreach(ListViewItem lvi in this.lvAccount.Items){

				if(lvi.SubItems[1].Text != ""){
					i++;
				}
			}
			this.lbCount.Text = String.Format("运行中/总数： {0}/{1}",i,this.lvAccount.Items.Count);
		}

		/// <summary>
		/// 个Windows窗口进程收到WM_COPYDATA消息时会调用对应窗口类的WindowProc。
		/// </summary>
		/// <param name="m">消息</param>
		protected override void DefWndProc(ref Message m)
		{
			// Helpers report over WM_COPYDATA as 14 pipe-separated fields: save file name, state
			// keyword, helper window handle, then 11 stats for columns 2 to 12. Any exception,
			// such as a non-numeric handle, is swallowed and the message dropped.
			if (m.Msg == WM_COPYDATA)
			{
				try{
					COPYDATASTRUCT cd = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
					string[] r = cd.lpData.Split(new char[] { '|' });
					// Only exactly 14 fields are handled. A 14-field message that matches no row
					// falls through without reaching base.DefWndProc.
					if(r.Length == 14){
						for(int i=0;i<this.lvAccount.Items.Count; i++){
							account tmpacc = (account)this.lvAccount.Items[i].Tag;
							// Position of this account in runList, matched by player name and
							// server. If it is absent, -1 becomes 0, so the updated entry is
							// inserted at the front. Otherwise it goes back to its old place.
							int j = this.runList.FindIndex(delegate(account a)
							                               {
							                               	return (a.playerName == tmpacc.playerName)
							                               		&& (a.server == tmpacc.server);
							                               });
							if(j < 0){
								j = 0;
							}
							// Rows are matched by save file name only. Refresh stores savefn as a
							// bare file name, so this works without the directory.
							if(Path.GetFileName(tmpacc.savefn) == r[0]){
								// The handle is updated before branching, so every state,
								// including exit, leaves the latest handle in the Tag.
								tmpacc.handle = Convert.ToInt64(r[2]);
								// Clearing column 1 to "" makes count() and double-click treat the
								// row as stopped again.
								if(r[1] == "exit"){
									this.runList.Remove(tmpacc);
									tmpacc.status = "";
									this.lvAccount.Items[i].SubItems[1].Text = "";
									this.lvAccount.Items[i].SubItems[2].Text = "";
									this.lvAccount.Items[i].SubItems[3].Text = "";
									this.lvAccount.Items[i].SubItems[4].Text = "";
									this.lvAccount.Items[i].SubItems[5].Text = "";
									this.lvAccount.Items[i].SubItems[6].Text = "";
									this.lvAccount.Items[i].SubItems[7].Text = "";
									this.lvAccount.Items[i].SubItems[8].Text = "";
									this.lvAccount.Items[i].SubItems[9].Text = "";
									this.lvAccount.Items[i].SubItems[10].Text = "";
									this.lvAccount.Items[i].SubItems[11].Text = "";
									this.lvAccount.Items[i].SubItems[12].Text = "";
									this.lvAccount.Items[i].ForeColor = Color.Black;
									this.lvAccount.Items[i].BackColor = SystemColors.Window;
									this.toolBar.Enabled = true;
								}else if(r[1] == "down"){
									// Repeated "down" reports are ignored once the row already
									// shows 异常. The early return also skips the tray and count
									// refresh.
									if(tmpacc.status == "异常"){
										return;
									}
									this.lvAccount.Items[i].SubItems[1].Text = "异常";
									this.lvAccount.Items[i].SubItems[2].Text = "";
									this.lvAccount.Items[i].SubItems[3].Text = "";
									this.lvAccount.Items[i].SubItems[4].Text = "";
									this.lvAccount.Items[i].SubItems[5].Text = "";
									this.lvAccount.Items[i].SubItems[6].Text = "";
									this.lvAccount.Items[i].SubItems[7].Text = "";
									this.lvAccount.Items[i].SubItems[8].Text = "";
									this.lvAccount.Items[i].SubItems[9].Text = "";
									this.lvAccount.Items[i].SubItems[10].Text = "";
									this.lvAccount.Items[i].SubItems[11].Text = "";
									this.lvAccount.Items[i].SubItems[12].Text = "";
									this.lvAccount.Items[i].ForeColor = Color.White;
									this.lvAccount.Items[i].BackColor = Color.Red;
									this.runList.Remove(tmpacc);
									tmpacc.status = "异常";
									this.runList.Insert(j,tmpacc);
								}else if(r[1] == "zanting"){
									// Setting loginOK releases the wait loop in
									// tbBatchLogin_Click. Only "zanting" and "run" do this.
									this.loginOK = true;
									this.lvAccount.Items[i].SubItems[1].Text = "暂停中";
									this.lvAccount.Items[i].SubItems[2].Text = r[3];
									this.lvAccount.Items[i].SubItems[3].Text = r[4];
									this.lvAccount.Items[i].SubItems[4].Text = r[5];
									this.lvAccount.Items[i].SubItems[5].Text = r[6];
									this.lvAccount.Items[i].SubItems[6].Text = r[7];
									this.lvAccount.Items[i].SubItems[7].Text = r[8];
									// The tenth field gets a 万 suffix, so "35" shows as "35万".
									this.lvAccount.Items[i].SubItems[8].Text = r[9] + "万";
									this.lvAccount.Items[i].SubItems[9].Text = r[10];
									this.lvAccount.Items[i].SubItems[10].Text = r[11];
									this.lvAccount.Items[i].SubItems[11].Text = r[12];
									this.lvAccount.Items[i].SubItems[12].Text = r[13];
									this.lvAccount.Items[i].ForeColor = Color.White;
									this.lvAccount.Items[i].BackColor = Color.Red;
									this.runList.Remove(tmpacc);
									tmpacc.status = "暂停中";
									this.runList.Insert(j,tmpacc);
								}else{
									if(r[1] == "exiting"){
										this.lvAccount.Items[i].SubItems[1].Text = "关闭中";
										this.lvAccount.Items[i].SubItems[2].Text = "";
										this.lvAccount.Items[i].SubItems[3].Text = "";
										this.lvAccount.Items[i].SubItems[4].Text = "";
										this.lvAccount.Items[i].SubItems[5].Text = "";
										this.lvAccount.Items[i].SubItems[6].Text = "";
										this.lvAccount.Items[i].SubItems[7].Text = "";
										this.lvAccount.Items[i].SubItems[8].Text = "";
										this.lvAccount.Items[i].SubItems[9].Text = "";
										this.lvAccount.Items[i].SubItems[10].Text = "";
										this.lvAccount.Items[i].SubItems[11].Text = "";
										this.lvAccount.Items[i].SubItems[12].Text = "";
										this.runList.Remove(tmpacc);
										tmpacc.status = "关闭中";
										this.runList.Insert(j,tmpacc);
									}else if(r[1] == "login"){
										this.lvAccount.Items[i].SubItems[1].Text = "登录中";
										this.lvAccount.Items[i].SubItems[2].Text = "";
										this.lvAccount.Items[i].SubItems[3].Text = "";
										this.lvAccount.Items[i].SubItems[4].Text = "";
										this.lvAccount.Items[i].SubItems[5].Text = "";
										this.lvAccount.Items[i].SubItems[6].Text = "";
										this.lvAccount.Items[i].SubItems[7].Text = "";
										this.lvAccount.Items[i].SubItems[8].Text = "";
										this.lvAccount.Items[i].SubItems[9].Text = "";
										this.lvAccount.Items[i].SubItems[10].Text = "";
										this.lvAccount.Items[i].SubItems[11].Text = "";
										this.lvAccount.Items[i].SubItems[12].Text = "";
										this.runList.Remove(tmpacc);
										tmpacc.status = "登录中";
										this.runList.Insert(j,tmpacc);
									}else if(r[1] == "run"){
										loginOK = true;
										this.lvAccount.Items[i].SubItems[1].Text = "挂机中";
										this.lvAccount.Items[i].SubItems[2].Text = r[3];
										this.lvAccount.Items[i].SubItems[3].Text = r[4];
										this.lvAccount.Items[i].SubItems[4].Text = r[5];
										this.lvAccount.Items[i].SubItems[5].Text = r[6];
										this.lvAccount.Items[i].SubItems[6].Text = r[7];
										this.lvAccount.Items[i].SubItems[7].Text = r[8];
										this.lvAccount.Items[i].SubItems[8].Text = r[9] + "万";
										this.lvAccount.Items[i].SubItems[9].Text = r[10];
										this.lvAccount.Items[i].SubItems[10].Text = r[11];
										this.lvAccount.Items[i].SubItems[11].Text = r[12];
										this.lvAccount.Items[i].SubItems[12].Text = r[13];
										this.runList.Remove(tmpacc);
										tmpacc.status = "挂机中";
										this.runList.Insert(j,tmpacc);
									}else if(r[1] == "unknow"){
										this.lvAccount.Items[i].SubItems[1].Text = "状态未知";
										this.lvAccount.Items[i].SubItems[2].Text = "";
										this.lvAccount.Items[i].SubItems[3].Text = "";
										this.lvAccount.Items[i].SubItems[4].Text = "";
										this.lvAccount.Items[i].SubItems[5].Text = "";
										this.lvAccount.Items[i].SubItems[6].Text = "";
										this.lvAccount.Items[i].SubItems[7].Text = "";
										this.lvAccount.Items[i].SubItems[8].Text = "";
										this.lvAccount.Items[i].SubItems[9].Text = "";
										this.lvAccount.Items[i].SubItems[10].Text = "";
										this.lvAccount.Items[i].SubItems[11].Text = "";
										this.lvAccount.Items[i].SubItems[12].Text = "";
										this.runList.Remove(tmpacc);
										tmpacc.status = "状态未知";
										this.runList.Insert(j,tmpacc);
									}
									this.lvAccount.Items[i].ForeColor = Color.Black;
									this.lvAccount.Items[i].BackColor = Color.Yellow;
								}
								this.lvAccount.Items[i].Tag = tmpacc;
								
								this.notifyIcon.Text = String.Format("多开助理 {0}个八爪辅助运行中",this.runList.Count);
								count();
								this.updateMenu();
								return;
							}
						}
					}else{
						base.DefWndProc(ref m);
					}
				}catch{
				}
			}else{
				base.DefWndProc(ref m);
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Setting loginOK and Util.exited lets a batch-login wait loop still pumping DoEvents exit
		/// and stop launching.
		/// </summary>
		private void fmAssistant_FormClosed(object sender, FormClosedEventArgs e)
		{
			this.loginOK = true;
			Util.exited = true;
			if(this.hotkey != null){
				hotkey.UnregisterHotkeys();
			}
			save();
		}

		/// <summary>
		/// The docking timer follows the hide setting. Refresh then asks every running helper to
		/// report its state.
		/// </summary>
		private void fmAssistant_Load(object sender, EventArgs e)
		{
			this.JudgeWinMouPosition.Enabled = this.MenuItem_Hide.Checked;
			this.location = this.Location;
			this.tbRefresh_Click(this,null);
			this.timerMemory.Enabled = true;
		}

		/// <summary>
		/// Minimising hides the form to the tray, since it has no taskbar button. On restore, a
		/// window collapsed past both the top and left edges is pulled back to 0,0.
		/// </summary>
		private void fmAssistant_SizeChanged(object sender, EventArgs e)
		{
			if(this.WindowState == FormWindowState.Minimized){
				Hide();
			}else{
				if (this.WindowState == FormWindowState.Normal){
					if((this.Left < 0) && (this.Top < 0)){
						this.Left = 0;
						this.Top = 0;
					}
				}
			}
		}

		/// <summary>
		/// Runs every 200 ms. The top edge takes precedence, and left and right are checked only
		/// when the window is not near the top. Within 3 px of an edge, the window expands when the
		/// cursor's top-level window is this form. Otherwise it collapses to a 3 px strip: Height
		/// 520 gives Top = -517.
		/// </summary>
		private void JudgeWinMouPosition_Tick(object sender, EventArgs e)
		{
			//Top
			if(this.Top < 3){
				if(Handle == MouseNowPosition(Cursor.Position.X,Cursor.Position.Y)){
					pause = false;
					this.Top = 0;
					this.location = this.Location;
				}else{
					if(!pause){
						this.Top = -(this.Height - 3);
					}
				}
			}else{
				//Left
				if(this.Left < 3 || this.Left+this.Width > GetSystemMetrics(0)-3){
					if(this.Left < 3){
						if(Handle == MouseNowPosition(Cursor.Position.X,Cursor.Position.Y)){
							pause = false;
							this.Left = 0;
							this.location = this.Location;
						}else{
							if(!pause){
								this.Left = -(this.Width - 3);
							}
						}
					}
					//Right
					if(this.Left + this.Width > GetSystemMetrics(0)-3){
						if(Handle == MouseNowPosition(Cursor.Position.X,Cursor.Position.Y)){
							pause = false;
							this.Left =GetSystemMetrics(0)-this.Width;
							this.location = this.Location;
						}else{
							if(!pause){
								// On a 1920 px screen this leaves only the strip from x = 1917
								// visible.
								this.Left = GetSystemMetrics(0)-3;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs only when option.ini exists; otherwise designer defaults stay. Any parse failure
		/// silently abandons every setting after it.
		/// </summary>
		private void load()
		{
			try{
				string wizFile = Application.StartupPath + "\\option.ini";
				if(System.IO.File.Exists(wizFile)){
					IniFile iniUtil = new IniFile(wizFile);
					int screen_width = Screen.PrimaryScreen.WorkingArea.Width;
					int screen_height = Screen.PrimaryScreen.WorkingArea.Height;
					string swizleft = iniUtil.Read("AssWin","left");
					if(swizleft == ""){
						// Uses the designer Width, since the saved width is read later. With a
						// 1920 work area and Width 970, Left is 900.
						this.Left = screen_width - this.Width - 50;
					}else{
						this.Left = Convert.ToInt32(swizleft);
					}
					if(this.Left >= screen_width){
						this.Left = screen_width - this.Width - 50;
					}
					this.Top = Convert.ToInt32(iniUtil.Read("AssWin","top","50"));
					if(this.Top >= screen_height){
						this.Top = 50;
					}
					this.Width = Convert.ToInt32(iniUtil.Read("AssWin","width","230"));
					this.Height = Convert.ToInt32(iniUtil.Read("AssWin","height","520"));
					// Designer defaults are all Checked. Only a saved "False" fires
					// CheckedChanged, and each column handler reads the other items' Checked state
					// at that moment.
					this.MenuItem_HideWin.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","hideWin","true"));
					this.MenuItem_Hide.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","hide","true"));					
					this.MenuItem_ColStatus.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showStatus","true"));
					this.MenuItem_ColAct.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showAct","true"));
					this.MenuItem_ColLv.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showLv","true"));
					this.MenuItem_ColGold.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showGold","true"));
					this.MenuItem_ColDiamond.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showDiamond","true"));
					this.MenuItem_ColGift.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showGift","true"));
					this.MenuItem_ColAP.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showAP","true"));
					this.MenuItem_ColAbility.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showAbility","true"));
					this.MenuItem_ColServer.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showServer","false"));
					this.MenuItem_ColMemo.Checked = Convert.ToBoolean(iniUtil.Read("AssSet","showMemo","false"));
					this.MenuItem_ColShengWang.Checked = Convert.ToBoolean(iniUtil.Read("AssSet", "showShengWang", "true"));
					this.MenuItem_ColVIP.Checked = Convert.ToBoolean(iniUtil.Read("AssSet", "showVIP", "true"));
					this.MenuItem_ColBag.Checked = Convert.ToBoolean(iniUtil.Read("AssSet", "showBag", "true"));
					this.MenuItem_ColCangKu.Checked = Convert.ToBoolean(iniUtil.Read("AssSet", "showCangKu", "true"));
					this.fmHotKey.cbKey1.SelectedIndex = Convert.ToInt32(iniUtil.Read("AssSet","bossKey1","0"));
					this.fmHotKey.cbKey2.SelectedIndex = Convert.ToInt32(iniUtil.Read("AssSet","bossKey2","0"));
					// The hotkey is examined only after the boss-key dialog's OK handler has run,
					// and the handler is subscribed only when it is set.
					this.fmHotKey.btnBossKeyOK_Click(this,null);
					if(this.hotkey != null){
						hotkey.OnHotkey += new HotkeyEventHandler(this.OnHotkey);
					}
					this.tbBind.SelectedIndex = Convert.ToInt32(iniUtil.Read("AssSet","bind","1"));
					int count = Convert.ToInt32(iniUtil.Read("AssSet","accCount","0"));
					for(int i=0; i<count; i++){
						// Entries are "savefile|checked". Any other shape is skipped. These rows
						// carry no subitems until tbRefresh_Click rebuilds them using this order
						// and check state.
						string[] tmp = iniUtil.Read("AssAccount",Convert.ToString(i)).Split(new char[] { '|' });
						if(tmp.Length == 2){
							account acc = new account();
							acc.savefn = tmp[0];
							acc.check = Convert.ToBoolean(tmp[1]);
							ListViewItem lvi = new ListViewItem();
							lvi.Tag = acc;
							lvi.Checked = acc.check;
							this.lvAccount.Items.Add(lvi);
						}
					}
				}
			}catch{}
		}

		private void lvAccount_KeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Delete){
				this.menuItemDel_Click(this,null);
			}
		}

		/// <summary>
		/// Acts only on a single selection. A stopped row is marked 启动中 and repainted before
		/// launching. A starting row is ignored. A running row with a known handle is told to
		/// switch view.
		/// </summary>
		private void lvAccount_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if(this.lvAccount.SelectedItems.Count != 1){
				return;
			}
			if(e.Button == MouseButtons.Left){
				string status = this.lvAccount.SelectedItems[0].SubItems[1].Text;
				if(status == ""){
					this.lvAccount.SelectedItems[0].SubItems[1].Text = "启动中";
					Application.DoEvents();
					account acc = (account)this.lvAccount.SelectedItems[0].Tag;
					RunMainExe(acc);
				}else{
					if(status == "启动中"){
						return;
					}
					account acc = (account)this.lvAccount.SelectedItems[0].Tag;
					if(acc.handle != 0){
						SendCmd("switchView",acc.handle);
					}
				}
			}
		}

		[System.Runtime.InteropServices.DllImport("user32.dll")]  
		public static extern IntPtr GetParent(IntPtr hWnd);

		private void lvAccount_MouseUp(object sender, MouseEventArgs e)
		{
			// The popup opens only with a selection, and the menu handlers rely on
			// SelectedItems[0] existing.
			if(e.Button == MouseButtons.Right){
				ListView lv1 = (ListView)sender;
				if(this.lvAccount.SelectedItems.Count > 0){
					this.menuPop.Show(lv1,e.X,e.Y);//show right mouse button pop menu
				}
			}
		}

		private void MenuItem_BatchClose_Click(object sender, EventArgs e)
		{
			// A disabled toolbar serves as the busy flag for long batch operations.
			if(this.toolBar.Enabled){
				this.tbBatchClose_Click(this,null);
			}else{
				MessageBox.Show("忙碌中，请稍候操作...");
			}
		}

		private void MenuItem_BatchDel_Click(object sender, EventArgs e)
		{
			if(this.toolBar.Enabled){
				this.tbBatchDel_Click(this,null);
			}else{
				MessageBox.Show("忙碌中，请稍候操作...");
			}
		}

		private void MenuItem_BatchLogin_Click(object sender, EventArgs e)
		{
			if(this.toolBar.Enabled){
				this.tbBatchLogin_Click(this,null);
			}else{
				MessageBox.Show("忙碌中，请稍候操作...");
			}
		}

		private void MenuItem_BossKey_Click(object sender, EventArgs e)
		{
			if(this.fmHotKey.ShowDialog() == DialogResult.OK){
				if(this.hotkey != null){
					hotkey.OnHotkey += new HotkeyEventHandler(this.OnHotkey);
				}
			}
		}

		/// <summary>
		/// DisplayIndex is colName's index plus the number of checked columns that precede this one
		/// in the fixed order Status, Act, Lv, VIP, ShengWang, Diamond, Gift, Gold, AP, Ability,
		/// Bag, CangKu, Server, Memo. With colName at 0 and all nine earlier columns checked,
		/// Ability goes to 9. A new column must be counted in the handler of every column after it.
		/// </summary>
		private void MenuItem_ColAbility_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColAbility.Checked){
				this.colAbility.Width = 80;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if (this.MenuItem_ColDiamond.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGift.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGold.Checked) {
					pos += 1;
				}
				if(this.MenuItem_ColAP.Checked){
					pos+=1;
				}
				this.colAbility.DisplayIndex = pos;
			}else{
				// Hidden columns get width 0 and move to display index 0.
				this.colAbility.Width = 0;
				this.colAbility.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColAct_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColAct.Checked){
				this.colAct.Width = 65;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				this.colAct.DisplayIndex = pos;
			}else{
				this.colAct.Width = 0;
				this.colAct.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColAP_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColAP.Checked){
				this.colAP.Width = 50;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if (this.MenuItem_ColDiamond.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGift.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGold.Checked) {
					pos += 1;
				}
				this.colAP.DisplayIndex = pos;
			}else{
				this.colAP.Width = 0;
				this.colAP.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColDiamond_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColDiamond.Checked){
				this.colDiamond.Width = 60;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				this.colDiamond.DisplayIndex = pos;
			}else{
				this.colDiamond.Width = 0;
				this.colDiamond.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColGift_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColGift.Checked){
				this.colGift.Width = 60;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if (this.MenuItem_ColDiamond.Checked) {
					pos += 1;
				}
				this.colGift.DisplayIndex = pos;
			}else{
				this.colGift.Width = 0;
				this.colGift.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColGold_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColGold.Checked){
				this.colGold.Width = 80;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if (this.MenuItem_ColDiamond.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGift.Checked) {
					pos += 1;
				}
				this.colGold.DisplayIndex = pos;
			}else{
				this.colGold.Width = 0;
				this.colGold.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColLv_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColLv.Checked){
				this.colLv.Width = 80;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				this.colLv.DisplayIndex = pos;
			}else{
				this.colLv.Width = 0;
				this.colLv.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColMemo_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColMemo.Checked){
				this.colMemo.Width = 100;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if (this.MenuItem_ColDiamond.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGift.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGold.Checked) {
					pos += 1;
				}
				if(this.MenuItem_ColAP.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAbility.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColBag.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColCangKu.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColServer.Checked){
					pos+=1;
				}
				this.colMemo.DisplayIndex = pos;
			}else{
				this.colMemo.Width = 0;
				this.colMemo.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColServer_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColServer.Checked){
				this.colSever.Width = 120;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if (this.MenuItem_ColDiamond.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGift.Checked) {
					pos += 1;
				}
				if (this.MenuItem_ColGold.Checked) {
					pos += 1;
				}
				if(this.MenuItem_ColAP.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAbility.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColBag.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColCangKu.Checked){
					pos+=1;
				}
				this.colSever.DisplayIndex = pos;
			}else{
				this.colSever.Width = 0;
				this.colSever.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColStatus_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColStatus.Checked){
				this.colStatus.Width = 60;
				colStatus.DisplayIndex = this.colName.DisplayIndex;
			}else{
				this.colStatus.Width = 0;
				colStatus.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_Exit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void MenuItem_Hide_Click(object sender, EventArgs e)
		{
			this.MenuItem_Hide.Checked = !this.MenuItem_Hide.Checked;
			this.JudgeWinMouPosition.Enabled = this.MenuItem_Hide.Checked;
		}

		private void MenuItem_HideWin_Click(object sender, EventArgs e)
		{
			this.MenuItem_HideWin.Checked = !this.MenuItem_HideWin.Checked;
		}

		private void MenuItem_Memory_Click(object sender, EventArgs e)
		{
			try{
				cleanMemory();
				// The 10 minutes matches timerMemory's 600000 ms interval.
				MessageBox.Show("所有运行中的女神联盟2八爪已完成内存清理。\r\n\r\n多开助理自动每10分钟进行一次八爪内存清理。",
				                "多开助理",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Information);
			}catch{}
		}

		private void MenuItem_New_Click(object sender, EventArgs e)
		{
			this.tbNew_Click(this,null);
		}

		private void MenuItem_Refresh_Click(object sender, EventArgs e)
		{
			if(this.toolBar.Enabled){
				this.tbRefresh_Click(this,null);
			}else{
				MessageBox.Show("忙碌中，请稍候操作...");
			}
		}

		private void MenuItem_Save_Click(object sender, EventArgs e)
		{
			save();
		}

		private void MenuItem_SelectAll_Click(object sender, EventArgs e)
		{
			this.tbSelectAll_Click(this,null);
		}

		private void MenuItem_SelectRev_Click(object sender, EventArgs e)
		{
			this.tbSelectRev_Click(this,null);
		}

		/// <summary>
		/// Subitem 14 is the memo and 13 the server, as built by tbRefresh_Click. The memo is also
		/// written into the account's own .stc file under [memo] memo, which refresh reads back.
		/// </summary>
		private void menuItemAddMemo_Click(object sender, EventArgs e)
		{
			ListViewItem lvi = lvAccount.SelectedItems[0];
			fmMemo f = new fmMemo(lvi.Text,lvi.SubItems[14].Text);
			if(f.ShowDialog() == DialogResult.OK){
				lvi.SubItems[14].Text = f.memo;
				IniFile iUtil = new IniFile(this.AccPath() + @"\" + ((account)lvi.Tag).savefn);
				iUtil.Write("memo","memo",f.memo);
			}
		}

		private void menuItemBottom_Click(object sender, EventArgs e)
		{
			// Does nothing when the last selected row is already at the bottom.
			if(this.lvAccount.SelectedItems[this.lvAccount.SelectedItems.Count - 1].Index != this.lvAccount.Items.Count - 1){
				foreach(ListViewItem lvi in this.lvAccount.SelectedItems){
					this.lvAccount.Items.Remove(lvi);
					this.lvAccount.Items.Add(lvi);
				}
			}
		}

		/// <summary>
		/// Only posts exit. Rows change when the helper replies with "exiting" and then "exit".
		/// </summary>
		private void menuItemClose_Click(object sender, EventArgs e)
		{
			this.toolBar.Enabled = false;
			foreach(ListViewItem lvi in this.lvAccount.SelectedItems){
				account acc = (account)lvi.Tag;
				if(acc.handle != 0){
					SendCmd("exit",acc.handle);
				}
			}
			this.toolBar.Enabled = true;
		}

		private void menuItemCopyName_Click(object sender, EventArgs e)
		{
			ListViewItem lvi = lvAccount.SelectedItems[0];
			Clipboard.SetText(lvi.SubItems[0].Text);
		}

		private void menuItemDel_Click(object sender, EventArgs e)
		{
			if(DialogResult.OK == MessageBox.Show("你将删除选择的账号的所有八爪设置。\r\n\r\n确认继续吗？","删除账号",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)){
				this.toolBar.Enabled = false;
				// A row is removed only when its file existed and the delete succeeded. Per-row
				// errors are swallowed.
				foreach(ListViewItem lvi in this.lvAccount.SelectedItems){
					try{
						string file = ((account)lvi.Tag).savefn;
						if(System.IO.File.Exists(AccPath() + @"\" + file)){
							System.IO.File.Delete(AccPath() + @"\" + file);
							this.lvAccount.Items.Remove(lvi);
						}
					}catch{}
				}
				this.toolBar.Enabled = true;
			}
		}

		private void menuItemDelMemo_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem lvi in this.lvAccount.SelectedItems){
				lvi.SubItems[14].Text = "";
				IniFile iUtil = new IniFile(this.AccPath() + @"\" + ((account)lvi.Tag).savefn);
				iUtil.Write("memo",null,null);
			}
		}

		private void menuItemDown_Click(object sender, EventArgs e)
		{
			// Walks the selection bottom-up, so moving one row does not shift rows still to be
			// processed. Stops entirely when the last selected row is already at the bottom.
			for(int i=this.lvAccount.SelectedItems.Count; i >0; i--){
				if(this.lvAccount.SelectedItems[i-1].Index != this.lvAccount.Items.Count - 1){
					ListViewItem lvi = this.lvAccount.SelectedItems[i-1];
					int pos = lvi.Index;
					this.lvAccount.Items.Remove(lvi);
					this.lvAccount.Items.Insert(pos+1,lvi);
				}else{
					return;
				}
			}
		}

		private void menuItemLogin_Click(object sender, EventArgs e)
		{
			this.toolBar.Enabled = false;
			foreach(ListViewItem lvi in this.lvAccount.SelectedItems){
				string status = lvi.SubItems[1].Text;
				if(status == ""){
					lvi.SubItems[1].Text = "启动中";
					account acc = (account)lvi.Tag;
					RunMainExe(acc);
					// Spaces successive helper launches apart.
					Util.delay(10);
				}else{
					if(status == "启动中"){
						break;
					}
					account acc = (account)lvi.Tag;
					if(acc.handle != 0){
						SendCmd("switchView",acc.handle);
					}
				}
			}
			this.toolBar.Enabled = true;
		}

		private void menuItemTop_Click(object sender, EventArgs e)
		{
			// The i-th selected row is inserted at index i, keeping the selection order. Stops
			// when the first selected row is already at the top.
			for(int i=0; i < this.lvAccount.SelectedItems.Count; i++){
				if(this.lvAccount.SelectedItems[i].Index != 0){
					ListViewItem lvi = this.lvAccount.SelectedItems[i];
					int pos = lvi.Index;
					this.lvAccount.Items.Remove(lvi);
					this.lvAccount.Items.Insert(i,lvi);
				}else{
					return;
				}
			}
		}

		private void menuItemUp_Click(object sender, EventArgs e)
		{
			for(int i=0; i < this.lvAccount.SelectedItems.Count; i++){
				if(this.lvAccount.SelectedItems[i].Index != 0){
					ListViewItem lvi = this.lvAccount.SelectedItems[i];
					int pos = lvi.Index;
					this.lvAccount.Items.Remove(lvi);
					this.lvAccount.Items.Insert(pos-1,lvi);
				}else{
					return;
				}
			}
		}

		private void mnuNotifyExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void mnuNotifyShow_Click(object sender, EventArgs e)
		{
			// Stops the docking timer from collapsing the window until the cursor enters it. A
			// saved position beyond the work area is reset to 0.
			pause = true;
			this.Location = this.location;
			if(this.WindowState == FormWindowState.Minimized){
				Show();
				this.WindowState = FormWindowState.Normal;
			}
			Activate();
			int swizleft = Screen.PrimaryScreen.WorkingArea.Width;
			int swiztop = Screen.PrimaryScreen.WorkingArea.Height;
			if(this.Left >= swizleft){
				this.Left = 0;
			}
			if(this.Top >= swiztop){
				this.Top = 0;
			}
		}

		[DllImport("user32.dll")]
		public static extern int WindowFromPoint(int xPoint, int yPoint);

		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
		private static extern int GetSystemMetrics(int mVal);

		[DllImport("user32.dll", EntryPoint = "PostMessage")]
		private static extern bool PostMessage(IntPtr hwnd, int msg, uint wParam, uint lParam);

		/// <summary>
		/// Walks GetParent up to the top-level window under the point, so hovering over any child
		/// control still matches this form's Handle. Returns zero when no window is under the
		/// point.
		/// </summary>
		public IntPtr MouseNowPosition(int x, int y)
		{
			IntPtr hWnd = (IntPtr)WindowFromPoint(x,y);
			this.CurrentHandle = hWnd;
			while(hWnd != IntPtr.Zero){
				this.CurrentHandle = hWnd;
				hWnd = GetParent(this.CurrentHandle);
			}
			return this.CurrentHandle;
		}

		private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			this.mnuNotifyShow_Click(this,null);
		}

		public void OnHotkey(int HotkeyID)
		{
			// Toggles the tray icon. The window follows it unless minimised, since a minimised
			// form is already hidden.
			if(HotkeyID == this.BossKey){
				this.notifyIcon.Visible = this.notifyIcon.Visible ? false : true;
				if(this.WindowState != FormWindowState.Minimized) {
					this.Visible = this.notifyIcon.Visible;
				}
			}
		}

		/// <summary>
		/// Starts the helper with no arguments, i.e. without auto-login.
		/// </summary>
		private void RunMainExe()
		{
			Process _process = new Process(); 
			_process.StartInfo.FileName = this.exeFile;
			_process.StartInfo.Arguments = ""; 
			_process.Start();
			_process.Close();
		}

		private void RunMainExe(account account)
		{
			Process _process = new Process(); 
			_process.StartInfo.FileName = this.exeFile;
			// Arguments are the save file path, the hide flag "1"/"0", and the binding index, e.g.
			// "C:\app\account\abc_s1.stc 1 1".
			_process.StartInfo.Arguments = this.AccPath() + @"\" + account.savefn + " " +(this.MenuItem_HideWin.Checked ? "1" : "0")+ " " + this.tbBind.SelectedIndex;
			_process.Start();
			_process.Close();
		}

		private void save()
		{
			try{
				IniFile iniUtil = new IniFile(Application.StartupPath + "\\option.ini");
				// Geometry is saved only in Normal state, so minimised coordinates never reach the
				// ini.
				if(this.WindowState == FormWindowState.Normal) {
					iniUtil.Write("AssWin","left",Convert.ToString(this.Left));
					iniUtil.Write("AssWin","top",Convert.ToString(this.Top));
					iniUtil.Write("AssWin", "width",Convert.ToString(this.Width));
					iniUtil.Write("AssWin", "height",Convert.ToString(this.Height));
				}
				iniUtil.Write("AssSet","hideWin",Convert.ToString(this.MenuItem_HideWin.Checked));
				iniUtil.Write("AssSet","hide",Convert.ToString(this.MenuItem_Hide.Checked));
				iniUtil.Write("AssSet","showStatus",Convert.ToString(this.MenuItem_ColStatus.Checked));
				iniUtil.Write("AssSet","showAct",Convert.ToString(this.MenuItem_ColAct.Checked));
				iniUtil.Write("AssSet","showLv",Convert.ToString(this.MenuItem_ColLv.Checked));
				iniUtil.Write("AssSet","showGold",Convert.ToString(this.MenuItem_ColGold.Checked));
				iniUtil.Write("AssSet","showDiamond",Convert.ToString(this.MenuItem_ColDiamond.Checked));
				iniUtil.Write("AssSet","showGift",Convert.ToString(this.MenuItem_ColGift.Checked));
				iniUtil.Write("AssSet","showAP",Convert.ToString(this.MenuItem_ColAP.Checked));
				iniUtil.Write("AssSet","showAbility",Convert.ToString(this.MenuItem_ColAbility.Checked));
				iniUtil.Write("AssSet","showServer",Convert.ToString(this.MenuItem_ColServer.Checked));
				iniUtil.Write("AssSet","showMemo",Convert.ToString(this.MenuItem_ColMemo.Checked));
				iniUtil.Write("AssSet", "showShengWang", Convert.ToString(this.MenuItem_ColShengWang.Checked));
				iniUtil.Write("AssSet", "showVIP", Convert.ToString(this.MenuItem_ColVIP.Checked));
				iniUtil.Write("AssSet","bossKey1",Convert.ToString(this.fmHotKey.cbKey1.SelectedIndex));
				iniUtil.Write("AssSet","bossKey2",Convert.ToString(this.fmHotKey.cbKey2.SelectedIndex));
				iniUtil.Write("AssSet","bind",Convert.ToString(this.tbBind.SelectedIndex));
				iniUtil.Write("AssSet","accCount",Convert.ToString(this.lvAccount.Items.Count));
				iniUtil.Write("AssAccount",null,null);
				for(int i=0; i<this.lvAccount.Items.Count; i++){
					account acc = (account)this.lvAccount.Items[i].Tag;
					// One "savefile|checked" entry per row, keyed by row index, in the format
					// load() splits.
					iniUtil.Write("AssAccount",Convert.ToString(i),acc.savefn + "|" + this.lvAccount.Items[i].Checked);
				}
			}catch{}
		}

		/// <summary>
		/// PostMessage returns without waiting. The helper answers later through WM_COPYDATA.
		/// Unknown commands post nothing.
		/// </summary>
		private void SendCmd(string cmd,long handle)
		{
			switch (cmd) {
				case "hide":
					PostMessage((IntPtr)handle, 0x405B, 0U, 0U);
					break;
				case "show":
					PostMessage((IntPtr)handle, 0x405C, 0U, 0U);
					break;
				case "switchView":
					PostMessage((IntPtr)handle, 0x405D, 0U, 0U);
					break;
				case "report":
					PostMessage((IntPtr)handle, 0x405E, 0U, 0U);
					break;
				case "exit":
					PostMessage((IntPtr)handle, 0x405F, 0U, 0U);
					break;
			}
		}

		private void tbBatchClose_Click(object sender, EventArgs e)
		{
			this.toolBar.Enabled = false;
			// Only checked rows with a known handle are asked to exit.
			if(this.lvAccount.CheckedItems.Count == 0){
				MessageBox.Show("请先勾选需要关闭的账号。",null,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}else{
				foreach(ListViewItem lvi in this.lvAccount.CheckedItems){
					account acc = (account)lvi.Tag;
					if(acc.handle != 0){
						SendCmd("exit",acc.handle);
						Application.DoEvents();
					}
				}
			}
			this.toolBar.Enabled = true;
		}

		private void tbBatchDel_Click(object sender, EventArgs e)
		{
			this.toolBar.Enabled = false;
			bool hasChk = false;
			foreach(ListViewItem lvi in this.lvAccount.Items){
				if(lvi.Checked){
					hasChk = true;
					break;
				}
			}
			if(!hasChk){
				MessageBox.Show("请先勾选需要删除的账号。",null,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}else{
				if(DialogResult.OK == MessageBox.Show("你将删除勾选的账号的所有八爪设置。\r\n\r\n确认继续吗？","删除账号",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)){
					foreach(ListViewItem lvi in this.lvAccount.Items){
						if(lvi.Checked){
							try{
								string file = ((account)lvi.Tag).savefn;
								if(System.IO.File.Exists(AccPath() + @"\" + file)){
									System.IO.File.Delete(AccPath() + @"\" + file);
									this.lvAccount.Items.Remove(lvi);
								}
							}catch{}
						}
					}
				}
			}
			this.toolBar.Enabled = true;
		}

		private void tbBatchLogin_Click(object sender, EventArgs e)
		{
			this.toolBar.Enabled = false;
			if(this.lvAccount.CheckedItems.Count == 0){
				MessageBox.Show("请先勾选需要登录的账号。",null,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}else{
				foreach(ListViewItem lvi in this.lvAccount.CheckedItems){
					if(lvi.SubItems[1].Text == ""){
						lvi.SubItems[1].Text = "启动中";
						Application.DoEvents();
						account acc = (account)lvi.Tag;
						RunMainExe(acc);
						this.loginOK = false;
						// Launches one helper at a time and pumps messages every 10 ms until it
						// reports "run" or "zanting", or about 15 seconds pass.
						int wait = 0;
						while(!this.loginOK && wait++ < 1500){
							Application.DoEvents();
							System.Threading.Thread.Sleep(10);
						}
						if(Util.exited){
							break;
						}
					}
				}
			}
			this.toolBar.Enabled = true;
		}

		private void tbNew_Click(object sender, EventArgs e)
		{
			this.RunMainExe();
		}

		private string AccPath()
		{
			string path = Application.StartupPath + @"\account";
			if(!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path); 
			return path;
		}

		private void tbRefresh_Click(object sender, EventArgs e)
		{
			this.toolBar.Enabled = false;
			ListViewItem lvi;
			ListViewItem.ListViewSubItemCollection s;
			List<account> chkedAcc = new List<account>();
			foreach(ListViewItem lvi1 in this.lvAccount.Items){
				account acc = (account)lvi1.Tag;
				acc.check = lvi1.Checked;
				chkedAcc.Add(acc);
			}

			//refresh file
			List<account> accounts = new List<account>();
			DirectoryInfo TheFolder = new DirectoryInfo(AccPath());
			string playerName;
			int st;
			string server;
			string memo;
			// File names have the form "name_server.stc". The player name is the part before the
			// last underscore, so "Alice_s12.stc" gives "Alice". A file whose underscore is first
			// or missing is skipped.
			foreach(FileInfo NextFile in TheFolder.GetFiles("*.stc")){
				playerName = NextFile.Name;
				playerName = playerName.Substring(0,playerName.Length-4);
				st = playerName.LastIndexOf('_');
				if(st > 0){
					server = new IniFile(AccPath() + @"\" + NextFile.Name).Read(@"login","oname","") + "-" + 
						new IniFile(AccPath() + @"\" + NextFile.Name).Read(@"login","sname","");
					// Both ini values empty yields "-", which is shown as an empty server.
					if(server == "-"){
						server = "";
					}
					account acc = new account();
					acc.savefn = NextFile.Name;
					acc.playerName = playerName.Substring(0,st);
					acc.server = server;
					acc.serverCN = acc.server;
					memo = new IniFile(AccPath() + @"\" + NextFile.Name).Read(@"memo","memo","");
					acc.memo = memo;
					accounts.Add(acc);
				}
			}
			// Sorted by server text. Rows already in the list keep their old order and check
			// state, and newly found files are appended in this sorted order.
			accounts.Sort(delegate(account a1,account a2){
			              	return Comparer<string>.Default.Compare(a1.serverCN,a2.serverCN);
			              });

			//load to list
			this.lvAccount.Items.Clear();
			foreach(account acc1 in chkedAcc){
				int pos = accounts.FindIndex(delegate(account ac){
				                               	return (ac.savefn == acc1.savefn);
				                               });
				if(pos >= 0){
					account acc = accounts[pos];
					lvi = new ListViewItem(acc.playerName);
					s = lvi.SubItems;
					// Twelve blank subitems: status at 1 and stats at 2 to 12, followed by server
					// at 13 and memo at 14.
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add("");
					s.Add(acc.serverCN);
					s.Add(acc.memo);
					lvi.Tag = acc;
					lvi.Checked = acc1.check;
					this.lvAccount.Items.Add(lvi);
					accounts.RemoveAt(pos);
					Application.DoEvents();
				}
			}
			foreach(account acc in accounts){
				lvi = new ListViewItem(acc.playerName);
				s = lvi.SubItems;
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add("");
				s.Add(acc.serverCN);
				s.Add(acc.memo);
				lvi.Tag = acc;
				this.lvAccount.Items.Add(lvi);
				Application.DoEvents();
			}
			// runList is rebuilt only from the replies to the "report" sent to every desktop
			// window.
			this.runList.Clear(); 
			List<FindWindows.WindowInfo> wlist = FindWindows.GetAllDesktopWindows();
			foreach(FindWindows.WindowInfo w in wlist){
				IntPtr adress = w.hWnd;
				if(adress.ToInt64() != 0){
					SendCmd("report",adress.ToInt64());
					Application.DoEvents();
				}
			}
			this.count();
			this.updateMenu();
			this.toolBar.Enabled = true;
		}

		private void tbSelectAll_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem lvi in this.lvAccount.Items){
				lvi.Checked = true;
			}
		}

		private void tbSelectRev_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem lvi in this.lvAccount.Items){
				lvi.Checked = !lvi.Checked;
			}
		}

		private void timerMemory_Tick(object sender, EventArgs e)
		{
			try{
				this.cleanMemory();
			}catch{}
		}

		private void toolBar_MouseMove(object sender, MouseEventArgs e)
		{
			this.toolBar.Focus();
		}
		private void clearMenu()
		{
			//remove nouse item from contextMenu
			for(int i = popMnuNotify.Items.Count-1; i >= 0; i--){
				if(popMnuNotify.Items[i].Tag != null){
					popMnuNotify.Items.RemoveAt(i);
				}
			}
		}

		private void updateMenu(){
			// The separator is shown only when at least one account is running.
			this.popMenu_Notify_SP2.Visible = false;
			//detach last event
			this.clearMenu();
			//add cur run acc to menu
			ToolStripMenuItem tmpMnu;
			foreach(account acc in runList){
				if(!this.popMenu_Notify_SP2.Visible){
					this.popMenu_Notify_SP2.Visible = true;
				}
				tmpMnu = new ToolStripMenuItem(String.Format("{0}[{1}] {2}",
				                                             acc.playerName,acc.serverCN,acc.status));
				tmpMnu.Tag = acc;
				tmpMnu.Click += new System.EventHandler(this.MenuItem_Account_Click);
				// Each item is inserted at index 2, after the show item and first separator, so
				// runList appears in reverse order.
				popMnuNotify.Items.Insert(2,tmpMnu);
			}
		}

		private void MenuItem_Account_Click(object sender, EventArgs e)
		{
			account acc = (account)((ToolStripMenuItem)sender).Tag;
			if(acc.handle != 0){
				this.SendCmd("show",acc.handle);
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Tests only WParam against SC_MINIMIZE, so the location is recorded before any
			// minimise command takes effect.
			if (m.WParam.ToInt64() == 0xF020) {
				this.location = this.Location;
			}
			base.WndProc(ref m);
		}

		private void MenuItem_ColVIP_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColVIP.Checked){
				this.colVip.Width = 60;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				this.colVip.DisplayIndex = pos;
			}else{
				this.colVip.Width = 0;
				this.colVip.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColShengWang_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColShengWang.Checked){
				this.colShengWang.Width = 60;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				this.colShengWang.DisplayIndex = pos;
			}else{
				this.colShengWang.Width = 0;
				this.colShengWang.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColBag_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColBag.Checked){
				this.colBag.Width = 60;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColDiamond.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColGift.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColGold.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColAP.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAbility.Checked){
					pos+=1;
				}
				this.colBag.DisplayIndex = pos;
			}else{
				this.colBag.Width = 0;
				this.colBag.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}

		private void MenuItem_ColCangKu_CheckedChanged(object sender, EventArgs e)
		{
			if(this.MenuItem_ColCangKu.Checked){
				this.colCangKu.Width = 60;
				int pos = colName.DisplayIndex;
				if(this.MenuItem_ColStatus.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAct.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColLv.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColVIP.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColShengWang.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColDiamond.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColGift.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColGold.Checked){
					pos += 1;
				}
				if(this.MenuItem_ColAP.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColAbility.Checked){
					pos+=1;
				}
				if(this.MenuItem_ColBag.Checked){
					pos+=1;
				}
				this.colCangKu.DisplayIndex = pos;
			}else{
				this.colCangKu.Width = 0;
				this.colCangKu.DisplayIndex = 0;
			}
			this.lvAccount.Refresh();
		}
	}
}
