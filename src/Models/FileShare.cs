/*
 * Runs one command through a hidden cmd.exe with all three standard streams redirected, and
 * reports success when nothing but whitespace was written to standard error. connectState builds a
 * net use line from the path, password and user name and sends it through the same route.
 */
using System.Diagnostics;

namespace CbManager7.Models
{
    /// <summary>
    /// 通过 Windows 命令解释器(cmd.exe)连接共享目录.
    /// </summary>
    public class FileShare
    {
        /// <summary>
        /// 在 cmd.exe 中执行一行命令,没有错误输出时返回真.
        /// </summary>
        public static bool connectStateInit(string commandLine)
        {
            try
            {
                var startInfo = new ProcessStartInfo("cmd.exe")
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                using (var proc = System.Diagnostics.Process.Start(startInfo))
                {
                    proc.StandardInput.WriteLine(commandLine);
                    // Without the exit line, cmd keeps waiting for input and neither output stream
                    // reaches its end.
                    proc.StandardInput.WriteLine("exit");
                    // Standard output is drained asynchronously while standard error is read on
                    // this thread, so a full pipe on either side cannot stall the child.
                    var outputTask = proc.StandardOutput.ReadToEndAsync();
                    string errormsg = proc.StandardError.ReadToEnd();
                    outputTask.Wait();
                    proc.WaitForExit();
                    return string.IsNullOrWhiteSpace(errormsg);
                }
            }
            catch
            {
                // Any failure to start or talk to the process, such as cmd.exe not being found,
                // counts as not connected.
                return false;
            }
        }

        /// <summary>
        /// 用用户名与密码连接共享目录(net use).
        /// </summary>
        public static bool connectState(string path, string userName, string passWord)
        {
            // For path \\host\share, user u and password p, the line is net use \\host\share p
            // /user:u.
            return connectStateInit("net use " + path + " " + passWord + " /user:" + userName);
        }
    }
}
