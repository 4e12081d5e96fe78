using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace assistant
{
    /// <summary>
    /// Batch settings: copies one account's settings (every section of its save file but login,
    /// memo and bind) into the checked accounts' save files, then asks fmAssistant to tell their
    /// running clients to reload through PaiZhiList and PaiZhi.
    /// </summary>
    public class config : Form
    {
        private System.Windows.Forms.Button btnConfigCancel;
        private System.Windows.Forms.Button btnConfigOK;
        private System.Windows.Forms.Label lbTemplate;
        private System.Windows.Forms.Label lbAccount;
        public System.Windows.Forms.ComboBox cbTemplate;
        public System.Windows.Forms.CheckedListBox clbAccount;
        private System.ComponentModel.IContainer components = null;

        public config()
        {
            InitializeComponent();
        }

        private string AccPath()
        {
            return Application.StartupPath + "\\account";
        }

        /// <summary>
        /// The save files are listed again each time the dialog opens.
        /// </summary>
        private void config_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            clbAccount.Items.Clear();
            cbTemplate.Items.Clear();
            if (Directory.Exists(AccPath()))
            {
                FileInfo[] files = new DirectoryInfo(AccPath()).GetFiles("*.stc");
                Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
                foreach (FileInfo fi in files)
                {
                    // As the refresh does, a name needs an underscore after its first character.
                    if (fi.Name.LastIndexOf('_') <= 0)
                    {
                        continue;
                    }
                    clbAccount.Items.Add(fi.Name);
                    cbTemplate.Items.Add(fi.Name);
                }
            }
            if (cbTemplate.Items.Count > 0)
            {
                cbTemplate.SelectedIndex = 0;
            }
        }

        public void btnConfigOK_Click(object sender, EventArgs e)
        {
            if (clbAccount.CheckedItems.Count == 0 || cbTemplate.SelectedIndex < 0)
            {
                MessageBox.Show("请先勾选需要设置的账号。", null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Section and key lists come back NUL-separated from the profile API.
            IniFile template = new IniFile(AccPath() + "\\" + cbTemplate.SelectedItem);
            List<string[]> settings = new List<string[]>();
            foreach (string section in template.Read(null, null, "").Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string s = section.ToLower();
                if (s == "login" || s == "memo" || s == "bind")
                {
                    continue;
                }
                settings.Add(new string[] { section, null, null });
                foreach (string key in template.Read(section, null, "").Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    settings.Add(new string[] { section, key, template.Read(section, key, "") });
                }
            }
            fmAssistant.PaiZhiList.Clear();
            foreach (string savefn in clbAccount.CheckedItems)
            {
                IniFile ini = new IniFile(AccPath() + "\\" + savefn);
                // A section is cleared before the template's keys are written into it.
                foreach (string[] s in settings)
                {
                    ini.Write(s[0], s[1], s[2]);
                }
                fmAssistant.PaiZhiList.Add(savefn);
            }
            fmAssistant.PaiZhi = true;
            DialogResult = DialogResult.OK;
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
            this.btnConfigCancel = new System.Windows.Forms.Button();
            this.btnConfigOK = new System.Windows.Forms.Button();
            this.lbTemplate = new System.Windows.Forms.Label();
            this.lbAccount = new System.Windows.Forms.Label();
            this.cbTemplate = new System.Windows.Forms.ComboBox();
            this.clbAccount = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // btnConfigCancel
            // 
            this.btnConfigCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnConfigCancel.Location = new System.Drawing.Point(210, 296);
            this.btnConfigCancel.Name = "btnConfigCancel";
            this.btnConfigCancel.Size = new System.Drawing.Size(75, 23);
            this.btnConfigCancel.TabIndex = 4;
            this.btnConfigCancel.Text = "取消";
            this.btnConfigCancel.UseVisualStyleBackColor = true;
            // 
            // btnConfigOK
            // 
            this.btnConfigOK.Location = new System.Drawing.Point(106, 296);
            this.btnConfigOK.Name = "btnConfigOK";
            this.btnConfigOK.Size = new System.Drawing.Size(75, 23);
            this.btnConfigOK.TabIndex = 3;
            this.btnConfigOK.Text = "确定";
            this.btnConfigOK.UseVisualStyleBackColor = true;
            this.btnConfigOK.Click += new System.EventHandler(this.btnConfigOK_Click);
            // 
            // lbTemplate
            // 
            this.lbTemplate.AutoSize = true;
            this.lbTemplate.Location = new System.Drawing.Point(8, 12);
            this.lbTemplate.Name = "lbTemplate";
            this.lbTemplate.Size = new System.Drawing.Size(89, 12);
            this.lbTemplate.TabIndex = 5;
            this.lbTemplate.Text = "使用此账号设置";
            // 
            // lbAccount
            // 
            this.lbAccount.AutoSize = true;
            this.lbAccount.Location = new System.Drawing.Point(8, 44);
            this.lbAccount.Name = "lbAccount";
            this.lbAccount.Size = new System.Drawing.Size(161, 12);
            this.lbAccount.TabIndex = 6;
            this.lbAccount.Text = "勾选需要应用此设置的账号";
            // 
            // cbTemplate
            // 
            this.cbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTemplate.FormattingEnabled = true;
            this.cbTemplate.Location = new System.Drawing.Point(106, 8);
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Size = new System.Drawing.Size(278, 20);
            this.cbTemplate.TabIndex = 1;
            // 
            // clbAccount
            // 
            this.clbAccount.CheckOnClick = true;
            this.clbAccount.FormattingEnabled = true;
            this.clbAccount.Location = new System.Drawing.Point(8, 64);
            this.clbAccount.Name = "clbAccount";
            this.clbAccount.Size = new System.Drawing.Size(376, 212);
            this.clbAccount.TabIndex = 2;
            // 
            // config
            // 
            this.AcceptButton = this.btnConfigOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnConfigCancel;
            this.ClientSize = new System.Drawing.Size(391, 334);
            this.Controls.Add(this.clbAccount);
            this.Controls.Add(this.cbTemplate);
            this.Controls.Add(this.lbAccount);
            this.Controls.Add(this.lbTemplate);
            this.Controls.Add(this.btnConfigCancel);
            this.Controls.Add(this.btnConfigOK);
            this.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "config";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量设置";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.config_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
