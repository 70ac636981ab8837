/*
 * Provides Npgsql data access for the program. Each method builds its own connection from
 * GetConnectionString and disposes it before returning, so no two calls share a connection or a
 * transaction.
 */
using System.Data;
using Npgsql;

namespace OBLERIX.Helper
{
    public class SQLHelper
    {
        /// <summary>
        /// 能打开连接返回 true，否则返回 false
        /// </summary>
        public static bool ExistsSqlConn(string connectionString)
        {
            // Every failure, from a malformed string to a refused login, is caught and reported as
            // false.
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(connectionString))
                {
                    conn.Open();
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 执行查询语句，返回 DataSet
        /// </summary>
        public static DataSet Query(string sql, params NpgsqlParameter[] parameters)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(GetConnectionString.iGetConn))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                // Fill opens the closed connection itself and closes it again afterwards; each
                // result set becomes one table, which is why callers read Tables[0].
                new NpgsqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 按条件和排序查询一张表，条件为空时取全部
        /// </summary>
        public static DataSet GetList(string table, string strWhere, string filedOrder)
        {
            string sql = "select * from " + table;
            // A null strWhere throws here, and a blank one drops the where clause. Because order
            // by is always added, filedOrder must name columns: ("ErpUser", "", "ID") runs select
            // * from ErpUser order by ID.
            if (strWhere.Trim() != "")
            {
                sql += " where " + strWhere;
            }
            return Query(sql + " order by " + filedOrder);
        }

        /// <summary>
        /// 执行增删改语句，返回影响的行数
        /// </summary>
        public static int ExecuteSql(string sql, params NpgsqlParameter[] parameters)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(GetConnectionString.iGetConn))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                // Unlike Query, ExecuteNonQuery needs the connection opened first; the tests pass
                // several semicolon-separated statements in a single call.
                conn.Open();
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
