using System.Data;
using System.Data.OleDb;

namespace SelroNo.DAL
{
    /// <summary>
    /// Read-only queries on the code list table B_all.
    /// </summary>
    public class B_AllDAL
    {
        public B_AllDAL()
        {
        }
        /// <summary>
        /// 查询所有的供应商
        /// </summary>
        static public DataTable select()
        {
            string sql = @"select * from [B_all]";

            return Access.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 按供应商编号查询供应商
        /// </summary>
        static public DataTable selectByCode(string code)
        {
            // The search is a substring match, because the value is wrapped in '%' on both sides.
            // Searching for "12" matches "A123".
            string sql = @"select * from [B_all] where [code] like ?";

            // A null or empty code becomes "%%", which matches every row.
            return Access.ExecuteDataTable(CommandType.Text, sql,
                new OleDbParameter("@code", "%" + code + "%"));
        }
    }
}
