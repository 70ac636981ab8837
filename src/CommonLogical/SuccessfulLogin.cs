/*
 * Reads the recording root folder from the CallerWizardPath appSettings entry and gives null when
 * the entry is missing.
 */
using System.Configuration;

namespace OBLERIX.Software.MainBusiness.CommonLogical
{
    public class SuccessfulLogin
    {
        /// <summary>
        /// App.config 中的录音文件根目录
        /// </summary>
        public static string GetCallerWizardPath()
        {
            return ConfigurationManager.AppSettings["CallerWizardPath"];
        }
    }
}
