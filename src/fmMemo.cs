/*
 * Dialog that edits a note for a named entry. The constructor puts the name into the title label
 * and the current note into the text box. OK copies the trimmed text into the public memo field,
 * which keeps its empty starting value on Cancel.
 */
using System;
using System.Windows.Forms;

namespace assistant
{
    public class fmMemo : Form
    {
        private System.Windows.Forms.Button btnMemoCancel;
        private System.Windows.Forms.Button btnMemoOK;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.TextBox txtMemo;
        private System.ComponentModel.IContainer components = null;

        public string memo = "";

        public fmMemo(string name, string curMemo)
        {
            InitializeComponent();

            lbTitle.Text = string.Format("请输入[{0}]的备注信息", name);
            txtMemo.Text = curMemo;
        }

        private void btnMemoOK_Click(object sender, EventArgs e)
        {
            // Trimming means a note made only of spaces is stored as an empty string.
            memo = txtMemo.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Focus is set once the form is shown, so typing goes straight into the text box.
        /// </summary>
        private void fmMemo_Shown(object sender, EventArgs e)
        {
            txtMemo.Focus();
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
            this.btnMemoCancel = new System.Windows.Forms.Button();
            this.btnMemoOK = new System.Windows.Forms.Button();
            this.lbTitle = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnMemoCancel
            // 
            this.btnMemoCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMemoCancel.Location = new System.Drawing.Point(210, 72);
            this.btnMemoCancel.Name = "btnMemoCancel";
            this.btnMemoCancel.Size = new System.Drawing.Size(75, 23);
            this.btnMemoCancel.TabIndex = 20;
            this.btnMemoCancel.Text = "取消";
            this.btnMemoCancel.UseVisualStyleBackColor = true;
            // 
            // btnMemoOK
            // 
            this.btnMemoOK.Location = new System.Drawing.Point(106, 72);
            this.btnMemoOK.Name = "btnMemoOK";
            this.btnMemoOK.Size = new System.Drawing.Size(75, 23);
            this.btnMemoOK.TabIndex = 19;
            this.btnMemoOK.Text = "确定";
            this.btnMemoOK.UseVisualStyleBackColor = true;
            this.btnMemoOK.Click += new System.EventHandler(this.btnMemoOK_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Location = new System.Drawing.Point(8, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(131, 12);
            this.lbTitle.TabIndex = 21;
            this.lbTitle.Text = "请输入[{0}]的备注信息";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(8, 32);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(376, 21);
            this.txtMemo.TabIndex = 22;
            // 
            // fmMemo
            // 
            this.AcceptButton = this.btnMemoOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnMemoCancel;
            this.ClientSize = new System.Drawing.Size(391, 114);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.btnMemoCancel);
            this.Controls.Add(this.btnMemoOK);
            this.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmMemo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加备注";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.fmMemo_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
