/*
 * Pairs a CheckFilemd5 job with a MutipleThreadResetEvent so both can be passed around as one
 * object; the two-argument constructor sets both.
 */
using System.Windows.Forms;

namespace CbManager7.Models
{
    public class CheckFilemdAndMultiTRE
    {
        public CheckFilemd5 checkFilemd5 { get; set; }
        public MutipleThreadResetEvent mutipleThread { get; set; }

        public CheckFilemdAndMultiTRE() { }
        public CheckFilemdAndMultiTRE(CheckFilemd5 checkFilemd5, MutipleThreadResetEvent mutipleThread)
        {
            this.checkFilemd5 = checkFilemd5;
            this.mutipleThread = mutipleThread;
        }
    }
}
