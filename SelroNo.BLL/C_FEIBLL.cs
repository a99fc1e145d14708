/*
 * Forwards add and delete calls to C_FEIDAL and turns its two queries into single rows: select and
 * selectMail each return the first row's values as an object array.
 */
using SelroNo.DAL;
using System.Data;
namespace SelroNo.BLL
{
    public class C_FEIBLL
    {
        public static object[] select()
        {
            DataRow[] dr = C_FEIDAL.select().Select();
            // An empty table yields null rather than an empty array; any rows after the first are
            // ignored.
            if (dr.Length > 0)
            {
                return dr[0].ItemArray;
            }
            return null;
        }

        public static int add(string feiname, string feipass)
        {
            return C_FEIDAL.add(feiname, feipass);
        }

        public static int del(string id)
        {
            return C_FEIDAL.del(id);
        }

        public static object[] selectMail()
        {
            DataRow[] dr = C_FEIDAL.selectMail().Select();
            if (dr.Length > 0)
            {
                return dr[0].ItemArray;
            }
            return null;
        }

        public static int addMail(string mail)
        {
            return C_FEIDAL.addMail(mail);
        }

        public static int delMail(string id)
        {
            return C_FEIDAL.delMail(id);
        }
    }
}
