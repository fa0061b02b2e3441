namespace Setup_CopyPathExt {
    partial class frmMain {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.BtnSetup = new System.Windows.Forms.LinkLabel();
            this.btnUnSetup = new System.Windows.Forms.LinkLabel();
            this.btnClose = new System.Windows.Forms.LinkLabel();
            this.btnViewWebPage = new System.Windows.Forms.LinkLabel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BtnSetup
            // 
            this.BtnSetup.AutoSize = true;
            this.BtnSetup.BackColor = System.Drawing.Color.Transparent;
            this.BtnSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSetup.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BtnSetup.Location = new System.Drawing.Point(14, 451);
            this.BtnSetup.Name = "BtnSetup";
            this.BtnSetup.Size = new System.Drawing.Size(76, 16);
            this.BtnSetup.TabIndex = 0;
            this.BtnSetup.TabStop = true;
            this.BtnSetup.Text = "立即安装";
            this.BtnSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BtnSetup_LinkClicked);
            // 
            // btnUnSetup
            // 
            this.btnUnSetup.AutoSize = true;
            this.btnUnSetup.BackColor = System.Drawing.Color.Transparent;
            this.btnUnSetup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUnSetup.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUnSetup.Location = new System.Drawing.Point(121, 451);
            this.btnUnSetup.Name = "btnUnSetup";
            this.btnUnSetup.Size = new System.Drawing.Size(72, 16);
            this.btnUnSetup.TabIndex = 0;
            this.btnUnSetup.TabStop = true;
            this.btnUnSetup.Text = "立即卸载";
            this.btnUnSetup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnUnSetup_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(585, 451);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(40, 16);
            this.btnClose.TabIndex = 0;
            this.btnClose.TabStop = true;
            this.btnClose.Text = "关闭";
            this.btnClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnClose_LinkClicked);
            // 
            // btnViewWebPage
            // 
            this.btnViewWebPage.AutoSize = true;
            this.btnViewWebPage.BackColor = System.Drawing.Color.Transparent;
            this.btnViewWebPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewWebPage.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnViewWebPage.Location = new System.Drawing.Point(228, 451);
            this.btnViewWebPage.Name = "btnViewWebPage";
            this.btnViewWebPage.Size = new System.Drawing.Size(104, 16);
            this.btnViewWebPage.TabIndex = 0;
            this.btnViewWebPage.TabStop = true;
            this.btnViewWebPage.Text = "查看官方网页";
            this.btnViewWebPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnViewWebPage_LinkClicked);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVersion.Location = new System.Drawing.Point(543, 228);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(12, 12);
            this.lblVersion.TabIndex = 1;
            this.lblVersion.Text = "V";
            // 
            // frmMain
            // 
            this.AcceptButton = this.BtnSetup;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Setup_CopyPathExt.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnViewWebPage);
            this.Controls.Add(this.btnUnSetup);
            this.Controls.Add(this.BtnSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CopyPath Ext 安装程序";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel BtnSetup;
        private System.Windows.Forms.LinkLabel btnUnSetup;
        private System.Windows.Forms.LinkLabel btnClose;
        private System.Windows.Forms.LinkLabel btnViewWebPage;
        private System.Windows.Forms.Label lblVersion;
    }
}
