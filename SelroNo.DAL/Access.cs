/*
 * Runs SQL text against one Access database file over OLE DB, opening a new connection for each
 * call. The overloads that take only SQL text pass no parameters. The other overloads add the
 * given OleDbParameter objects, which bind to '?' markers by position, not by name. Every overload
 * except the first ExecuteNonQuery goes through PrepareCommand to open the connection and fill in
 * the command. The table and scalar calls close their connection before returning, while the
 * reader calls hand the open connection to the reader they return.
 */
using System;
using System.Data;
using System.Data.OleDb;
namespace SelroNo.DAL
{
    /// <summary>
    /// Declared without an access modifier, so it is internal and only code in this assembly, such
    /// as the DAL classes, can call it.
    /// </summary>
    class Access
    {
        /// <summary>
        /// The data source path is relative, so which database file is opened depends on the
        /// current directory of the running process.
        /// </summary>
        private static String connectionString = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=./App_Data/db1.mdb";
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">SQL</param>
        public static int ExecuteNonQuery(string cmdText) {
            using (OleDbConnection cmdConnection = new OleDbConnection(connectionString)) {
                OleDbCommand cmd = new OleDbCommand();
                OleDbTransaction trans = null;
                cmd.Connection = cmdConnection;
                cmdConnection.Open();
                // Only this overload wraps its statement in a transaction. Commit runs only after
                // ExecuteNonQuery returns, so an exception skips it and the connection is disposed
                // without committing.
                trans = cmdConnection.BeginTransaction();
                cmd.Transaction = trans;
                cmd.CommandText = cmdText;
                // Holds the number of rows the statement affected, for example 1 after deleting
                // one existing row and 0 when no row matches.
                int i = cmd.ExecuteNonQuery();
                trans.Commit();
                return i;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">SQL</param>
        public static OleDbDataReader ExecuteReader(string cmdText)
        {
            OleDbCommand cmd = new OleDbCommand();
            //预编译SQL语句，指定SQL类型、传入参数并指定数据类型
            OleDbConnection cmdConnection = new OleDbConnection(connectionString);
            try {
                PrepareCommand(cmd, cmdConnection, CommandType.Text, cmdText, null);
                // CommandBehavior.CloseConnection ties the connection to the reader, so the caller
                // must close or dispose the returned reader, and doing so closes the connection.
                OleDbDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return dataReader;
            } catch {
                // If opening or executing fails, no reader owns the connection, so it is closed
                // here and the exception is rethrown unchanged.
                cmdConnection.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">SQL</param>
        public static object ExecuteScalar(string cmdText)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cmdConnection = new OleDbConnection(connectionString))
            {
                // 预编译SQL语句，指定SQL类型、传入参数并指定数据类型
                PrepareCommand(cmd, cmdConnection, CommandType.Text, cmdText, null);
                // Holds the first column of the first row, or null when the query returns no rows.
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdText">SQL</param>
        public static DataTable ExecuteDataTable(string cmdText)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cmdConnection = new OleDbConnection(connectionString))
            {
                PrepareCommand(cmd, cmdConnection, CommandType.Text, cmdText, null);
                // The adapter copies all rows into a table named temp inside a new DataSet. The
                // returned table stays usable after the using block closes the connection.
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "temp");
                return ds.Tables["temp"];
            }
        }


        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdType">SQL类型</param>
        /// <param name="cmdText">SQL</param>
        /// <param name="commandParameters">参数</param>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cmdConnection = new OleDbConnection(connectionString))
            {
                PrepareCommand(cmd, cmdConnection, cmdType, cmdText, commandParameters);
                int i = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return i;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdType">SQL类型</param>
        /// <param name="cmdText">SQL</param>
        /// <param name="commandParameters">参数</param>
        public static OleDbDataReader ExecuteReader(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
             
            OleDbCommand cmd = new OleDbCommand();
            OleDbConnection cmdConnection = new OleDbConnection(connectionString);
            //预编译SQL语句，指定SQL类型、传入参数并指定数据类型
            try
            {
                PrepareCommand(cmd, cmdConnection, cmdType, cmdText, commandParameters);
                // Same ownership rule as the text-only reader: closing the returned reader closes
                // the connection.
                OleDbDataReader dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return dataReader;
            }
            catch
            {
                cmdConnection.Close();
                throw;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdType">SQL类型</param>
        /// <param name="cmdText">SQL</param>
        /// <param name="commandParameters">参数</param>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cmdConnection = new OleDbConnection(connectionString))
            {
                // 预编译SQL语句，指定SQL类型、传入参数并指定数据类型
                PrepareCommand(cmd, cmdConnection, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="cmdType">SQL类型</param>
        /// <param name="cmdText">SQL</param>
        /// <param name="commandParameters">参数</param>
        public static DataTable ExecuteDataTable(CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            using (OleDbConnection cmdConnection = new OleDbConnection(connectionString))
            {
                PrepareCommand(cmd, cmdConnection, cmdType, cmdText, commandParameters);
                OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds, "temp");
                return ds.Tables["temp"];
            }
        }
        /// <summary>
        /// 预编译SQL语句，指定SQL类型、传入参数并指定数据类型
        /// </summary>
        /// <param name="cmd">DbCommand</param>
        /// <param name="conn">DbConnection</param>
        /// <param name="cmdType">SQL类型</param>
        /// <param name="cmdText">SQL</param>
        /// <param name="cmdParms">参数</param>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            // Opens the connection only when it is not already open, so a caller may pass a
            // connection that is already open.
            if (conn.State != ConnectionState.Open) conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandType = cmdType;
            // A null array, as passed by the text-only overloads, means no parameters.
            if (cmdParms != null)
            {
                // Parameters are added in array order, and with '?' markers that order is what
                // binds them. Callers must therefore pass them in the order the markers appear in
                // the SQL.
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
            }
        }

    }
}
