using System;
using System.Diagnostics;
using System.Text;

namespace ValteTra.Core.bridania.OrderEntry.Command
{
    public class OeFileCommand : AoeCommand
    {
        public class CommandResult
        {
            public string Command { set; get; }
            public string Arguments { set; get; }
            public string Result { set; get; }
            public string Error { set; get; }
        }

        public OeFileCommand(OeCommandContent content) : base(content) { }

        public string Filename => Content.Arguments[0];

        public string Directory
        {
            get
            {
                if (Content.Arguments.Length == 2) return Content.Arguments[1];
                return string.Empty;
            }
        }

        public byte[] Data => Convert.FromBase64String(Content.Content.Trim());

        private string ParseCommandArguments(string arguments, string absPathToUploadedFile)
        {
            return arguments.Replace("{FILE}", QuoteArgument(absPathToUploadedFile));
        }

        private static string QuoteArgument(string value)
        {
            var sb = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                    sb.Append('"');
                }
                else
                {
                    sb.Append('\\', backslashes);
                    sb.Append(c);
                }

                backslashes = 0;
            }

            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        public CommandResult ExecuteCommand(string command, string arguments, string absPathToUploadedFile)
        {
            var result = new CommandResult();

            var proc = new Process
            {
                StartInfo =
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    FileName = command,
                    Arguments = ParseCommandArguments(arguments, absPathToUploadedFile),
                }
            };

            result.Command = proc.StartInfo.FileName;
            result.Arguments = proc.StartInfo.Arguments;

            proc.Start();
            var errorTask = proc.StandardError.ReadToEndAsync();
            var stdOutput = proc.StandardOutput.ReadToEnd();
            var stdError = errorTask.Result;
            proc.WaitForExit();
            proc.Close();

            result.Result = stdOutput;
            result.Error = stdError;
            return result;
        }
    }
}
