using System.Collections.Generic;
using System.IO;

namespace ChangeConnectionString
{
    class Program
    {
        static void Main(string[] args)
        {
            // args[0] is the path of the app.config file to modify.
            // args[1] is the path to the SQLite database to use instead.
            var configText = File.ReadAllText(args[0]);
            var configParts = configText.Split(new[] { "<connectionStrings>", "</connectionStrings>" }, System.StringSplitOptions.None);
            var linesToWrite = new List<string>();
            // Exactly one connectionStrings block yields three pieces; otherwise the file is left
            // untouched.
            if (configParts.Length == 3)
            {
                // Existing entries between the tags are dropped; only the surrounding text is
                // kept, trimmed at the join.
                linesToWrite.Add(configParts[0].TrimEnd());
                linesToWrite.Add("<connectionStrings>");
                linesToWrite.Add("<add name=\"dlmConnectionString\" connectionString=\"data source=" + args[1] + "\" providerName=\"System.Data.SQLite\"/>");
                linesToWrite.Add("</connectionStrings>");
                linesToWrite.Add(configParts[2].TrimStart());
                File.WriteAllLines(args[0], linesToWrite.ToArray());
            }
        }
    }
}
