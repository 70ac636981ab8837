/*
 * For the number in Phone, shows the matching customer and group from the customer-group view and
 * lists that customer's orders newest first; Phone must be set before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using OBLERIX.Helper;

namespace SelveVia
{
    public partial class FrmCustomerOrderInquiry : Form
    {
        public string Phone { get; set; }//呼入进来的电话号码

        public FrmCustomerOrderInquiry()
        {
            InitializeComponent();
        }

        //显示来电客户及其订单
        private void FrmCustomerOrderInquiry_Load(object sender, EventArgs e)
        {
            NpgsqlParameter phone = new NpgsqlParameter("@Phone", Phone);
            DataTable dt = SQLHelper.Query("select * from View_CustomerGroupAndCustomerGroupMembersAndErpCustomer where Cus_Telephone=@Phone", phone).Tables[0];
            // With no match, the labels keep their designer text; with several matching rows, only
            // the first is shown.
            if (dt.Rows.Count > 0)
            {
                lblCustomer.Text = "客户：" + dt.Rows[0]["Cus_Name"];
                lblGroup.Text = "分组：" + dt.Rows[0]["Group_Name"];
            }
            // The grid is filled even when no customer row was found. The second command gets a
            // clone because the original parameter already sits in the first command's collection.
            dgvOrders.DataSource = SQLHelper.Query("select o.Order_No,o.Order_DateTime,o.Order_Amount from ErpOrder o join ErpCustomer c on c.ID=o.Cus_ID"
                + " where c.Cus_Telephone=@Phone order by o.Order_DateTime desc", phone.Clone()).Tables[0];
        }
    }
}
