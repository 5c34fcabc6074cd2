/*
 * Sets up the main window of the editing manager and holds its control fields. When the form
 * loads, it opens the app-data folder, puts the deployment version in the title and swaps the
 * taskbar button for a floating topmost window. It then builds the reminder helpers and the sorter
 * and merges saved settings from a JSON file into the shared static `vars`. If no user is set yet
 * it shows a modal login and exits the process when login is not confirmed. After that it fills
 * and wires the second toolbar's combo boxes, installs the null-search callback and runs the first
 * search, in that order.
 */
#region

using System;
using System.Deployment.Application;
using System.Diagnostics;
using Process = System.Diagnostics.Process;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Timers;
using CbManager7.Components;
using CbManager7.Define;
using CbManager7.Handlers;
using CbManager7.Models;
using Guodao;
using Newtonsoft.Json;


#endregion

namespace CbManager7
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created in `Form1_Load` just before `InitTextBoxRemind` runs, so they are null until the
        /// form has loaded.
        /// </summary>
        private TextBoxRemind firstRemind = null;
        private TextBoxRemind secondRemind = null;

        private bool init = true;
        private string oldSecond_1Str = "";
        private string oldSecond_2Str = "";
        /// <summary>
        /// Static, so every `Form1` instance shares one sorter, and each load replaces it with a
        /// new one.
        /// </summary>
        public static MySorter mySorter;

        /// <summary>
        /// 初始化
        /// </summary>
        public Form1()
        {
            // Must run before `Form1_Load`, because the load handler reads and writes the control
            // fields declared further down.
            InitializeComponent();
        }

        /// <summary>
        /// Records the window state at load time, before the floating-window setup runs.
        /// </summary>
        private FormWindowState fwsPrevious;
        /// <summary>
        /// The floating window is built with this form passed in, so it can refer back to the main
        /// form.
        /// </summary>
        private FrmTopmost myTopMost;


        /// <summary>
        /// Runs the startup sequence once per load. The login check comes after settings and field
        /// setup, and the toolbar wiring and first search come last. Their handlers and the search
        /// therefore run only after a login was confirmed or a user already existed.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Opens the application data folder in a shell window on every launch; a failed open
            // is ignored.
            Directory.CreateDirectory(Folder.getAppDataPath());
            try
            {
                Process.Start(Folder.getAppDataPath());
            }
            catch
            {
                // ignored
            }
            // Starts empty, so the title is just the bare application name when the version lookup
            // throws.
            string t = "";
            // CurrentDeployment throws when the application was not launched as a ClickOnce
            // deployment, or where the runtime has no ClickOnce. In that case the title shows no
            // version suffix.
            try
            {
                t = DeploymentVersion();
            }
            catch
            {
                // ignored
            }
            // The version string is appended directly, with no space or separator between the name
            // and the version.
            this.Text = @"采编管理器" + t;
            cmsTableName.Cursor = Cursors.Hand;
            cms1.Cursor = Cursors.Hand;

            #region 最小化变悬浮窗

            // Captured before anything in this method changes the form's state.
            fwsPrevious = this.WindowState;

            // The floating window is shown before the main form drops its taskbar button.
            myTopMost = new FrmTopmost(this);

            myTopMost.Show();

            // With this false, the main form has no taskbar button.
            this.ShowInTaskbar = false;

            #endregion
            // Both reminder objects and the sorter must exist before `InitTextBoxRemind` is called
            // on the next lines.
            firstRemind = new TextBoxRemind();
            secondRemind = new TextBoxRemind();
            mySorter=new MySorter();
            InitTextBoxRemind();
            // Base URL and saved settings are applied before the login, so the login dialog
            // already sees the merged `vars.ipNamePwdList` and page size.
            SetBaseUrl();
            SetEndSave();

            // Runs before `ToolStrip2Init`, which lists the entries of `vars.fields` into the
            // field combo box.
            CommFunction.InitFields();
            Logger.log("登录");
            // The dialog appears only when no user is set. If a user already exists, the table
            // list and the user label below are not filled here.
            if (vars.user == null)
            {
                var frm = new frmLogin();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Forms.BindAllTables(cbMyTables);                    
                    tsslUserInfo.Text = vars.user.nickname + "(" + vars.user.shortName + ")";
                    // The argument is the Windows command that deletes every mapped network
                    // connection without prompting.
                    Models.FileShare.connectStateInit("net use * /del /y");
                }
                else
                {
                    // Ends the whole process with exit code 1, so nothing after this line runs.
                    Environment.Exit(1);
                }
            }                      
            // Subscribed only here, once per load.
            listView1.ColumnClick += ListView1_ColumnClick;
            // The combo boxes are filled before their change handlers are attached inside this
            // call.
            ToolStrip2Init();
          
            // The callback is installed before the first search, so anything that calls it during
            // or after `RunSearch` edits the search box.
            SetIsNull();
            RunSearch();

        }



        /// <summary>
        /// Kept out of Form1_Load so that a runtime without ClickOnce fails inside the try above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string DeploymentVersion()
        {
            // `CurrentVersion` is a `System.Version`, and its `ToString` gives the dotted form
            // with every component it holds.
            return ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
        }

        /// <summary>
        /// Merges the saved JSON settings into `vars`. If the file is missing, or its text fails to
        /// deserialize, `endSave` stays null and nothing changes. `File.ReadAllText` sits outside
        /// the try, so a read error still throws.
        /// </summary>
        private void SetEndSave()
        {
            EndSave endSave = null;
            if (File.Exists(vars.endSavePath))
            {
                string endSaveText = File.ReadAllText(vars.endSavePath);
                try
                {
                    endSave = JsonConvert.DeserializeObject<EndSave>(endSaveText);
                }
                catch { }
            }
            if (endSave != null)
            {
                // A saved page size of zero or less is ignored, and the current `vars.PageSize`
                // stays.
                if (endSave.pageSize > 0) vars.PageSize = endSave.pageSize;
                if (endSave.columnNameWidth != null && endSave.columnNameWidth.Count > 0)
                {
                    // A column already in the dictionary keeps its current width. For duplicate
                    // names in the saved list, only the first one is added. For example, with an
                    // empty dictionary and a saved list of {a,80} then {a,120}, the result is
                    // a=80.
                    endSave.columnNameWidth.ForEach(x =>
                    {
                        if (!vars.columnNamewidthDic.Keys.Contains(x.columnName)) vars.columnNamewidthDic.Add(x.columnName, x.columnWidth);

                    });
                }
                if (endSave.ipNamePwdList != null && endSave.ipNamePwdList.Count > 0)
                {
                    // Credentials are matched on remoteIp only, and just the first match is taken.
                    // A saved entry is appended only when that address is not yet in the list;
                    // otherwise its saved login replaces the listed one.
                    endSave.ipNamePwdList.ForEach(x =>
                    {
                        // For example, if the list holds {ip X, user u1} and the file holds {ip X,
                        // user u2, pw p} and {ip Y, ...}, then X becomes u2/p and Y is appended.
                        // Saved entries that share an address all update the same listed entry, so
                        // the last one wins.
                        var t = vars.ipNamePwdList.FirstOrDefault(y => y.remoteIp == x.remoteIp);
                        if (t == null)
                        {
                            vars.ipNamePwdList.Add(x);
                            return;
                        }
                        if (t.username != x.username)
                            t.username = x.username;
                        if (t.password != x.password)
                            t.password = x.password;
                    });
                }
            }
        }

        /// <summary>
        /// 设置检查服务器是否在线的定时器
        /// </summary>
        private void CheckServer(int interval)
        {
            // The interval is in milliseconds and must be greater than zero, or the constructor
            // throws `ArgumentException`. The timer lives only in this local variable.
            var t = new System.Timers.Timer(interval);
            t.Enabled = true;
            // With no `SynchronizingObject` set, `System.Timers.Timer` raises `Elapsed` on a
            // thread-pool thread. `Time_Elapsed` therefore runs off the UI thread.
            t.Elapsed += Time_Elapsed;
        }


        private void ToolStrip2Init()
        {
            // Index 0 is a prompt item and the keys of `vars.conditionDic` follow it.
            tscbcondition.Items.Add("选择条件");
            foreach (var x in vars.conditionDic)
            {
                tscbcondition.Items.Add(x.Key);
            }
            // Index 1 is the first dictionary key, so `vars.conditionDic` must hold at least one
            // entry. Otherwise setting the index throws `ArgumentOutOfRangeException`.
            tscbcondition.SelectedIndex = 1;

            // Attached after the index is set, so the initial selection does not raise this
            // handler.
            tscbcondition.SelectedIndexChanged += tscbcondition_SelectedIndexChanged;
            tscbfield.Items.Add("选择字段");
            vars.fields.ForEach(x => tscbfield.Items.Add(x.name));
            // Index 0 is the prompt item, so no field is chosen at start. This is valid even when
            // `vars.fields` is empty.
            tscbfield.SelectedIndex = 0;
            // Attached after the initial selection, so it fires only on later changes.
            tscbfield.SelectedIndexChanged += tscbfield_SelectedIndexChanged;

            tscbDlCbZr.Items.Add("请选择");
            vars.dlCbZrList.ForEach(x => tscbDlCbZr.Items.Add(x));


            // Selects the prompt item, which always exists because it was added first.
            tscbDlCbZr.SelectedIndex = 0;
            // Attached after the initial selection, for the same reason as the other combo boxes.
            tscbDlCbZr.SelectedIndexChanged += tscbDlCbZr_SelectedIndexChanged;
            // Every edit of the content box raises the handler, with no debounce here.
            tstbcontent.TextChanged += tstbcontent_TextChanged;
        }




        private void SetIsNull()
        {



            // Each call appends to whatever the search box already holds. For example, "a=1" with
            // x "title" becomes "a=1 or title is null", and a second call with "year" adds " or
            // year is null" after that.
            Forms.IsNullCallback = (x) =>
            {
                tstbSearchCondition.Text += " or " + x + " is null";
            };
        }

        /// <summary>
        /// Standard WinForms container for components that need disposal with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 文件ToolStripMenuItem;
        private ToolStrip toolStrip1;
        /// <summary>
        /// Filled by `Forms.BindAllTables` only after a confirmed login in `Form1_Load`.
        /// </summary>
        private ToolStripComboBox cbMyTables;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Its `ColumnClick` event is routed to `ListView1_ColumnClick` in `Form1_Load`.
        /// </summary>
        private ListView listView1;
        private ToolStripMenuItem 表ToolStripMenuItem;
        private ToolStripMenuItem tsmiTableRefresh;
        private ToolStripMenuItem 字段ToolStripMenuItem;
        private ToolStripMenuItem tsmiFieldAutoShow;
        private ToolStripMenuItem 仅显示有内容的字段ToolStripMenuItem;
        private ToolStripMenuItem 手动显示字段ToolStripMenuItem;
        private ToolStripMenuItem 普通字段ToolStripMenuItem;
        private ToolStripMenuItem iDToolStripMenuItem;
        private ToolStripMenuItem guiToolStripMenuItem;
        private ToolStripMenuItem doctypeToolStripMenuItem;
        private ToolStripMenuItem titleToolStripMenuItem;
        private ToolStripMenuItem subjectToolStripMenuItem;
        private ToolStripMenuItem descriptioniToolStripMenuItem;
        private ToolStripMenuItem locationToolStripMenuItem;
        private ToolStripMenuItem 作者组ToolStripMenuItem;
        private ToolStripMenuItem 作者名ToolStripMenuItem;
        private ToolStripMenuItem 作者邮箱ToolStripMenuItem;
        private ToolStripMenuItem 作者机构全ToolStripMenuItem;
        private ToolStripMenuItem 作者主机构ToolStripMenuItem;
        private ToolStripMenuItem 主机构idToolStripMenuItem;
        private ToolStripMenuItem 库别与分类组ToolStripMenuItem;
        private ToolStripMenuItem 库别ToolStripMenuItem;
        private ToolStripMenuItem 分类号ToolStripMenuItem;
        private ToolStripMenuItem 出版信息组ToolStripMenuItem;
        private ToolStripMenuItem 出版社名ToolStripMenuItem;
        private ToolStripMenuItem 出版社编码ToolStripMenuItem;
        private ToolStripMenuItem 出社时间ToolStripMenuItem;
        private ToolStripMenuItem 年ToolStripMenuItem;
        private ToolStripMenuItem 出版月ToolStripMenuItem;
        private ToolStripMenuItem 全网唯一标识ToolStripMenuItem;
        private ToolStripMenuItem 集合信息组ToolStripMenuItem;
        private ToolStripMenuItem 集合名ToolStripMenuItem;
        private ToolStripMenuItem 集合的编码ToolStripMenuItem;
        private ToolStripMenuItem 系列号ToolStripMenuItem;
        private ToolStripMenuItem 卷ToolStripMenuItem;
        private ToolStripMenuItem 期ToolStripMenuItem;
        private ToolStripMenuItem 主办或赞助商ToolStripMenuItem;
        private ToolStripMenuItem 会议名ToolStripMenuItem;
        private ToolStripMenuItem 会议编码ToolStripMenuItem;
        private ToolStripMenuItem 学位论文组ToolStripMenuItem;
        private ToolStripMenuItem 中文学科代码ToolStripMenuItem;
        private ToolStripMenuItem 国外学科代码ToolStripMenuItem;
        private ToolStripMenuItem 学位ToolStripMenuItem;
        private ToolStripMenuItem 导师ToolStripMenuItem;
        private ToolStripMenuItem 专业ToolStripMenuItem;
        private ToolStripMenuItem 学校信息ToolStripMenuItem;
        private ToolStripMenuItem 学校名ToolStripMenuItem;
        private ToolStripMenuItem 学校编码ToolStripMenuItem;
        private ToolStripMenuItem 院系ToolStripMenuItem;
        private ToolStripMenuItem 所属国名ToolStripMenuItem;
        private ToolStripMenuItem 所属国编码ToolStripMenuItem;
        private ToolStripMenuItem 所属州名ToolStripMenuItem;
        private ToolStripMenuItem 所属州编码ToolStripMenuItem;
        private ToolStripMenuItem 评价信息组ToolStripMenuItem;
        private ToolStripMenuItem 文件是否加密ToolStripMenuItem;
        private ToolStripMenuItem 镜像质量ToolStripMenuItem;
        private ToolStripMenuItem 需要修改ToolStripMenuItem;
        private ToolStripMenuItem 是否为图像版ToolStripMenuItem;
        private ToolStripMenuItem 来源信息组ToolStripMenuItem;
        private ToolStripMenuItem 下载链接ToolStripMenuItem;
        private ToolStripMenuItem 下载链接MDToolStripMenuItem;
        private ToolStripMenuItem 引用页ToolStripMenuItem;
        private ToolStripMenuItem 来源网站ToolStripMenuItem;
        private ToolStripMenuItem 来源网站主办机构ToolStripMenuItem;
        private ToolStripMenuItem 文件名ToolStripMenuItem;
        private ToolStripMenuItem 文件类型ToolStripMenuItem;
        private ToolStripMenuItem 文件原始名ToolStripMenuItem;
        private ToolStripMenuItem 本地地址ToolStripMenuItem;
        private ToolStripMenuItem 远程地址ToolStripMenuItem;
        private ToolStripMenuItem 发布地址ToolStripMenuItem;
        private ToolStripMenuItem 全文信息组ToolStripMenuItem;
        private ToolStripMenuItem 引文ToolStripMenuItem;
        private ToolStripMenuItem 全文ToolStripMenuItem;
        private ToolStripMenuItem 处理后全文ToolStripMenuItem;
        private ToolStripMenuItem 限制长度全文ToolStripMenuItem;
        private ToolStripMenuItem 加工过程组ToolStripMenuItem;
        private ToolStripMenuItem 采集人ToolStripMenuItem;
        private ToolStripMenuItem 采集时间ToolStripMenuItem;
        private ToolStripMenuItem 采集状态ToolStripMenuItem;
        private ToolStripMenuItem 著录人ToolStripMenuItem;
        private ToolStripMenuItem 著录时间ToolStripMenuItem;
        private ToolStripMenuItem 著录状态ToolStripMenuItem;
        private ToolStripMenuItem 质检人ToolStripMenuItem;
        private ToolStripMenuItem 质检时间ToolStripMenuItem;
        private ToolStripMenuItem 质检状态ToolStripMenuItem;
        private ToolStripMenuItem 下载状态ToolStripMenuItem;
        private ToolStripMenuItem 采集备注ToolStripMenuItem;
        private ToolStripMenuItem 著录备注ToolStripMenuItem;
        private ToolStripMenuItem 质检备注ToolStripMenuItem;
        private ToolStripMenuItem 采集工具ToolStripMenuItem;
        private ToolStripMenuItem 加工日志ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiFieldManual;
        /// <summary>
        /// The search text box that the `IsNullCallback` installed by `SetIsNull` appends " or … is
        /// null" clauses to.
        /// </summary>
        private ToolStripTextBox tstbSearchCondition;
        private ToolStripButton tsbtnSearchHelp;
        /// <summary>
        /// Given a hand cursor in `Form1_Load`, like `cmsTableName`.
        /// </summary>
        private ContextMenuStrip cms1;
        private ToolStripMenuItem cmsiCopyCell;
        private ToolStripMenuItem tsmiBatchEdit;
        private ToolStripMenuItem 修改状态ToolStripMenuItem;
        private ToolStripMenuItem 采集状态ToolStripMenuItem1;
        private ToolStripMenuItem tsmiCbStatus1;
        private ToolStripMenuItem tsmiCbStatus2;
        private ToolStripMenuItem tsmiCbStatus4;
        private ToolStripMenuItem cbStatus8;
        private ToolStripMenuItem tsmiCbStatus16;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiCbStatus0;
        private ToolStripMenuItem 下载状态ToolStripMenuItem1;
        private ToolStripMenuItem tsmiDlStatus0;
        private ToolStripMenuItem tsmiDlStatus1;
        private ToolStripMenuItem tsmiDlStatus2;
        private ToolStripMenuItem tsmiDlStatus4;
        private ToolStripMenuItem tsmiDlStatus8;
        private ToolStripMenuItem tsmiDlStatus16;
        private ToolStripMenuItem 包名ToolStripMenuItem;
        private ToolStripMenuItem 采集备注ToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiUpdateSome;
        /// <summary>
        /// After login it shows the user's nickname followed by the short name in parentheses.
        /// </summary>
        private ToolStripStatusLabel tsslUserInfo;
        private ToolStripStatusLabel tsslStatInfo;
        private ToolStripStatusLabel tsslMessage;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbPagePrev;
        private ToolStripButton tsbPageNext;
        private ToolStripTextBox tstbPageNumber;
        private ToolStripButton tsbPageGo;
        private ToolStripLabel tslPageTotal;
        private ToolStripMenuItem tsmiMenuFilePreset;
        private ToolStripMenuItem tssiSearchThisField;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem tsmiOtherFieldGui;
        private ToolStripMenuItem tsmiOtherFieldDocType;
        private ToolStripMenuItem tsmiOtherFieldTitle;
        private ToolStripMenuItem tsmiOtherFieldSubject;
        private ToolStripMenuItem tsmiOtherFieldDescription;
        private ToolStripMenuItem tsmiOtherFieldLocation;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem tsmiOtherFieldAuthor1;
        private ToolStripMenuItem tsmiOtherFieldEmail1;
        private ToolStripMenuItem tsmiOtherFieldOrgan1;
        private ToolStripMenuItem tsmiOtherFieldOrganName1;
        private ToolStripMenuItem tsmiOtherFieldOrganId1;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem tsmiOtherFieldDbName1;
        private ToolStripMenuItem tsmiOtherFieldCategory1;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem tsmiOtherFieldPublisherName;
        private ToolStripMenuItem tsmiOtherFieldPublisherId;
        private ToolStripMenuItem PublishTime;
        private ToolStripMenuItem tsmiOtherFieldYear;
        private ToolStripMenuItem tsmiOtherFieldMonth;
        private ToolStripMenuItem tsmiOtherFieldIdentifier;
        private ToolStripMenuItem toolStripMenuItem29;
        private ToolStripMenuItem tsmiOtherFieldSeriesName;
        private ToolStripMenuItem tsmiOtherFieldSeriesId;
        private ToolStripMenuItem tsmiOtherFieldSpecialNo;
        private ToolStripMenuItem tsmiOtherFieldVol;
        private ToolStripMenuItem Issue;
        private ToolStripMenuItem tsmiOtherFieldSponsor;
        private ToolStripMenuItem tsmiOtherFieldMeetingName;
        private ToolStripMenuItem tsmiOtherFieldMeetingId;
        private ToolStripMenuItem toolStripMenuItem38;
        private ToolStripMenuItem tsmiOtherFieldXkCn;
        private ToolStripMenuItem tsmiOtherFieldXkEn;
        private ToolStripMenuItem tsmiOtherFieldDegree;
        private ToolStripMenuItem tsmiOtherFieldTutor;
        private ToolStripMenuItem tsmiOtherFieldMajor;
        private ToolStripMenuItem toolStripMenuItem44;
        private ToolStripMenuItem toolStripMenuItem45;
        private ToolStripMenuItem toolStripMenuItem52;
        private ToolStripMenuItem tsmiOtherFieldEncrypted;
        private ToolStripMenuItem tsmiOtherFieldMirrorQuality;
        private ToolStripMenuItem tsmiOtherFieldNeedRepair;
        private ToolStripMenuItem tsmiOtherFieldIsImg;
        private ToolStripMenuItem toolStripMenuItem57;
        private ToolStripMenuItem tsmiOtherFieldSource;
        private ToolStripMenuItem tsmiOtherFieldRefPage;
        private ToolStripMenuItem tsmiOtherFieldRefDomain;
        private ToolStripMenuItem tsmiOtherFieldOrganization;
        private ToolStripMenuItem tsmiOtherFieldFileName;
        private ToolStripMenuItem tsmiOtherFieldFileType;
        private ToolStripMenuItem tsmiOtherFieldFileOriginName;
        private ToolStripMenuItem tsmiOtherFieldLocalPath;
        private ToolStripMenuItem toolStripMenuItem74;
        private ToolStripMenuItem tsmiOtherFieldCbUser;
        private ToolStripMenuItem tsmiOtherFieldCbTime;
        private ToolStripMenuItem tsmiOtherFieldCbStatus;
        private ToolStripMenuItem tsmiOtherFieldDlStatus;
        private ToolStripMenuItem tsmiOtherFieldCbComment;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem tsmiOtherFieldAuthor2;
        private ToolStripMenuItem tsmiOtherFieldEmail2;
        private ToolStripMenuItem tsmiOtherFieldOrgan2;
        private ToolStripMenuItem tsmiOtherFieldOrganName2;
        private ToolStripMenuItem tsmiOtherFieldOrganId2;
        private ToolStripMenuItem tsmiOtherFieldAuthor3;
        private ToolStripMenuItem tsmiOtherFieldEmail3;
        private ToolStripMenuItem tsmiOtherFieldOrgan3;
        private ToolStripMenuItem tsmiOtherFieldOrganName3;
        private ToolStripMenuItem tsmiOtherFieldOrganId3;
        private ToolStripMenuItem tsmiOtherFieldDbName2;
        private ToolStripMenuItem tsmiOtherFieldCategory2;
        private ToolStripMenuItem tsmiOtherFieldDbName3;
        private ToolStripMenuItem tsmiOtherFieldCategory3;
        private ToolStripMenuItem tsmiOtherFieldDbName4;
        private ToolStripMenuItem tsmiOtherFieldCategory4;
        private ToolStripMenuItem tsmiOtherFieldDbName5;
        private ToolStripMenuItem tsmiOtherFieldCategory5;
        private ToolStripMenuItem tsmiOtherFieldDbName6;
        private ToolStripMenuItem tsmiOtherFieldCategory6;
        private ToolStripSeparator toolStripMenuItem59;
        private ToolStripMenuItem tsmiOtherFieldSchoolName1;
        private ToolStripMenuItem tsmiOtherFieldSchoolId1;
        private ToolStripMenuItem tsmiOtherFieldDepartment1;
        private ToolStripMenuItem tsmiOtherFieldCountryName1;
        private ToolStripMenuItem tsmiOtherFieldCountryCode1;
        private ToolStripMenuItem tsmiOtherFieldStateName1;
        private ToolStripMenuItem tsmiOtherFieldStateCode1;
        private ToolStripMenuItem toolStripMenuItem90;
        private ToolStripMenuItem tsmiOtherFieldSchoolName2;
        private ToolStripMenuItem tsmiOtherFieldSchoolId2;
        private ToolStripMenuItem tsmiOtherFieldDepartment2;
        private ToolStripMenuItem tsmiOtherFieldCountryName2;
        private ToolStripMenuItem tsmiOtherFieldCountryCode2;
        private ToolStripMenuItem tsmiOtherFieldStateName2;
        private ToolStripMenuItem tsmiOtherFieldStateCode2;
        private ToolStripMenuItem toolStripMenuItem98;
        private ToolStripMenuItem tsmiOtherFieldSchoolName3;
        private ToolStripMenuItem tsmiOtherFieldSchoolId3;
        private ToolStripMenuItem tsmiOtherFieldDepartment3;
        private ToolStripMenuItem tsmiOtherFieldCountryName3;
        private ToolStripMenuItem tsmiOtherFieldCountryCode3;
        private ToolStripMenuItem tsmiOtherFieldStateName3;
        private ToolStripMenuItem tsmiOtherFieldStateCode3;
        private ToolStripMenuItem tsmiOtherFieldFileMd5;
        private ToolStripMenuItem tsmiMenuDelete;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem 打开文件ToolStripMenuItem;
        private ToolStripMenuItem 打开所在文件夹ToolStripMenuItem;
        private ToolStripMenuItem 生成链接文件ToolStripMenuItem;
        private ToolStripMenuItem andToolStripMenuItem;
        private ToolStripMenuItem orToolStripMenuItem;
        private ToolStripStatusLabel lbinout;
        private ToolStripStatusLabel tsslGetSource;
        private ToolStripStatusLabel tsslDoSource;
        private ToolStripMenuItem 修改文件后缀ToolStripMenuItem;
        private ToolStripMenuItem 多开1ToolStripMenuItem;
        private ToolStripMenuItem iEToolStripMenuItem;
        /// <summary>
        /// Lists a prompt item followed by the name of each entry in `vars.fields`, and starts on
        /// the prompt.
        /// </summary>
        private ToolStripComboBox tscbfield;
        /// <summary>
        /// Lists a prompt item followed by the keys of `vars.conditionDic`, and starts on the first
        /// key.
        /// </summary>
        private ToolStripComboBox tscbcondition;
        /// <summary>
        /// Its `TextChanged` event goes to `tstbcontent_TextChanged`, attached at the end of
        /// `ToolStrip2Init`.
        /// </summary>
        private ToolStripTextBox tstbcontent;
        private ToolStrip toolStrip2;
        private ToolStripMenuItem 下ToolStripMenuItem;
        private Panel panel1;
        private Panel panel2;
        private ToolStripLabel tslbmsg;
        /// <summary>
        /// Lists a prompt item followed by the entries of `vars.dlCbZrList`, and starts on the
        /// prompt.
        /// </summary>
        private ToolStripComboBox tscbDlCbZr;
        private ToolStripButton tsbSearch;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip CMSNotify;
        private ToolStripMenuItem 显示主界面ToolStripMenuItem;
        private ToolStripMenuItem 退出ToolStripMenuItem;
        private ToolStripMenuItem 显示悬浮窗ToolStripMenuItem;
        private ToolStripMenuItem 规整title根据source规整titleToolStripMenuItem;
        /// <summary>
        /// Given a hand cursor in `Form1_Load`.
        /// </summary>
        private ContextMenuStrip cmsTableName;
        private ToolStripMenuItem 复制ToolStripMenuItem;
        private ToolStripMenuItem 质检状态ToolStripMenuItem1;
        private ToolStripMenuItem tsmZr1;
        private ToolStripMenuItem tsmZr2;
        private ToolStripMenuItem tsmZr4;
        private ToolStripMenuItem tsmZr8;
        private ToolStripMenuItem tsmZr32;
        private ToolStripMenuItem 检查ToolStripMenuItem;
        private ToolStripMenuItem 刊名刊号检查ToolStripMenuItem;
        private ToolStripMenuItem filemd5检查ToolStripMenuItem;
        private ToolStripMenuItem 多个ToolStripMenuItem;
        private ToolStripMenuItem 整表ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem aria2下载ToolStripMenuItem;
        private ToolStripMenuItem aria下载状况检查ToolStripMenuItem;
        private ToolStripMenuItem 打开下载地址ToolStripMenuItem;
        private Label label1;

    }


}
