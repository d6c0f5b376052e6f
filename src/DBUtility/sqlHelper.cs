/*
 * Runs T-SQL on SQL Server through System.Data.SqlClient. Each public method opens its own
 * connection from the string it is given and builds the command through prepareCommand.
 * ExecuteNonQuery and ExecuteScalar dispose that connection before they return. ExecuteReader
 * leaves it open for the reader it returns.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// 数据访问助手:在SQL Server上执行T-SQL
    /// </summary>
    public abstract class sqlHelper
    {
        /// <summary>
        /// 连接字符串，取自调用程序配置文件connectionStrings中的conn，没有时为null
        /// </summary>
        public static string conn = ConfigurationManager.ConnectionStrings["conn"]?.ConnectionString;

        /// <summary>
        /// 执行命令，返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = prepareCommand(connection, cmdType, cmdText, commandParameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回的SqlDataReader释放时关闭连接
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                SqlCommand cmd = prepareCommand(connection, cmdType, cmdText, commandParameters);
                // CloseConnection ties the connection's lifetime to the reader, so the caller must
                // dispose the reader or the connection stays open.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // Without a using block, this is the only place the connection is released when
                // opening or executing fails.
                connection.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = prepareCommand(connection, cmdType, cmdText, commandParameters);
                // This is null when the query returns no rows, and DBNull.Value when the first
                // column holds NULL.
                return cmd.ExecuteScalar();
            }
        }

        private static SqlCommand prepareCommand(SqlConnection connection, CommandType cmdType, string cmdText, SqlParameter[] commandParameters)
        {
            // The connection is opened here, so callers pass one that is still closed. Opening an
            // open SqlConnection throws.
            connection.Open();
            SqlCommand cmd = new SqlCommand(cmdText, connection);
            cmd.CommandType = cmdType;
            // A SqlParameter can belong to only one command's collection, and these commands keep
            // theirs. Passing the same parameter objects to a second call therefore throws.
            cmd.Parameters.AddRange(commandParameters);
            return cmd;
        }
    }
}
