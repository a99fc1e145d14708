/*
 * Read-only pass-through to B_AllDAL, returning its tables unchanged, whole or looked up by code.
 */
using SelroNo.DAL;
using System.Data;
namespace SelroNo.BLL
{
    public class B_AllBLL
    {
        public static DataTable selectAll()
        {
            return B_AllDAL.select();
        }
        public static DataTable selectByCode(string code)
        {
            return B_AllDAL.selectByCode(code);
        }
    }
}
