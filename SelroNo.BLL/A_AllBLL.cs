/*
 * Forwards each call with its arguments unchanged to A_AllDAL and returns that result; only
 * selectByCode reshapes it, into one row's values.
 */
using SelroNo.DAL;
using System.Data;
namespace SelroNo.BLL
{
    public class A_AllBLL
    {
        public static DataTable select()
        {
            return A_AllDAL.select();
        }

        public static int del(int id)
        {
            return A_AllDAL.del(id);
        }

        public static int add(string code, string name, string num, string picmai, string picying, string picsun, string datetime)
        {
            return A_AllDAL.add(code, name, num, picmai, picying, picsun, datetime);
        }

        public static object[] selectByCode(string code)
        {
            // Select() with no filter takes every row of the table; only the first survives, so
            // extra rows for one code are ignored and an empty table yields null, which callers
            // must check.
            DataRow[] dr = A_AllDAL.selectByCode(code).Select();
            if (dr.Length > 0)
            {
                return dr[0].ItemArray;
            }
            return null;
        }

        public static int update(string id, string code, string name, string num, string picmai, string picying, string picsun, string datetime)
        {
            return A_AllDAL.update(id, code, name, num, picmai, picying, picsun, datetime);
        }

        public static int updateType(string id, string type)
        {
            return A_AllDAL.updateType(id, type);
        }
    }
}
