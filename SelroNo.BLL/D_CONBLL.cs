/*
 * Passes list, add and delete calls straight to D_CONDAL, returning its table or integer
 * unchanged; arguments, including id, go on unchecked as strings.
 */
using SelroNo.DAL;
using System.Data;
namespace SelroNo.BLL
{
    public class D_CONBLL
    {
        public static DataTable select()
        {
            return D_CONDAL.select();
        }

        public static int add(string con, string time, string type, string fatype)
        {
            return D_CONDAL.add(con, time, type, fatype);
        }

        public static int del(string id)
        {
            return D_CONDAL.del(id);
        }
    }
}
