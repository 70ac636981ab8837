/*
 * Returns rows of the customer-and-group view, filtered by a raw SQL condition appended after
 * where 1=1; an empty condition returns the whole view.
 */
using System.Data;
using OBLERIX.Helper;

namespace OBLERIX.BLL
{
    public class BLL_ErpCustomer
    {
        /// <summary>
        /// 客户及其所在分组，条件以 " and" 开头
        /// </summary>
        public DataSet View_CustomerGroupAndCustomerGroupMembersAndErpCustomer(string strWhere)
        {
            return SQLHelper.Query("select * from View_CustomerGroupAndCustomerGroupMembersAndErpCustomer where 1=1" + strWhere);
        }
    }
}
