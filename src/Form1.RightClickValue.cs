using System.CodeDom;
using System.Net.NetworkInformation;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using Guodao;
using System.Net.Http;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using CbManager7.Net;
using CbManager7.Models;
using System.Deployment.Application;
using Microsoft.Win32;

namespace CbManager7
{
    public partial class Form1 : Form
    {
        //查看全文相关
        public static string rightClickValue = "";
    }
}
