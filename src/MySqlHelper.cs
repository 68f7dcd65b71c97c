/*
 * Server counterpart of DataAccesscs: one MySqlConnection to the central database, opened for each
 * call and closed in finally. Failures never reach the caller as exceptions: UpdateData returns -1
 * and QueryInfo returns null.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace CalmeDor
{
    /// <summary>
    /// 类名：MySqlHelper
    /// 类作用：连接中心MySQL数据库，执行数据库操作
    /// </summary>
    public class MySqlHelper
    {
        /// <summary>
        /// The central server; by default a MariaDB on this machine.
        /// </summary>
        public static string ConnStr = "server=127.0.0.1;port=3306;database=calmedor;user id=calmedor;password=calmedor;charset=utf8mb4;SslMode=None";

        MySqlConnection con = null;

        public MySqlHelper()
        {
            con = new MySqlConnection(ConnStr);
        }

        public int UpdateData(string sql)
        {
            try
            {
                con.Open();
                new MySqlCommand(sql, con).ExecuteNonQuery();
            }
            catch
            {
                return -1;
            }
            finally
            {
                con.Close();
            }
            return 0;
        }

        public DataTable QueryInfo(string sql)
        {
            DataSet ds = new DataSet();
            try
            {
                con.Open();
                new MySqlDataAdapter(sql, con).Fill(ds);
            }
            catch
            {
                return null;
            }
            finally
            {
                con.Close();
            }
            return ds.Tables[0];
        }
    }
}
