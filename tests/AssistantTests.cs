/*
 * Drives the assistant's main window, fmAssistant, through its menu, toolbar and timer handlers,
 * and checks the rows, files, tray and option.ini that result. Each test writes account and game
 * files first and then opens the window, so loading and listing run against those files. Client
 * reports are fed in as pipe-joined text shaped like the client program's, or come from real
 * clients started by batch login. Those clients' client.log lines are read back through Log. Tests
 * that wait on a client pass Log as the failure message, so a timeout shows what the client did.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using assistant;
using Xunit;

namespace assistant.tests
{
    public class AssistantTests : Harness
    {
        const string Title = "女神联盟2多开助理";

        /// <summary>
        /// Builds a report with the 14 fields the client sends: savefn, state, window handle (fixed
        /// at 777 here) and the 11 stats in the client's StatKeys order. The seventh stat, 35, is
        /// therefore gold and shows as 35万 in column 8. Dropping one stat gives 13 fields, which
        /// Reports_OtherFieldCountChangesNothing shows is ignored.
        /// </summary>
        static string Report14(string savefn, string state, string stats = "1|2|3|4|5|6|35|8|9|10|11")
        {
            return savefn + "|" + state + "|777|" + stats;
        }

        /// <summary>
        /// Writes an instance field by reflection, public or not; an unknown name makes GetField
        /// return null and the call throws NullReferenceException.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>
        /// Calls an instance method by reflection, public or not; a name with overloads makes
        /// GetMethod throw AmbiguousMatchException, and an unknown one gives null and a
        /// NullReferenceException.
        /// </summary>
        static object Invoke(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        ToolStripMenuItem Item(string name) { return Get<ToolStripMenuItem>(name); }

        /// <summary>
        /// Row names in display order, taken from each row's first column.
        /// </summary>
        string[] Names() { return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray(); }

        // The window is built and load() has run.
        [Fact]
        public void Start_BuildsWindowAndLoadsOptions()
        {
            Write(Path.Combine(Dir, "option.ini"), "[AssWin]\nleft=40\ntop=60\nwidth=600\nheight=400\n[AssSet]\nhideWin=False\n");
            Open();
            Assert.Equal(Title, Form.Text);
            Assert.Equal(new Point(40, 60), Form.Location);
            Assert.Equal(600, Form.Width);
            // hideWin=False unchecks the option, which Settings_MalformedValueEndsLoading shows is
            // checked when the value is never read.
            Assert.False(Item("MenuItem_HideWin").Checked);
            Assert.True(Get<Timer>("timerMemory").Enabled);
            // No account files exist here, so the count reads 0 running of 0.
            Assert.Equal("运行中/总数： 0/0", Get<ToolStripStatusLabel>("lbCount").Text);
        }

        // Values written by save() come back through load().
        [Fact]
        public void Settings_RoundTrip()
        {
            Account("a_1.stc", "s1", "");
            Account("b_2.stc", "s2", "");
            Open();
            Form.Location = new Point(70, 80);
            Form.Size = new Size(640, 420);
            Item("MenuItem_HideWin").Checked = false;
            Item("MenuItem_Hide").Checked = false;
            Item("MenuItem_ColLv").Checked = false;
            Item("MenuItem_ColServer").Checked = true;
            Get<ToolStripComboBox>("tbBind").SelectedIndex = 0;
            fmHotKey hk = Get<fmHotKey>("fmHotKey");
            hk.cbKey1.SelectedIndex = 3;
            hk.cbKey2.SelectedIndex = 2;
            // Moving row 1 (b) to the top and then checking the new row 1 (a) gives the order b, a
            // with checks false, true, which must come back after reopening.
            List.Items[1].Selected = true;
            Call("menuItemTop_Click");
            List.Items[1].Checked = true;
            Call("MenuItem_Save_Click");
            Form.Dispose();

            // The second window gets its layout, options, hotkey and row order from what
            // MenuItem_Save_Click wrote.
            Open();
            Assert.Equal(new Point(70, 80), Form.Location);
            Assert.Equal(new Size(640, 420), Form.Size);
            Assert.False(Item("MenuItem_HideWin").Checked);
            Assert.False(Item("MenuItem_Hide").Checked);
            Assert.False(Item("MenuItem_ColLv").Checked);
            Assert.True(Item("MenuItem_ColServer").Checked);
            Assert.Equal(0, Get<ToolStripComboBox>("tbBind").SelectedIndex);
            hk = Get<fmHotKey>("fmHotKey");
            Assert.Equal(3, hk.cbKey1.SelectedIndex);
            Assert.Equal(2, hk.cbKey2.SelectedIndex);
            Assert.NotNull(Form.hotkey);
            Assert.Equal(new[] { "b", "a" }, Names());
            Assert.Equal(new[] { false, true }, List.Items.Cast<ListViewItem>().Select(i => i.Checked).ToArray());
        }

        // A malformed value ends loading silently; what came before it stays.
        [Fact]
        public void Settings_MalformedValueEndsLoading()
        {
            Account("a_1.stc", "s2", "");
            Account("b_2.stc", "s1", "");
            // width=abc is the first value that fails to parse. left and top before it are
            // applied, while hideWin, accCount and the account list after it are not. So the menu
            // keeps its default check and the rows fall back to server order (b on s1 before a on
            // s2), with a unchecked.
            Write(Path.Combine(Dir, "option.ini"), "[AssWin]\nleft=30\ntop=40\nwidth=abc\n[AssSet]\nhideWin=False\naccCount=1\n[AssAccount]\n0=a_1.stc|True\n");
            Open();
            Assert.Equal(new Point(30, 40), Form.Location);
            Assert.True(Item("MenuItem_HideWin").Checked);
            Assert.Equal(new[] { "b", "a" }, Names());
            Assert.False(List.Items[1].Checked);
        }

        // Rows from account\*.stc; known rows keep order and checks, new ones sorted by server.
        [Fact]
        public void Refresh_ListsAccountFiles()
        {
            // Row names are the file name before its last underscore (Zed_x_9.stc gives Zed_x),
            // and nounderscore.stc and _lead.stc give no row. The four rows sort by server number
            // 3, 4, 5, 12. The platform is put before the server unless it is already there: Zed
            // gets youzu-s12, while 37wan-s3 stays as it is.
            Account("Zed_x_9.stc", "s12", "youzu", "[memo]\nmemo=主号\n[bind]\nbind=单开绑定\n");
            Account("Amy_1.stc", "37wan-s3", "37wan");
            Account("Bob_2.stc", "s5", "");
            Account("Cat_3.stc", "s4", "");
            Account("nounderscore.stc", "s1", "");
            Account("_lead.stc", "s1", "");
            Open();
            Assert.Equal(new[] { "Amy", "Cat", "Bob", "Zed_x" }, Names());
            Assert.Equal("37wan-s3", Row(0)[13]);
            string[] zed = Row(3);
            // 16 columns: name, state, the 11 stats, server, then memo from [memo] and bind from
            // [bind].
            Assert.Equal(16, zed.Length);
            Assert.Equal(new[] { "youzu-s12", "主号", "单开绑定" }, zed.Skip(13).ToArray());
            Assert.Equal("Zed_x_9.stc", ((fmAssistant.account)List.Items[3].Tag).savefn);

            List.Items[3].Checked = true;
            List.Items[3].Selected = true;
            Call("menuItemTop_Click");
            // Abe on s0 is new, so it goes after the known rows despite its lower server. Bob's
            // file is deleted, so his row goes. Zed, moved up and checked, keeps his top place and
            // his check.
            Account("Abe_4.stc", "s0", "");
            File.Delete(Acc("Bob_2.stc"));
            Call("MenuItem_Refresh_Click");
            Assert.Equal(new[] { "Zed_x", "Amy", "Cat", "Abe" }, Names());
            Assert.True(List.Items[0].Checked);
            Assert.False(List.Items[3].Checked);
            Assert.Equal("运行中/总数： 0/4", Get<ToolStripStatusLabel>("lbCount").Text);
        }

        // The menu refuses while the toolbar is busy.
        [Fact]
        public void Refresh_BusyGuard()
        {
            Open();
            // A disabled toolbar counts as busy, and the refresh only answers with a message box.
            Get<ToolStrip>("toolBar").Enabled = false;
            Assert.Equal("忙碌中，请稍候操作...", AnswerBox(DialogResult.OK, () => Call("MenuItem_Refresh_Click")));
        }

        // Each state's row, colours and stats; the tray tooltip and the count.
        [Fact]
        public void Reports_SetEachStatesRow()
        {
            Account("a_1.stc", "s1", "");
            Account("b_2.stc", "s2", "");
            Open();
            // login sets the state text and a yellow row, and stores the report's third field as
            // the account's window handle.
            Report(Report14("a_1.stc", "login"));
            Assert.Equal("登录中", Row(0)[1]);
            Assert.Equal(Color.Yellow, List.Items[0].BackColor);
            Assert.Equal(777, ((fmAssistant.account)List.Items[0].Tag).handle);

            Report(Report14("a_1.stc", "run"));
            // Gold 35 is shown in units of 万, while the other stats are copied as they come. The
            // tray tooltip and the status count both rise to one running.
            Assert.Equal(new[] { "a", "挂机中", "1", "2", "3", "4", "5", "6", "35万", "8", "9", "10", "11", "s1" }, Row(0).Take(14).ToArray());
            Assert.Equal(Color.Yellow, List.Items[0].BackColor);
            Assert.Equal("多开助理 1个八爪辅助运行中", Get<NotifyIcon>("notifyIcon").Text);
            Assert.Equal("运行中/总数： 1/2", Get<ToolStripStatusLabel>("lbCount").Text);

            // Paused and expired states turn the row red with white text and keep the stats.
            var states = new Dictionary<string, string> { { "zanting", "暂停中" }, { "chongzhi", "已过期" } };
            foreach (var s in states)
            {
                Report(Report14("a_1.stc", s.Key));
                Assert.Equal(s.Value, Row(0)[1]);
                Assert.Equal("35万", Row(0)[8]);
                Assert.Equal(Color.Red, List.Items[0].BackColor);
                Assert.Equal(Color.White, List.Items[0].ForeColor);
            }
            // Closing and unknown states turn the row yellow with the gold column emptied.
            foreach (var s in new Dictionary<string, string> { { "exiting", "关闭中" }, { "unknow", "状态未知" } })
            {
                Report(Report14("a_1.stc", s.Key));
                Assert.Equal(s.Value, Row(0)[1]);
                Assert.Equal("", Row(0)[8]);
                Assert.Equal(Color.Yellow, List.Items[0].BackColor);
            }

            Report(Report14("a_1.stc", "down"));
            Assert.Equal("异常", Row(0)[1]);
            Assert.Equal(Color.Red, List.Items[0].BackColor);
            // The edited text survives a second down report, so down leaves the stat columns
            // untouched.
            List.Items[0].SubItems[2].Text = "kept";
            Report(Report14("a_1.stc", "down"));
            Assert.Equal("kept", Row(0)[2]);

            // exit empties the state and all 11 stat columns, restores the window colour and
            // lowers the running count.
            Report(Report14("a_1.stc", "exit"));
            Assert.All(Row(0).Skip(1).Take(12), t => Assert.Equal("", t));
            Assert.Equal(SystemColors.Window, List.Items[0].BackColor);
            Assert.Equal("多开助理 0个八爪辅助运行中", Get<NotifyIcon>("notifyIcon").Text);
            Assert.Equal("运行中/总数： 0/2", Get<ToolStripStatusLabel>("lbCount").Text);
        }

        // A report with another field count, or for no row, changes nothing.
        [Fact]
        public void Reports_OtherFieldCountChangesNothing()
        {
            Account("a_1.stc", "s1", "");
            Open();
            // This report is one stat short at 13 fields, and the next names a savefn with no row;
            // neither sets a state or a handle.
            Report("a_1.stc|run|777|1|2|3|4|5|6|35|8|9|10");
            Report(Report14("zz_9.stc", "run"));
            Assert.Equal("", Row(0)[1]);
            Assert.Equal(0, ((fmAssistant.account)List.Items[0].Tag).handle);
        }

        // One tray item per running account, removed when its client exits.
        [Fact]
        public void Tray_ItemsFollowRunningAccounts()
        {
            Account("a_1.stc", "s1", "");
            Account("b_2.stc", "s2", "");
            Open();
            ContextMenuStrip menu = Get<ContextMenuStrip>("popMnuNotify");
            // Only tray items with a Tag belong to accounts; their text is name[server] state.
            Func<string[]> items = () => menu.Items.Cast<ToolStripItem>().Where(i => i.Tag != null).Select(i => i.Text).ToArray();
            Report(Report14("a_1.stc", "run"));
            Report(Report14("b_2.stc", "login"));
            Assert.Equal(new[] { "a[s1] 挂机中", "b[s2] 登录中" }, items());
            Report(Report14("a_1.stc", "exit"));
            Assert.Equal(new[] { "b[s2] 登录中" }, items());

            // mnuNotifyShow2 moves the window to the screen corner, while double-clicking the tray
            // icon puts it at the point held in the private location field.
            Form.Location = new Point(300, 300);
            Call("mnuNotifyShow2_Click");
            Assert.Equal(new Point(0, 0), Form.Location);
            Set(Form, "location", new Point(120, 90));
            Call("notifyIcon_MouseDoubleClick", Form, null);
            Assert.Equal(new Point(120, 90), Form.Location);
        }

        // A new client starts without arguments.
        [Fact]
        public void New_StartsClientWithoutArguments()
        {
            Open();
            Call("MenuItem_New_Click");
            // The client logs its savefn, then the joined arguments. With no arguments savefn is
            // null and formats as empty, so the line reads " args: " and ends in a newline.
            Assert.True(WaitFor(() => Log.Contains(" args: \n")), Log);
        }

        // Select all and invert.
        [Fact]
        public void SelectAllAndInvert()
        {
            Account("a_1.stc", "s1", "");
            Account("b_2.stc", "s2", "");
            Account("c_3.stc", "s3", "");
            Open();
            Call("MenuItem_SelectAll_Click");
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            List.Items[1].Checked = false;
            // Invert flips every check: true, false, true becomes false, true, false.
            Call("tbSelectRev_Click");
            Assert.Equal(new[] { false, true, false }, List.Items.Cast<ListViewItem>().Select(i => i.Checked).ToArray());
        }

        // Batch login starts each checked account with savefn hide bind, through the client.
        [Fact]
        public void BatchLogin_RowsReachRunWithClientNumbers()
        {
            Account("a_1.stc", "s1", "", "[bind]\nbind=单开绑定\n");
            Account("b_2.stc", "s2", "");
            Account("c_3.stc", "s3", "");
            Write(Game("a_1.stc"), "[stats]\nact=10\nlv=55\nvip=3\ngold=35\n");
            Write(Game("b_2.stc"), "[stats]\nact=20\nlv=66\nstate=zanting\n");
            Open();
            // With nothing checked, batch login only warns.
            Assert.Equal("请先勾选需要登录的账号。", AnswerBox(DialogResult.OK, () => Call("MenuItem_BatchLogin_Click")));

            Get<ToolStripComboBox>("tbBind").SelectedIndex = 0;
            List.Items[0].Checked = true;
            List.Items[1].Checked = true;
            Call("MenuItem_BatchLogin_Click");
            // a's game file has no state, so its client reports run, while b's state=zanting is
            // passed through. The unchecked c is never started and gets no report.
            Assert.True(WaitFor(() => Row(0)[1] == "挂机中" && Row(1)[1] == "暂停中"), Log);
            // The columns are act, lv, vip, tili, diamond, gift and gold. The client sends keys
            // missing from a's game file as 0, and gold 35 shows as 35万.
            Assert.Equal(new[] { "10", "55", "3", "0", "0", "0", "35万" }, Row(0).Skip(2).Take(7).ToArray());
            Assert.Equal(new[] { "20", "66" }, Row(1).Skip(2).Take(2).ToArray());
            Assert.Equal("", Row(2)[1]);
            // The client's arguments are savefn, hide and bind. a has a [bind] entry and gets 1
            // for bind; b has none and gets 0.
            Assert.Contains("a_1.stc args: a_1.stc 1 1\n", Log);
            Assert.Contains("b_2.stc args: b_2.stc 1 0\n", Log);
            // Both started clients are held in runList.
            Assert.Equal(2, Get<List<fmAssistant.account>>("runList").Count);

            // A refresh clears the rows and asks every client window found to report again.
            Call("MenuItem_Refresh_Click");
            Assert.True(WaitFor(() => Row(0)[1] == "挂机中" && Row(1)[1] == "暂停中"), Log);
            Assert.Contains("a_1.stc command: report", Log);
        }

        // Batch close posts exit; the row clears on the client's exit report.
        [Fact]
        public void BatchClose_RowClearsOnExit()
        {
            Account("a_1.stc", "s1", "");
            Write(Game("a_1.stc"), "[stats]\nlv=5\n");
            Open();
            List.Items[0].Checked = true;
            Call("tbBatchLogin_Click");
            Assert.True(WaitFor(() => Row(0)[1] == "挂机中"), Log);
            Call("tbBatchClose_Click");
            // The client answers exit with an exiting report and then an exit report, so the row
            // ends with its state and level empty.
            Assert.True(WaitFor(() => Row(0)[1] == "" && Row(0)[3] == ""), Log);
            Assert.Contains("a_1.stc command: exit", Log);
            // The closed client is no longer held in runList.
            Assert.Empty(Get<List<fmAssistant.account>>("runList"));
        }

        // After confirmation the checked accounts' files and rows go.
        [Fact]
        public void BatchDelete_RemovesCheckedFilesAndRows()
        {
            Account("a_1.stc", "s1", "");
            Account("b_2.stc", "s2", "");
            Account("c_3.stc", "s3", "");
            Open();
            Assert.Equal("请先勾选需要删除的账号。", AnswerBox(DialogResult.OK, () => Call("MenuItem_BatchDel_Click")));
            List.Items[0].Checked = true;
            List.Items[2].Checked = true;
            // Cancelling the confirmation deletes nothing; OK removes both checked files and rows
            // and leaves b.
            AnswerBox(DialogResult.Cancel, () => Call("tbBatchDel_Click"));
            Assert.Equal(3, List.Items.Count);
            AnswerBox(DialogResult.OK, () => Call("tbBatchDel_Click"));
            Assert.Equal(new[] { "b" }, Names());
            Assert.False(File.Exists(Acc("a_1.stc")));
            Assert.False(File.Exists(Acc("c_3.stc")));
            Assert.True(File.Exists(Acc("b_2.stc")));
        }

        // Moves keep the selection's order.
        [Fact]
        public void RowMenu_MovesKeepSelectionOrder()
        {
            foreach (string n in new[] { "a", "b", "c", "d", "e" }) Account(n + "_1.stc", "s" + n, "");
            Open();
            Action<int[]> select = rows =>
            {
                foreach (ListViewItem i in List.Items) i.Selected = rows.Contains(i.Index);
            };
            // Top moves c and e to the front in their order, giving c e a b d.
            select(new[] { 2, 4 });
            Call("menuItemTop_Click");
            Assert.Equal(new[] { "c", "e", "a", "b", "d" }, Names());
            select(new[] { 0, 1 });
            // Bottom moves c and e to the end in their order, giving a b d c e.
            Call("menuItemBottom_Click");
            Assert.Equal(new[] { "a", "b", "d", "c", "e" }, Names());
            select(new[] { 1, 3 });
            // Down moves b and c one place each, giving a d b e c.
            Call("menuItemDown_Click");
            Assert.Equal(new[] { "a", "d", "b", "e", "c" }, Names());
            select(new[] { 2, 3 });
            // Up moves b and e one place each, giving a b e d c.
            Call("menuItemUp_Click");
            Assert.Equal(new[] { "a", "b", "e", "d", "c" }, Names());
            select(new[] { 0, 2 });
            // Row 0 is already at the top, so the whole move is refused and row 2 stays put as
            // well.
            Call("menuItemUp_Click");
            Assert.Equal(new[] { "a", "b", "e", "d", "c" }, Names());
        }

        // Memo and bind reach the row and the file; delete asks, then removes.
        [Fact]
        public void RowMenu_MemoBindAndDelete()
        {
            Account("a_1.stc", "s1", "");
            Account("b_2.stc", "s2", "");
            Open();
            List.Items[0].Selected = true;
            // The memo text is trimmed before it reaches column 14 and the [memo] section.
            Answer("fmMemo", f =>
            {
                ((TextBox)f.Controls["txtMemo"]).Text = " 小号 ";
                Invoke(f, "btnMemoOK_Click", f, EventArgs.Empty);
                return DialogResult.None;
            }, () => Call("menuItemAddMemo_Click"));
            Assert.Equal("小号", Row(0)[14]);
            Assert.Equal("小号", new IniFile(Acc("a_1.stc")).Read("memo", "memo"));
            // Deleting the memo leaves none of its text in the file.
            Call("menuItemDelMemo_Click");
            Assert.Equal("", Row(0)[14]);
            Assert.DoesNotContain("小号", File.ReadAllText(Acc("a_1.stc")));

            // Bind1, Bind2 and Bind0 write 单开绑定, 多开绑定 and empty to bind in [bind] and to column
            // 15. The account's [login] sname is left untouched.
            Call("menuItemBind1_Click");
            Assert.Equal("单开绑定", Row(0)[15]);
            Assert.Equal("单开绑定", ((fmAssistant.account)List.Items[0].Tag).bind);
            Call("menuItemBind2_Click");
            Assert.Equal("多开绑定", new IniFile(Acc("a_1.stc")).Read("bind", "bind"));
            Call("menuItemBind0_Click");
            Assert.Equal("", new IniFile(Acc("a_1.stc")).Read("bind", "bind"));
            Assert.Equal("s1", new IniFile(Acc("a_1.stc")).Read("login", "sname"));

            // The Delete key on the selected row asks first; OK removes both the row and its file.
            AnswerBox(DialogResult.OK, () => Call("lvAccount_KeyUp", Form, new KeyEventArgs(Keys.Delete)));
            Assert.Equal(new[] { "b" }, Names());
            Assert.False(File.Exists(Acc("a_1.stc")));
        }

        // A shown column takes its width and the place after the shown columns before it.
        [Fact]
        public void Columns_ShowHideRule()
        {
            Open();
            ColumnHeader act = Get<ColumnHeader>("colAct"), lv = Get<ColumnHeader>("colLv");
            Func<string[]> shown = () => List.Columns.Cast<ColumnHeader>().Where(c => c.Width > 0).OrderBy(c => c.DisplayIndex).Select(c => c.Text).Take(4).ToArray();
            // Hiding a column sets its width to 0 and moves it to display index 0.
            Item("MenuItem_ColAct").Checked = false;
            Assert.Equal(0, act.Width);
            Assert.Equal(0, act.DisplayIndex);
            // Re-showing 等级 gives it width 80 and the place after 角色名 and 状态, since 每日积分 is still
            // hidden.
            Item("MenuItem_ColLv").Checked = false;
            Item("MenuItem_ColLv").Checked = true;
            Assert.Equal(80, lv.Width);
            Assert.Equal(new[] { "角色名", "状态", "等级", "VIP" }, shown());
            // Showing 每日积分 again at width 65 puts it back before 等级.
            Item("MenuItem_ColAct").Checked = true;
            Assert.Equal(65, act.Width);
            Assert.Equal(new[] { "角色名", "状态", "每日积分", "等级" }, shown());
        }

        // Docked at the top or right edge the window tucks away, and the pointer on that
        // edge brings it back.
        [Fact]
        public void Docking_EdgesTuckAndReturn()
        {
            Open();
            Form.Location = new Point(0, 0);
            Set(Form, "pause", false);
            Cursor.Position = new Point(10, 900);
            Call("JudgeWinMouPosition_Tick");
            // With the window at Top 0 and the pointer away, the tick lifts it to -(Height - 3),
            // leaving 3 pixels on screen. A pointer at y = 1 brings it back to 0.
            Assert.Equal(-(Form.Height - 3), Form.Top);
            Cursor.Position = new Point(500, 1);
            Call("JudgeWinMouPosition_Tick");
            Assert.Equal(0, Form.Top);

            int screen = Screen.PrimaryScreen.Bounds.Width;
            // Two pixels past the right edge counts as docked right. The window tucks to screen -
            // 3 and returns to screen - Width once the pointer reaches screen - 1.
            Form.Location = new Point(screen - Form.Width + 2, 200);
            Set(Form, "pause", false);
            Cursor.Position = new Point(10, 900);
            Call("JudgeWinMouPosition_Tick");
            Assert.Equal(screen - 3, Form.Left);
            Cursor.Position = new Point(screen - 1, 300);
            Call("JudgeWinMouPosition_Tick");
            Assert.Equal(screen - Form.Width, Form.Left);
        }

        // The boss key chosen in fmHotKey hides and shows the window and the tray icon.
        [Fact]
        public void BossKey_TogglesWindowAndTrayIcon()
        {
            Open();
            NotifyIcon icon = Get<NotifyIcon>("notifyIcon");
            Action<int, int> pick = (key, mod) => Answer("fmHotKey", f =>
            {
                ((fmHotKey)f).cbKey1.SelectedIndex = key;
                ((fmHotKey)f).cbKey2.SelectedIndex = mod;
                ((fmHotKey)f).btnBossKeyOK_Click(f, EventArgs.Empty);
                return DialogResult.None;
            }, () => Call("MenuItem_BossKey_Click"));
            // Key index 2 with modifier index 1 sets a boss key. 0x0312 is the Win32 WM_HOTKEY
            // message, and its wParam is the id held in Form.BossKey.
            pick(2, 1);
            Hotkey hotkey = Form.hotkey;
            Assert.NotNull(hotkey);
            Message m = Message.Create(Form.Handle, 0x0312, (IntPtr)Form.BossKey, IntPtr.Zero);
            // Each hotkey message is consumed and toggles the visibility of both the window and
            // the tray icon.
            Assert.True(hotkey.PreFilterMessage(ref m));
            Assert.False(Form.Visible);
            Assert.False(icon.Visible);
            Assert.True(hotkey.PreFilterMessage(ref m));
            Assert.True(Form.Visible);
            Assert.True(icon.Visible);

            // Index 0 for both clears the boss key. The same Hotkey object stays on the form but
            // is taken out of Application's message filters.
            pick(0, 0);
            Assert.Same(hotkey, Form.hotkey);
            Assert.DoesNotContain(hotkey, MessageFilters());
        }

        /// <summary>
        /// Reads Application's private static message_filters list by reflection. Where the field
        /// does not exist, GetField gives null and the next line throws.
        /// </summary>
        static IEnumerable<object> MessageFilters()
        {
            var f = typeof(Application).GetField("message_filters", BindingFlags.Static | BindingFlags.NonPublic);
            return ((System.Collections.IEnumerable)f.GetValue(null)).Cast<object>();
        }

        // The helper is written out and started, then the confirmation shows.
        [Fact]
        public void CleanMemory_WritesAndStartsHelper()
        {
            string helper = Environment.SystemDirectory + "\\empty.exe";
            // The helper is deleted first, so finding it afterwards shows the menu wrote it.
            File.Delete(helper);
            Open();
            string text = AnswerBox(DialogResult.OK, () => Call("MenuItem_Memory_Click"));
            Assert.StartsWith("所有运行中的女神联盟2八爪已完成内存清理。", text);
            Assert.True(File.Exists(helper));
        }

        // Batch settings copy the template's settings and the running clients reload.
        [Fact]
        public void BatchSettings_CopyAndBroadcast()
        {
            Account("t_1.stc", "s1", "", "[memo]\nmemo=T\n[task]\nfb=1\nx=2\n");
            Account("u_2.stc", "s2", "", "[memo]\nmemo=U\n[bind]\nbind=多开绑定\n[task]\nfb=0\nold=1\n");
            Account("v_3.stc", "s3", "");
            Open();
            // u is started now so that a running client can receive the reload command later.
            List.Items[1].Checked = true;
            Call("tbBatchLogin_Click");
            Assert.True(WaitFor(() => Row(1)[1] == "挂机中"), Log);

            Answer("config", f =>
            {
                config c = (config)f;
                c.cbTemplate.SelectedItem = "t_1.stc";
                c.clbAccount.SetItemChecked(c.clbAccount.Items.IndexOf("u_2.stc"), true);
                c.clbAccount.SetItemChecked(c.clbAccount.Items.IndexOf("v_3.stc"), true);
                c.btnConfigOK_Click(c, EventArgs.Empty);
                return DialogResult.None;
            }, () => Call("MenuItem_Config_Click"));

            IniFile u = new IniFile(Acc("u_2.stc"));
            // u's [task] becomes t's: fb=1 and x=2 are copied, and old is removed. u's memo, bind
            // and login sname stay its own.
            Assert.Equal(new[] { "1", "2", "", "U", "多开绑定", "s2" }, new[] { u.Read("task", "fb"), u.Read("task", "x"), u.Read("task", "old"), u.Read("memo", "memo"), u.Read("bind", "bind"), u.Read("login", "sname") });
            Assert.Equal("1", new IniFile(Acc("v_3.stc")).Read("task", "fb"));
            Assert.Equal("s3", new IniFile(Acc("v_3.stc")).Read("login", "sname"));
            // The chosen accounts are queued in PaiZhiList with PaiZhi raised. The next
            // JudgeWinMouPosition_Tick clears the flag, and the running client logs the reload
            // with its settings, fb=1 x=2 among them.
            Assert.Equal(new[] { "u_2.stc", "v_3.stc" }, fmAssistant.PaiZhiList);
            Assert.True(fmAssistant.PaiZhi);

            Call("JudgeWinMouPosition_Tick");
            Assert.False(fmAssistant.PaiZhi);
            Assert.True(WaitFor(() => Log.Contains("u_2.stc command: reload") && Log.Contains("fb=1 x=2")), Log);
        }

        // With nothing checked the dialog warns and stays open.
        [Fact]
        public void BatchSettings_NothingCheckedWarns()
        {
            Account("t_1.stc", "s1", "");
            // The dialog is built on its own and lists the account files without the main window.
            config c = new config();
            c.Show();
            Assert.Equal(new object[] { "t_1.stc" }, c.clbAccount.Items.Cast<object>().ToArray());
            Assert.Equal("请先勾选需要设置的账号。", AnswerBox(DialogResult.OK, () => c.btnConfigOK_Click(c, EventArgs.Empty)));
            // The warning keeps the dialog from closing with OK and leaves PaiZhi unset.
            Assert.NotEqual(DialogResult.OK, c.DialogResult);
            Assert.False(fmAssistant.PaiZhi);
            c.Dispose();
        }

        // Closing writes option.ini and takes the tray icon down.
        [Fact]
        public void CloseSavesSettings()
        {
            Account("a_1.stc", "s1", "");
            Open();
            Form.Close();
            IniFile ini = new IniFile(Path.Combine(Dir, "option.ini"));
            // Each AssAccount entry is the savefn and its checked state joined with |.
            Assert.Equal("1", ini.Read("AssSet", "accCount"));
            Assert.Equal("a_1.stc|False", ini.Read("AssAccount", "0"));
            Assert.True(Util.exited);
            // Closing also sets Util.exited and hides the tray icon.
            Assert.False(Get<NotifyIcon>("notifyIcon").Visible);
        }
    }
}
