/*
 * Lists ErpUser rows through SQLHelper.GetList, where strWhere is raw SQL (blank for all rows) and
 * filedOrder must not be empty.
 */
using System.Data;
using OBLERIX.Helper;

namespace OBLERIX.BLL
{
    public class BLL_ErpUser
    {
        /// <summary>
        /// 按条件和排序获得系统用户
        /// </summary>
        public DataSet GetList(string strWhere, string filedOrder)
        {
            return SQLHelper.GetList("ErpUser", strWhere, filedOrder);
        }
    }
}
