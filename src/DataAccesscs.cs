/*
 * Wraps one OleDbConnection to an Access file and runs single statements or queries on it, opening
 * the connection for each call and closing it in finally. Failures never reach the caller as
 * exceptions: updates return -1, and queries return -1 or null, so callers must check the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CalmeDor
{
    /// <summary>
    /// 类名：DataAccesscs
    /// 类作用：连接ACCESS数据库，执行数据库操作
    /// 开发日期：09/09/25
    /// </summary>
    public class DataAccesscs
    {
        #region Attribute
        
        /// <summary>
        /// Both are relative file names; UserPath is the one the parameterless constructor uses.
        /// </summary>
        public static string DataPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + "AccessData.mdb";
        public static string UserPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + "UserInfo.mdb";

        /// <summary>
        /// The connection and the last adapter, data set and command belong to the instance and are
        /// reused by every call, so calls on one instance must not overlap.
        /// </summary>
        OleDbConnection con = null;
        OleDbDataAdapter da = null;
        DataSet ds = null;
        OleDbCommand cmd = null;

        #endregion Attribute
        

        #region 构造

        public DataAccesscs()
        {
            con = new OleDbConnection(UserPath);
        }

        public DataAccesscs(string strFilePath)
        {
            con = new OleDbConnection(strFilePath);
        }

        #endregion 构造
        
        public int UpdateData(string sql)
        {
            try
            {
                con.Open();
                cmd = new OleDbCommand(sql, con);
                // The affected-row count is dropped, so 0 means only that no exception occurred,
                // even when no row matched.
                cmd.ExecuteNonQuery();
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

        /// <summary>
        /// OLE DB binds parameters by position in the order given, matching the ? marks in sql.
        /// </summary>
        public int UpdateData(string sql, params OleDbParameter[] parameters)
        {
            try
            {
                con.Open();
                cmd = new OleDbCommand(sql, con);
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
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

        public int QueryInfo(string sql, ref DataTable dataTable)
        {
            try
            {
                con.Open();
                da = new OleDbDataAdapter(sql, con);
                ds = new DataSet();
                da.Fill(ds);
                // dataTable is assigned only after Fill succeeds, so on failure the caller's table
                // keeps its old contents.
                dataTable = ds.Tables[0];
            }
            catch (Exception)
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
            try
            {
                con.Open();
                da = new OleDbDataAdapter(sql, con);
                ds = new DataSet();
                da.Fill(ds);
            }
            catch
            {
                return null;
            }
            finally
            {
                con.Close();
            }
            // Tables[0] is the first result set; a query that matches nothing gives a table with
            // columns and no rows.
            return ds.Tables[0];
        }

        public DataTable QueryInfo(string sql, params OleDbParameter[] parameters)
        {
            try
            {
                con.Open();
                da = new OleDbDataAdapter(sql, con);
                da.SelectCommand.Parameters.AddRange(parameters);
                ds = new DataSet();
                da.Fill(ds);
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
