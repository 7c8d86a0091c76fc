// Stand-in for the INTEX report service and the Oracle database behind it: it runs each query on the
// local MariaDB server that intex-db.sh starts (database INTEX), through MySqlConnector.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace ReflectionStudio.Core.BusinessLogics
{
    public class IntexReptServBLClient
    {
        public DataSet GetDataSetByQuery(Dictionary<string, object> dicParamater)
        {
            bool sqlServer = dicParamater.ContainsKey("DBTYPE") && (string)dicParamater["DBTYPE"] == "SQLSERVER";
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder((string)dicParamater["ConnectionString"]);
            if (builder.Database == "")
                builder.Database = "INTEX";
            DataSet setResult = new DataSet();
            using (MySqlConnection connection = new MySqlConnection(builder.ConnectionString))
            {
                connection.Open();
                new MySqlCommand("SET SESSION sql_mode='" + (sqlServer ? "MSSQL" : "ORACLE") + "'", connection).ExecuteNonQuery();
                MySqlCommand command = new MySqlCommand(RenameRepeatedAliases(
                    Regex.Replace((string)dicParamater["CommandText"], @":(\w+)", "@$1")), connection);
                command.CommandType = (CommandType)Enum.Parse(typeof(CommandType), (string)dicParamater["CommandType"]);
                foreach (KeyValuePair<string, object> entry in dicParamater)
                {
                    if (entry.Key != "CommandText" && entry.Key != "CommandType" && entry.Key != "ConnectionString" && entry.Key != "DBTYPE")
                        command.Parameters.AddWithValue(entry.Key.StartsWith("@") ? entry.Key : "@" + entry.Key, entry.Value);
                }
                new MySqlDataAdapter(command).Fill(setResult);
            }
            return setResult;
        }

        // Oracle lets a later table take an alias again; MariaDB does not, so a repeat gets a new name.
        private static string RenameRepeatedAliases(string sql)
        {
            HashSet<string> aliases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            return Regex.Replace(sql, @"\b(FROM|JOIN)\s+[\w.]+\s+(?!(ON|WHERE|LEFT|RIGHT|INNER|OUTER|FULL|CROSS|JOIN|ORDER|GROUP)\b)\w+\b",
                match => aliases.Add(Regex.Match(match.Value, @"\w+$").Value) ? match.Value : match.Value + "_" + aliases.Count,
                RegexOptions.IgnoreCase);
        }
    }
}
