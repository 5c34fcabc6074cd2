/*
 * Appends timestamped lines to a daily log file under the app data folder and echoes each line to
 * debug output. A single static StreamWriter stays open between calls and is replaced when the
 * date, and so the path, changes. Every line is flushed at once.
 */
using System.Diagnostics;
using System.IO;

namespace CbManager7.Components
{
    public class Logger
    {
        /// <summary>
        /// Path of the currently open writer. Starting as "" makes the path comparison differ on
        /// the first call, so that call opens a file.
        /// </summary>
        private static string LogFile = "";
        private static StreamWriter swLogger = null;

        public static void log(string text)
        {
            Debug.WriteLine(text);
            string name = getPath();
            string filename = "output.txt";
            var f = Path.Combine(name, filename);
            // Once the date changes, getPath returns a new day folder, so the old writer is
            // flushed and closed and a new one opened in append mode. Errors in this branch are
            // not caught and reach the caller.
            if (LogFile != f)
            {
                if (swLogger != null)
                {
                    swLogger.Flush();
                    swLogger.Close();
                }
                Directory.CreateDirectory(Path.GetDirectoryName(f));
                LogFile = f;
                swLogger = new StreamWriter(f, true);
            }
            else
            {
                // Reopens the writer when the path is current but no writer exists. If that open
                // fails too, swLogger stays null and the write below fails without a trace.
                if (swLogger == null)
                {
                    try
                    {
                        swLogger = new StreamWriter(f, true);
                    }
                    catch { }
                }
            }
            try
            {
                swLogger.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
                swLogger.Flush();
            }
            catch
            {
            }
        }

        public static string getPath()
        {
            string name = Folder.getAppDataPath();
            string datestr = System.DateTime.Now.ToString("yyyy-MM-dd");
            return Path.Combine(name, "log", datestr);
        }
    }
}
