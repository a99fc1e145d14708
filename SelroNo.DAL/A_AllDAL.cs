using System.Data;
using System.Data.OleDb;

namespace SelroNo.DAL
{
    /// <summary>
    /// Watch list table A_all. Each row has a code, name, quantity, three prices, a date and a type.
    /// </summary>
    public class A_AllDAL
    {
        public A_AllDAL()
        {
        }
        /// <summary>
        /// 查询所有的商品
        /// </summary>
        static public DataTable select()
        {
            string sql = @"select * from [A_all]";

            return Access.ExecuteDataTable(sql);
        }
        /// <summary>
        /// 按指定ID删除商品
        /// </summary>
        static public int del(int id)
        {
            // The integer id is concatenated into the SQL text. Because it is an int, only a
            // number can end up in the statement.
            string sql = "DELETE from  [A_all] where [A_ID]="+id;
            return Access.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// 增加商品
        /// </summary>
        static public int add(string code, string name, string num, string picmai, string picying, string picsun, string datetime)
        {
            // Every new entry starts with type '0'. The seven '?' markers bind in order
            // from code to datetime.
            string sql = "insert into [A_all] ([code],[name],[num],[picmai],[picying],[picsun],[datetime],[type]) " +
                "values (?, ?, ?, ?, ?, ?, ?, '0')";
            // Quantity and date are passed as strings. Null arguments become empty strings.
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@code", code ?? ""),
                new OleDbParameter("@name", name ?? ""),
                new OleDbParameter("@num", num ?? ""),
                new OleDbParameter("@picmai", picmai ?? ""),
                new OleDbParameter("@picying", picying ?? ""),
                new OleDbParameter("@picsun", picsun ?? ""),
                new OleDbParameter("@datetime", datetime ?? ""));
        }
        /// <summary>
        /// 按指定编号查询商品
        /// </summary>
        static public DataTable selectByCode(string code)
        {
            // Exact match on code, unlike the LIKE search on the code list. A null code searches
            // for an empty code.
            string sql = @"select * from [A_all] where code = ?";

            return Access.ExecuteDataTable(CommandType.Text, sql,
                new OleDbParameter("@code", code ?? ""));
        }

        /// <summary>
        /// 更新商品
        /// </summary>
        static public int update(string id,string code, string name, string num, string picmai, string picying, string picsun, string datetime)
        {
            // Saving an entry always resets its type to '0', so any type set by updateType
            // is lost.
            string sql = "update [A_all] " +
                "set [code] = ?," +
                "[name]=?," +
                "[num] = ?," +
                "[picmai]=?," +
                "[picying]=?," +
                "[picsun]=?," +
                "[datetime]=?," +
                "[type]='0' where [A_ID] =?";
            // The A_ID parameter must stay last, to match the final '?' in the WHERE clause.
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@code", code ?? ""),
                new OleDbParameter("@name", name ?? ""),
                new OleDbParameter("@num", num ?? ""),
                new OleDbParameter("@picmai", picmai ?? ""),
                new OleDbParameter("@picying", picying ?? ""),
                new OleDbParameter("@picsun", picsun ?? ""),
                new OleDbParameter("@datetime", datetime ?? ""),
                new OleDbParameter("@A_ID", OleDbType.Integer) { Value = id });
        }
        /// <summary>
        /// 修改商品的采购类型
        /// </summary>
        static public int updateType(string id,string type)
        {
            // The order is type first, then A_ID, matching the order of the '?' markers.
            string sql = "update [A_all] set [type] = ? where [A_ID] = ?";
            return Access.ExecuteNonQuery(CommandType.Text, sql,
                new OleDbParameter("@type", type ?? ""),
                new OleDbParameter("@A_ID", OleDbType.Integer) { Value = id });
        }
    }
}
