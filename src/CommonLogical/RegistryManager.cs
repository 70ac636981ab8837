/*
 * Switches start at login on or off by writing or removing the SelveVia value under the current
 * user's Run key, whose value is the executable path.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace OBLERIX.Software.MainBusiness.CommonLogical
{
    public class RegistryManager
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string ValueName = "SelveVia";

        /// <summary>
        /// 开机启动：true 写入当前用户的 Run 项，false 删除
        /// </summary>
        public static void CheckAutoRun(bool autoRun)
        {
            if (!autoRun)
            {
                DeleteKey();
                return;
            }
            // CreateSubKey opens the key for writing and creates it when it is missing, so the
            // value can always be set.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                key.SetValue(ValueName, Application.ExecutablePath);
            }
        }

        /// <summary>
        /// 取消开机启动
        /// </summary>
        public static void DeleteKey()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
            {
                // With throwOnMissingValue false, removing an absent value does nothing, so
                // turning auto-run off twice does not throw.
                key.DeleteValue(ValueName, false);
            }
        }
    }
}
