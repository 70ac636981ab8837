/*
 * Reads and writes rows of the ErpCallWizard call-log table through SQLHelper, which opens and
 * disposes a new connection for every call.
 */
using System.Data;
using Npgsql;
using OBLERIX.Helper;
using OBLERIX.Model;

namespace OBLERIX.BLL
{
    public class BLL_ErpCallWizard
    {
        /// <summary>
        /// 增加一条来电记录
        /// </summary>
        public void Add(Model_ErpCallWizard model)
        {
            // The six values are bound as parameters rather than spliced into the SQL text; the
            // column list names no ID.
            SQLHelper.ExecuteSql("insert into ErpCallWizard(Callw_Telephone,Callw_DateTime,Callw_Status,Callw_Remark,Callw_SoundRecording,Callw_UpdateDatetime)"
                + " values(@Telephone,@DateTime,@Status,@Remark,@SoundRecording,@UpdateDatetime)",
                new NpgsqlParameter("@Telephone", model.Callw_Telephone),
                new NpgsqlParameter("@DateTime", model.Callw_DateTime),
                new NpgsqlParameter("@Status", model.Callw_Status),
                new NpgsqlParameter("@Remark", model.Callw_Remark),
                new NpgsqlParameter("@SoundRecording", model.Callw_SoundRecording),
                new NpgsqlParameter("@UpdateDatetime", model.Callw_UpdateDatetime));
        }

        /// <summary>
        /// 按条件和排序获得来电记录
        /// </summary>
        public DataSet GetList(string strWhere, string filedOrder)
        {
            // strWhere is raw SQL without the word where, and a blank one lists every row. For
            // example, ("Callw_Telephone='1'", "ID desc") runs select * from ErpCallWizard where
            // Callw_Telephone='1' order by ID desc.
            return SQLHelper.GetList("ErpCallWizard", strWhere, filedOrder);
        }

        /// <summary>
        /// 删除条件（以 " and" 开头）选中的来电记录
        /// </summary>
        public void DeleteCallWizard(string strWhere)
        {
            // where 1=1 lets the condition be appended unchanged, so an empty strWhere deletes
            // every row of the table.
            SQLHelper.ExecuteSql("delete from ErpCallWizard where 1=1" + strWhere);
        }
    }
}
