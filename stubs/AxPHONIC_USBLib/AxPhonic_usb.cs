// Stand-in for the Phonic USB phone box's ActiveX control: a device, and Mono has no COM. It writes
// each call the program makes to standard output, one line each, and raises the device's events
// from lines read on standard input once the device is open, or handed to Raise by a test:
// plugin HANDLE PRODUCTID, plugout, ring, callid HANDLE NUMBER, dtmf HANDLE DIGIT, hookoff, hangup,
// ringcancel, playend, calloutfinish, tonebusy, alarm HANDLE PARAM, error HANDLE.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace AxPHONIC_USBLib
{
    public class UboxEvent { public int uboxHandle; }
    public delegate void _DPhonic_usbEvents_PLugInEventHandler(object sender, _DPhonic_usbEvents_PLugInEvent e);
    public class _DPhonic_usbEvents_PLugInEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_PlugOutEventHandler(object sender, _DPhonic_usbEvents_PlugOutEvent e);
    public class _DPhonic_usbEvents_PlugOutEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_RingEventHandler(object sender, _DPhonic_usbEvents_RingEvent e);
    public class _DPhonic_usbEvents_RingEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_CallIdEventHandler(object sender, _DPhonic_usbEvents_CallIdEvent e);
    public class _DPhonic_usbEvents_CallIdEvent : UboxEvent { public string callerNumber; }
    public delegate void _DPhonic_usbEvents_DtmfKeyEventHandler(object sender, _DPhonic_usbEvents_DtmfKeyEvent e);
    public class _DPhonic_usbEvents_DtmfKeyEvent : UboxEvent { public int dtmfCode; }
    public delegate void _DPhonic_usbEvents_RingCancelEventHandler(object sender, _DPhonic_usbEvents_RingCancelEvent e);
    public class _DPhonic_usbEvents_RingCancelEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_HookOffEventHandler(object sender, _DPhonic_usbEvents_HookOffEvent e);
    public class _DPhonic_usbEvents_HookOffEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_HangUpEventHandler(object sender, _DPhonic_usbEvents_HangUpEvent e);
    public class _DPhonic_usbEvents_HangUpEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_PlayEndEventHandler(object sender, _DPhonic_usbEvents_PlayEndEvent e);
    public class _DPhonic_usbEvents_PlayEndEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_CallOutFinishEventHandler(object sender, _DPhonic_usbEvents_CallOutFinishEvent e);
    public class _DPhonic_usbEvents_CallOutFinishEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_ToneBusyEventHandler(object sender, _DPhonic_usbEvents_ToneBusyEvent e);
    public class _DPhonic_usbEvents_ToneBusyEvent : UboxEvent { }
    public delegate void _DPhonic_usbEvents_DeviceAlarmEventHandler(object sender, _DPhonic_usbEvents_DeviceAlarmEvent e);
    public class _DPhonic_usbEvents_DeviceAlarmEvent : UboxEvent { public int param; }
    public delegate void _DPhonic_usbEvents_DeviceErrorEventHandler(object sender, _DPhonic_usbEvents_DeviceErrorEvent e);
    public class _DPhonic_usbEvents_DeviceErrorEvent : UboxEvent { }

    public class AxPhonic_usb : Control, ISupportInitialize
    {
        private readonly Dictionary<int, int> productIDs = new Dictionary<int, int>();

        public AxHost.State OcxState { get; set; }
        public event _DPhonic_usbEvents_PLugInEventHandler PLugIn;
        public event _DPhonic_usbEvents_PlugOutEventHandler PlugOut;
        public event _DPhonic_usbEvents_RingEventHandler Ring;
        public event _DPhonic_usbEvents_CallIdEventHandler CallId;
        public event _DPhonic_usbEvents_DtmfKeyEventHandler DtmfKey;
        public event _DPhonic_usbEvents_RingCancelEventHandler RingCancel;
        public event _DPhonic_usbEvents_HookOffEventHandler HookOff;
        public event _DPhonic_usbEvents_HangUpEventHandler HangUp;
        public event _DPhonic_usbEvents_PlayEndEventHandler PlayEnd;
        public event _DPhonic_usbEvents_CallOutFinishEventHandler CallOutFinish;
        public event _DPhonic_usbEvents_ToneBusyEventHandler ToneBusy;
        public event _DPhonic_usbEvents_DeviceAlarmEventHandler DeviceAlarm;
        public event _DPhonic_usbEvents_DeviceErrorEventHandler DeviceError;

        public void BeginInit() { }
        public void EndInit() { }

        private static void Log(params object[] parts) { Console.WriteLine(string.Join(" ", parts)); }

        public void OpenLogFile(int flag) { Log("OpenLogFile", flag); }
        public void CloseLogFile() { Log("CloseLogFile"); }
        public void CloseDevice() { Log("CloseDevice"); }
        public void SoftHookoff(int handle) { Log("SoftHookoff", handle); }
        public void SoftHookon(int handle) { Log("SoftHookon", handle); }
        public void SendDtmf(int handle, string digits) { Log("SendDtmf", handle, digits); }
        public void StopRecord(int handle) { Log("StopRecord", handle); }
        public void StopPlay(int handle) { Log("StopPlay", handle); }

        public int GetProductID(int handle)
        {
            Log("GetProductID", handle);
            int id;
            return productIDs.TryGetValue(handle, out id) ? id : 0;
        }

        /// <summary>
        /// Only creates an empty file, with its folders, at the logged path after turning
        /// backslashes into the platform separator; the real control records the line's audio into
        /// that file.
        /// </summary>
        public void RecordFile(int handle, string file, int flag)
        {
            Log("RecordFile", handle, file, flag);
            string path = file.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Create(path).Dispose();
        }

        public int OpenDevice(int flag)
        {
            Log("OpenDevice", flag);
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    BeginInvoke((Action<string>)Raise, line);
                }
            }) { IsBackground = true }.Start();
            return 0;
        }

        private static T With<T>(string[] words) where T : UboxEvent, new()
        {
            return new T { uboxHandle = int.Parse(words[1]) };
        }

        /// <summary>Raises the device event that one input line names.</summary>
        public void Raise(string line)
        {
            string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length < 2)
            {
                return;
            }
            switch (w[0])
            {
                case "plugin":
                    productIDs[int.Parse(w[1])] = int.Parse(w[2]);
                    PLugIn?.Invoke(this, With<_DPhonic_usbEvents_PLugInEvent>(w));
                    break;
                case "plugout":
                    PlugOut?.Invoke(this, With<_DPhonic_usbEvents_PlugOutEvent>(w));
                    productIDs.Remove(int.Parse(w[1]));
                    break;
                case "ring": Ring?.Invoke(this, With<_DPhonic_usbEvents_RingEvent>(w)); break;
                case "callid":
                    var callId = With<_DPhonic_usbEvents_CallIdEvent>(w);
                    callId.callerNumber = w[2];
                    CallId?.Invoke(this, callId);
                    break;
                case "dtmf":
                    var key = With<_DPhonic_usbEvents_DtmfKeyEvent>(w);
                    key.dtmfCode = w[2][0];
                    DtmfKey?.Invoke(this, key);
                    break;
                case "hookoff": HookOff?.Invoke(this, With<_DPhonic_usbEvents_HookOffEvent>(w)); break;
                case "hangup": HangUp?.Invoke(this, With<_DPhonic_usbEvents_HangUpEvent>(w)); break;
                case "ringcancel": RingCancel?.Invoke(this, With<_DPhonic_usbEvents_RingCancelEvent>(w)); break;
                case "playend": PlayEnd?.Invoke(this, With<_DPhonic_usbEvents_PlayEndEvent>(w)); break;
                case "calloutfinish": CallOutFinish?.Invoke(this, With<_DPhonic_usbEvents_CallOutFinishEvent>(w)); break;
                case "tonebusy": ToneBusy?.Invoke(this, With<_DPhonic_usbEvents_ToneBusyEvent>(w)); break;
                case "alarm":
                    var alarm = With<_DPhonic_usbEvents_DeviceAlarmEvent>(w);
                    alarm.param = int.Parse(w[2]);
                    DeviceAlarm?.Invoke(this, alarm);
                    break;
                case "error": DeviceError?.Invoke(this, With<_DPhonic_usbEvents_DeviceErrorEvent>(w)); break;
            }
        }
    }
}
