/*
 * Returns the ApplicationData folder joined with vars.AppCode; the folder is only named here, not
 * created.
 */
using CbManager7.Define;
using System;
using System.IO;

namespace CbManager7.Components
{
    public class Folder
    {
        public static string getAppDataPath()
        {
            string userAppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(userAppPath, vars.AppCode);
        }
    }
}
