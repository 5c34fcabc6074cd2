/*
 * Keeps the program's settings and shared state in public static fields that any class can read
 * and overwrite. Server addresses are read from the appSettings section of the configuration file
 * when the type is first touched. NativeApi reads BaseUrl and CurrentTable at every data request,
 * and the login calls store the accepted user in user. AppCode names the per-user folder that
 * Folder returns and Logger writes under, and ipNamePwdList supplies share logons to OpenFile. All
 * field initializers, including the ip lookup through Handlers.Forms.GetIp, run together on first
 * access, so an exception in any one of them leaves the whole type unusable.
 */
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using CbManager7.Models;

namespace CbManager7.Define
{
    public class vars
    {
        /// <summary>
        /// 调用表单时必须传入一个,指明是用户选择的一个文件.下面这个字符串匹配相应的示例表单.
        /// </summary>
        public const string Vfile_name = "file_name";

        /// <summary>
        /// 调用表单时可以选填此项.填入预设求采表中某条预设列是却适合该表单的json字符串.
        /// </summary>
        public const string Vsource_json = "source_json";

        public static string AppName = "采编管理器";
        /// <summary>
        /// Becomes the folder name under ApplicationData, so changing it sends the logs, and
        /// anything else under Folder.getAppDataPath(), to a different folder.
        /// </summary>
        public static string AppCode = "cb-manager9";
        /// <summary>
        /// AppSettings returns null for a missing key, so AuthUrl, inUrl and outUrl stay null when
        /// the configuration file lacks them.
        /// </summary>
        public static string AuthUrl = ConfigurationManager.AppSettings["AuthUrl"];
        /// <summary>
        /// inUrl and outUrl are also keys of inoutDic, so both must be present, non-empty and
        /// different from each other. A null or duplicate key makes that initializer throw, and
        /// vars then fails to initialize.
        /// </summary>
        public static string inUrl = ConfigurationManager.AppSettings["inUrl"];
        public static string outUrl = ConfigurationManager.AppSettings["outUrl"];

        /// <summary>
        /// 服务器地址,程序启动时根据用户登陆情况会变化.
        /// </summary>
        public static string BaseUrl = "";

        /// <summary>
        /// arai 批量下载模块部分地址
        /// </summary>
        public static string ariaDownloadUrl = ConfigurationManager.AppSettings["ariaDownloadUrl"];

        /// <summary>
        /// arai 批量下载模块部分地址
        /// </summary>
        public static string ariaDownloadStatusUrl = ConfigurationManager.AppSettings["ariaDownloadStatusUrl"];

        /// <summary>
        /// 检查 series_name, special_no 的期刊目录查询地址
        /// </summary>
        public static string checkSeriesnameUrl = ConfigurationManager.AppSettings["checkSeriesnameUrl"];

        /// <summary>
        /// aria的共享目录容量及用户名与密码,是测试还是生产环境时使用的表,把访问地址前缀换为远程访问地址后使用.
        /// </summary>
        internal static KeyValuePair<string, KeyValuePair<string, string>> ariaSharePathNamePwd =
            new KeyValuePair<string, KeyValuePair<string, string>>(@"\\192.168.1.146\aria2c\",
                new KeyValuePair<string, string>("aria2c", "<ARIA_SHARE_PASSWORD>"));

        /// <summary>
        /// 本程序访问采编系统时是生产环境还是测试环境的显示值对照.
        /// </summary>
        public static Dictionary<string, string> inoutDic = new Dictionary<string, string>()
        {
            {inUrl, "内网"},
            {outUrl, "外网"},
            {"", "内外网都不能用！"}
        };

        /// <summary>
        /// Sent with both login requests: in the query string for login by MAC and in the JSON body
        /// for login by password.
        /// </summary>
        public static string clientId = "<CLIENT_ID>";

        /// <summary>
        /// 每次查询出来的数据页宽度
        /// </summary>
        public static int Width = 75;

        /// <summary>
        /// 产生的所有ListViewItem列表,程序按需产生需要的.
        /// </summary>
        public static List<System.Windows.Forms.ListViewItem> lvilist = new List<System.Windows.Forms.ListViewItem>();

        /// <summary>
        /// 从服务器下载回来的记录
        /// </summary>
        public static List<FlatRecord> Records = new List<FlatRecord>();

        /// <summary>
        /// 从服务器下载回来的所有记录
        /// </summary>
        public static List<FlatRecord> AllRecords = new List<FlatRecord>();
        /// <summary>
        /// 客户端当前表
        /// </summary>
        public static string CurrentTable = "";
        public static bool bChangeTable = false;
        public static bool bLoadAll = false;

        /// <summary>
        ///当前页
        /// </summary>
        public static int CurrentPage = 0;

        /// <summary>
        ///服务器返回的符合查询条件的总数量
        /// </summary>
        public static int TotalCount = 0;

        /// <summary>
        ///每次查询服务器时的页面大小
        /// </summary>
        public static int PageSize = 300;

        /// <summary>
        /// 每次退出程序之前保存正在编辑的数据
        /// </summary>
        public static string endSavePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "endSave.txt");

        /// <summary>
        /// 点击表头列时排序的依据字段
        /// </summary>
        public static string SortField = "";

        /// <summary>
        ///点击表头列时的排序方向
        /// </summary>
        public static bool SortAsc = true;

        /// <summary>
        ///最近一次查询服务器返回的结果
        /// </summary>
        public static SearchResult Result = new SearchResult();

        /// <summary>
        /// OpenFile.connectShare finds an entry by comparing remoteIp, as plain text, with the host
        /// part of a UNC path. A share written with a host name instead of this exact address
        /// therefore finds no entry.
        /// </summary>
        public static List<RemoteipUsernamePwd> ipNamePwdList = new List<RemoteipUsernamePwd>()
        {
            new RemoteipUsernamePwd()
            {
                remoteIp = "192.168.1.103",
                username = "cb",
                password = "<SHARE_PASSWORD>",
            },
            new RemoteipUsernamePwd()
            {
                remoteIp = "192.168.1.105",
                username = "cb",
                password = "<SHARE_PASSWORD>",
            },
            new RemoteipUsernamePwd()
            {
                remoteIp = "192.168.1.104",
                username = "cb001",
                password = "<SHARE_PASSWORD>",
            },
        };

        /// <summary>
        ///字段列表
        /// </summary>
        public static List<Field> fields = new List<Field>();

        /// <summary>
        ///当前打开的用户
        /// </summary>
        public static User user = null;

        /// <summary>
        ///客户端本机的ip
        /// </summary>
        public static string ip = Handlers.Forms.GetIp();

        /// <summary>
        ///数据showStatistic控件值
        /// </summary>
        public static string FieldShowType = "";

        /// <summary>
        ///数据showStatistic条件1值
        /// </summary>
        public static string second_oneConditionSql = "";

        /// <summary>
        ///数据showStatistic条件2值
        /// </summary>
        public static string second_twoConditionSql = "";

        /// <summary>
        ///剪切板中数据
        /// </summary>
        public static string ClipBoardData = "";

        /// <summary>
        ///当前选择的列的索引
        /// </summary>
        public static int CurrentSelectedColumnIndex = 0;

        /// <summary>
        ///当前查询中附加的"where"条件字符串
        /// </summary>
        public static string SecondWhereSql = "";

        /// <summary>
        ///每次退出程序时查用户当前浏览列保存
        /// </summary>
        public static EndSave endSave = null;

        /// <summary>
        ///用户每个字段调整后的宽度
        /// </summary>
        public static Dictionary<string, int> columnNamewidthDic = new Dictionary<string, int>();

        /// <summary>
        ///默认的显示列
        /// </summary>
        public static List<string> defaultColumnList = new List<string>()
        {
            "id",
            "cb_time",
            "cb_status",
            "dl_status",
            "local_path",
            "ref_page",
            "ref_domain",
            "source",
            "file_md5",
            "file_name",
            "organization",
            "db_name1",
            "category1",
            "doc_type",
            "month",
            "year",
            "publish_time",
            "location",
            "issue",
            "vol",
            "special_no",
            "series_name",
            "meeting_name",
            "sponsor",
            "title",
            "author1",
            "email1",
            "organ1",
            "organ_name1",
            "organ_id1",
            "author2",
            "email2",
            "organ2",
            "organ_name2",
            "organ_id2",
            "author3",
            "email3",
            "organ3",
            "organ_name3",
            "organ_id3",
            "description",
            "subject",
            "mirror_quality",
            "reference",
            "full_content",
            "cb_user",
            "from_tool",
        };

        /// <summary>
        /// Maps the condition labels shown to users to SQL operators. Three labels, 开头于 (starts
        /// with), 结尾于 (ends with) and 相似于 (similar to), all map to like, so the operator alone does
        /// not tell them apart; the position of the wildcard in the pattern has to.
        /// </summary>
        public static Dictionary<string, string> conditionDic = new Dictionary<string, string>()
        {
            {"等于", "="},
            {"开头于", "like"},
            {"结尾于", "like"},
            {"相似于", "like"},
            {"大于", ">"},
            {"小于", "<"},
            {"不等于", "!="},
        };

        /// <summary>
        /// Display texts for two status fields, dl and zr, each in the form prefix:value -- label.
        /// The entry zr:0;null puts two stored values, 0 and null, under one label.
        /// </summary>
        public static List<string> dlCbZrList = new List<string>()
        {
            "dl:0      --  暂不下载",
            "dl:1      --  等待下载",
            "dl:2      --  正在下载",
            "dl:4      --  下载出错",
            "dl:8      -- 下载完成",
            "dl:16     -- 检查通过",
            "dl:9      -- 重复",
            "zr:0;null -- 待著录",
            "zr:1      -- 已著录",
            "zr:2      -- 已提交检查",
            "zr:4      -- 质检通过",
            "zr:8      -- 已完成",
            "zr:32     -- 质检检查中",
            "zr:64     -- 质检检查通过",
        };

        /// <summary>
        /// 服务器返回的检查series_name,special_no的建议的字符串
        /// </summary>
        public static string checkSeriesname_SpecialnoStr = "1--数据查询失败\r\n2--没有返回建议\r\n3--返回的建议中没有靠谱的建议\n★--special_no格式错误";

        /// <summary>
        /// Matches "ISSN xxxx-xxxx", "EISSN xxxx-xxxx" or "ISSN xxxx-xxxx; EISSN xxxx-xxxx", where
        /// each x is any character except a newline and each separator is a single whitespace
        /// character. For example, "ISSN 1234-5678; EISSN 8765-4321" matches, but the same pair
        /// with EISSN first does not.
        /// </summary>
        public static System.Text.RegularExpressions.Regex specialnoReg =
            new System.Text.RegularExpressions.Regex("(^(ISSN|EISSN)\\s.{4}-.{4}$)|(^ISSN\\s.{4}-.{4};\\sEISSN\\s.{4}-.{4}$)");
        
    }
}
