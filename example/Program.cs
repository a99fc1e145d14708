using System;
using SelroNo.BLL;

namespace SelroNo.Example
{
    /// <summary>
    /// Adds one watch-list entry and prints it back, as a caller of the library would.
    /// </summary>
    class Program
    {
        static public void Main()
        {
            A_AllBLL.add("600000", "Example Co", "100", "10.50", "11.20", "9.80", "2026-12-13");
            object[] entry = A_AllBLL.selectByCode("600000");
            Console.WriteLine(string.Join(" | ", entry));
        }
    }
}
