/*
 * Signs a user in and, when an order key is also given, prints the sales-order positions that one
 * production order leads to. A BaseFunction is built over an Oracle connection read from the
 * "INTEX" connection string and a report-service client. LogIn runs first, and GetVKPOS is only
 * reached after it has returned a user. The exit code is 2 for a wrong argument count, 1 for a
 * failed sign-in and 0 otherwise.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using System.Security;
using ReflectionStudio.Core.BusinessLogics;
using WPFExcelReport;

namespace Example
{
    // Signs in to INTEX and prints the sales-order positions of a production order:
    //   Example.exe MANDANT USER PASSWORD [AUFKRS AUFLFD AUFPOS]
    class Program
    {
        static int Main(string[] args)
        {
            // Three arguments only sign in, and six add the AUFKRS, AUFLFD and AUFPOS key of one
            // order.
            if (args.Length != 3 && args.Length != 6)
            {
                Console.WriteLine("usage: Example.exe MANDANT USER PASSWORD [AUFKRS AUFLFD AUFPOS]");
                return 2;
            }
            // Writes UTF-8 with no byte-order mark, so Chinese names print and nothing comes
            // before the first line of output.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            OracleConnection connection = new OracleConnection(ConfigurationManager.ConnectionStrings["INTEX"].ConnectionString);
            BaseFunction report = new BaseFunction(connection, new IntexReptServBLClient(), args[1]);

            // LogIn takes the password as a SecureString, so the argument is copied into one
            // character by character.
            SecureString password = new SecureString();
            foreach (char c in args[2])
                password.AppendChar(c);
            DataSet user = report.LogIn(args[0], args[1], password);
            // LogIn gives back a data set without tables when the user and password do not match.
            if (user.Tables.Count == 0)
            {
                Console.WriteLine("Sign-in failed.");
                return 1;
            }
            DataRow userRow = user.Tables["HRSTAMM"].Rows[0];
            // The names are stored as GB2312 bytes in an ISO-8859-1 column, so GetGB2312Value
            // decodes the trimmed, joined text before it is printed.
            Console.WriteLine("Signed in: " + report.GetGB2312Value(userRow["HRVNAME"].ToString().Trim() + " " + userRow["HRNNAME"].ToString().Trim(), ""));
            if (args.Length == 3)
                return 0;

            // GetVKPOS reads the key from a row with the ABPOS column names, so a one-row table is
            // built for it; Rows.Add returns that row.
            DataTable orders = new DataTable("ABPOS");
            orders.Columns.Add("ABPAUFKRS");
            orders.Columns.Add("ABPAUFLFD");
            orders.Columns.Add("ABPAUFPOS");
            DataSet positions = report.GetVKPOS(orders.Rows.Add(args[3], args[4], args[5]));
            if (!positions.Tables.Contains("ABAUFM"))
            {
                Console.WriteLine("No sales-order positions.");
                return 0;
            }
            Console.WriteLine("Order          Customer                 Article                  Quantity  Delivery");
            foreach (DataRow row in positions.Tables["ABAUFM"].Rows)
            {
                // Columns are left-aligned at 14 and 24 characters, and the quantity is
                // right-aligned in 8.
                Console.WriteLine("{0,-14} {1,-24} {2,-24} {3,8} {4}",
                    row["ABAVKAUFKRS"] + "-" + row["ABAVKAUFLFD"] + "-" + row["ABAVKAUFPOS"],
                    row["KDKUNDNA"], row["STDBATCHNO"], row["VKPMENGE1"], row["VKPLIEFTERM"]);
            }
            return 0;
        }
    }
}
