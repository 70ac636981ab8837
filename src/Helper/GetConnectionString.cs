/*
 * Returns the connection string named ConnectionString from the application config. If that entry
 * is missing, the lookup yields null and reading it throws NullReferenceException.
 */
using System.Configuration;

namespace OBLERIX.Helper
{
    public class GetConnectionString
    {
        /// <summary>
        /// App.config 中的数据库连接字符串
        /// </summary>
        public static string iGetConn
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }
    }
}
