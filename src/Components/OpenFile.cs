/*
 * Resolves a file or folder to a path the client can open. It tries a local path first, then a
 * remote share, then a publish address, and returns the first that works, or "" when none does. A
 * share path is checked only after connecting to its host with credentials found in
 * vars.ipNamePwdList. A publish path that starts with a single slash is checked against a set of
 * HTTP detect endpoints using HEAD requests. A local path may carry a prefix ending in '@', which
 * is dropped before checking.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using CbManager7.Define;
using CbManager7.Models;
using FileShare = CbManager7.Models.FileShare;

namespace CbManager7.Components
{
    /// <summary>
    /// 测试本机上的本地文件和远程文件及远程网页文件是否存在并且可以访问.正常则返回真实可访问的路径,错误返回string.Empty.
    /// </summary>
    public class OpenFile
    {
        /// <summary>
        /// 测试本机上的本地文件和远程文件及远程网页文件是否存在并且可以访问.正常则返回真实可访问的路径,错误返回string.Empty.
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="remotePath"></param>
        /// <param name="urlforpublish"></param>
        /// <returns></returns>
        public static string testFile(string localPath, string remotePath, string urlforpublish)
        {
            // The ?? chain stops at the first non-null result, so a local hit skips all network
            // access. For example, a missing local file together with a listed, reachable
            // \\host\share\a.pdf returns the share path.
            return testLocalPath(localPath) ?? testRemotePath(remotePath) ?? testUrlforpublish(urlforpublish) ?? "";
        }
        /// <summary>
        /// Checks the folder that holds the file, not the path itself: everything before the last
        /// backslash. For example, D:\docs\a.pdf gives D:\docs if that folder exists. Publish
        /// addresses are not tried here.
        /// </summary>
        public static string testDirectory(string localPath, string remotePath)
        {
            return testLocalDir(localPath) ?? testRemoteDir(remotePath) ?? "";
        }

        /// <summary>
        /// For http(s) input, getRemoteConnection returns the URL unchanged, and a URL normally has
        /// no backslash, so this method returns null.
        /// </summary>
        private static string testRemoteDir(string remotePath)
        {
            var connection = getRemoteConnection(remotePath);
            if (connection != null)
            {
                if (connection.Contains(@"\"))
                {
                    connection = connection.Substring(0, connection.LastIndexOf(@"\"));
                    if (Directory.Exists(connection))
                    {
                        return connection;
                    }
                }
            }
            return null;
        }
        private static string testLocalDir(string localPath)
        {
            string connection = getLocalString(localPath);
            if (connection != null && connection.Contains(@"\"))
            {
                var localConnect = connection.Substring(0, connection.LastIndexOf(@"\"));
                if (Directory.Exists(localConnect))
                {
                    return localConnect;
                }
            }
            return null;
        }
        /// <summary>
        /// 测试本机上的本地文件及是否存在并且可以访问,正常则已真实可访问的路径返回,错误返回null.
        /// </summary>
        /// <param name="localPath"></param>
        /// <returns></returns>
        private static string testLocalPath(string localPath)
        {
            string connection = getLocalString(localPath);
            // File.Exists returns false for null, so a blank localPath falls through to null.
            if (File.Exists(connection))
            {
                return connection;
            }
            return null;
        }

        /// <summary>
        /// Uses the text between the first '@' and any second one when that text is not blank. For
        /// example, "x@D:\f.pdf" gives "D:\f.pdf" and "a@b@c" gives "b". A blank tail such as "x@"
        /// keeps the whole string, and null or blank input gives null.
        /// </summary>
        private static string getLocalString(string localPath)
        {
            if (localPath == null || localPath.Trim() == "")
            {
                return null;
            }
            string connection = localPath;
            if (localPath.Contains("@"))
            {
                var al = localPath.Split('@');
                if (al.Length > 1 && al[1].Trim() != "")
                {
                    connection = al[1].Trim();
                }
            }

            return connection;
        }

        /// <summary>
        /// Returns the path to check, or null. http(s) URLs come back unchanged through
        /// testUrlforpublish. Forward-slash UNC paths have every slash replaced, so
        /// //host/share/a.pdf becomes \\host\share\a.pdf. Any other form, such as a drive path,
        /// gives null.
        /// </summary>
        private static string getRemoteConnection(string remotePath)
        {
            if (remotePath == null || remotePath.Trim() == "")
            {
                return null;
            }
            remotePath = remotePath.Trim();
            if (remotePath.ToLower().StartsWith("http://") || remotePath.ToLower().StartsWith("https://"))
            {
                var url = testUrlforpublish(remotePath);
                return url;
            }
            if (remotePath.StartsWith("//"))
            {
                remotePath = remotePath.Replace("/", @"\");
            }
            if (remotePath.StartsWith(@"\"))
            {
                // Skips the two leading backslashes and takes the text up to the next backslash as
                // the host, so \\host\share\a.pdf gives host. The path is returned only if
                // connectShare succeeds for that host.
                string ip = remotePath.Substring(2);
                ip = ip.Substring(0, ip.IndexOf(@"\"));
                bool bconn = connectShare(ip);
                if (!bconn)
                {
                    return null;
                }
                return remotePath;
            }
            return null;
        }

        private static string testRemotePath(string remotePath)
        {
            string connection = getRemoteConnection(remotePath);
            if (connection != null)
            {
                if (File.Exists(connection))
                {
                    return connection;
                }
            }
            return null;
        }

        /// <summary>
        /// The host must equal a remoteIp entry as plain text; an unlisted host gives false without
        /// any connection attempt. For a match, connectStateInit is called first with the net use
        /// delete-all command string. Only if that returns true is connectState called with \\host
        /// and the entry's username and password. If it returns false, the loop goes on to any
        /// later entry with the same host.
        /// </summary>
        private static bool connectShare(string ip)
        {
            foreach (var item in vars.ipNamePwdList)
            {
                if (item.remoteIp == ip)
                {
                    if (FileShare.connectStateInit("net use * /del /y"))
                    {
                        return FileShare.connectState(@"\\" + ip, item.username, item.password);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The order of the tests matters. "//" and "\\" are checked before the single "/", so a
        /// UNC path goes to the share check and only paths such as /doc/a.pdf reach the HTTP
        /// servers. http(s) URLs are returned without any request being made, and null, blank or
        /// other text gives null.
        /// </summary>
        private static string testUrlforpublish(string urlforpublish)
        {
            if (urlforpublish == null || urlforpublish.Trim() == "")
            {
                return null;
            }
            urlforpublish = urlforpublish.Trim();
            if (urlforpublish.StartsWith("//") || urlforpublish.StartsWith(@"\\"))
            {
                return testRemotePath(urlforpublish);
            }
            if (urlforpublish.ToLower().StartsWith("http://") || urlforpublish.ToLower().StartsWith("https://"))
            {
                return urlforpublish;
            }
            if (urlforpublish.StartsWith("/"))
            {
                return testHttpServer(urlforpublish);
            }
            return null;
        }

        /// <summary>
        /// Asks every detect endpoint in parallel whether it can serve the path, and returns one
        /// whose check passed, with the path appended as an escaped url parameter; null if none
        /// passes. For example, /doc/a b.pdf is sent as ?url=%2Fdoc%2Fa%20b.pdf. Each check can run
        /// up to its 5-second timeout, and the total time is written to debug output.
        /// </summary>
        private static string testHttpServer(string urlforpublish)
        {
            var timer = new Stopwatch();
            timer.Start();
            var outip_list = new List<string>()
            {
                "http://192.168.1.141:52017/detect",
                "http://203.0.113.80:52017/detect",
                "http://192.168.1.42:52017/detect",
                "http://203.0.113.42:52017/detect",
            };
            var serverip = outip_list.AsParallel().FirstOrDefault(s => checkUrlHead(s + "?url=" + Uri.EscapeDataString(urlforpublish)));
            timer.Stop();
            Debug.WriteLine($"检查远程文件所用时间为 {timer.ElapsedMilliseconds} 毫秒");

            if (serverip!=null)
            {
                return serverip + "?url=" + Uri.EscapeDataString(urlforpublish);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only for a 200 reply. An error status, a timeout or a bad address makes
        /// GetResponse throw, which gives false.
        /// </summary>
        private static bool checkUrlHead(string url)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "HEAD";
                req.Timeout = 5000;
                using (HttpWebResponse response = (HttpWebResponse)req.GetResponse())
                {
                    return (response.StatusCode == HttpStatusCode.OK);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
