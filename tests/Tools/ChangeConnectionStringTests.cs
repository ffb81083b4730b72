using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ValteTra.Tests.Tools
{
    public class ChangeConnectionStringTests
    {
        private static string Run(string config, string database)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, config);
            // Run as its users run it: the program on a config file.
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChangeConnectionString.exe");
            using (var process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" \"{file}\" \"{database}\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                var exited = process.WaitForExit(60000);
                if (!exited) process.Kill();
                Assert.True(exited && process.ExitCode == 0, process.StandardError.ReadToEnd());
            }
            var result = File.ReadAllText(file);
            File.Delete(file);
            return result;
        }

        [Fact]
        public void ConnectionStringsBlockGetsTheSingleDlmEntry()
        {
            var result = Run("<configuration>\n  <connectionStrings>\n    <add name=\"old\" connectionString=\"data source=x.db3\"/>\n  </connectionStrings>\n</configuration>\n", "/srv/dlm.db3");

            Assert.Contains("<add name=\"dlmConnectionString\" connectionString=\"data source=/srv/dlm.db3\" providerName=\"System.Data.SQLite\"/>", result);
            Assert.DoesNotContain("name=\"old\"", result);
            Assert.StartsWith("<configuration>", result);
            Assert.Contains("</connectionStrings>", result);
            Assert.Contains("</configuration>", result);
        }

        [Fact]
        public void FileWithoutTheBlockStaysAsItWas()
        {
            const string config = "<configuration>\n  <appSettings/>\n</configuration>\n";
            Assert.Equal(config, Run(config, "/srv/dlm.db3"));
        }
    }
}
