/*
 * Adds a customer. Phone, set before the form loads, fills the phone box, and Save inserts the
 * trimmed name and phone into ErpCustomer, then closes the form.
 */
using System;
using System.Windows.Forms;
using Npgsql;
using OBLERIX.Helper;

namespace SelveVia
{
    public partial class FrmAddCustomer : Form
    {
        public string Phone { get; set; }//对话意向客户拨打过来的号码

        public FrmAddCustomer()
        {
            InitializeComponent();
        }

        private void FrmAddCustomer_Load(object sender, EventArgs e)
        {
            txtTelephone.Text = Phone;
        }

        //点击"保存"新增客户
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the name is checked: a blank or all-space name shows a prompt and leaves the
            // form open, while an empty phone is saved as it is.
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("请输入客户名称！");
                return;
            }
            SQLHelper.ExecuteSql("insert into ErpCustomer(Cus_Name,Cus_Telephone) values(@Name,@Telephone)",
                new NpgsqlParameter("@Name", txtName.Text.Trim()),
                new NpgsqlParameter("@Telephone", txtTelephone.Text.Trim()));
            this.Close();
        }
    }
}
