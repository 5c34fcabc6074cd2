using System;
using System.Windows.Forms;

namespace CbManager7
{
    partial class Form1
    {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Func<string, string, ToolStripMenuItem> M = (n, t) => new ToolStripMenuItem { Name = n, Text = t };
            Func<string, ToolStripSeparator> S = n => new ToolStripSeparator { Name = n };
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = M("文件ToolStripMenuItem", "文件");
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cbMyTables = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.listView1 = new System.Windows.Forms.ListView();
            this.表ToolStripMenuItem = M("表ToolStripMenuItem", "表");
            this.tsmiTableRefresh = M("tsmiTableRefresh", "刷新");
            this.字段ToolStripMenuItem = M("字段ToolStripMenuItem", "字段");
            this.tsmiFieldAutoShow = M("tsmiFieldAutoShow", "自动显示字段");
            this.仅显示有内容的字段ToolStripMenuItem = M("仅显示有内容的字段ToolStripMenuItem", "仅显示有内容的字段");
            this.手动显示字段ToolStripMenuItem = M("手动显示字段ToolStripMenuItem", "手动显示字段");
            this.普通字段ToolStripMenuItem = M("普通字段ToolStripMenuItem", "普通字段");
            this.iDToolStripMenuItem = M("iDToolStripMenuItem", "id");
            this.guiToolStripMenuItem = M("guiToolStripMenuItem", "gui");
            this.doctypeToolStripMenuItem = M("doctypeToolStripMenuItem", "doc_type");
            this.titleToolStripMenuItem = M("titleToolStripMenuItem", "title");
            this.subjectToolStripMenuItem = M("subjectToolStripMenuItem", "subject");
            this.descriptioniToolStripMenuItem = M("descriptioniToolStripMenuItem", "description");
            this.locationToolStripMenuItem = M("locationToolStripMenuItem", "location");
            this.作者组ToolStripMenuItem = M("作者组ToolStripMenuItem", "作者组");
            this.作者名ToolStripMenuItem = M("作者名ToolStripMenuItem", "作者名");
            this.作者邮箱ToolStripMenuItem = M("作者邮箱ToolStripMenuItem", "作者邮箱");
            this.作者机构全ToolStripMenuItem = M("作者机构全ToolStripMenuItem", "作者机构全");
            this.作者主机构ToolStripMenuItem = M("作者主机构ToolStripMenuItem", "作者主机构");
            this.主机构idToolStripMenuItem = M("主机构idToolStripMenuItem", "主机构id");
            this.库别与分类组ToolStripMenuItem = M("库别与分类组ToolStripMenuItem", "库别与分类组");
            this.库别ToolStripMenuItem = M("库别ToolStripMenuItem", "库别");
            this.分类号ToolStripMenuItem = M("分类号ToolStripMenuItem", "分类号");
            this.出版信息组ToolStripMenuItem = M("出版信息组ToolStripMenuItem", "出版信息组");
            this.出版社名ToolStripMenuItem = M("出版社名ToolStripMenuItem", "出版社名");
            this.出版社编码ToolStripMenuItem = M("出版社编码ToolStripMenuItem", "出版社编码");
            this.出社时间ToolStripMenuItem = M("出社时间ToolStripMenuItem", "出社时间");
            this.年ToolStripMenuItem = M("年ToolStripMenuItem", "年");
            this.出版月ToolStripMenuItem = M("出版月ToolStripMenuItem", "出版月");
            this.全网唯一标识ToolStripMenuItem = M("全网唯一标识ToolStripMenuItem", "全网唯一标识");
            this.集合信息组ToolStripMenuItem = M("集合信息组ToolStripMenuItem", "集合信息组");
            this.集合名ToolStripMenuItem = M("集合名ToolStripMenuItem", "集合名");
            this.集合的编码ToolStripMenuItem = M("集合的编码ToolStripMenuItem", "集合的编码");
            this.系列号ToolStripMenuItem = M("系列号ToolStripMenuItem", "系列号");
            this.卷ToolStripMenuItem = M("卷ToolStripMenuItem", "卷");
            this.期ToolStripMenuItem = M("期ToolStripMenuItem", "期");
            this.主办或赞助商ToolStripMenuItem = M("主办或赞助商ToolStripMenuItem", "主办或赞助商");
            this.会议名ToolStripMenuItem = M("会议名ToolStripMenuItem", "会议名");
            this.会议编码ToolStripMenuItem = M("会议编码ToolStripMenuItem", "会议编码");
            this.学位论文组ToolStripMenuItem = M("学位论文组ToolStripMenuItem", "学位论文组");
            this.中文学科代码ToolStripMenuItem = M("中文学科代码ToolStripMenuItem", "中文学科代码");
            this.国外学科代码ToolStripMenuItem = M("国外学科代码ToolStripMenuItem", "国外学科代码");
            this.学位ToolStripMenuItem = M("学位ToolStripMenuItem", "学位");
            this.导师ToolStripMenuItem = M("导师ToolStripMenuItem", "导师");
            this.专业ToolStripMenuItem = M("专业ToolStripMenuItem", "专业");
            this.学校信息ToolStripMenuItem = M("学校信息ToolStripMenuItem", "学校信息");
            this.学校名ToolStripMenuItem = M("学校名ToolStripMenuItem", "学校名");
            this.学校编码ToolStripMenuItem = M("学校编码ToolStripMenuItem", "学校编码");
            this.院系ToolStripMenuItem = M("院系ToolStripMenuItem", "院系");
            this.所属国名ToolStripMenuItem = M("所属国名ToolStripMenuItem", "所属国名");
            this.所属国编码ToolStripMenuItem = M("所属国编码ToolStripMenuItem", "所属国编码");
            this.所属州名ToolStripMenuItem = M("所属州名ToolStripMenuItem", "所属州名");
            this.所属州编码ToolStripMenuItem = M("所属州编码ToolStripMenuItem", "所属州编码");
            this.评价信息组ToolStripMenuItem = M("评价信息组ToolStripMenuItem", "评价信息组");
            this.文件是否加密ToolStripMenuItem = M("文件是否加密ToolStripMenuItem", "文件是否加密");
            this.镜像质量ToolStripMenuItem = M("镜像质量ToolStripMenuItem", "镜像质量");
            this.需要修改ToolStripMenuItem = M("需要修改ToolStripMenuItem", "需要修改");
            this.是否为图像版ToolStripMenuItem = M("是否为图像版ToolStripMenuItem", "是否为图像版");
            this.来源信息组ToolStripMenuItem = M("来源信息组ToolStripMenuItem", "来源信息组");
            this.下载链接ToolStripMenuItem = M("下载链接ToolStripMenuItem", "下载链接");
            this.下载链接MDToolStripMenuItem = M("下载链接MDToolStripMenuItem", "下载链接MD");
            this.引用页ToolStripMenuItem = M("引用页ToolStripMenuItem", "引用页");
            this.来源网站ToolStripMenuItem = M("来源网站ToolStripMenuItem", "来源网站");
            this.来源网站主办机构ToolStripMenuItem = M("来源网站主办机构ToolStripMenuItem", "来源网站主办机构");
            this.文件名ToolStripMenuItem = M("文件名ToolStripMenuItem", "文件名");
            this.文件类型ToolStripMenuItem = M("文件类型ToolStripMenuItem", "文件类型");
            this.文件原始名ToolStripMenuItem = M("文件原始名ToolStripMenuItem", "文件原始名");
            this.本地地址ToolStripMenuItem = M("本地地址ToolStripMenuItem", "本地地址");
            this.远程地址ToolStripMenuItem = M("远程地址ToolStripMenuItem", "远程地址");
            this.发布地址ToolStripMenuItem = M("发布地址ToolStripMenuItem", "发布地址");
            this.全文信息组ToolStripMenuItem = M("全文信息组ToolStripMenuItem", "全文信息组");
            this.引文ToolStripMenuItem = M("引文ToolStripMenuItem", "引文");
            this.全文ToolStripMenuItem = M("全文ToolStripMenuItem", "全文");
            this.处理后全文ToolStripMenuItem = M("处理后全文ToolStripMenuItem", "处理后全文");
            this.限制长度全文ToolStripMenuItem = M("限制长度全文ToolStripMenuItem", "限制长度全文");
            this.加工过程组ToolStripMenuItem = M("加工过程组ToolStripMenuItem", "加工过程组");
            this.采集人ToolStripMenuItem = M("采集人ToolStripMenuItem", "采集人");
            this.采集时间ToolStripMenuItem = M("采集时间ToolStripMenuItem", "采集时间");
            this.采集状态ToolStripMenuItem = M("采集状态ToolStripMenuItem", "采集状态");
            this.著录人ToolStripMenuItem = M("著录人ToolStripMenuItem", "著录人");
            this.著录时间ToolStripMenuItem = M("著录时间ToolStripMenuItem", "著录时间");
            this.著录状态ToolStripMenuItem = M("著录状态ToolStripMenuItem", "著录状态");
            this.质检人ToolStripMenuItem = M("质检人ToolStripMenuItem", "质检人");
            this.质检时间ToolStripMenuItem = M("质检时间ToolStripMenuItem", "质检时间");
            this.质检状态ToolStripMenuItem = M("质检状态ToolStripMenuItem", "质检状态");
            this.下载状态ToolStripMenuItem = M("下载状态ToolStripMenuItem", "下载状态");
            this.采集备注ToolStripMenuItem = M("采集备注ToolStripMenuItem", "采集备注");
            this.著录备注ToolStripMenuItem = M("著录备注ToolStripMenuItem", "著录备注");
            this.质检备注ToolStripMenuItem = M("质检备注ToolStripMenuItem", "质检备注");
            this.采集工具ToolStripMenuItem = M("采集工具ToolStripMenuItem", "采集工具");
            this.加工日志ToolStripMenuItem = M("加工日志ToolStripMenuItem", "加工日志");
            this.toolStripMenuItem1 = S("toolStripMenuItem1");
            this.tsmiFieldManual = M("tsmiFieldManual", "选择显示字段");
            this.tstbSearchCondition = new System.Windows.Forms.ToolStripTextBox();
            this.tsbtnSearchHelp = new System.Windows.Forms.ToolStripButton();
            this.cms1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsiCopyCell = M("cmsiCopyCell", "复制单元格");
            this.tsmiBatchEdit = M("tsmiBatchEdit", "批量修改此列");
            this.修改状态ToolStripMenuItem = M("修改状态ToolStripMenuItem", "修改状态");
            this.采集状态ToolStripMenuItem1 = M("采集状态ToolStripMenuItem1", "采集状态");
            this.tsmiCbStatus1 = M("tsmiCbStatus1", "1");
            this.tsmiCbStatus2 = M("tsmiCbStatus2", "2");
            this.tsmiCbStatus4 = M("tsmiCbStatus4", "4");
            this.cbStatus8 = M("cbStatus8", "8");
            this.tsmiCbStatus16 = M("tsmiCbStatus16", "16");
            this.toolStripMenuItem2 = S("toolStripMenuItem2");
            this.tsmiCbStatus0 = M("tsmiCbStatus0", "0");
            this.下载状态ToolStripMenuItem1 = M("下载状态ToolStripMenuItem1", "下载状态");
            this.tsmiDlStatus0 = M("tsmiDlStatus0", "0 暂不下载");
            this.tsmiDlStatus1 = M("tsmiDlStatus1", "1 等待下载");
            this.tsmiDlStatus2 = M("tsmiDlStatus2", "2 正在下载");
            this.tsmiDlStatus4 = M("tsmiDlStatus4", "4 下载出错");
            this.tsmiDlStatus8 = M("tsmiDlStatus8", "8 下载完成");
            this.tsmiDlStatus16 = M("tsmiDlStatus16", "16 检查通过");
            this.包名ToolStripMenuItem = M("包名ToolStripMenuItem", "包名");
            this.采集备注ToolStripMenuItem1 = M("采集备注ToolStripMenuItem1", "采集备注");
            this.toolStripMenuItem3 = S("toolStripMenuItem3");
            this.tsmiUpdateSome = M("tsmiUpdateSome", "刷新选中行");
            this.tsslUserInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPagePrev = new System.Windows.Forms.ToolStripButton();
            this.tsbPageNext = new System.Windows.Forms.ToolStripButton();
            this.tstbPageNumber = new System.Windows.Forms.ToolStripTextBox();
            this.tsbPageGo = new System.Windows.Forms.ToolStripButton();
            this.tslPageTotal = new System.Windows.Forms.ToolStripLabel();
            this.tsmiMenuFilePreset = M("tsmiMenuFilePreset", "预设");
            this.tssiSearchThisField = M("tssiSearchThisField", "搜索此字段");
            this.toolStripMenuItem4 = M("toolStripMenuItem4", "其他字段");
            this.toolStripMenuItem5 = M("toolStripMenuItem5", "普通字段");
            this.tsmiOtherFieldGui = M("tsmiOtherFieldGui", "gui");
            this.tsmiOtherFieldDocType = M("tsmiOtherFieldDocType", "doc_type");
            this.tsmiOtherFieldTitle = M("tsmiOtherFieldTitle", "title");
            this.tsmiOtherFieldSubject = M("tsmiOtherFieldSubject", "subject");
            this.tsmiOtherFieldDescription = M("tsmiOtherFieldDescription", "description");
            this.tsmiOtherFieldLocation = M("tsmiOtherFieldLocation", "location");
            this.toolStripMenuItem13 = M("toolStripMenuItem13", "作者组");
            this.tsmiOtherFieldAuthor1 = M("tsmiOtherFieldAuthor1", "author1");
            this.tsmiOtherFieldEmail1 = M("tsmiOtherFieldEmail1", "email1");
            this.tsmiOtherFieldOrgan1 = M("tsmiOtherFieldOrgan1", "organ1");
            this.tsmiOtherFieldOrganName1 = M("tsmiOtherFieldOrganName1", "organ_name1");
            this.tsmiOtherFieldOrganId1 = M("tsmiOtherFieldOrganId1", "organ_id1");
            this.toolStripMenuItem19 = M("toolStripMenuItem19", "库别与分类组");
            this.tsmiOtherFieldDbName1 = M("tsmiOtherFieldDbName1", "db_name1");
            this.tsmiOtherFieldCategory1 = M("tsmiOtherFieldCategory1", "category1");
            this.toolStripMenuItem22 = M("toolStripMenuItem22", "出版信息组");
            this.tsmiOtherFieldPublisherName = M("tsmiOtherFieldPublisherName", "publisher_name");
            this.tsmiOtherFieldPublisherId = M("tsmiOtherFieldPublisherId", "publisher_id");
            this.PublishTime = M("PublishTime", "publish_time");
            this.tsmiOtherFieldYear = M("tsmiOtherFieldYear", "year");
            this.tsmiOtherFieldMonth = M("tsmiOtherFieldMonth", "month");
            this.tsmiOtherFieldIdentifier = M("tsmiOtherFieldIdentifier", "identifier");
            this.toolStripMenuItem29 = M("toolStripMenuItem29", "集合信息组");
            this.tsmiOtherFieldSeriesName = M("tsmiOtherFieldSeriesName", "series_name");
            this.tsmiOtherFieldSeriesId = M("tsmiOtherFieldSeriesId", "series_id");
            this.tsmiOtherFieldSpecialNo = M("tsmiOtherFieldSpecialNo", "special_no");
            this.tsmiOtherFieldVol = M("tsmiOtherFieldVol", "vol");
            this.Issue = M("Issue", "issue");
            this.tsmiOtherFieldSponsor = M("tsmiOtherFieldSponsor", "sponsor");
            this.tsmiOtherFieldMeetingName = M("tsmiOtherFieldMeetingName", "meeting_name");
            this.tsmiOtherFieldMeetingId = M("tsmiOtherFieldMeetingId", "meeting_id");
            this.toolStripMenuItem38 = M("toolStripMenuItem38", "学位论文组");
            this.tsmiOtherFieldXkCn = M("tsmiOtherFieldXkCn", "xk_cn");
            this.tsmiOtherFieldXkEn = M("tsmiOtherFieldXkEn", "xk_en");
            this.tsmiOtherFieldDegree = M("tsmiOtherFieldDegree", "degree");
            this.tsmiOtherFieldTutor = M("tsmiOtherFieldTutor", "tutor");
            this.tsmiOtherFieldMajor = M("tsmiOtherFieldMajor", "major");
            this.toolStripMenuItem44 = M("toolStripMenuItem44", "学校信息");
            this.toolStripMenuItem45 = M("toolStripMenuItem45", "学校1");
            this.toolStripMenuItem52 = M("toolStripMenuItem52", "评价信息组");
            this.tsmiOtherFieldEncrypted = M("tsmiOtherFieldEncrypted", "encrypted");
            this.tsmiOtherFieldMirrorQuality = M("tsmiOtherFieldMirrorQuality", "mirror_quality");
            this.tsmiOtherFieldNeedRepair = M("tsmiOtherFieldNeedRepair", "need_repair");
            this.tsmiOtherFieldIsImg = M("tsmiOtherFieldIsImg", "is_img");
            this.toolStripMenuItem57 = M("toolStripMenuItem57", "来源信息组");
            this.tsmiOtherFieldSource = M("tsmiOtherFieldSource", "source");
            this.tsmiOtherFieldRefPage = M("tsmiOtherFieldRefPage", "ref_page");
            this.tsmiOtherFieldRefDomain = M("tsmiOtherFieldRefDomain", "ref_domain");
            this.tsmiOtherFieldOrganization = M("tsmiOtherFieldOrganization", "organization");
            this.tsmiOtherFieldFileName = M("tsmiOtherFieldFileName", "file_name");
            this.tsmiOtherFieldFileType = M("tsmiOtherFieldFileType", "file_type");
            this.tsmiOtherFieldFileOriginName = M("tsmiOtherFieldFileOriginName", "file_origin_name");
            this.tsmiOtherFieldLocalPath = M("tsmiOtherFieldLocalPath", "local_path");
            this.toolStripMenuItem74 = M("toolStripMenuItem74", "加工过程组");
            this.tsmiOtherFieldCbUser = M("tsmiOtherFieldCbUser", "cb_user");
            this.tsmiOtherFieldCbTime = M("tsmiOtherFieldCbTime", "cb_time");
            this.tsmiOtherFieldCbStatus = M("tsmiOtherFieldCbStatus", "cb_status");
            this.tsmiOtherFieldDlStatus = M("tsmiOtherFieldDlStatus", "dl_status");
            this.tsmiOtherFieldCbComment = M("tsmiOtherFieldCbComment", "cb_comment");
            this.toolStripMenuItem6 = S("toolStripMenuItem6");
            this.tsmiOtherFieldAuthor2 = M("tsmiOtherFieldAuthor2", "author2");
            this.tsmiOtherFieldEmail2 = M("tsmiOtherFieldEmail2", "email2");
            this.tsmiOtherFieldOrgan2 = M("tsmiOtherFieldOrgan2", "organ2");
            this.tsmiOtherFieldOrganName2 = M("tsmiOtherFieldOrganName2", "organ_name2");
            this.tsmiOtherFieldOrganId2 = M("tsmiOtherFieldOrganId2", "organ_id2");
            this.tsmiOtherFieldAuthor3 = M("tsmiOtherFieldAuthor3", "author3");
            this.tsmiOtherFieldEmail3 = M("tsmiOtherFieldEmail3", "email3");
            this.tsmiOtherFieldOrgan3 = M("tsmiOtherFieldOrgan3", "organ3");
            this.tsmiOtherFieldOrganName3 = M("tsmiOtherFieldOrganName3", "organ_name3");
            this.tsmiOtherFieldOrganId3 = M("tsmiOtherFieldOrganId3", "organ_id3");
            this.tsmiOtherFieldDbName2 = M("tsmiOtherFieldDbName2", "db_name2");
            this.tsmiOtherFieldCategory2 = M("tsmiOtherFieldCategory2", "category2");
            this.tsmiOtherFieldDbName3 = M("tsmiOtherFieldDbName3", "db_name3");
            this.tsmiOtherFieldCategory3 = M("tsmiOtherFieldCategory3", "category3");
            this.tsmiOtherFieldDbName4 = M("tsmiOtherFieldDbName4", "db_name4");
            this.tsmiOtherFieldCategory4 = M("tsmiOtherFieldCategory4", "category4");
            this.tsmiOtherFieldDbName5 = M("tsmiOtherFieldDbName5", "db_name5");
            this.tsmiOtherFieldCategory5 = M("tsmiOtherFieldCategory5", "category5");
            this.tsmiOtherFieldDbName6 = M("tsmiOtherFieldDbName6", "db_name6");
            this.tsmiOtherFieldCategory6 = M("tsmiOtherFieldCategory6", "category6");
            this.toolStripMenuItem59 = S("toolStripMenuItem59");
            this.tsmiOtherFieldSchoolName1 = M("tsmiOtherFieldSchoolName1", "school_name1");
            this.tsmiOtherFieldSchoolId1 = M("tsmiOtherFieldSchoolId1", "school_id1");
            this.tsmiOtherFieldDepartment1 = M("tsmiOtherFieldDepartment1", "department1");
            this.tsmiOtherFieldCountryName1 = M("tsmiOtherFieldCountryName1", "country_name1");
            this.tsmiOtherFieldCountryCode1 = M("tsmiOtherFieldCountryCode1", "country_code1");
            this.tsmiOtherFieldStateName1 = M("tsmiOtherFieldStateName1", "state_name1");
            this.tsmiOtherFieldStateCode1 = M("tsmiOtherFieldStateCode1", "state_code1");
            this.toolStripMenuItem90 = M("toolStripMenuItem90", "学校2");
            this.tsmiOtherFieldSchoolName2 = M("tsmiOtherFieldSchoolName2", "school_name2");
            this.tsmiOtherFieldSchoolId2 = M("tsmiOtherFieldSchoolId2", "school_id2");
            this.tsmiOtherFieldDepartment2 = M("tsmiOtherFieldDepartment2", "department2");
            this.tsmiOtherFieldCountryName2 = M("tsmiOtherFieldCountryName2", "country_name2");
            this.tsmiOtherFieldCountryCode2 = M("tsmiOtherFieldCountryCode2", "country_code2");
            this.tsmiOtherFieldStateName2 = M("tsmiOtherFieldStateName2", "state_name2");
            this.tsmiOtherFieldStateCode2 = M("tsmiOtherFieldStateCode2", "state_code2");
            this.toolStripMenuItem98 = M("toolStripMenuItem98", "学校3");
            this.tsmiOtherFieldSchoolName3 = M("tsmiOtherFieldSchoolName3", "school_name3");
            this.tsmiOtherFieldSchoolId3 = M("tsmiOtherFieldSchoolId3", "school_id3");
            this.tsmiOtherFieldDepartment3 = M("tsmiOtherFieldDepartment3", "department3");
            this.tsmiOtherFieldCountryName3 = M("tsmiOtherFieldCountryName3", "country_name3");
            this.tsmiOtherFieldCountryCode3 = M("tsmiOtherFieldCountryCode3", "country_code3");
            this.tsmiOtherFieldStateName3 = M("tsmiOtherFieldStateName3", "state_name3");
            this.tsmiOtherFieldStateCode3 = M("tsmiOtherFieldStateCode3", "state_code3");
            this.tsmiOtherFieldFileMd5 = M("tsmiOtherFieldFileMd5", "file_md5");
            this.tsmiMenuDelete = M("tsmiMenuDelete", "删除");
            this.toolStripMenuItem8 = S("toolStripMenuItem8");
            this.toolStripMenuItem9 = S("toolStripMenuItem9");
            this.打开文件ToolStripMenuItem = M("打开文件ToolStripMenuItem", "打开文件");
            this.打开所在文件夹ToolStripMenuItem = M("打开所在文件夹ToolStripMenuItem", "打开所在文件夹");
            this.生成链接文件ToolStripMenuItem = M("生成链接文件ToolStripMenuItem", "生成链接文件");
            this.andToolStripMenuItem = M("andToolStripMenuItem", "and");
            this.orToolStripMenuItem = M("orToolStripMenuItem", "or");
            this.lbinout = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslGetSource = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslDoSource = new System.Windows.Forms.ToolStripStatusLabel();
            this.修改文件后缀ToolStripMenuItem = M("修改文件后缀ToolStripMenuItem", "修改文件后缀");
            this.多开1ToolStripMenuItem = M("多开1ToolStripMenuItem", "多开");
            this.iEToolStripMenuItem = M("iEToolStripMenuItem", "IE");
            this.tscbfield = new System.Windows.Forms.ToolStripComboBox();
            this.tscbcondition = new System.Windows.Forms.ToolStripComboBox();
            this.tstbcontent = new System.Windows.Forms.ToolStripTextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.下ToolStripMenuItem = M("下ToolStripMenuItem", "下");
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tslbmsg = new System.Windows.Forms.ToolStripLabel();
            this.tscbDlCbZr = new System.Windows.Forms.ToolStripComboBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.CMSNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.显示主界面ToolStripMenuItem = M("显示主界面ToolStripMenuItem", "显示主界面");
            this.退出ToolStripMenuItem = M("退出ToolStripMenuItem", "退出");
            this.显示悬浮窗ToolStripMenuItem = M("显示悬浮窗ToolStripMenuItem", "显示悬浮窗");
            this.规整title根据source规整titleToolStripMenuItem = M("规整title根据source规整titleToolStripMenuItem", "规整title根据source规整title");
            this.cmsTableName = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制ToolStripMenuItem = M("复制ToolStripMenuItem", "复制");
            this.质检状态ToolStripMenuItem1 = M("质检状态ToolStripMenuItem1", "质检状态");
            this.tsmZr1 = M("tsmZr1", "1 已著录");
            this.tsmZr2 = M("tsmZr2", "2 已提交检查");
            this.tsmZr4 = M("tsmZr4", "4 质检通过");
            this.tsmZr8 = M("tsmZr8", "8 已完成");
            this.tsmZr32 = M("tsmZr32", "32 质检检查中");
            this.检查ToolStripMenuItem = M("检查ToolStripMenuItem", "检查");
            this.刊名刊号检查ToolStripMenuItem = M("刊名刊号检查ToolStripMenuItem", "刊名刊号检查");
            this.filemd5检查ToolStripMenuItem = M("filemd5检查ToolStripMenuItem", "filemd5检查");
            this.多个ToolStripMenuItem = M("多个ToolStripMenuItem", "多个");
            this.整表ToolStripMenuItem = M("整表ToolStripMenuItem", "整表");
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aria2下载ToolStripMenuItem = M("aria2下载ToolStripMenuItem", "aria2下载");
            this.aria下载状况检查ToolStripMenuItem = M("aria下载状况检查ToolStripMenuItem", "aria下载状况检查");
            this.打开下载地址ToolStripMenuItem = M("打开下载地址ToolStripMenuItem", "打开下载地址");
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cms1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.CMSNotify.SuspendLayout();
            this.cmsTableName.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.表ToolStripMenuItem,
            this.字段ToolStripMenuItem,
            this.检查ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1200, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiMenuFilePreset,
            this.多开1ToolStripMenuItem});
            this.tsmiMenuFilePreset.Click += new System.EventHandler(this.tsmiMenuFilePreset_Click);
            this.多开1ToolStripMenuItem.Click += new System.EventHandler(this.多开1ToolStripMenuItem_Click);
            this.表ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiTableRefresh});
            this.tsmiTableRefresh.Click += new System.EventHandler(this.tsmiTableRefresh_Click);
            this.字段ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiFieldAutoShow,
            this.仅显示有内容的字段ToolStripMenuItem,
            this.手动显示字段ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.tsmiFieldManual});
            this.tsmiFieldManual.Click += new System.EventHandler(this.tsmiFieldManual_Click);
            this.手动显示字段ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.普通字段ToolStripMenuItem,
            this.作者组ToolStripMenuItem,
            this.库别与分类组ToolStripMenuItem,
            this.出版信息组ToolStripMenuItem,
            this.集合信息组ToolStripMenuItem,
            this.学位论文组ToolStripMenuItem,
            this.评价信息组ToolStripMenuItem,
            this.来源信息组ToolStripMenuItem,
            this.全文信息组ToolStripMenuItem,
            this.加工过程组ToolStripMenuItem});
            this.普通字段ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.iDToolStripMenuItem,
            this.guiToolStripMenuItem,
            this.doctypeToolStripMenuItem,
            this.titleToolStripMenuItem,
            this.subjectToolStripMenuItem,
            this.descriptioniToolStripMenuItem,
            this.locationToolStripMenuItem});
            this.作者组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.作者名ToolStripMenuItem,
            this.作者邮箱ToolStripMenuItem,
            this.作者机构全ToolStripMenuItem,
            this.作者主机构ToolStripMenuItem,
            this.主机构idToolStripMenuItem});
            this.库别与分类组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.库别ToolStripMenuItem,
            this.分类号ToolStripMenuItem});
            this.出版信息组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.出版社名ToolStripMenuItem,
            this.出版社编码ToolStripMenuItem,
            this.出社时间ToolStripMenuItem,
            this.年ToolStripMenuItem,
            this.出版月ToolStripMenuItem,
            this.全网唯一标识ToolStripMenuItem});
            this.集合信息组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.集合名ToolStripMenuItem,
            this.集合的编码ToolStripMenuItem,
            this.系列号ToolStripMenuItem,
            this.卷ToolStripMenuItem,
            this.期ToolStripMenuItem,
            this.主办或赞助商ToolStripMenuItem,
            this.会议名ToolStripMenuItem,
            this.会议编码ToolStripMenuItem});
            this.学位论文组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.中文学科代码ToolStripMenuItem,
            this.国外学科代码ToolStripMenuItem,
            this.学位ToolStripMenuItem,
            this.导师ToolStripMenuItem,
            this.专业ToolStripMenuItem,
            this.学校信息ToolStripMenuItem});
            this.学校信息ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.学校名ToolStripMenuItem,
            this.学校编码ToolStripMenuItem,
            this.院系ToolStripMenuItem,
            this.所属国名ToolStripMenuItem,
            this.所属国编码ToolStripMenuItem,
            this.所属州名ToolStripMenuItem,
            this.所属州编码ToolStripMenuItem});
            this.评价信息组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.文件是否加密ToolStripMenuItem,
            this.镜像质量ToolStripMenuItem,
            this.需要修改ToolStripMenuItem,
            this.是否为图像版ToolStripMenuItem});
            this.来源信息组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.下载链接ToolStripMenuItem,
            this.下载链接MDToolStripMenuItem,
            this.引用页ToolStripMenuItem,
            this.来源网站ToolStripMenuItem,
            this.来源网站主办机构ToolStripMenuItem,
            this.文件名ToolStripMenuItem,
            this.文件类型ToolStripMenuItem,
            this.文件原始名ToolStripMenuItem,
            this.本地地址ToolStripMenuItem,
            this.远程地址ToolStripMenuItem,
            this.发布地址ToolStripMenuItem});
            this.全文信息组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.引文ToolStripMenuItem,
            this.全文ToolStripMenuItem,
            this.处理后全文ToolStripMenuItem,
            this.限制长度全文ToolStripMenuItem});
            this.加工过程组ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.采集人ToolStripMenuItem,
            this.采集时间ToolStripMenuItem,
            this.采集状态ToolStripMenuItem,
            this.著录人ToolStripMenuItem,
            this.著录时间ToolStripMenuItem,
            this.著录状态ToolStripMenuItem,
            this.质检人ToolStripMenuItem,
            this.质检时间ToolStripMenuItem,
            this.质检状态ToolStripMenuItem,
            this.下载状态ToolStripMenuItem,
            this.采集备注ToolStripMenuItem,
            this.著录备注ToolStripMenuItem,
            this.质检备注ToolStripMenuItem,
            this.采集工具ToolStripMenuItem,
            this.加工日志ToolStripMenuItem});
            this.检查ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.刊名刊号检查ToolStripMenuItem,
            this.filemd5检查ToolStripMenuItem,
            this.toolStripSeparator2,
            this.aria2下载ToolStripMenuItem,
            this.aria下载状况检查ToolStripMenuItem,
            this.打开下载地址ToolStripMenuItem});
            this.filemd5检查ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.多个ToolStripMenuItem,
            this.整表ToolStripMenuItem});
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.刊名刊号检查ToolStripMenuItem.Click += new System.EventHandler(this.刊名刊号检查ToolStripMenuItem_Click);
            this.多个ToolStripMenuItem.Click += new System.EventHandler(this.多个ToolStripMenuItem_Click);
            this.整表ToolStripMenuItem.Click += new System.EventHandler(this.整表ToolStripMenuItem_Click);
            this.aria2下载ToolStripMenuItem.Click += new System.EventHandler(this.aria2下载ToolStripMenuItem_Click);
            this.aria下载状况检查ToolStripMenuItem.Click += new System.EventHandler(this.aria下载状况检查ToolStripMenuItem_Click);
            this.打开下载地址ToolStripMenuItem.Click += new System.EventHandler(this.打开下载地址ToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.cbMyTables,
            this.tstbSearchCondition,
            this.tsbtnSearchHelp,
            this.toolStripSeparator1,
            this.tsbPagePrev,
            this.tstbPageNumber,
            this.tslPageTotal,
            this.tsbPageGo,
            this.tsbPageNext});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1200, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.cbMyTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMyTables.Name = "cbMyTables";
            this.cbMyTables.Size = new System.Drawing.Size(200, 25);
            this.cbMyTables.ToolTipText = "选择表（右键复制表名）";
            this.cbMyTables.SelectedIndexChanged += new System.EventHandler(this.cbMyTables_SelectedIndexChanged);
            this.cbMyTables.MouseDown += new System.Windows.Forms.MouseEventHandler(this.cbMyTables_MouseDown);
            this.tstbSearchCondition.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.tstbSearchCondition.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.tstbSearchCondition.Name = "tstbSearchCondition";
            this.tstbSearchCondition.Size = new System.Drawing.Size(500, 25);
            this.tstbSearchCondition.TextBox.MinimumSize = new System.Drawing.Size(500, 0);
            this.tstbSearchCondition.ToolTipText = "查询条件（双击填入 where）";
            this.tstbSearchCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbSearchCondition_KeyDown);
            this.tstbSearchCondition.DoubleClick += new System.EventHandler(this.tstbSearchCondition_DoubleClick);
            this.tstbSearchCondition.TextChanged += new System.EventHandler(this.tstbSearchCondition_TextChanged);
            this.tsbtnSearchHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnSearchHelp.Name = "tsbtnSearchHelp";
            this.tsbtnSearchHelp.Text = "帮助";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.tsbPagePrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPagePrev.Name = "tsbPagePrev";
            this.tsbPagePrev.Text = "上一页";
            this.tsbPagePrev.Click += new System.EventHandler(this.tsbPagePrev_Click);
            this.tstbPageNumber.Name = "tstbPageNumber";
            this.tstbPageNumber.Size = new System.Drawing.Size(40, 25);
            this.tstbPageNumber.TextBox.MinimumSize = new System.Drawing.Size(40, 0);
            this.tstbPageNumber.Text = "1";
            this.tstbPageNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbPageNumber_KeyDown);
            this.tslPageTotal.Name = "tslPageTotal";
            this.tslPageTotal.Text = "/1";
            this.tsbPageGo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPageGo.Name = "tsbPageGo";
            this.tsbPageGo.Text = "跳转";
            this.tsbPageGo.Click += new System.EventHandler(this.tsbPageGo_Click);
            this.tsbPageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbPageNext.Name = "tsbPageNext";
            this.tsbPageNext.Text = "下一页";
            this.tsbPageNext.Click += new System.EventHandler(this.tsbPageNext_Click);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolStrip2.Items.AddRange(new ToolStripItem[] {
            this.tscbfield,
            this.tscbcondition,
            this.tstbcontent,
            this.下ToolStripMenuItem,
            this.tscbDlCbZr,
            this.tsbSearch,
            this.tslbmsg});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1200, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            this.tscbfield.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbfield.Name = "tscbfield";
            this.tscbfield.Size = new System.Drawing.Size(140, 25);
            this.tscbcondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbcondition.Name = "tscbcondition";
            this.tscbcondition.Size = new System.Drawing.Size(90, 25);
            this.tstbcontent.Name = "tstbcontent";
            this.tstbcontent.Size = new System.Drawing.Size(200, 25);
            this.tstbcontent.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.下ToolStripMenuItem.Click += new System.EventHandler(this.下ToolStripMenuItem_Click);
            this.tscbDlCbZr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbDlCbZr.Name = "tscbDlCbZr";
            this.tscbDlCbZr.Size = new System.Drawing.Size(170, 25);
            this.tsbSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Text = "搜索";
            this.tsbSearch.Click += new System.EventHandler(this.tsbtnSearchButton_Click);
            this.tslbmsg.ForeColor = System.Drawing.Color.Red;
            this.tslbmsg.Name = "tslbmsg";
            this.tslbmsg.Text = "";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.tsslUserInfo,
            this.tsslStatInfo,
            this.tsslMessage,
            this.lbinout,
            this.tsslGetSource,
            this.tsslDoSource});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1200, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            this.tsslUserInfo.Name = "tsslUserInfo";
            this.tsslUserInfo.Text = "未登录";
            this.tsslStatInfo.Name = "tsslStatInfo";
            this.tsslStatInfo.Text = "0~0/0";
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Text = "";
            this.lbinout.Name = "lbinout";
            this.lbinout.Text = "";
            this.tsslGetSource.Name = "tsslGetSource";
            this.tsslGetSource.Text = "";
            this.tsslDoSource.Name = "tsslDoSource";
            this.tsslDoSource.Text = "";
            // 
            // listView1
            // 
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(1200, 603);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.listView1_ColumnWidthChanged);
            this.listView1.RetrieveVirtualItem += new System.Windows.Forms.RetrieveVirtualItemEventHandler(this.listView1_RetrieveVirtualItem);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.VirtualItemsSelectionRangeChanged += new System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler(this.listView1_VirtualItemsSelectionRangeChanged);
            this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            this.listView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDoubleClick);
            this.listView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseDown);
            // 
            // cms1
            // 
            this.cms1.Items.AddRange(new ToolStripItem[] {
            this.cmsiCopyCell,
            this.tssiSearchThisField,
            this.andToolStripMenuItem,
            this.orToolStripMenuItem,
            this.toolStripMenuItem8,
            this.tsmiBatchEdit,
            this.修改状态ToolStripMenuItem,
            this.包名ToolStripMenuItem,
            this.采集备注ToolStripMenuItem1,
            this.toolStripMenuItem3,
            this.tsmiUpdateSome,
            this.toolStripMenuItem4,
            this.tsmiMenuDelete,
            this.toolStripMenuItem9,
            this.打开文件ToolStripMenuItem,
            this.打开所在文件夹ToolStripMenuItem,
            this.生成链接文件ToolStripMenuItem,
            this.iEToolStripMenuItem,
            this.修改文件后缀ToolStripMenuItem,
            this.规整title根据source规整titleToolStripMenuItem});
            this.cms1.Name = "cms1";
            this.cms1.Size = new System.Drawing.Size(230, 400);
            this.cmsiCopyCell.Click += new System.EventHandler(this.cmsiCopyCell_Click);
            this.tssiSearchThisField.Click += new System.EventHandler(this.tssiSearchThisField_Click);
            this.andToolStripMenuItem.Click += new System.EventHandler(this.andToolStripMenuItem_Click);
            this.orToolStripMenuItem.Click += new System.EventHandler(this.orToolStripMenuItem_Click);
            this.tsmiBatchEdit.Click += new System.EventHandler(this.tsmiBatchEdit_Click);
            this.修改状态ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.采集状态ToolStripMenuItem1,
            this.下载状态ToolStripMenuItem1,
            this.质检状态ToolStripMenuItem1});
            this.采集状态ToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiCbStatus1,
            this.tsmiCbStatus2,
            this.tsmiCbStatus4,
            this.cbStatus8,
            this.tsmiCbStatus16,
            this.toolStripMenuItem2,
            this.tsmiCbStatus0});
            this.tsmiCbStatus1.Click += new System.EventHandler(this.tsmiCbStatus1_Click);
            this.tsmiCbStatus2.Click += new System.EventHandler(this.tsmiCbStatus2_Click);
            this.tsmiCbStatus4.Click += new System.EventHandler(this.tsmiCbStatus4_Click);
            this.cbStatus8.Click += new System.EventHandler(this.cbStatus8_Click);
            this.tsmiCbStatus16.Click += new System.EventHandler(this.tsmiCbStatus16_Click);
            this.tsmiCbStatus0.Click += new System.EventHandler(this.tsmiCbStatus0_Click);
            this.下载状态ToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiDlStatus0,
            this.tsmiDlStatus1,
            this.tsmiDlStatus2,
            this.tsmiDlStatus4,
            this.tsmiDlStatus8,
            this.tsmiDlStatus16});
            this.tsmiDlStatus0.Click += new System.EventHandler(this.tsmiDlStatus0_Click);
            this.tsmiDlStatus1.Click += new System.EventHandler(this.tsmiDlStatus1_Click);
            this.tsmiDlStatus2.Click += new System.EventHandler(this.tsmiDlStatus2_Click);
            this.tsmiDlStatus4.Click += new System.EventHandler(this.tsmiDlStatus4_Click);
            this.tsmiDlStatus8.Click += new System.EventHandler(this.tsmiDlStatus8_Click);
            this.tsmiDlStatus16.Click += new System.EventHandler(this.tsmiDlStatus16_Click);
            this.质检状态ToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmZr1,
            this.tsmZr2,
            this.tsmZr4,
            this.tsmZr8,
            this.tsmZr32});
            this.tsmZr1.Click += new System.EventHandler(this.tsmZr1_Click);
            this.tsmZr2.Click += new System.EventHandler(this.tsmZr2_Click);
            this.tsmZr4.Click += new System.EventHandler(this.tsmZr4_Click);
            this.tsmZr8.Click += new System.EventHandler(this.tsmZr8_Click);
            this.tsmZr32.Click += new System.EventHandler(this.tsmZr32_Click);
            this.包名ToolStripMenuItem.Click += new System.EventHandler(this.包名ToolStripMenuItem_Click);
            this.采集备注ToolStripMenuItem1.Click += new System.EventHandler(this.采集备注ToolStripMenuItem1_Click);
            this.tsmiUpdateSome.Click += new System.EventHandler(this.tsmiUpdateSome_Click);
            this.tsmiMenuDelete.Click += new System.EventHandler(this.tsmiMenuDelete_Click);
            this.打开文件ToolStripMenuItem.Click += new System.EventHandler(this.打开文件ToolStripMenuItem_Click);
            this.打开所在文件夹ToolStripMenuItem.Click += new System.EventHandler(this.打开所在文件夹ToolStripMenuItem_Click);
            this.生成链接文件ToolStripMenuItem.Click += new System.EventHandler(this.生成链接文件ToolStripMenuItem_Click);
            this.iEToolStripMenuItem.Click += new System.EventHandler(this.iEToolStripMenuItem_Click);
            this.修改文件后缀ToolStripMenuItem.Click += new System.EventHandler(this.修改文件后缀ToolStripMenuItem_Click);
            this.规整title根据source规整titleToolStripMenuItem.Click += new System.EventHandler(this.规整title根据source规整titleToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem5,
            this.toolStripMenuItem13,
            this.toolStripMenuItem19,
            this.toolStripMenuItem22,
            this.toolStripMenuItem29,
            this.toolStripMenuItem38,
            this.toolStripMenuItem52,
            this.toolStripMenuItem57,
            this.toolStripMenuItem74});
            this.toolStripMenuItem5.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldGui,
            this.tsmiOtherFieldDocType,
            this.tsmiOtherFieldTitle,
            this.tsmiOtherFieldSubject,
            this.tsmiOtherFieldDescription,
            this.tsmiOtherFieldLocation});
            this.toolStripMenuItem13.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldAuthor1,
            this.tsmiOtherFieldEmail1,
            this.tsmiOtherFieldOrgan1,
            this.tsmiOtherFieldOrganName1,
            this.tsmiOtherFieldOrganId1,
            this.toolStripMenuItem6,
            this.tsmiOtherFieldAuthor2,
            this.tsmiOtherFieldEmail2,
            this.tsmiOtherFieldOrgan2,
            this.tsmiOtherFieldOrganName2,
            this.tsmiOtherFieldOrganId2,
            this.tsmiOtherFieldAuthor3,
            this.tsmiOtherFieldEmail3,
            this.tsmiOtherFieldOrgan3,
            this.tsmiOtherFieldOrganName3,
            this.tsmiOtherFieldOrganId3});
            this.toolStripMenuItem19.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldDbName1,
            this.tsmiOtherFieldCategory1,
            this.tsmiOtherFieldDbName2,
            this.tsmiOtherFieldCategory2,
            this.tsmiOtherFieldDbName3,
            this.tsmiOtherFieldCategory3,
            this.tsmiOtherFieldDbName4,
            this.tsmiOtherFieldCategory4,
            this.tsmiOtherFieldDbName5,
            this.tsmiOtherFieldCategory5,
            this.tsmiOtherFieldDbName6,
            this.tsmiOtherFieldCategory6});
            this.toolStripMenuItem22.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldPublisherName,
            this.tsmiOtherFieldPublisherId,
            this.PublishTime,
            this.tsmiOtherFieldYear,
            this.tsmiOtherFieldMonth,
            this.tsmiOtherFieldIdentifier});
            this.toolStripMenuItem29.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldSeriesName,
            this.tsmiOtherFieldSeriesId,
            this.tsmiOtherFieldSpecialNo,
            this.tsmiOtherFieldVol,
            this.Issue,
            this.tsmiOtherFieldSponsor,
            this.tsmiOtherFieldMeetingName,
            this.tsmiOtherFieldMeetingId});
            this.toolStripMenuItem38.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldXkCn,
            this.tsmiOtherFieldXkEn,
            this.tsmiOtherFieldDegree,
            this.tsmiOtherFieldTutor,
            this.tsmiOtherFieldMajor,
            this.toolStripMenuItem59,
            this.toolStripMenuItem44});
            this.toolStripMenuItem44.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem45,
            this.toolStripMenuItem90,
            this.toolStripMenuItem98});
            this.toolStripMenuItem45.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldSchoolName1,
            this.tsmiOtherFieldSchoolId1,
            this.tsmiOtherFieldDepartment1,
            this.tsmiOtherFieldCountryName1,
            this.tsmiOtherFieldCountryCode1,
            this.tsmiOtherFieldStateName1,
            this.tsmiOtherFieldStateCode1});
            this.toolStripMenuItem90.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldSchoolName2,
            this.tsmiOtherFieldSchoolId2,
            this.tsmiOtherFieldDepartment2,
            this.tsmiOtherFieldCountryName2,
            this.tsmiOtherFieldCountryCode2,
            this.tsmiOtherFieldStateName2,
            this.tsmiOtherFieldStateCode2});
            this.toolStripMenuItem98.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldSchoolName3,
            this.tsmiOtherFieldSchoolId3,
            this.tsmiOtherFieldDepartment3,
            this.tsmiOtherFieldCountryName3,
            this.tsmiOtherFieldCountryCode3,
            this.tsmiOtherFieldStateName3,
            this.tsmiOtherFieldStateCode3});
            this.toolStripMenuItem52.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldEncrypted,
            this.tsmiOtherFieldMirrorQuality,
            this.tsmiOtherFieldNeedRepair,
            this.tsmiOtherFieldIsImg});
            this.toolStripMenuItem57.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldSource,
            this.tsmiOtherFieldRefPage,
            this.tsmiOtherFieldRefDomain,
            this.tsmiOtherFieldOrganization,
            this.tsmiOtherFieldFileName,
            this.tsmiOtherFieldFileType,
            this.tsmiOtherFieldFileMd5,
            this.tsmiOtherFieldFileOriginName,
            this.tsmiOtherFieldLocalPath});
            this.toolStripMenuItem74.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmiOtherFieldCbUser,
            this.tsmiOtherFieldCbTime,
            this.tsmiOtherFieldCbStatus,
            this.tsmiOtherFieldDlStatus,
            this.tsmiOtherFieldCbComment});
            this.tsmiOtherFieldGui.Click += new System.EventHandler(this.tsmiOtherFieldGui_Click);
            this.tsmiOtherFieldDocType.Click += new System.EventHandler(this.tsmiOtherFieldDocType_Click);
            this.tsmiOtherFieldTitle.Click += new System.EventHandler(this.tsmiOtherFieldTitle_Click);
            this.tsmiOtherFieldSubject.Click += new System.EventHandler(this.tsmiOtherFieldSubject_Click);
            this.tsmiOtherFieldDescription.Click += new System.EventHandler(this.tsmiOtherFieldDescription_Click);
            this.tsmiOtherFieldLocation.Click += new System.EventHandler(this.tsmiOtherFieldLocation_Click);
            this.tsmiOtherFieldAuthor1.Click += new System.EventHandler(this.tsmiOtherFieldAuthor1_Click);
            this.tsmiOtherFieldEmail1.Click += new System.EventHandler(this.tsmiOtherFieldEmail1_Click);
            this.tsmiOtherFieldOrgan1.Click += new System.EventHandler(this.tsmiOtherFieldOrgan1_Click);
            this.tsmiOtherFieldOrganName1.Click += new System.EventHandler(this.tsmiOtherFieldOrganName1_Click);
            this.tsmiOtherFieldOrganId1.Click += new System.EventHandler(this.tsmiOtherFieldOrganId1_Click);
            this.tsmiOtherFieldAuthor2.Click += new System.EventHandler(this.tsmiOtherFieldAuthor2_Click);
            this.tsmiOtherFieldEmail2.Click += new System.EventHandler(this.tsmiOtherFieldEmail2_Click);
            this.tsmiOtherFieldOrgan2.Click += new System.EventHandler(this.tsmiOtherFieldOrgan2_Click);
            this.tsmiOtherFieldOrganName2.Click += new System.EventHandler(this.tsmiOtherFieldOrganName2_Click);
            this.tsmiOtherFieldOrganId2.Click += new System.EventHandler(this.tsmiOtherFieldOrganId2_Click);
            this.tsmiOtherFieldAuthor3.Click += new System.EventHandler(this.tsmiOtherFieldAuthor3_Click);
            this.tsmiOtherFieldEmail3.Click += new System.EventHandler(this.tsmiOtherFieldEmail3_Click);
            this.tsmiOtherFieldOrgan3.Click += new System.EventHandler(this.tsmiOtherFieldOrgan3_Click);
            this.tsmiOtherFieldOrganName3.Click += new System.EventHandler(this.tsmiOtherFieldOrganName3_Click);
            this.tsmiOtherFieldOrganId3.Click += new System.EventHandler(this.tsmiOtherFieldOrganId3_Click);
            this.tsmiOtherFieldDbName1.Click += new System.EventHandler(this.tsmiOtherFieldDbName1_Click);
            this.tsmiOtherFieldCategory1.Click += new System.EventHandler(this.tsmiOtherFieldCategory1_Click);
            this.tsmiOtherFieldDbName2.Click += new System.EventHandler(this.tsmiOtherFieldDbName2_Click);
            this.tsmiOtherFieldCategory2.Click += new System.EventHandler(this.tsmiOtherFieldCategory2_Click);
            this.tsmiOtherFieldDbName3.Click += new System.EventHandler(this.tsmiOtherFieldDbName3_Click);
            this.tsmiOtherFieldCategory3.Click += new System.EventHandler(this.tsmiOtherFieldCategory3_Click);
            this.tsmiOtherFieldDbName4.Click += new System.EventHandler(this.tsmiOtherFieldDbName4_Click);
            this.tsmiOtherFieldCategory4.Click += new System.EventHandler(this.tsmiOtherFieldCategory4_Click);
            this.tsmiOtherFieldDbName5.Click += new System.EventHandler(this.tsmiOtherFieldDbName5_Click);
            this.tsmiOtherFieldCategory5.Click += new System.EventHandler(this.tsmiOtherFieldCategory5_Click);
            this.tsmiOtherFieldDbName6.Click += new System.EventHandler(this.tsmiOtherFieldDbName6_Click);
            this.tsmiOtherFieldCategory6.Click += new System.EventHandler(this.tsmiOtherFieldCategory6_Click);
            this.tsmiOtherFieldPublisherName.Click += new System.EventHandler(this.tsmiOtherFieldPublisherName_Click);
            this.tsmiOtherFieldPublisherId.Click += new System.EventHandler(this.tsmiOtherFieldPublisherId_Click);
            this.PublishTime.Click += new System.EventHandler(this.PublishTime_Click);
            this.tsmiOtherFieldYear.Click += new System.EventHandler(this.tsmiOtherFieldYear_Click);
            this.tsmiOtherFieldMonth.Click += new System.EventHandler(this.tsmiOtherFieldMonth_Click);
            this.tsmiOtherFieldIdentifier.Click += new System.EventHandler(this.tsmiOtherFieldIdentifier_Click);
            this.tsmiOtherFieldSeriesName.Click += new System.EventHandler(this.tsmiOtherFieldSeriesName_Click);
            this.tsmiOtherFieldSeriesId.Click += new System.EventHandler(this.tsmiOtherFieldSeriesId_Click);
            this.tsmiOtherFieldSpecialNo.Click += new System.EventHandler(this.tsmiOtherFieldSpecialNo_Click);
            this.tsmiOtherFieldVol.Click += new System.EventHandler(this.tsmiOtherFieldVol_Click);
            this.Issue.Click += new System.EventHandler(this.Issue_Click);
            this.tsmiOtherFieldSponsor.Click += new System.EventHandler(this.tsmiOtherFieldSponsor_Click);
            this.tsmiOtherFieldMeetingName.Click += new System.EventHandler(this.tsmiOtherFieldMeetingName_Click);
            this.tsmiOtherFieldMeetingId.Click += new System.EventHandler(this.tsmiOtherFieldMeetingId_Click);
            this.tsmiOtherFieldXkCn.Click += new System.EventHandler(this.tsmiOtherFieldXkCn_Click);
            this.tsmiOtherFieldXkEn.Click += new System.EventHandler(this.tsmiOtherFieldXkEn_Click);
            this.tsmiOtherFieldDegree.Click += new System.EventHandler(this.tsmiOtherFieldDegree_Click);
            this.tsmiOtherFieldTutor.Click += new System.EventHandler(this.tsmiOtherFieldTutor_Click);
            this.tsmiOtherFieldMajor.Click += new System.EventHandler(this.tsmiOtherFieldMajor_Click);
            this.tsmiOtherFieldSchoolName1.Click += new System.EventHandler(this.tsmiOtherFieldSchoolName1_Click);
            this.tsmiOtherFieldSchoolId1.Click += new System.EventHandler(this.tsmiOtherFieldSchoolId1_Click);
            this.tsmiOtherFieldDepartment1.Click += new System.EventHandler(this.tsmiOtherFieldDepartment1_Click);
            this.tsmiOtherFieldCountryName1.Click += new System.EventHandler(this.tsmiOtherFieldCountryName1_Click);
            this.tsmiOtherFieldCountryCode1.Click += new System.EventHandler(this.tsmiOtherFieldCountryCode1_Click);
            this.tsmiOtherFieldStateName1.Click += new System.EventHandler(this.tsmiOtherFieldStateName1_Click);
            this.tsmiOtherFieldStateCode1.Click += new System.EventHandler(this.tsmiOtherFieldStateCode1_Click);
            this.tsmiOtherFieldSchoolName2.Click += new System.EventHandler(this.tsmiOtherFieldSchoolName2_Click);
            this.tsmiOtherFieldSchoolId2.Click += new System.EventHandler(this.tsmiOtherFieldSchoolId2_Click);
            this.tsmiOtherFieldDepartment2.Click += new System.EventHandler(this.tsmiOtherFieldDepartment2_Click);
            this.tsmiOtherFieldCountryName2.Click += new System.EventHandler(this.tsmiOtherFieldCountryName2_Click);
            this.tsmiOtherFieldCountryCode2.Click += new System.EventHandler(this.tsmiOtherFieldCountryCode2_Click);
            this.tsmiOtherFieldStateName2.Click += new System.EventHandler(this.tsmiOtherFieldStateName2_Click);
            this.tsmiOtherFieldStateCode2.Click += new System.EventHandler(this.tsmiOtherFieldStateCode2_Click);
            this.tsmiOtherFieldSchoolName3.Click += new System.EventHandler(this.tsmiOtherFieldSchoolName3_Click);
            this.tsmiOtherFieldSchoolId3.Click += new System.EventHandler(this.tsmiOtherFieldSchoolId3_Click);
            this.tsmiOtherFieldDepartment3.Click += new System.EventHandler(this.tsmiOtherFieldDepartment3_Click);
            this.tsmiOtherFieldCountryName3.Click += new System.EventHandler(this.tsmiOtherFieldCountryName3_Click);
            this.tsmiOtherFieldCountryCode3.Click += new System.EventHandler(this.tsmiOtherFieldCountryCode3_Click);
            this.tsmiOtherFieldStateName3.Click += new System.EventHandler(this.tsmiOtherFieldStateName3_Click);
            this.tsmiOtherFieldStateCode3.Click += new System.EventHandler(this.tsmiOtherFieldStateCode3_Click);
            this.tsmiOtherFieldEncrypted.Click += new System.EventHandler(this.tsmiOtherFieldEncrypted_Click);
            this.tsmiOtherFieldMirrorQuality.Click += new System.EventHandler(this.tsmiOtherFieldMirrorQuality_Click);
            this.tsmiOtherFieldNeedRepair.Click += new System.EventHandler(this.tsmiOtherFieldNeedRepair_Click);
            this.tsmiOtherFieldIsImg.Click += new System.EventHandler(this.tsmiOtherFieldIsImg_Click);
            this.tsmiOtherFieldSource.Click += new System.EventHandler(this.tsmiOtherFieldSource_Click);
            this.tsmiOtherFieldRefPage.Click += new System.EventHandler(this.tsmiOtherFieldRefPage_Click);
            this.tsmiOtherFieldRefDomain.Click += new System.EventHandler(this.tsmiOtherFieldRefDomain_Click);
            this.tsmiOtherFieldOrganization.Click += new System.EventHandler(this.tsmiOtherFieldOrganization_Click);
            this.tsmiOtherFieldFileName.Click += new System.EventHandler(this.tsmiOtherFieldFileName_Click);
            this.tsmiOtherFieldFileType.Click += new System.EventHandler(this.tsmiOtherFieldFileType_Click);
            this.tsmiOtherFieldFileMd5.Click += new System.EventHandler(this.tsmiOtherFieldFileMd5_Click);
            this.tsmiOtherFieldFileOriginName.Click += new System.EventHandler(this.tsmiOtherFieldFileOriginName_Click);
            this.tsmiOtherFieldLocalPath.Click += new System.EventHandler(this.tsmiOtherFieldLocalPath_Click);
            this.toolStripMenuItem74.Click += new System.EventHandler(this.toolStripMenuItem74_Click);
            this.tsmiOtherFieldCbTime.Click += new System.EventHandler(this.tsmiOtherFieldCbTime_Click);
            this.tsmiOtherFieldCbStatus.Click += new System.EventHandler(this.tsmiOtherFieldCbStatus_Click);
            this.tsmiOtherFieldDlStatus.Click += new System.EventHandler(this.tsmiOtherFieldDlStatus_Click);
            this.tsmiOtherFieldCbComment.Click += new System.EventHandler(this.tsmiOtherFieldCbComment_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip2);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1200, 50);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 75);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1200, 603);
            this.panel2.TabIndex = 2;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.CMSNotify;
            this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon1.Text = "采编管理器";
            this.notifyIcon1.Visible = true;
            // 
            // CMSNotify
            // 
            this.CMSNotify.Items.AddRange(new ToolStripItem[] {
            this.显示主界面ToolStripMenuItem,
            this.显示悬浮窗ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.CMSNotify.Name = "CMSNotify";
            this.CMSNotify.Size = new System.Drawing.Size(137, 70);
            this.显示主界面ToolStripMenuItem.Click += new System.EventHandler(this.显示主界面ToolStripMenuItem_Click);
            this.显示悬浮窗ToolStripMenuItem.Click += new System.EventHandler(this.显示悬浮窗ToolStripMenuItem_Click);
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // cmsTableName
            // 
            this.cmsTableName.Items.AddRange(new ToolStripItem[] {
            this.复制ToolStripMenuItem});
            this.cmsTableName.Name = "cmsTableName";
            this.cmsTableName.Size = new System.Drawing.Size(101, 26);
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.ShowInTaskbar = false;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "采编管理器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cms1.ResumeLayout(false);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.CMSNotify.ResumeLayout(false);
            this.cmsTableName.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
