/*
 * Lists, adds and deletes rows of table D_con, each holding content, time, type and Fa_type text,
 * through the static helpers of Access. The constructor does nothing, so callers use the static
 * methods without an instance.
 */
using System.Data;
using System.Data.OleDb;

namespace SelroNo.DAL
{
    public class D_CONDAL
    {
        public D_CONDAL()
        {

        }

        /// <summary>
        /// 查询所有的公司
        /// </summary>
        static public DataTable select()
        {
            string sql = @"select * from [D_con] ";
            return Access.ExecuteDataTable(sql);
        }

        /// <summary>
        /// 增加公司
        /// </summary>
        static public int add(string con, string time, string type, string fatype)
        {
            // The four markers bind by position, from con to fatype, and a null argument is stored
            // as an empty string.
            string sql = @"insert into [D_con] ([content],[time],[type],[Fa_type]) values(?,?,?,?)";
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@content", con ?? ""),
                new OleDbParameter("@time", time ?? ""),
                new OleDbParameter("@type", type ?? ""),
                new OleDbParameter("@Fa_type", fatype ?? ""));
        }

        /// <summary>
        /// 删除公司
        /// </summary>
        static public int  del(string id)
        {
            // The string id is sent as an Integer parameter, so it must be text of a whole number.
            string sql = @"delete from [D_con] where id = ?";
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@id", OleDbType.Integer) { Value = id });
        }
    }
}
