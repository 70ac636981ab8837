/*
 * Turns the stored hang-up template into an outgoing text: it reads the template of type 挂机,
 * copies it into a new ErpSMS row for the number with the current time, and returns it.
 */
using System;
using System.Data;
using Npgsql;
using OBLERIX.Helper;

namespace OBLERIX.BLL
{
    public class BLL_SMSTemplates
    {
        /// <summary>
        /// 用挂机短信模板为该号码产生一条短信记录，返回短信内容；没有模板时返回空串
        /// </summary>
        public string GenerateHangUPEventSMS(string phone)
        {
            DataTable dt = SQLHelper.Query("select SMST_Content from SMSTemplates where SMST_Type=@Type",
                new NpgsqlParameter("@Type", "挂机")).Tables[0];
            // Rows[0] below needs at least one row, so the no-template case returns first and
            // writes nothing to ErpSMS.
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            // When several 挂机 templates exist, the query has no order by, so whichever row the
            // database returns first is used.
            string content = dt.Rows[0]["SMST_Content"].ToString();
            SQLHelper.ExecuteSql("insert into ErpSMS(SMS_Telephone,SMS_Content,SMS_DateTime) values(@Telephone,@Content,@DateTime)",
                new NpgsqlParameter("@Telephone", phone),
                new NpgsqlParameter("@Content", content),
                new NpgsqlParameter("@DateTime", DateTime.Now));
            return content;
        }
    }
}
