/*
 * Gives a ToolStripTextBox autocomplete entries from a text file, one entry per line, and appends
 * new entries to that file. InitAutoCompleteCustomSource must run first, because it sets filename
 * and loads the lines into array. Remind then checks array before appending.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace CbManager7
{
    class TextBoxRemind
    {
        public string filename;
        /// <summary>
        /// Stays null until InitAutoCompleteCustomSource has read the file; while it is null,
        /// Remind writes nothing.
        /// </summary>
        string[] array = null;
        /// <summary>
        /// 初始化自动完成的归国代码
        /// </summary>
        /// <param name="textBox">需要绑定的自动完成文本框</param>
        /// <param name="filename">该功能的文件名,以便绑定不同的归国代码Txt文件</param>
        public void InitAutoCompleteCustomSource(ToolStripTextBox textBox, string filename)
        {
            this.filename = filename;
            //文本文件中读
            array = ReadTxt();
            // A missing or unreadable file leaves the box's existing autocomplete source
            // untouched; otherwise its lines are added to it.
            if (array != null && array.Length > 0)
            {
                AutoCompleteStringCollection auto = textBox.AutoCompleteCustomSource;
                for (int i = 0; i < array.Length; i++)
                {
                    auto.Add(array[i]);
                }
                textBox.AutoCompleteCustomSource = auto;
            }
        }
        private string[] ReadTxt()
        {
            // Any I/O error, such as a bad path or denied access, makes this method return null.
            try
            {
                // A missing file is created empty, so the read below returns an empty array
                // instead of failing.
                if (!System.IO.File.Exists(filename))
                {
                    System.IO.FileStream fs = System.IO.File.Create(filename);
                    fs.Close();
                    fs = null;
                }


                // On .NET Framework, Encoding.Default is the system ANSI code page, so the file
                // has to use that encoding, as Remind does when it writes.
                return System.IO.File.ReadAllLines(filename, System.Text.Encoding.Default);
            }
            catch { return null; }
        }
        /// <summary>
        /// Appends str as a new line when array is loaded and doesn't already contain str exactly,
        /// case included. The text box's autocomplete list is not changed here.
        /// </summary>
        public void Remind(string str)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                if (array != null && array.Contains(str) == false)
                {
                    sw = new System.IO.StreamWriter(filename, true, Encoding.Default);
                    sw.WriteLine(str);
                }
            }
            finally
            {
                // The finally block closes the writer even if WriteLine throws, and the exception
                // still propagates.
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
        }
    }
}
