/*
 * Runs each test against a fresh FrmCallerWizard, since xUnit builds a new class instance per
 * test. Device events go straight to the form's AxPhonic_usb through Raise. Results are read from
 * the console log of device calls, the message-box texts, private controls fetched by reflection,
 * database rows and the registry. Run and its timer keep modal dialogs from blocking a test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxPHONIC_USBLib;
using Microsoft.Win32;
using Npgsql;
using OBLERIX.BLL;
using OBLERIX.Helper;
using OBLERIX.Model;
using SelveVia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the real FrmCallerWizard with device events handed to the stand-in. Message boxes are
// answered and pop-up forms closed from a WinForms timer while they are open. Test numbers start
// with 1391111 and are removed from the database before each test.
public class CallerWizardTests : IDisposable
{
    /// <summary>
    /// Orders and group memberships are deleted before ErpCustomer because their subqueries find
    /// the customers by phone, and would match nothing once those rows were gone.
    /// </summary>
    private const string Cleanup = "delete from ErpCallWizard where Callw_Telephone like '1391111%';"
        + "delete from ErpSMS where SMS_Telephone like '1391111%';"
        + "delete from ErpOrder where Cus_ID in (select ID from ErpCustomer where Cus_Telephone like '1391111%');"
        + "delete from CustomerGroupMembers where Cus_ID in (select ID from ErpCustomer where Cus_Telephone like '1391111%');"
        + "delete from CustomerGroup where Group_Name like '测试%';"
        + "delete from ErpCustomer where Cus_Telephone like '1391111%';"
        + "delete from ErpUser where User_Telephone like '1391111%';";

    private readonly StringWriter device = new StringWriter();
    private readonly FrmCallerWizard form = new FrmCallerWizard();
    /// <summary>
    /// Holds the texts of the message boxes the Run timer answered, in the order it met them; tests
    /// compare the whole list.
    /// </summary>
    private readonly List<string> shown = new List<string>();

    public CallerWizardTests()
    {
        SQLHelper.ExecuteSql(Cleanup);
        // Output is redirected before Show because the first test expects OpenLogFile and
        // OpenDevice in the log, even though the field initializer built the form earlier.
        Console.SetOut(device);
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    private static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    private T Get<T>(string name) { return Field<T>(form, name); }

    private string[] Row(int i)
    {
        return Get<ListView>("Linelist").Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
    }

    private string[] DeviceLog() { return device.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries); }

    /// <summary>
    /// Gives the path of the latest RecordFile call, which is logged as RecordFile HANDLE PATH
    /// FLAG, so the path is word 2 after splitting on spaces; Last throws when no recording was
    /// started.
    /// </summary>
    private string Recorded() { return DeviceLog().Last(l => l.StartsWith("RecordFile")).Split(' ')[2]; }

    private static DataRowCollection Calls(string phone)
    {
        return new BLL_ErpCallWizard().GetList("Callw_Telephone='" + phone + "'", "ID").Tables[0].Rows;
    }

    // Runs act; message boxes it opens are answered with answer, other dialogs go to onDialog once
    // and are closed. That runs outside the timer's tick, which Mono does not re-enter.
    private void Run(Action act, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
    {
        // Each dialog is handled only once: the timer keeps firing while a dialog stays open, and
        // without this set the dialog would be answered or closed again on every tick.
        var handled = new HashSet<Form>();
        // A WinForms timer ticks on the UI thread only while messages are pumped, such as while
        // act waits in a modal dialog's loop; if act opens no dialog, the timer may never fire
        // before it is disposed.
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == form || !handled.Add(f))
                {
                    continue;
                }
                // Message boxes are recognised by their type name and their text is read from the
                // private msgbox_text field; setting DialogResult ends their modal loop with the
                // chosen answer.
                if (f.GetType().Name == "MessageBoxForm")
                {
                    shown.Add(Field<string>(f, "msgbox_text"));
                    f.DialogResult = answer;
                }
                else
                {
                    // onDialog may itself open a message box, as the new-customer test does with a
                    // blank name; the timer is still running then, so a later tick answers it.
                    f.BeginInvoke((Action)(() => { onDialog?.Invoke(f); f.Close(); }));
                }
            }
        };
        timer.Start();
        act();
        timer.Dispose();
    }

    /// <summary>
    /// Raises the lines in order on the current thread straight through Raise, not the console
    /// reader. It does this inside Run, so any message box an event opens is answered OK.
    /// </summary>
    private void Device(params string[] lines)
    {
        Run(() => Array.ForEach(lines, Get<AxPhonic_usb>("Phonic_usb").Raise));
    }

    /// <summary>
    /// Plays one answered incoming call on handle 1 with product 3: plug in, ring, caller number,
    /// off hook, then hang up. The form opened during off hook goes to onDialog, is closed, and is
    /// returned; it stays null if no form opened.
    /// </summary>
    private Form PopUp(string phone, Action<Form> onDialog)
    {
        Form popUp = null;
        Device("plugin 1 3", "ring 1", "callid 1 " + phone);
        Run(() => Get<AxPhonic_usb>("Phonic_usb").Raise("hookoff 1"), DialogResult.OK, f => { popUp = f; onDialog(f); });
        Device("hangup 1");
        return popUp;
    }

    [Fact]
    public void StartOpensTheMainWindowAfterTheDeviceAndItsLog()
    {
        Assert.Equal("来电精灵-主窗体", form.Text);
        Assert.Equal(new[] { "编号", "来电精灵型号", "状态", "来电号码", "呼叫号码" },
            Get<ListView>("Linelist").Columns.Cast<ColumnHeader>().Select(c => c.Text));
        Assert.True(Get<NotifyIcon>("notifyIcon1").Visible);
        Assert.Equal(new[] { "OpenLogFile 0", "OpenDevice 0" }, DeviceLog());
    }

    [Fact]
    public void PluggedBoxesGetARowByModelAndUnpluggingRenumbers()
    {
        Device("plugin 7 2", "plugin 8 9");
        Assert.Equal(new[] { "0", "FI3002B", "空闲", "", "" }, Row(0));
        Assert.Equal(new[] { "1", "未知USB", "空闲", "", "" }, Row(1));
        Assert.False(Get<Button>("btnCallForwarding").Visible);
        Assert.Equal(32, form.Icon.Width);
        Device("plugout 7");
        Assert.Single(Get<ListView>("Linelist").Items);
        Assert.Equal(new[] { "0", "未知USB", "空闲", "", "" }, Row(0));
        Assert.Equal(16, form.Icon.Width);
    }

    [Fact]
    public void UnpluggingOneOfTwoBoxesKeepsTheOtherOnItsRow()
    {
        // Trace: handles 1 and 2 take rows 0 and 1, and unplugging 1 leaves handle 2 as row 0,
        // which ring 2 marks 振铃 1. Handle 3 then takes row 1 and rings. hangup 1 names a handle
        // that is no longer plugged in, yet the number box is still expected to clear while both
        // rows keep ringing.
        Device("plugin 1 3", "plugin 2 3", "plugout 1", "ring 2", "plugin 3 4", "ring 3");
        Get<TextBox>("txtPhoneNumBox").Text = "13911110002";
        Device("hangup 1");
        Assert.Equal("", Get<TextBox>("txtPhoneNumBox").Text);
        Assert.Equal(new[] { "0", "FI3001B", "振铃 1", "", "" }, Row(0));
        Assert.Equal(new[] { "1", "FI3101A", "振铃 1", "", "" }, Row(1));
    }

    [Fact]
    public void DialButtonChecksTheNumberAndBoxThenDialsTheFirstBox()
    {
        Button call = Get<Button>("btnCallNumber");
        // The three clicks fail in the order the form checks them: no number, no box plugged in,
        // box on hook.
        Run(call.PerformClick);
        Get<TextBox>("txtPhoneNumBox").Text = "13911110003";
        Run(call.PerformClick);
        Device("plugin 5 2");
        Run(call.PerformClick);
        Assert.Equal(new[] { "请输入呼叫手机号码！", "请插入来电精灵！", "请摘机,在呼叫号码！" }, shown);
        Device("hookoff 5");
        call.PerformClick();
        Assert.Equal("SendDtmf 5 13911110003", DeviceLog().Last());
        // After handle 5 is unplugged, the click is expected to take the box on handle 6 (product
        // 1) off hook itself, with no prompt, before sending the number.
        Device("hangup 5", "plugout 5", "plugin 6 1");
        Get<TextBox>("txtPhoneNumBox").Text = "13911110003";
        call.PerformClick();
        Assert.Equal(new[] { "SoftHookoff 6", "SendDtmf 6 13911110003" }, DeviceLog().Skip(DeviceLog().Length - 2));
    }

    [Fact]
    public void CopyDataMessageFillsTheNumberAndDials()
    {
        Device("plugin 3 3");
        // 0x004a is WM_COPYDATA, whose LParam points to the struct. So the struct is copied into
        // unmanaged memory, passed to the protected WndProc through reflection, and freed after
        // that synchronous call.
        IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(FrmCallerWizard.CopyDataStruct)));
        Marshal.StructureToPtr(new FrmCallerWizard.CopyDataStruct { lpData = "13911110004" }, data, false);
        typeof(Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { Message.Create(form.Handle, 0x004a, IntPtr.Zero, data) });
        Marshal.FreeHGlobal(data);
        Assert.Equal("13911110004", Get<TextBox>("txtPhoneNumBox").Text);
        Assert.Equal("SendDtmf 3 13911110004", DeviceLog().Last());
    }

    [Fact]
    public void LineShowsRingingCallerKeysAndBusyTone()
    {
        Button transfer = Get<Button>("btnCallForwarding");
        // The transfer button is expected to be enabled while the box rings or has a caller
        // number, and disabled after ringcancel and after hangup.
        Device("plugin 4 4", "ring 4", "ring 4");
        Assert.Equal("振铃 2", Row(0)[2]);
        Assert.True(transfer.Enabled);
        Device("ringcancel 4");
        Assert.False(transfer.Enabled);
        Device("callid 4 13911110005", "dtmf 4 5", "dtmf 4 6");
        Assert.True(transfer.Enabled);
        Assert.Equal(new[] { "0", "FI3101A", "空闲", "13911110005", "56" }, Row(0));
        Device("playend 4");
        Assert.Equal("PlayEnd", Row(0)[2]);
        Device("calloutfinish 4");
        Assert.Equal("呼叫完成", Row(0)[2]);
        // tonebusy is expected to stop playback and put the box back on hook, leaving the status,
        // number and keys columns blank.
        Device("tonebusy 4");
        Assert.Equal(new[] { "StopPlay 4", "SoftHookon 4" }, DeviceLog().Skip(DeviceLog().Length - 2));
        Assert.Equal(new[] { "0", "FI3101A", "", "", "" }, Row(0));
        Device("ring 4", "hangup 4");
        Assert.False(transfer.Enabled);
    }

    [Fact]
    public void RingingThatStopsAfterACallerNumberIsAMissedCall()
    {
        Device("plugin 2 3", "ring 2", "callid 2 13911110006", "ringcancel 2");
        Assert.Equal("未接电话", Calls("13911110006")[0]["Callw_Status"]);
    }

    [Fact]
    public void AnsweredCallIsRecordedLoggedAndGetsAHangUpSms()
    {
        PopUp("13911110007", f => { });
        string file = Recorded();
        // Each backslash in the format string is written four times: C# halves it to two, and
        // DateTime formatting turns each pair into one literal backslash. This gives the prefix
        // Recordings\year\month\day\000\year-month-day-.
        Assert.StartsWith("Recordings\\" + DateTime.Now.ToString("yyyy\\\\MM\\\\dd") + "\\000\\" + DateTime.Now.ToString("yyyy-MM-dd-"), file);
        // AxPhonic_usb created the file with the platform separator, so the logged path is
        // converted to '/' before the check.
        Assert.True(File.Exists(file.Replace('\\', '/')));
        Assert.Contains("StopRecord 1", DeviceLog());
        DataRow call = Calls("13911110007")[0];
        Assert.Equal("已接电话", call["Callw_Status"]);
        Assert.Equal(file, call["Callw_SoundRecording"]);
        Assert.Equal(SQLHelper.Query("select SMST_Content from SMSTemplates").Tables[0].Rows[0][0],
            SQLHelper.Query("select SMS_Content from ErpSMS where SMS_Telephone='13911110007'").Tables[0].Rows[0][0]);
    }

    [Fact]
    public void OutgoingCallReplacesTheRowOfTheSameNumberAndRecording()
    {
        // Taking the box off hook without a ring starts a recording, and its path seeds an earlier
        // 未接电话 row for the same number.
        Device("plugin 1 1", "hookoff 1");
        new BLL_ErpCallWizard().Add(new Model_ErpCallWizard { Callw_Telephone = "13911110008", Callw_Status = "未接电话",
            Callw_Remark = "", Callw_SoundRecording = Recorded(), Callw_DateTime = DateTime.Now, Callw_UpdateDatetime = DateTime.Now });
        // Sends one dtmf line per digit (dtmf 1 1, dtmf 1 3 and so on), then hangup. Single below
        // requires the earlier row to be replaced rather than joined by a new one.
        Device("13911110008".Select(d => "dtmf 1 " + d).Concat(new[] { "hangup 1" }).ToArray());
        DataRow call = Calls("13911110008").Cast<DataRow>().Single();
        Assert.Equal("拨出电话", call["Callw_Status"]);
        Assert.Equal(Recorded(), call["Callw_SoundRecording"]);
    }

    [Fact]
    public void StaffCallerPopsUpTheirRecord()
    {
        SQLHelper.ExecuteSql("insert into ErpUser(User_Name,User_Telephone) values('测试员工','13911110091')");
        string name = null;
        // A number found in ErpUser is expected to open FrmUser; the label is read inside onDialog
        // because the form is closed right after.
        Assert.IsType<FrmUser>(PopUp("13911110091", f => name = Field<Label>(f, "lblUserName").Text));
        Assert.Equal("姓名：测试员工", name);
    }

    [Fact]
    public void CustomerCallerPopsUpTheirGroupAndOrders()
    {
        SQLHelper.ExecuteSql("insert into ErpCustomer(Cus_Name,Cus_Telephone) values('测试客户','13911110092');"
            + "insert into CustomerGroup(Group_Name) values('测试分组');"
            + "insert into CustomerGroupMembers(Group_ID,Cus_ID) select g.ID,c.ID from CustomerGroup g,ErpCustomer c where g.Group_Name='测试分组' and c.Cus_Telephone='13911110092';"
            + "insert into ErpOrder(Cus_ID,Order_No,Order_DateTime,Order_Amount) select ID,'T-0001',now(),99.5 from ErpCustomer where Cus_Telephone='13911110092'");
        string[] seen = null;
        Assert.IsType<FrmCustomerOrderInquiry>(PopUp("13911110092", f => seen = new[] { Field<Label>(f, "lblCustomer").Text,
            Field<Label>(f, "lblGroup").Text, ((DataTable)Field<DataGridView>(f, "dgvOrders").DataSource).Rows[0]["Order_No"].ToString() }));
        Assert.Equal(new[] { "客户：测试客户", "分组：测试分组", "T-0001" }, seen);
    }

    [Fact]
    public void UnknownCallerPopsUpANewCustomerThatSaves()
    {
        string phoneShown = null;
        PopUp("13911110093", f =>
        {
            phoneShown = Field<TextBox>(f, "txtTelephone").Text;
            // The first Save has a blank name, so it must show the prompt and leave the form open;
            // the second Save inserts the row before the form closes.
            Field<Button>(f, "btnSave").PerformClick();
            Field<TextBox>(f, "txtName").Text = "新客户";
            Field<Button>(f, "btnSave").PerformClick();
        });
        Assert.Equal("13911110093", phoneShown);
        Assert.Equal(new[] { "请输入客户名称！" }, shown);
        Assert.Equal("新客户", SQLHelper.Query("select Cus_Name from ErpCustomer where Cus_Telephone='13911110093'").Tables[0].Rows[0][0]);
    }

    [Fact]
    public void TransferTakesTheFirstBoxOffHook()
    {
        Device("plugin 1 3", "ring 1");
        Get<Button>("btnCallForwarding").PerformClick();
        Assert.Equal("SoftHookoff 1", DeviceLog().Last());
    }

    [Fact]
    public void ConnectDatabaseTellsWhetherTheConnectionOpens()
    {
        Run(Get<Button>("btnConnectDatabase").PerformClick);
        Assert.Equal(new[] { "连接成功！" }, shown);
        // Changing only the password gives a string whose connection cannot open, so false is
        // expected; the button's 连接成功！ needs the configured database to be reachable.
        Assert.False(SQLHelper.ExistsSqlConn(new NpgsqlConnectionStringBuilder(GetConnectionString.iGetConn) { Password = "wrong" }.ConnectionString));
    }

    [Fact]
    public void AutoRunMenusSetAndRemoveTheRunValue()
    {
        const string run = @"Software\Microsoft\Windows\CurrentVersion\Run";
        Run(Get<ToolStripMenuItem>("toolStripMenuItem3").PerformClick);
        Assert.NotNull(Registry.CurrentUser.OpenSubKey(run).GetValue("SelveVia"));
        Run(Get<ToolStripMenuItem>("toolStripMenuItem1").PerformClick);
        Assert.Null(Registry.CurrentUser.OpenSubKey(run).GetValue("SelveVia"));
        Assert.Equal(new[] { "设置成功！", "设置成功！" }, shown);
    }

    [Fact]
    public void ExitAsksAndYesClosesTheDeviceAndEndsTheProgram()
    {
        ToolStripMenuItem exit = Get<ToolStripMenuItem>("toolStripMenuItem2");
        Run(exit.PerformClick, DialogResult.No);
        Assert.True(exit.Enabled && form.Visible);
        var timer = new Timer { Interval = 50 };
        // The second exit is clicked from inside Application.Run(form), so answering Yes can end
        // that loop and let Run return.
        timer.Tick += (s, e) => { timer.Stop(); Run(exit.PerformClick, DialogResult.Yes); };
        timer.Start();
        Application.Run(form);
        timer.Dispose();
        Assert.Equal(new[] { "是否要退出系统", "是否要退出系统" }, shown);
        // Skip(2) drops the OpenLogFile and OpenDevice lines from startup, leaving only the
        // shutdown calls in order.
        Assert.Equal(new[] { "CloseDevice", "CloseLogFile" }, DeviceLog().Skip(2));
    }

    [Fact]
    public void ApplicationExitClosesTheWindowInsteadOfHidingIt()
    {
        Application.Exit();
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void ClosingHidesToTheTrayAndALeftClickShowsTheWindow()
    {
        form.Close();
        Assert.False(form.Visible || form.IsDisposed);
        typeof(FrmCallerWizard).GetMethod("notifyIcon1_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
        Assert.True(form.Visible);
    }

    [Fact]
    public void DeviceAlarmsAndErrorsAreReported()
    {
        // Alarm params 1 to 4 and one error are expected to give five message boxes in that order;
        // every text names the box as 0 even though its handle is 1.
        Device("plugin 1 3", "alarm 1 1", "alarm 1 2", "alarm 1 3", "alarm 1 4", "error 1");
        Assert.Equal(new[] { "UBOX 0未能找到ubox 的MIC 设备!", "UBOX 0未能打开ubox 的MIC 设备!", "UBOX 0未能打开ubox 的放音设备!",
            "UBOX 0设备故障!", "UBOX 0 设备错误!" }, shown);
    }

    [Fact]
    public void CheckDirCreatesAFolderAndFailsUnderAFile()
    {
        // A new GUID folder under temp keeps runs apart. A path through an existing file cannot be
        // created, so checkDir must return false rather than throw.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Assert.True(FrmCallerWizard.checkDir(dir));
        Assert.True(Directory.Exists(dir));
        File.WriteAllText(Path.Combine(dir, "file"), "");
        Assert.False(FrmCallerWizard.checkDir(Path.Combine(dir, "file", "sub")));
    }

    [Fact]
    public void CallLogListsAndDeletesOnlyWhatTheClausePicks()
    {
        var bll = new BLL_ErpCallWizard();
        foreach (string file in new[] { "a.wav", "b.wav" })
        {
            bll.Add(new Model_ErpCallWizard { Callw_Telephone = "13911110010", Callw_Status = "拨出电话", Callw_Remark = "",
                Callw_SoundRecording = file, Callw_DateTime = DateTime.Now, Callw_UpdateDatetime = DateTime.Now });
        }
        Assert.Equal(new object[] { "b.wav", "a.wav" }, bll.GetList("Callw_Telephone='13911110010'", "ID desc").Tables[0]
            .Rows.Cast<DataRow>().Select(r => r["Callw_SoundRecording"]));
        bll.DeleteCallWizard(" and Callw_Telephone='13911110010' and Callw_SoundRecording='a.wav'");
        Assert.Equal("b.wav", Calls("13911110010").Cast<DataRow>().Single()["Callw_SoundRecording"]);
    }

    [Fact]
    public void CustomerViewKeepsCustomersInNoGroup()
    {
        SQLHelper.ExecuteSql("insert into ErpCustomer(Cus_Name,Cus_Telephone) values('测试无组','13911110011')");
        DataTable dt = new BLL_ErpCustomer().View_CustomerGroupAndCustomerGroupMembersAndErpCustomer(" and Cus_Telephone='13911110011'").Tables[0];
        Assert.Equal(DBNull.Value, dt.Rows.Cast<DataRow>().Single()["Group_Name"]);
    }

    [Fact]
    public void HangUpSmsUsesTheTemplateAndIsSkippedWithoutOne()
    {
        var sms = new BLL_SMSTemplates();
        string template = sms.GenerateHangUPEventSMS("13911110012");
        Assert.NotEqual("", template);
        // Renaming the type hides the hang-up template from the second call; finally restores it
        // even if the assertion fails, because Cleanup never touches SMSTemplates.
        SQLHelper.ExecuteSql("update SMSTemplates set SMST_Type='停用' where SMST_Type='挂机'");
        try
        {
            Assert.Equal("", sms.GenerateHangUPEventSMS("13911110013"));
        }
        finally
        {
            SQLHelper.ExecuteSql("update SMSTemplates set SMST_Type='挂机' where SMST_Type='停用'");
        }
        // Only the first call may have written an ErpSMS row with the template text.
        Assert.Equal(new object[] { "13911110012" }, SQLHelper.Query("select SMS_Telephone from ErpSMS where SMS_Telephone like '1391111%' and SMS_Content=@Content",
            new NpgsqlParameter("@Content", template)).Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
    }
}
