using System.Data;
using System.Data.OleDb;

namespace SelroNo.DAL
{
    /// <summary>
    /// Reads and writes the messaging account table C_fei and the notification address table
    /// E_mail. All members are static, so no instance is needed.
    /// </summary>
    public class C_FEIDAL
    {
        public C_FEIDAL()
        {

        }

        /// <summary>
        /// 查询所有的费用名称
        /// </summary>
        static public DataTable select()
        {
            // select * returns every column, so callers index the columns by their names in the
            // table.
            string sql = @"select * from [C_fei] ";
            return Access.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 添加费用名称
        /// </summary>
        static public int add(string feiname, string feipass)
        {
            // OLE DB binds '?' markers by position, not by name, so the parameters must be added
            // in the same order as the column list.
            string sql = "insert into [C_fei] ([F_name],[F_pass]) values (? , ?)";
            // A null argument is stored as an empty string rather than as DBNull.
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@F_name", feiname ?? ""),
                new OleDbParameter("@F_pass", feipass ?? ""));
        }
        /// <summary>
        /// 删除费用名称
        /// </summary>
        static public int del(string id)
        {
            // The id arrives as a string but is bound as an Integer. A value that is not numeric
            // fails when the command runs, not here.
            string sql = "delete from  [C_fei]  where [ID]=?";
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@ID", OleDbType.Integer) { Value = id });
        }

        /// <summary>
        /// 查询所有的邮箱地址
        /// </summary>
        static public DataTable selectMail()
        {
            // Returns every stored address, in the order the database yields them, since there is
            // no ORDER BY.
            string sql = @"select * from [E_mail] ";
            return Access.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 新添加邮箱地址
        /// </summary>
        static public int addMail(string mail)
        {
            // A null address is stored as an empty string. Nothing here stops the same address
            // being added twice.
            string sql = "insert into [E_mail] ([mail]) values (?)";
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@mail", mail ?? ""));
        }
        /// <summary>
        /// 删除邮箱地址
        /// </summary>
        static public int delMail(string id)
        {
            // Returns the number of rows deleted, which is 0 when no row has that ID.
            string sql = "delete from  [E_mail]  where [ID]=?";
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@ID", OleDbType.Integer) { Value = id });
        }
    }
}
