/*
 * Drives a USB phone box through the Phonic_usb ActiveX control and records calls to the database.
 * Each box that is plugged in gets a Channel object and a row in Linelist, and the channel's
 * _lineID must equal its row index because every device handler updates the row through
 * Items[_lineID]. Incoming calls pass through Ring, CallId, HookOff (recording starts and a
 * customer or user form pops up) and HangUp or RingCancel (a call record is added), sharing the
 * phone, BcPhone and FilePath fields between them. Outgoing calls are sent as DTMF on the first
 * channel, from the call button or from a WM_COPYDATA message sent by another program.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

using OBLERIX.BLL;
using OBLERIX.Model;
using OBLERIX.Software.MainBusiness.CommonLogical;
using OBLERIX.Helper;

namespace SelveVia 
{
    public partial class FrmCallerWizard : Form
    {   
        #region//全局变量初始化

        /// <summary>
        /// Windows message number for WM_COPYDATA, which carries a COPYDATASTRUCT pointer in
        /// LParam; WndProc reads the number to dial from it.
        /// </summary>
        private const int WM_COPYDATA = 0x004a;      // 复制数据

        /// <summary>
        /// Column indexes into each Linelist row, in the same order as the five columns added in
        /// FrmCallerWizard_Load.
        /// </summary>
        private enum eColums
        {
            COL_LINE_ID = 0,
            COL_LINE_TYPE,
            COL_STATE,
            COL_CALLER,
            COL_DTMF,
            /// <summary>
            /// Equals 5, the number of columns above it.
            /// </summary>
            COL_MAX
        };

        /// <summary>
        /// Call steps kept in Channel._step; Inital sets STEP_IDLE, and CallId and the transfer
        /// button set STEP_WELCOME.
        /// </summary>
        private enum EnumStep
        {
            STEP_IDLE = 0,		// 空闲状态
            STEP_WELCOME,		// 欢迎词状态
            STEP_INPUT_COUNT,	// 等待输入查询帐号状态
            STEP_INPUT_PASS,	// 等待输入查询密码状态
            STEP_CONSULT_DETAIL,// 播放帐单详细状态
            STEP_GOODBY,		// 带宽用完语音
        };

        /// <summary>
        /// State for one plugged-in box, stored both in ChannelArray and in the Tag of its Linelist
        /// row so handlers can find it by device handle or by row.
        /// </summary>
        private class Channel
        {
            /// <summary>
            /// Digits collected by DtmfKey during the current call; HangUp uses an empty or
            /// non-empty value to tell an incoming call from an outgoing one.
            /// </summary>
            public String _strDTMF;		// 电话键
            /// <summary>
            /// Handle the control passes as uboxHandle in its events; GetChannel matches on it.
            /// </summary>
            public Int32 _handle;		// 通道句柄
            /// <summary>
            /// Row index in Linelist; PlugOut rewrites it whenever a row is removed so it keeps
            /// matching.
            /// </summary>
            public Int32 _lineID;		// 行编号
            public Int64 _timer;		// 计数器
            /// <summary>
            /// Incremented on each Ring and reset to 0 on RingCancel and HangUp.
            /// </summary>
            public Int32 _ringCount;	// 振铃计数器
            /// <summary>
            /// Set by HookOff and checked by HangUp to decide whether to stop the recording and
            /// write call records.
            /// </summary>
            public bool _bRecording;	// 是否在录制
            public Int64 _step;

            /// <summary>
            /// Resets all state for a new channel; called once per PLugIn with the row index the
            /// channel is about to take.
            /// </summary>
            public void Inital(Int32 handle, Int32 lineID)
            {
                _lineID = lineID;
                _handle = handle;
                _strDTMF = "";
                _step = (Int64)EnumStep.STEP_IDLE;
                _timer = 0;
                _ringCount = 0;
                _bRecording = false;
            }
        };
        /// <summary>
        /// Managed layout of COPYDATASTRUCT, read from the message LParam in WndProc.
        /// </summary>
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshalled as an ANSI C string, so lpData arrives as the text the sender placed in
            /// its buffer up to the terminating null.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;

        };
        /// <summary>
        /// Model name of the box most recently plugged in; the dialling paths compare it with
        /// "FI3002B" before sending digits on the first channel.
        /// </summary>
        String strLineType = "";
        /// <summary>
        /// One Channel per plugged-in box in plug-in order; created in FrmCallerWizard_Load only
        /// after OpenDevice succeeds.
        /// </summary>
        private ArrayList ChannelArray;

        #endregion

        #region//Form

        /// <summary>
        /// All control setup, including hooking the device events, happens in InitializeComponent;
        /// the device itself is opened in FrmCallerWizard_Load.
        /// </summary>
        public FrmCallerWizard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Linear search by device handle; returns null for an unknown handle, and every device
        /// event handler then does nothing for that row.
        /// </summary>
        private Channel GetChannel(Int32 handle)
        {
            foreach (Channel c in ChannelArray)
            {
                if (c._handle == handle)
                {
                    return c;
                }
            }
            return null;
        }

        // 根据行编号产生录音的文件名
        private String GetFileName(Int32 lineID)
        {
            // Stays empty if any step throws, and HookOff then skips starting a recording.
            String fullName = "";
            try
            {
                DateTime now = DateTime.Now;
                // Root folder for recordings; year, month, day and line folders are added below
                // it.
                string path = SuccessfulLogin.GetCallerWizardPath();

                // The file name starts with the year and only the folder part keeps the root.
                // Example: line 2 at 09:05:07.045 gives
                // root\yyyy\MM\dd\002\yyyy-MM-dd-09-05-07-45-002.wav. The "d2" format pads
                // milliseconds below 10 only, so 123 stays three digits.
                string fileName = now.Year.ToString("d4");
                path += "\\";
                path += now.Year.ToString("d4");
                fileName += "-";
                fileName += now.Month.ToString("d2");
                path += "\\";
                path += now.Month.ToString("d2");
                fileName += "-";
                fileName += now.Day.ToString("d2");
                path += "\\";
                path += now.Day.ToString("d2");
                path += "\\";
                path += lineID.ToString("d3");
                // Creates every missing folder along the path and does nothing for folders that
                // already exist.
                Directory.CreateDirectory(path);
                path += "\\";


                fileName += "-";
                fileName += now.Hour.ToString("d2");
                fileName += "-";
                fileName += now.Minute.ToString("d2");
                fileName += "-";
                fileName += now.Second.ToString("d2");
                fileName += "-";
                fileName += now.Millisecond.ToString("d2");
                fileName += "-";
                fileName += lineID.ToString("d3");
                fileName += ".wav";

                fullName = path + fileName;
            }
            catch (Exception e)
            {
                // Errors such as a bad root path or missing rights are shown in a box and the
                // method returns the empty string.
                MessageBox.Show(e.Message);
            }
            return fullName;
        }

        /// <summary>
        /// Returns true when the folder exists or was just created, and false if checking or
        /// creating it throws.
        /// </summary>
        public static bool checkDir(string url)
        {
            try
            {
                if (!Directory.Exists(url))
                {
                    Directory.CreateDirectory(url);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recording paths joined with a trailing comma by HookOff, e.g. "a.wav,b.wav," after two
        /// hook-offs; HangUp stores only the first entry, and HangUp and RingCancel clear it.
        /// </summary>
        string FilePath = "";//全局变量录音路径

        /// <summary>
        /// Dials a number on the first box: rejects empty input, then requires at least one box,
        /// then on an FI3002B requires the line to be off hook before sending the digits.
        /// </summary>
        public void GetListPhone(string C_Phone)//（主动拨打客户电话向功能）
        {
            if (string.IsNullOrEmpty(C_Phone))
            {
                MessageBox.Show("请输入呼叫手机号码！");
                return;
            }                
            else
            {
                // Each plugged-in box adds one row, so an empty list means no device, and
                // ChannelArray[0] below is only read when a row exists.
                if (Linelist.Items.Count == 0)
                {
                    MessageBox.Show("请插入来电精灵！");
                    return;
                }
                // Dialling always uses the first plugged-in box, taken once there is one.
                Channel cur = (Channel)ChannelArray[0];
                // On this model the user has to lift the handset first; HookOff writes the state
                // text this check looks for.
                if (strLineType == "FI3002B" && cur != null)
                {
                    // "摘机" is the text HookOff writes to the state column.
                    if (Linelist.Items[cur._lineID].SubItems[(Int32)eColums.COL_STATE].Text != "摘机")
                    {
                        MessageBox.Show("请摘机,在呼叫号码！");
                        return;
                    }
                }
                // The length check repeats the empty test at the top, so for this caller it only
                // guards the device calls against a missing channel.
                if (cur != null && ChannelArray.Count > 0 && C_Phone.Length > 0)
                {
                    Int32 productID = Phonic_usb.GetProductID(cur._handle);

                    // For product IDs 1 and 4 (FI3102A and FI3101A in the PLugIn mapping) the line
                    // is taken off hook by software before dialling.
                    if (productID == 1 || productID == 4)
                    {
                        Phonic_usb.SoftHookoff(cur._handle);
                        // Blocks the UI thread for one second between taking the line off hook and
                        // sending the digits.
                        System.Threading.Thread.Sleep(1000);
                    }
                    // Sends the whole number as DTMF tones on the first channel's handle.
                    Phonic_usb.SendDtmf(cur._handle, C_Phone);
                }
            }
        }
        
        // 接收电话软件传过来的号对其进行处理...
        protected override void WndProc(ref Message m)
        {
            // Another program sends the number to dial as WM_COPYDATA; the steps below repeat
            // GetListPhone but read the number back from the text box.
            if (m.Msg == WM_COPYDATA)
            {
                // GetLParam marshals the structure at the message's LParam into a managed
                // CopyDataStruct.
                CopyDataStruct st = (CopyDataStruct)m.GetLParam(typeof(CopyDataStruct));
                // The number is shown in the text box first, so it stays visible even when one of
                // the checks below stops the dialling.
                txtPhoneNumBox.Text = st.lpData.ToString();

                // These early returns leave WM_COPYDATA without a call to base.WndProc; every
                // other message goes straight to base.WndProc.
                if (Linelist.Items.Count == 0)
                {
                    MessageBox.Show("请插入来电精灵！");
                    return;
                }
                Channel cur = (Channel)ChannelArray[0];
                if (strLineType == "FI3002B" && cur != null)
                {
                    if (Linelist.Items[cur._lineID].SubItems[(Int32)eColums.COL_STATE].Text != "摘机")
                    {
                        MessageBox.Show("请摘机,在呼叫号码！");
                        return;
                    }
                }
                if (cur != null && ChannelArray.Count > 0 && txtPhoneNumBox.Text.Length > 0)
                {
                    Int32 productID = Phonic_usb.GetProductID(cur._handle);

                    if (productID == 1 || productID == 4)
                    {
                        Phonic_usb.SoftHookoff(cur._handle);
                        System.Threading.Thread.Sleep(1000);
                    }
                    Phonic_usb.SendDtmf(cur._handle, txtPhoneNumBox.Text);
                }
            }
            // Default handling for all other messages and for WM_COPYDATA after dialling.
            base.WndProc(ref m);
        }   
         
        #endregion

        #region//任务栏右击功能区

         //开机自启动
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns start-up with the system on through RegistryManager; any exception it
                // throws is shown in the error box below.
                RegistryManager.CheckAutoRun(true);
                MessageBox.Show("设置成功！");

            }
            catch (Exception ex)
            {
                MessageBox.Show("应用设置时出现错误!\n\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //取消开机自启动
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes the start-up entry through RegistryManager; failures land in the same
                // error box as when turning it on.
                RegistryManager.DeleteKey();
                MessageBox.Show("设置成功！");
            }
            catch (Exception ex)
            {
                MessageBox.Show("应用设置时出现错误!\n\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //退出功能
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Disabled while the question box is open so the item can't be clicked again, and
            // enabled again if the user answers No.
            this.toolStripMenuItem2.Enabled = false;
            if (System.Windows.Forms.MessageBox.Show("是否要退出系统", "退出", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Application.Exit returns after asking the open forms to close, so the device and
                // log calls below still run.
                this.Close();
                Application.Exit();
                // Closes the box opened by OpenDevice(0) in Load, and then the log file opened by
                // OpenLogFile.
                Phonic_usb.CloseDevice();
                Phonic_usb.CloseLogFile();
            }
            else
            {
                this.toolStripMenuItem2.Enabled = true;
            }
        }
        #endregion

        #region//窗体主要功能区

        //点击"连接数据库"事件
        private void btnConnectDatabase_Click(object sender, EventArgs e)
        {
            try
            {
                // ExistsSqlConn is given the connection string from GetConnectionString.iGetConn
                // and reports whether a connection could be made; an exception is shown as its
                // message.
                bool bResult = SQLHelper.ExistsSqlConn(GetConnectionString.iGetConn);
                if (bResult)
                {
                    MessageBox.Show("连接成功！");
                }
                else
                {
                    MessageBox.Show("连接失败！请检查配置文件！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        //最小化缩小图标单击事件
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click brings the window back; the right button opens contextMenuStrip1,
            // which the designer attached to the tray icon.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Show();
                this.ShowInTaskbar = true;
            }
        }

        //最小化缩小任务栏
        private void FrmCallerWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The user's own close is cancelled and the window goes to the tray. Leaving the
            // program goes through the exit menu and Application.Exit, which is not cancelled.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                // Closes for other reasons, such as Application.Exit or a system shutdown, go
                // through unchanged.
                return;
            }
            // Cancelling and hiding keeps the form and the device connection alive in the tray.
            e.Cancel = true;
            this.Hide();                      
            this.ShowInTaskbar = false;
        }

        //主窗体加载事件
        private void FrmCallerWizard_Load(object sender, EventArgs e)
        {
            // Columns are added again further down only if the device opens.
            Linelist.Columns.Clear();
            notifyIcon1.Visible = true;
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;

            // Opens the control's debug log; the exit menu closes it with CloseLogFile.
            Phonic_usb.OpenLogFile(0);//打开需要读写日志对象（调试用）
            //加载设备返回0' 为加载成功
           
            if (Phonic_usb.OpenDevice(0) != 0)
            {
                // OpenDevice returns 0 on success; on any other value the method returns here,
                // before ChannelArray and the list columns are set up.
                MessageBox.Show("打开设备出错!");
                return;
            }

            // The list starts empty; PLugIn adds one channel and one row for each box.
            ChannelArray = new ArrayList();
            Linelist.GridLines = true;
            Linelist.View = View.Details;
            Linelist.FullRowSelect = true;
            // Column order matches eColums: line number, model, state, caller number and dialled
            // digits.
            Linelist.Columns.Add("编号", 60, HorizontalAlignment.Left);
            Linelist.Columns.Add("来电精灵型号", 100, HorizontalAlignment.Left);
            Linelist.Columns.Add("状态", 60, HorizontalAlignment.Left);
            Linelist.Columns.Add("来电号码", 100, HorizontalAlignment.Left);
            Linelist.Columns.Add("呼叫号码", 100, HorizontalAlignment.Left);

            if (ChannelArray.Count > 0 && BcPhone.Length > 0)
            {
                Channel cur = (Channel)ChannelArray[0];

                Int32 productID = Phonic_usb.GetProductID(cur._handle);

                if (productID == 1 || productID == 4)
                {
                    Phonic_usb.SoftHookoff(cur._handle);
                }
                Phonic_usb.SendDtmf(cur._handle, BcPhone);
            }
        }

        private void btnCallNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key that is not a digit or a control key such as Backspace is marked handled, so
            // it is dropped.
            if (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;//输入非数字禁用该按键
            }
        }

        /// <summary>
        /// Digits dialled on the current call, copied from the DTMF column by DtmfKey; HangUp
        /// writes them as an outgoing call record and then clears this field.
        /// </summary>
        private string BcPhone;//当前拨出的客户号码
        //点击"呼叫号码"事件
        private void btnCallNumber_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the dialling path, including the device calls, is replaced by
                // one general device error message.
                GetListPhone(txtPhoneNumBox.Text);              
            }
            catch
            {
                MessageBox.Show("来电精灵设备系统出错！请检查");
            }  
        }
        //点击"电话转接"3秒静音屏蔽按键功能
        private void btnCallForwarding_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts on the first box only; the button is enabled by Ring and CallId, disabled
                // by RingCancel and HangUp, and hidden when an FI3002B is plugged in.
                Channel cur = (Channel)ChannelArray[0];
                if (cur != null)
                {
                    Phonic_usb.SoftHookoff(cur._handle);

                    // Puts the channel into the welcome step once the line is off hook.
                    cur._step = (int)EnumStep.STEP_WELCOME;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region//插入事件

        /// <summary>
        /// Caller number of the current incoming call, set by CallId; RingCancel and HangUp write
        /// records with it and clear it, and HookOff looks it up.
        /// </summary>
        string phone = "";
        //插入USB硬件事件
        private void Phonic_usb_PLugIn(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_PLugInEvent e)
        {
            // Line ID is the current count, which is the index the new row gets because the row
            // and the channel are added together below.
            Channel chl = new Channel();
            chl.Inital(e.uboxHandle, ChannelArray.Count);
            //0"UNKNOW_MODEL",　
            //1"FI3102A"
            //2"FI3002B"
            //3"FI3001B"
            //4"FI3101A"　　　    
            Int32 productID = Phonic_usb.GetProductID(e.uboxHandle);
            // Maps the product ID to a model name, e.g. 2 gives "FI3002B" and hides the transfer
            // button; IDs outside 1 to 4 give "未知USB".
            switch (productID)
            {                
                case 1:                   
                    strLineType = "FI3102A";
                    break;               
                case 2:
                    strLineType = "FI3002B";
                    btnCallForwarding.Visible = false;
                    break;   
                case 3:  
                    strLineType = "FI3001B";
                    break;
                case 4: 
                    strLineType = "FI3101A";
                    break;                        
                default:
                    strLineType = "未知USB";
                    break;
            }

			// The first cell shows the same number as the channel's line ID, and the state starts
			// as "空闲".
			ListViewItem lvi = new ListViewItem(new String[] {  ChannelArray.Count.ToString(),
                                                                strLineType,
                                                                "空闲",
                                                                "",
                                                                ""});
            // Tag links the row back to its channel so PlugOut can find the row for a handle.
            lvi.Tag = chl;
            Linelist.Items.Add(lvi);
            // Added after the row so that Count.ToString() above still gave the new row's index.
            ChannelArray.Add(chl);

            if (chl != null)
            {
                // Switches the window and tray icons to UPhoneBoxShow to show that a box is
                // attached.
                this.Icon = SelveVia.Properties.Resources.UPhoneBoxShow;
                notifyIcon1.Icon = SelveVia.Properties.Resources.UPhoneBoxShow;
            }
            else
            {
                this.Icon = SelveVia.Properties.Resources.UPhoneBox;
                notifyIcon1.Icon = SelveVia.Properties.Resources.UPhoneBox;
            }
        }
        #endregion

        #region//取出事件

        //取出USB硬件事件
        private void Phonic_usb_PlugOut(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_PlugOutEvent e)
        {
            // Events from a handle with no channel are ignored.
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                // Removes the matching row and its channel together and stops at the first match.
                foreach (ListViewItem item in Linelist.Items)
                {
                    if (((Channel)item.Tag) == channel)
                    {
                        item.Remove();
                        ChannelArray.Remove(channel);
                        break;
                    }
                }
                // After a removal, the displayed numbers and the channels' line IDs are rewritten
                // to the current row positions.
                for (Int32 i = 0; i < Linelist.Items.Count; i++)
                {
                    Linelist.Items[i].SubItems[(Int32)eColums.COL_LINE_ID].Text = i.ToString();
                    ((Channel)Linelist.Items[i].Tag)._lineID = i;
                }
                // Icons go back to UPhoneBox after a removal.
                this.Icon = SelveVia.Properties.Resources.UPhoneBox;
                notifyIcon1.Icon = SelveVia.Properties.Resources.UPhoneBox;
            }
        }

        #endregion

        #region//报错事件

        //报错设备报警事件
        private void Phonic_usb_DeviceAlarm(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_DeviceAlarmEvent e)
        {
            // Builds a message such as "UBOX 0" plus the alarm text.
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                String strMsg = "UBOX ";
                strMsg += channel._lineID.ToString();

                // param values 1 to 4 each add a text; any other value leaves just "UBOX" and the
                // line number, e.g. "UBOX 1".
                switch (e.param)
                {
                    case 1:
                        strMsg += "未能找到ubox 的MIC 设备!";
                        break;
                    case 2:
                        strMsg += "未能打开ubox 的MIC 设备!";
                        break;
                    case 3:
                        strMsg += "未能打开ubox 的放音设备!";
                        break;
                    case 4:
                        strMsg += "设备故障!";
                        break;
                }
                // The box is modal, so event handling on the UI thread waits until it is
                // dismissed.
                MessageBox.Show(strMsg);
            }
        }
        //报错设备错误事件
        private void Phonic_usb_DeviceError(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_DeviceErrorEvent e)
        {
            // Builds a text such as "UBOX 1 设备错误!" from the channel's line ID.
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                String strMsg = "UBOX ";
                strMsg += channel._lineID.ToString();
                strMsg += " 设备错误!";
                MessageBox.Show(strMsg);
            }
        }
        #endregion

        #region//呼入呼出事件

        //振铃
        private void Phonic_usb_Ring(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_RingEvent e)
        {
            // Enabled on every ring, before the channel lookup, so it also happens for an unknown
            // handle.
            this.btnCallForwarding.Enabled = true;//"电话转接"按钮有效
            // Clears a number typed for dialling so it can't be mixed up with the incoming call.
            txtPhoneNumBox.Text = "";//清空WinForm拨出的电话号码
            Channel channel = GetChannel(e.uboxHandle);
             
            if (channel != null)
            {
                // Counts rings since the last RingCancel or HangUp; the third ring shows "振铃 3" in
                // the state column.
                channel._ringCount++;
                String strMsg = "振铃 ";
                strMsg += channel._ringCount.ToString();

                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_STATE].Text = strMsg;
            }                                            
                   
        }
        
        //电话来电取消
        private void Phonic_usb_RingCancel(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_RingCancelEvent e)
        {
            // Drops recording paths gathered so far, since an unanswered call has no recording to
            // store.
            FilePath = "";//录音路径
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_STATE].Text = "空闲";
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_CALLER].Text = "";
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_DTMF].Text = "";
                // Resets the count so the next call's rings start again from 1.
                channel._ringCount = 0;                             

                // A missed call is recorded only when CallId supplied a number; the record has
                // status "未接电话" and an empty recording path.
                if (!string.IsNullOrEmpty(phone))
                {
                    BLL_ErpCallWizard callwizardBLL = new BLL_ErpCallWizard();
                    Model_ErpCallWizard callwizardmodel = new Model_ErpCallWizard();

                    callwizardmodel.Callw_Telephone = phone;
                    callwizardmodel.Callw_DateTime = DateTime.Now;
                    callwizardmodel.Callw_Status = "未接电话";
                    callwizardmodel.Callw_Remark = "";
                    callwizardmodel.Callw_SoundRecording = "";
                    callwizardmodel.Callw_UpdateDatetime = DateTime.Now;
                    callwizardBLL.Add(callwizardmodel);
                }
                // Cleared here so the next HookOff does not look up this caller; this and
                // disabling the button only run when the handle matched a channel.
                phone = "";//呼入的开始客户号码               
                this.btnCallForwarding.Enabled = false;//"电话转接"按钮无效
            }
        }
        
        //来电号码显示
        private void Phonic_usb_CallId(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_CallIdEvent e)
        {
            // The transfer button becomes usable as soon as a caller number arrives.
            this.btnCallForwarding.Enabled = true;//"电话转接"按钮有效
            // Kept for HookOff, which pops up a form for it, and for HangUp and RingCancel, which
            // store it in a call record.
            phone = e.callerNumber;//对话意向客户拨打过来的号码
            Channel channel = GetChannel(e.uboxHandle);

            if (channel != null)
            {
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_CALLER].Text = phone;
                // Marks that a caller number was received for this channel.
                channel._step = (Int64)EnumStep.STEP_WELCOME;                
            }
        }

        //通道键值显示
        private void Phonic_usb_DtmfKey(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_DtmfKeyEvent e)
        {
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                // Appends the key's character to the digits collected on this call; e.g. codes for
                // '1', '3' and '8' give "138".
                channel._strDTMF += (char)e.dtmfCode;
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_DTMF].Text = channel._strDTMF;
                // BcPhone copies the row's DTMF cell, which the line above set to the collected
                // digits, so it always holds this call's digits so far.
                BcPhone = Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_DTMF].Text;
            }
        }

        //放音停止事件
        private void Phonic_usb_PlayEnd(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_PlayEndEvent e)
        {
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                // Shows that audio playback on the line has ended.
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_STATE].Text = "PlayEnd";                
            }
        }       

        //挂机关闭
        private void Phonic_usb_HangUp(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_HangUpEvent e)
        {
            // One model and one business object serve both the incoming and the outgoing record
            // below.
            Model_ErpCallWizard callwizardmodel = new Model_ErpCallWizard();
            BLL_ErpCallWizard callwizardBLL = new BLL_ErpCallWizard();
            // Disabled before the channel lookup, so it happens for any handle.
            this.btnCallForwarding.Enabled = false;//"电话转接"按钮无效
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_STATE].Text = "空闲";
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_CALLER].Text = "";
                channel._ringCount = 0;
                // Records are written only when HookOff started a recording on this channel.
                if (channel._bRecording)
                {
                    Phonic_usb.StopRecord(channel._handle);
                    channel._bRecording = false;

                    // No dialled digits and a known caller means an answered incoming call; this
                    // case and the outgoing one below need opposite _strDTMF states, so only one
                    // runs per hang-up.
                    if (string.IsNullOrEmpty(channel._strDTMF) && !string.IsNullOrEmpty(phone))
                    {
                        //更改电话通讯数据库写入时间的判断逻辑
                        callwizardmodel.Callw_Telephone = phone;
                        callwizardmodel.Callw_DateTime = DateTime.Now;
                        callwizardmodel.Callw_Status = "已接电话";
                        callwizardmodel.Callw_Remark = "";
                        // FilePath holds comma-joined paths; the first entry is the recording from
                        // the first hook-off of this call.
                        string[] strArrayA = FilePath.Split(',');
                        callwizardmodel.Callw_SoundRecording = strArrayA[0];
                        callwizardmodel.Callw_UpdateDatetime = DateTime.Now;

                        callwizardBLL.Add(callwizardmodel);

                        // Only 11-character numbers get a hang-up SMS record generated for them.
                        if (phone.Length == 11)
                        {
                            BLL_SMSTemplates smsTempBLL = new BLL_SMSTemplates(); //产生短信记录
                            smsTempBLL.GenerateHangUPEventSMS(phone);
                        }
                    }
                    // Dialled digits mean an outgoing call; it is stored under the dialled number
                    // with the same recording.
                    if (!string.IsNullOrEmpty(channel._strDTMF) && !string.IsNullOrEmpty(BcPhone))
                    {
                        string[] strArrayB = FilePath.Split(',');
                        // Single quotes are doubled before the number and path are put into the
                        // filter text, e.g. O'B becomes O''B.
                        if (callwizardBLL.GetList("Callw_Telephone='" + BcPhone.Replace("'", "''") + "' and Callw_SoundRecording='" + strArrayB[0].Replace("'", "''") + "'", "ID desc").Tables[0].Rows.Count > 0)
                        {
                            // Any existing record with the same number and recording is deleted
                            // first, so each outgoing recording is left with just the record added
                            // below.
                            callwizardBLL.DeleteCallWizard(" and Callw_Telephone='" + BcPhone.Replace("'", "''") + "' and Callw_SoundRecording='" + strArrayB[0].Replace("'", "''") + "'");
                        }
                        callwizardmodel.Callw_Telephone = BcPhone;
                        callwizardmodel.Callw_DateTime = DateTime.Now;
                        callwizardmodel.Callw_Status = "拨出电话";
                        callwizardmodel.Callw_Remark = "";
                        callwizardmodel.Callw_SoundRecording = strArrayB[0];
                        callwizardmodel.Callw_UpdateDatetime = DateTime.Now;

                        callwizardBLL.Add(callwizardmodel);
                    }                    
                }
                // Row cells and the digit buffer are cleared whether or not a record was written,
                // ready for the next call.
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_CALLER].Text = "";
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_DTMF].Text = "";
                channel._strDTMF = "";
            }
            // These shared call fields are cleared on every hang-up, even for a handle with no
            // channel.
            FilePath = "";//录音路径
            phone = "";//挂机清空本次对话意向客户手机号码
            BcPhone = "";//挂断电话清空本次拨出的客户号码
            txtPhoneNumBox.Text = "";//挂断电话清空WinForm拨出的电话号码
        }


        //摘机开始事件
        private void Phonic_usb_HookOff(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_HookOffEvent e)
        {
            // Off-hook on a known channel marks the row "摘机", which is the state the FI3002B
            // dialling checks require, and starts a recording.
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_STATE].Text = "摘机";
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_CALLER].Text = "";
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_DTMF].Text = "";

                // Set before the file name is made, so HangUp will stop and store the recording
                // for this call.
                channel._bRecording = true;
                // Path under the recordings root for this line and the current time; the empty
                // string if it could not be made.
                String file = GetFileName(channel._lineID);

                // Recording starts only when a path was produced.
                if (file != "")
                {
                    Phonic_usb.RecordFile(channel._handle, file, 0);
                }
                // Appended with a trailing comma even when empty; HangUp uses only the first
                // entry.
                FilePath = FilePath + file + ",";
            }
            // Pop-ups only happen for an incoming call whose number CallId has already set.
            if (!String.IsNullOrEmpty(phone))
            {
                BLL_ErpCustomer custBLL = new BLL_ErpCustomer();
                BLL_ErpUser userBLL = new BLL_ErpUser();
                // Looks up system users by the caller's number; quotes are doubled before the
                // number goes into the filter.
                DataTable dt = userBLL.GetList("User_Telephone='" + phone.Replace("'", "''") + "'", "ID desc").Tables[0];//当前拨入的电话号码
                // Looks up customers, with their group data, by the same number.
                DataTable custWithGroupDT = custBLL.View_CustomerGroupAndCustomerGroupMembersAndErpCustomer(" and  Cus_Telephone='"
                    + phone.Replace("'", "''") + "'").Tables[0];//当前拨入的电话号码

                //自动弹出系统用户信息
                if (dt.Rows.Count > 0)
                {
                    // A user match has priority: FrmUser opens modally with the number, and the
                    // customer check below is skipped.
                    FrmUser frmUser = new FrmUser();
                    frmUser.Phone = phone;//呼入进来的电话号码
                    frmUser.ShowDialog();                  
                }                
                //如果客户存在弹出客户信息（跳入客户功能->客户订单查询）
                else if (custWithGroupDT.Rows.Count > 0)
                {
                    // A customer match with no user match opens the order query form for that
                    // number.
                    FrmCustomerOrderInquiry FrmOrderQuery = new FrmCustomerOrderInquiry();
                    FrmOrderQuery.Phone = phone;//呼入进来的电话号码
                    FrmOrderQuery.ShowDialog();                    
                }
                
                else if (custWithGroupDT.Rows.Count == 0 && dt.Rows.Count == 0)
                {
                    // With no user or customer match, the add-customer form opens already given
                    // the caller's number.
                    FrmAddCustomer frmAddCus = new FrmAddCustomer();
                    frmAddCus.Phone = phone;//对话意向客户拨打过来的号码                    
                    frmAddCus.ShowDialog();                    
                }
            }
        }
        
        //呼叫完成
        private void Phonic_usb_CallOutFinish(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_CallOutFinishEvent e)
        {
            // Shown in the state column when the device reports that dialling has finished.
            Channel channel = GetChannel(e.uboxHandle);

            if (channel != null)
            {
                // This text replaces "摘机", so on an FI3002B the dialling checks reject a new
                // number until the next hook-off.
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_STATE].Text = "呼叫完成";
            }
        }
              
        //通讯线路忙
        private void Phonic_usb_ToneBusy(object sender, AxPHONIC_USBLib._DPhonic_usbEvents_ToneBusyEvent e)
        {
            // On a busy tone the line is released for a known channel.
            Channel channel = GetChannel(e.uboxHandle);
            if (channel != null)
            {
                // Playback is stopped before the software hang-up.
                Phonic_usb.StopPlay(channel._handle);
                // SoftHookon puts the line back on hook, the reverse of the SoftHookoff used
                // before dialling.
                Phonic_usb.SoftHookon(channel._handle);
                // State is set to an empty cell rather than "空闲", while the caller and digit cells
                // are cleared as in HangUp.
                Linelist.Items[channel._lineID].SubItems[(Int32)eColums.COL_STATE].Text = "";
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_CALLER].Text = "";
                Linelist.Items[channel._lineID].SubItems[(int)eColums.COL_DTMF].Text = "";
            }
        }
        
        #endregion
    }
}
