namespace SelveVia
{
    partial class FrmCallerWizard
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCallerWizard));
            this.btnConnectDatabase = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Linelist = new System.Windows.Forms.ListView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCallForwarding = new System.Windows.Forms.Button();
            this.btnCallNumber = new System.Windows.Forms.Button();
            this.txtPhoneNumBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.Phonic_usb = new AxPHONIC_USBLib.AxPhonic_usb();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Phonic_usb)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnConnectDatabase
            // 
            this.btnConnectDatabase.Location = new System.Drawing.Point(22, 20);
            this.btnConnectDatabase.Name = "btnConnectDatabase";
            this.btnConnectDatabase.Size = new System.Drawing.Size(175, 46);
            this.btnConnectDatabase.TabIndex = 0;
            this.btnConnectDatabase.Text = "连接数据库";
            this.btnConnectDatabase.UseVisualStyleBackColor = true;
            this.btnConnectDatabase.Click += new System.EventHandler(this.btnConnectDatabase_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Linelist);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(631, 279);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "来电/呼叫显示";
            // 
            // Linelist
            // 
            this.Linelist.Location = new System.Drawing.Point(24, 32);
            this.Linelist.Name = "Linelist";
            this.Linelist.Size = new System.Drawing.Size(583, 229);
            this.Linelist.TabIndex = 0;
            this.Linelist.UseCompatibleStateImageBehavior = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCallForwarding);
            this.groupBox2.Controls.Add(this.btnCallNumber);
            this.groupBox2.Controls.Add(this.txtPhoneNumBox);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(12, 297);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(631, 119);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "功能区";
            // 
            // btnCallForwarding
            // 
            this.btnCallForwarding.Enabled = false;
            this.btnCallForwarding.Location = new System.Drawing.Point(461, 41);
            this.btnCallForwarding.Name = "btnCallForwarding";
            this.btnCallForwarding.Size = new System.Drawing.Size(102, 35);
            this.btnCallForwarding.TabIndex = 2;
            this.btnCallForwarding.Text = "电话转接";
            this.btnCallForwarding.UseVisualStyleBackColor = true;
            this.btnCallForwarding.Click += new System.EventHandler(this.btnCallForwarding_Click);
            // 
            // btnCallNumber
            // 
            this.btnCallNumber.Location = new System.Drawing.Point(353, 41);
            this.btnCallNumber.Name = "btnCallNumber";
            this.btnCallNumber.Size = new System.Drawing.Size(102, 35);
            this.btnCallNumber.TabIndex = 1;
            this.btnCallNumber.Text = "呼叫号码";
            this.btnCallNumber.UseVisualStyleBackColor = true;
            this.btnCallNumber.Click += new System.EventHandler(this.btnCallNumber_Click);
            this.btnCallNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.btnCallNumber_KeyPress);
            // 
            // txtPhoneNumBox
            // 
            this.txtPhoneNumBox.Location = new System.Drawing.Point(163, 50);
            this.txtPhoneNumBox.MaxLength = 11;
            this.txtPhoneNumBox.Name = "txtPhoneNumBox";
            this.txtPhoneNumBox.Size = new System.Drawing.Size(184, 21);
            this.txtPhoneNumBox.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(40, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "请输入呼叫手机号码：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.Phonic_usb);
            this.groupBox3.Controls.Add(this.btnConnectDatabase);
            this.groupBox3.Location = new System.Drawing.Point(649, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(213, 404);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            // 
            // Phonic_usb
            // 
            this.Phonic_usb.Enabled = true;
            this.Phonic_usb.Location = new System.Drawing.Point(163, 10);
            this.Phonic_usb.Name = "Phonic_usb";
            this.Phonic_usb.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Phonic_usb.OcxState")));
            this.Phonic_usb.Size = new System.Drawing.Size(44, 39);
            this.Phonic_usb.TabIndex = 204;
            this.Phonic_usb.Visible = false;
            this.Phonic_usb.PlugOut += new AxPHONIC_USBLib._DPhonic_usbEvents_PlugOutEventHandler(this.Phonic_usb_PlugOut);
            this.Phonic_usb.PLugIn += new AxPHONIC_USBLib._DPhonic_usbEvents_PLugInEventHandler(this.Phonic_usb_PLugIn);
            this.Phonic_usb.HookOff += new AxPHONIC_USBLib._DPhonic_usbEvents_HookOffEventHandler(this.Phonic_usb_HookOff);
            this.Phonic_usb.HangUp += new AxPHONIC_USBLib._DPhonic_usbEvents_HangUpEventHandler(this.Phonic_usb_HangUp);
            this.Phonic_usb.Ring += new AxPHONIC_USBLib._DPhonic_usbEvents_RingEventHandler(this.Phonic_usb_Ring);
            this.Phonic_usb.CallId += new AxPHONIC_USBLib._DPhonic_usbEvents_CallIdEventHandler(this.Phonic_usb_CallId);
            this.Phonic_usb.DtmfKey += new AxPHONIC_USBLib._DPhonic_usbEvents_DtmfKeyEventHandler(this.Phonic_usb_DtmfKey);
            this.Phonic_usb.RingCancel += new AxPHONIC_USBLib._DPhonic_usbEvents_RingCancelEventHandler(this.Phonic_usb_RingCancel);
            this.Phonic_usb.PlayEnd += new AxPHONIC_USBLib._DPhonic_usbEvents_PlayEndEventHandler(this.Phonic_usb_PlayEnd);
            this.Phonic_usb.DeviceError += new AxPHONIC_USBLib._DPhonic_usbEvents_DeviceErrorEventHandler(this.Phonic_usb_DeviceError);
            this.Phonic_usb.DeviceAlarm += new AxPHONIC_USBLib._DPhonic_usbEvents_DeviceAlarmEventHandler(this.Phonic_usb_DeviceAlarm);
            this.Phonic_usb.ToneBusy += new AxPHONIC_USBLib._DPhonic_usbEvents_ToneBusyEventHandler(this.Phonic_usb_ToneBusy);
            this.Phonic_usb.CallOutFinish += new AxPHONIC_USBLib._DPhonic_usbEvents_CallOutFinishEventHandler(this.Phonic_usb_CallOutFinish);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem3,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem1.Text = "取消开机启动";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem3.Text = "开机启动";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(148, 22);
            this.toolStripMenuItem2.Text = "退出";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "客户来电精灵";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // FrmCallerWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 428);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmCallerWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "来电精灵-主窗体";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCallerWizard_FormClosing);
            this.Load += new System.EventHandler(this.FrmCallerWizard_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Phonic_usb)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnConnectDatabase;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView Linelist;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCallForwarding;
        private System.Windows.Forms.Button btnCallNumber;
        private System.Windows.Forms.TextBox txtPhoneNumBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        protected AxPHONIC_USBLib.AxPhonic_usb Phonic_usb;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
    }
}
