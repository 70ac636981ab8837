/*
 * Shows the name and phone of the ErpUser row whose User_Telephone equals Phone, which must be set
 * before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Npgsql;
using OBLERIX.Helper;

namespace SelveVia
{
    public partial class FrmUser : Form
    {
        public string Phone { get; set; }//呼入进来的电话号码

        public FrmUser()
        {
            InitializeComponent();
        }

        //显示来电的系统用户信息
        private void FrmUser_Load(object sender, EventArgs e)
        {
            DataTable dt = SQLHelper.Query("select * from ErpUser where User_Telephone=@Phone",
                new NpgsqlParameter("@Phone", Phone)).Tables[0];
            // With no match, the labels keep their designer text; with several matches, the first
            // row returned wins.
            if (dt.Rows.Count > 0)
            {
                lblUserName.Text = "姓名：" + dt.Rows[0]["User_Name"];
                lblTelephone.Text = "电话：" + dt.Rows[0]["User_Telephone"];
            }
        }
    }
}
