/*
 * Dialog for choosing a boss key as one letter plus a modifier set, which it registers on the
 * owning main form. On OK it drops any hotkey the owner already holds. Unless both lists are at
 * their first entry, it then builds a new Hotkey on the owner's window handle and stores the
 * registration result in the owner's BossKey. Owner must be the main form before the dialog is
 * confirmed, because every access casts it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace assistant
{
    public class fmHotKey : Form
    {
        private System.Windows.Forms.Button btnBossKeyCancel;
        private System.Windows.Forms.Button btnBossKeyOK;
        public System.Windows.Forms.ComboBox cbKey1;
        public System.Windows.Forms.ComboBox cbKey2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label24;
        private System.ComponentModel.IContainer components = null;

        public fmHotKey()
        {
            InitializeComponent();
            // Index 0 is the "none" entry in both lists, so a fresh dialog starts with no key
            // chosen.
            cbKey1.SelectedIndex = 0;
            cbKey2.SelectedIndex = 0;
        }
        public void btnBossKeyOK_Click(object sender, EventArgs e)
        {
            if (((fmAssistant)Owner).hotkey != null)
            {
                ((fmAssistant)Owner).hotkey.UnregisterHotkeys();
            }
            // With both lists at "none", the old hotkey is only removed and nothing new is
            // registered, which clears the boss key.
            if (cbKey1.SelectedIndex > 0 || cbKey2.SelectedIndex > 0)
            {
                Keys keys;
                if (cbKey1.SelectedIndex == 0)
                {
                    keys = Keys.None;
                }
                else
                {
                    // The letter entries follow "none" in A to Z order, and Keys.A to Keys.Z are
                    // consecutive values, so index 3 gives Keys.C.
                    keys = Keys.A + (cbKey1.SelectedIndex - 1);
                }
                Hotkey.KeyFlags k;
                // The cases follow the six modifier entries in list order; for example, index 4
                // combines the Ctrl and Alt flags.
                switch (cbKey2.SelectedIndex)
                {
                    case 0: k = Hotkey.KeyFlags.MOD_NONE; break;
                    case 1: k = Hotkey.KeyFlags.MOD_CONTROL; break;
                    case 2: k = Hotkey.KeyFlags.MOD_ALT; break;
                    case 3: k = Hotkey.KeyFlags.MOD_SHIFT; break;
                    case 4: k = Hotkey.KeyFlags.MOD_CONTROL | Hotkey.KeyFlags.MOD_ALT; break;
                    case 5: k = Hotkey.KeyFlags.MOD_CONTROL | Hotkey.KeyFlags.MOD_SHIFT; break;
                    default: k = Hotkey.KeyFlags.MOD_CONTROL; break;
                }

                ((fmAssistant)Owner).hotkey = new Hotkey(((fmAssistant)Owner).Handle);
                ((fmAssistant)Owner).BossKey = ((fmAssistant)Owner).hotkey.RegisterHotkey(keys, k);
            }
            // The dialog closes with OK whether or not a registration was attempted; Cancel relies
            // only on its button's DialogResult.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label12 = new System.Windows.Forms.Label();
            this.btnBossKeyCancel = new System.Windows.Forms.Button();
            this.btnBossKeyOK = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.cbKey2 = new System.Windows.Forms.ComboBox();
            this.cbKey1 = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(48, 111);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(221, 12);
            this.label12.TabIndex = 19;
            this.label12.Text = "当两个按键都设定为[无]时为取消老板键";
            // 
            // btnBossKeyCancel
            // 
            this.btnBossKeyCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnBossKeyCancel.Location = new System.Drawing.Point(181, 140);
            this.btnBossKeyCancel.Name = "btnBossKeyCancel";
            this.btnBossKeyCancel.Size = new System.Drawing.Size(75, 23);
            this.btnBossKeyCancel.TabIndex = 18;
            this.btnBossKeyCancel.Text = "取消";
            this.btnBossKeyCancel.UseVisualStyleBackColor = true;
            // 
            // btnBossKeyOK
            // 
            this.btnBossKeyOK.Location = new System.Drawing.Point(77, 140);
            this.btnBossKeyOK.Name = "btnBossKeyOK";
            this.btnBossKeyOK.Size = new System.Drawing.Size(75, 23);
            this.btnBossKeyOK.TabIndex = 17;
            this.btnBossKeyOK.Text = "确定";
            this.btnBossKeyOK.UseVisualStyleBackColor = true;
            this.btnBossKeyOK.Click += new System.EventHandler(this.btnBossKeyOK_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(48, 15);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(65, 12);
            this.label24.TabIndex = 16;
            this.label24.Text = "老板键设置";
            // 
            // cbKey2
            // 
            this.cbKey2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKey2.FormattingEnabled = true;
            this.cbKey2.Items.AddRange(new object[] {
            "无",
            "Ctrl",
            "Alt",
            "Shift",
            "Ctrl+Alt",
            "Ctrl+Shift"});
            this.cbKey2.Location = new System.Drawing.Point(150, 71);
            this.cbKey2.Name = "cbKey2";
            this.cbKey2.Size = new System.Drawing.Size(88, 20);
            this.cbKey2.TabIndex = 15;
            // 
            // cbKey1
            // 
            this.cbKey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKey1.FormattingEnabled = true;
            this.cbKey1.Items.AddRange(new object[] {
            "无",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"});
            this.cbKey1.Location = new System.Drawing.Point(150, 39);
            this.cbKey1.Name = "cbKey1";
            this.cbKey1.Size = new System.Drawing.Size(88, 20);
            this.cbKey1.TabIndex = 14;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(94, 76);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(53, 12);
            this.label22.TabIndex = 13;
            this.label22.Text = "辅助按键";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(94, 44);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 12;
            this.label14.Text = "主要按键";
            // 
            // fmHotKey
            // 
            this.AcceptButton = this.btnBossKeyOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnBossKeyCancel;
            this.ClientSize = new System.Drawing.Size(336, 191);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnBossKeyCancel);
            this.Controls.Add(this.btnBossKeyOK);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.cbKey2);
            this.Controls.Add(this.cbKey1);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label14);
            this.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmHotKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "老板键设置";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
