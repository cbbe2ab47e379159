/*
 * Builds the main window's search, exchange-application and lookup features on top of the
 * EntityManager data layer. DataInvitial fills every filter combo box and must run before the
 * search methods, because they read the shared webtypeList, mywebList and user fields it depends
 * on. The button handlers and pager Bind events funnel into bindweblist (whole sites) or
 * bindLanmlist (columns). Each of these picks a query mode from a flag, fetches a count and one
 * page, loads the owners' online state into userList, and then fills a grid whose rows keep their
 * Web object in Tag. The context-menu handlers read that Tag back to open external pages, and
 * BdWebAppZd fills the application grid from paged WebApplication records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyleDor.EntityManagers;
using PresentationControls;
using InvokeHelpers = ChaojiZhiz.HelpersManager.InvokeHelpers;

namespace CyleDor
{
    public partial class MainForm : Form
    {

        /// <summary>
        /// Fills every combo box on the form from the EntityManager lists and from fixed key/value
        /// pairs; the search methods later read each combo's SelectedValue key as a query argument.
        /// </summary>
        public void DataInvitial()
        {

            #region 绑定交换条件下拉框的集合
            // webtypeList is kept in a field because GetTypeNameById and the type-name parsing in
            // both search methods match against it later.
            webtypeList = EntityManager.GetWebTypeList();
            // Each checkbox combo gets its own wrapper over the same type list, so ticking a type
            // in the site tab does not tick it in the column tab. The wrapper exposes items by
            // TypeName.
            ListSelectionWrapper<WebType> checkablewtList = new ListSelectionWrapper<WebType>(webtypeList, "TypeName");
            this.ckbcmbWebType.DataSource = checkablewtList;
            this.ckbcmbWebType.DisplayMemberSingleItem = "Name";
            this.ckbcmbWebType.DisplayMember = "NameConcatenated";
            this.ckbcmbWebType.ValueMember = "Selected";
            this.ckbcmbWebType.IntegralHeight = false;
            this.ckbcmbWebType.DropDownHeight = 400;
            // The starting text stands for "no limit" and is restored by the TextChanged handlers
            // whenever the user clears the box.
            this.ckbcmbWebType.Text = "无限制";
            ListSelectionWrapper<WebType> checkablewtList1 = new ListSelectionWrapper<WebType>(webtypeList, "TypeName");
            this.ckbcmbLanmWebType.DataSource = checkablewtList1;
            this.ckbcmbLanmWebType.DisplayMemberSingleItem = "Name";
            this.ckbcmbLanmWebType.DisplayMember = "NameConcatenated";
            this.ckbcmbLanmWebType.ValueMember = "Selected";
            this.ckbcmbLanmWebType.IntegralHeight = false;
            this.ckbcmbLanmWebType.DropDownHeight = 400;
            this.ckbcmbLanmWebType.Text = "无限制";
            #endregion
            #region 绑定交换条件下拉框
            // The keys, not the labels, are passed to the queries. Here "2" means no restriction,
            // "0" the home page and "1" a second-level domain.
            linktypeList.Add("2", "不限制");
            linktypeList.Add("0", "首页");
            linktypeList.Add("1", "二级域名");
            // Every combo gets its own BindingSource even when the underlying collection is
            // shared, so each control keeps an independent current position; combos bound to one
            // source would move their selection together.
            BindingSource linktypebinding = new BindingSource();
            linktypebinding.DataSource = linktypeList;
            this.cmbLinkType.DataSource = linktypebinding;
            this.cmbLinkType.DisplayMember = "Value";
            this.cmbLinkType.ValueMember = "Key";

            // Key "0" sends the min/max weight text boxes to the first pair of query bounds and
            // key "1" to the second pair; see the branch in bindweblist.
            brtypeList.Add("0", "爱站权重");
            brtypeList.Add("1", "站长权重");
            BindingSource brtypebinding = new BindingSource();
            brtypebinding.DataSource = brtypeList;
            this.cmbBrType.DataSource = brtypebinding;
            this.cmbBrType.DisplayMember = "Value";
            this.cmbBrType.ValueMember = "Key";

            // This is the same list with a separate BindingSource, so the column tab's weight-type
            // choice is independent of the site tab.
            BindingSource brtypebinding1 = new BindingSource();
            brtypebinding1.DataSource = brtypeList;
            this.cmbLanmBrType.DataSource = brtypebinding1;
            this.cmbLanmBrType.DisplayMember = "Value";
            this.cmbLanmBrType.ValueMember = "Key";


            // The key is the numeric threshold passed as the export-link filter, with "0" meaning
            // no limit. For example, picking the "30以下" entry sends "30".
            exportList.Add("0", "不限制");
            exportList.Add("10", "10以下");
            exportList.Add("20", "20以下");
            exportList.Add("30", "30以下");
            exportList.Add("40", "40以下");
            exportList.Add("50", "50以下");
            BindingSource exporttypebinding = new BindingSource();
            exporttypebinding.DataSource = exportList;
            this.cmbExport.DataSource = exporttypebinding;
            this.cmbExport.DisplayMember = "Value";
            this.cmbExport.ValueMember = "Key";

            BindingSource exporttypebinding1 = new BindingSource();
            exporttypebinding1.DataSource = exportList;
            this.cmbLanmExport.DataSource = exporttypebinding1;
            this.cmbLanmExport.DisplayMember = "Value";
            this.cmbLanmExport.ValueMember = "Key";



            // The keys "0", "1" and "2" stand for no limit, online and offline. bindweblist and
            // bindLanmlist pass the selected key through as the online filter.
            onlineList.Add("0", "不限制");
            onlineList.Add("1", "在线");
            onlineList.Add("2", "不在线");
            BindingSource onlinetypebinding = new BindingSource();
            onlinetypebinding.DataSource = onlineList;
            this.CmbOnline.DataSource = onlinetypebinding;
            this.CmbOnline.DisplayMember = "Value";
            this.CmbOnline.ValueMember = "Key";
            BindingSource onlinetypebinding1 = new BindingSource();
            onlinetypebinding1.DataSource = onlineList;
            this.CmbLanmOnline.DataSource = onlinetypebinding1;
            this.CmbLanmOnline.DisplayMember = "Value";
            this.CmbLanmOnline.ValueMember = "Key";

            // Key "0" selects sites and "1" selects columns. These keys match the argument given
            // to EntityManager.GetMyWeb, so cmbWebUrlType_SelectionChangeCommitted can branch on
            // them.
            weburltypeList.Add("0", "网站");
            weburltypeList.Add("1", "栏目");
            BindingSource weburltypebinding = new BindingSource();
            weburltypebinding.DataSource = weburltypeList;
            this.cmbWebUrlType.DataSource = weburltypebinding;
            this.cmbWebUrlType.DisplayMember = "Value";
            this.cmbWebUrlType.ValueMember = "Key";
            // The site tab starts on "网站" (key "0"), which matches the GetMyWeb(0, …) list bound
            // to CmbSelectWebType below.
            this.cmbWebUrlType.SelectedIndex = 0;

            BindingSource weburltypebinding1 = new BindingSource();
            weburltypebinding1.DataSource = weburltypeList;
            this.cmbLanmWebUrlType.DataSource = weburltypebinding1;
            this.cmbLanmWebUrlType.DisplayMember = "Value";
            this.cmbLanmWebUrlType.ValueMember = "Key";
            // The column tab starts on "栏目" (key "1"), which matches the GetMyWeb(1, …) list bound
            // to CmbLanmSelectWebType below.
            this.cmbLanmWebUrlType.SelectedIndex = 1;

            // This three-way variant adds key "2" for no restriction and feeds the five
            // application and result-list filters below.
            allweburltypeList.Add("2", "不限制");
            allweburltypeList.Add("0", "网站");
            allweburltypeList.Add("1", "栏目");

            BindingSource weburltypebinding2 = new BindingSource();
            weburltypebinding2.DataSource = allweburltypeList;
            this.cmbZAppWebUrlType.DataSource = weburltypebinding2;
            this.cmbZAppWebUrlType.DisplayMember = "Value";
            this.cmbZAppWebUrlType.ValueMember = "Key";
            this.cmbZAppWebUrlType.SelectedIndex = 0;

            BindingSource weburltypebinding3 = new BindingSource();
            weburltypebinding3.DataSource = allweburltypeList;
            this.cmbBAppWebUrlType.DataSource = weburltypebinding3;
            this.cmbBAppWebUrlType.DisplayMember = "Value";
            this.cmbBAppWebUrlType.ValueMember = "Key";
            this.cmbBAppWebUrlType.SelectedIndex = 0;

            BindingSource weburltypebinding4 = new BindingSource();
            weburltypebinding4.DataSource = allweburltypeList;
            this.cmbZPassWebUrlType.DataSource = weburltypebinding4;
            this.cmbZPassWebUrlType.DisplayMember = "Value";
            this.cmbZPassWebUrlType.ValueMember = "Key";
            this.cmbZPassWebUrlType.SelectedIndex = 0;

            BindingSource weburltypebinding5 = new BindingSource();
            weburltypebinding5.DataSource = allweburltypeList;
            this.cmbBPassWebUrlType.DataSource = weburltypebinding5;
            this.cmbBPassWebUrlType.DisplayMember = "Value";
            this.cmbBPassWebUrlType.ValueMember = "Key";
            this.cmbBPassWebUrlType.SelectedIndex = 0;

            BindingSource weburltypebinding6 = new BindingSource();
            weburltypebinding6.DataSource = allweburltypeList;
            this.cmbSucessWebUrlType.DataSource = weburltypebinding6;
            this.cmbSucessWebUrlType.DisplayMember = "Value";
            this.cmbSucessWebUrlType.ValueMember = "Key";
            this.cmbSucessWebUrlType.SelectedIndex = 0;



            #region 绑定我的站群数据源
            // The user's own sites are loaded once and cached in mywebList. Switching the URL type
            // later re-filters this cache instead of querying again.
            mywebList = EntityManager.GetWebListByUserId(user.UserName);

            // GetMyWeb filters the cached list by URL type: 0 here for the site search and 1 for
            // the column search. The chosen item's Id becomes the combo value.
            this.CmbSelectWebType.DataSource = EntityManager.GetMyWeb(0, mywebList);
            this.CmbSelectWebType.DisplayMember = "WebAndUrl";
            this.CmbSelectWebType.ValueMember = "Id";
            this.CmbLanmSelectWebType.DataSource = EntityManager.GetMyWeb(1, mywebList);
            this.CmbLanmSelectWebType.DisplayMember = "WebAndUrl";
            this.CmbLanmSelectWebType.ValueMember = "Id";

            #endregion

            #region 绑定收录数量选择 单栏栏目
            // The keys are "2" for no limit, "1" for yes and "0" for no. bindLanmlist passes the
            // selected key as the last query argument.
            bdisnoslList.Add("2", "不限");
            bdisnoslList.Add("1", "是");
            bdisnoslList.Add("0", "否");

            BindingSource bdislistnobinding = new BindingSource();
            bdislistnobinding.DataSource = bdisnoslList;
            this.cmbLanmbdslisno.DataSource = bdislistnobinding;
            this.cmbLanmbdslisno.DisplayMember = "Value";
            this.cmbLanmbdslisno.ValueMember = "Key";
            #endregion

            #region 显示名设置
            // All five combos bind the same list object with no BindingSource, so they share one
            // position on the form. The single "全部" (all) entry is what BdWebAppZd treats as "no
            // site selected", i.e. web id 0.
            dslist.Add("全部");
            this.CmbSucessSelectWebType.DataSource = dslist;
            this.CmbBAppSelectWebType.DataSource = dslist;
            this.CmbZAppSelectWebType.DataSource = dslist;
            this.CmbBPassSelectWebType.DataSource = dslist;
            this.CmbZPassSelectWebType.DataSource = dslist;
            #endregion
            #endregion
        }
        /// <summary>
        /// Switches the site search to "match my selected site" mode (isnokspp = 1) and reruns it;
        /// the pager reuses whatever mode was last set.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            isnokspp = 1;
            this.bindweblist();
        }
        /// <summary>
        /// Looks up a type name by Id in the cached webtypeList with a linear scan. It returns an
        /// empty string when no type has that Id, so the grid cell shows blank.
        /// </summary>
        public string GetTypeNameById(int id)
        {
            string typename = "";
            foreach (WebType item in webtypeList)
            {
                if (item.Id == id)
                {
                    typename = item.TypeName;
                    break;
                }
            }
            return typename;
        }

        /// <summary>
        /// Linear search by Id that returns a new, empty Web rather than null when the id is
        /// absent, so callers can read properties without a null check.
        /// </summary>
        public Web GetWeb(List<Web> weblist, int webid)
        {
            foreach (Web item in weblist)
            {
                if (item.Id == webid)
                {
                    return item;
                }
            }
            return new Web();
        }
        /// <summary>
        /// Returns true as soon as any web in the list has the given Id, and false for an empty
        /// list.
        /// </summary>
        public static bool CheckWebIsNo(List<Web> weblist, int webid)
        {
            foreach (Web item in weblist)
            {
                if (item.Id == webid)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Turns an update time into a relative label by checking the thresholds from smallest to
        /// largest. For example, 90 seconds gives TotalMinutes 1.5 and so "1分钟前"; 25 hours fails
        /// the hours test and gives "1天前"; 30 days or more give "很久以前". A time in the future makes
        /// the span negative, which falls into the first branch ("刚刚").
        /// </summary>
        public string GetUpTime(DateTime datetime)
        {
            TimeSpan span = DateTime.Now - datetime;
            if (span.TotalSeconds <= 60)
            {
                return "刚刚";
            }
            else if (span.TotalMinutes < 60)
            {
                // span.Minutes is the minutes component, which here equals the whole minutes
                // elapsed because TotalMinutes is under 60. The same holds for Hours and Days in
                // the next branches.
                return span.Minutes + "分钟前";
            }
            else if (span.TotalHours < 24)
            {
                return span.Hours + "小时前";
            }
            else if (span.TotalDays < 30)
            {
 
                return span.Days + "天前";
            }
            else
            {
                return "很久以前";
            }

        }

        /// <summary>
        /// Joins the owners' user names with commas, e.g. owners a, b, c give "a,b,c". It then
        /// loads those users into userList, which GetUserIsOnlineByWebId reads while the grid rows
        /// are filled. An empty list gives an empty string.
        /// </summary>
        public void BdUserList(List<Web> webList)
        {
            string wids = "";
            int i = 0;
            foreach (var item in webList)
            {
                if (i == 0)
                {
                    wids += item.UserName;

                }
                else
                {
                    wids += "," + item.UserName;
                }
                i++;
            }
            userList = EntityManager.GetUsersByIds(wids);
        }

        /// <summary>
        /// Despite the parameter name, the lookup is by user name in userList. It returns "在线" only
        /// when the first matching user has IsOnline == 1, and "不在线" when that user is offline or
        /// when no user matches.
        /// </summary>
        public string GetUserIsOnlineByWebId(string username)
        {
            string isonline = "不在线";
            foreach (var item in userList)
            {
                if (item.UserName == username)
                {
                    if (item.IsOnline == 1)
                    {
                        isonline = "在线";
                    }
                    break;
                }
            }
            return isonline;
        }

        /// <summary>
        /// Switches the site search to filter mode (isnokspp = 0), which reads every criterion from
        /// the form controls, and reruns it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            isnokspp = 0;
            this.bindweblist();
        }

        /// <summary>
        /// Runs the site search for the current pager page and refills dgvWebList. The mode flag
        /// chooses the source of the criteria: 0 reads the filter controls, and any other value
        /// reuses the exchange conditions stored on the site picked in CmbSelectWebType.
        /// </summary>
        private void bindweblist()
        {
            List<Web> webList = new List<Web>();
            if (isnokspp == 0)
            { 
           
            // The checked type names are parsed back out of the combo text and turned into a
            // comma-separated id list.
            string typeids = "";
                string tcname = this.ckbcmbWebType.Text;
            
                if (tcname != "不限制")
                {
                    if (webtypeList.Count == 0)
                    {
                        webtypeList = EntityManager.GetWebTypeList();
                    }
                    // The text is split on " & " and quote characters are stripped from each name.
                    // For example, if A has Id 3 and B has Id 7, the text "A & B" gives "3,7". A
                    // name that matches no type is skipped, and if the first name is skipped the
                    // next match still gets a leading comma (",7").
                    string[] tntemp = tcname.Split(new string[] { " & " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < tntemp.Length; i++)
                    {
                        foreach (WebType item in webtypeList)
                        {
                            if (item.TypeName == tntemp[i].Replace("\"", ""))
                            {
                                switch (i)
                                {
                                    case 0:
                                        typeids += item.Id.ToString();
                                        break;
                                    default:
                                        typeids += "," + item.Id.ToString();
                                        break;
                                }
                                // This break leaves the inner scan at the first type whose name
                                // matches, so each name adds at most one id.
                                break;
                            }
                        }
                    }
                }
            
            if (typeids == "")
            {
                // When no name matched, "0" is sent as the type filter.
                typeids = "0";
            }
            String linktype = this.cmbLinkType.SelectedValue.ToString();
            String bdsl = this.txtBdSl.Text.Trim();
            String hssl = this.txtHssl.Text.Trim();
            String keyword = this.txtKeyword.Text.Trim();
            String googleprmin = this.txtGooglePrMin.Text.Trim();
            String googleprmax = this.txtGooglePrMax.Text.Trim();
            String brmin = "0";
            String brmax = "10";
            String brmin1 = "0";
            String brmax1 = "10";
            // Only one pair of weight bounds is taken from the text boxes, chosen by the
            // weight-type key. The other pair keeps its "0" to "10" values.
            if (cmbBrType.SelectedValue.ToString() == "0")
            {
                brmin = this.txtBrMin.Text.Trim();
                brmax = this.txtBrMax.Text.Trim();
            }
            else
            {

                brmin1 = this.txtBrMin.Text.Trim();
                brmax1 = this.txtBrMax.Text.Trim();
            }
            String export = this.cmbExport.SelectedValue.ToString();
            String online = this.CmbOnline.SelectedValue.ToString();
            // "0" restricts the query to whole sites. bindLanmlist passes "1" in this position for
            // columns.
            String webtypelist = "0";
                // The count and the page query get identical arguments, so the pager's RecordCount
                // matches the rows paged through. The count is set before the page is fetched with
                // the pager's current index and size.
                myNetPage1.RecordCount = EntityManager.GetWebCount(user.UserName, typeids, webtypelist, linktype, bdsl, hssl, keyword, googleprmin, googleprmax, brmin, brmax, brmin1, brmax1, export, online, "2");
                webList = EntityManager.GetWebListPage(myNetPage1.CurrentPageIndex, myNetPage1.PageSize, user.UserName, typeids, webtypelist, linktype, bdsl, hssl, keyword, googleprmin, googleprmax, brmin, brmax, brmin1, brmax1, export, online, "2");
            }
            else if (CmbSelectWebType.Text != "")
            {
                Web web = (this.CmbSelectWebType.SelectedItem as Web);
                // The selected site's own WebLink conditions become the lower bounds, with "10" as
                // the fixed upper bound for Google PR and both weight types. The link type is
                // unrestricted ("2"), the keyword is blank and the online filter is "0".
                myNetPage1.RecordCount = EntityManager.GetWebCount(user.UserName, web.WebLink.TypeIdList, "0", "2", web.WebLink.BdSl.ToString(), web.WebLink.HsSl.ToString(), "", web.WebLink.GooglePr.ToString(), "10", web.WebLink.AizBr.ToString(), "10", web.WebLink.ZzBr.ToString(), "10", web.WebLink.ExportLink.ToString(), "0", "2");
                webList = EntityManager.GetWebListPage(myNetPage1.CurrentPageIndex, myNetPage1.PageSize, user.UserName, web.WebLink.TypeIdList, "0", "2", web.WebLink.BdSl.ToString(), web.WebLink.HsSl.ToString(), "", web.WebLink.GooglePr.ToString(), "10", web.WebLink.AizBr.ToString(), "10", web.WebLink.ZzBr.ToString(), "10", web.WebLink.ExportLink.ToString(), "0", "2");
            }
            // Owner online states must be loaded before the rows are built, because the loop below
            // calls GetUserIsOnlineByWebId.
            BdUserList(webList);
            this.dgvWebList.Rows.Clear();
            this.Invoke(new InvokeHelpers.InvokeHandler(() =>
            {
                foreach (var item in webList)
                {
                    int index = dgvWebList.Rows.Add();
                    dgvWebList.Rows[index].Cells[0].Value = GetTypeNameById(item.WebTypeId);
                    dgvWebList.Rows[index].Cells[1].Value = item.Name;
                    dgvWebList.Rows[index].Cells[1].ToolTipText = "网址为：" + item.TrueUrl;
                    dgvWebList.Rows[index].Cells[2].Value = item.BdSl.ToString();
                    dgvWebList.Rows[index].Cells[3].Value = item.HsSl.ToString();
                    dgvWebList.Rows[index].Cells[4].Value = item.AizBr.ToString();
                    dgvWebList.Rows[index].Cells[5].Value = item.ZzBr.ToString();
                    dgvWebList.Rows[index].Cells[6].Value = item.GooglePr.ToString();
                    dgvWebList.Rows[index].Cells[7].Value = item.BackLink.ToString();
                    dgvWebList.Rows[index].Cells[8].Value = item.ExportLink.ToString();
                    // LinkType 0 is shown as home page and any other value as a second-level
                    // domain.
                    dgvWebList.Rows[index].Cells[9].Value = item.LinkType == 0 ? "首页" : "二级域名";
                    dgvWebList.Rows[index].Cells[10].Value = GetUpTime(Convert.ToDateTime(item.UpTime));
                    dgvWebList.Rows[index].Cells[11].Value = GetUserIsOnlineByWebId(item.UserName);
                    dgvWebList.Rows[index].Cells[12].Value = "申请交换";
                    // The Web object is stored on the row so the context-menu handlers can read
                    // its Url and TrueUrl later.
                    dgvWebList.Rows[index].Tag = item;
                }
            }));
        }

        /// <summary>
        /// Puts the "no limit" text back when the checked-type combo is cleared. Setting Text fires
        /// this handler again, but the text is no longer blank, so it does not loop.
        /// </summary>
        private void ckbcmbWebType_TextChanged(object sender, EventArgs e)
        {
            if (this.ckbcmbWebType.Text.Trim() == "")
            {
                this.ckbcmbWebType.Text = "无限制";
            }
        }

        /// <summary>
        /// The context-menu handlers all pick the grid from the active tab, using the column grid
        /// on tab 1 and the site grid otherwise. Each one acts on the first selected row's Web and
        /// does nothing when no row is selected.
        /// </summary>
        private void 打开网站ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (dgvLanmList.SelectedRows.Count > 0)
                {
                    Web web = dgvLanmList.SelectedRows[0].Tag as Web;
                    // Only this handler opens the stored Url. The lookup handlers below build
                    // their query addresses from TrueUrl.
                    System.Diagnostics.Process.Start(web.Url);
                }
            }
            else
            {
                if (dgvWebList.SelectedRows.Count > 0)
                {
                    Web web = dgvWebList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start(web.Url);
                }
            }
        }

        /// <summary>
        /// Opens an external SEO lookup page for the selected site, with TrueUrl placed in the
        /// path.
        /// </summary>
        private void 爱站SEOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (dgvLanmList.SelectedRows.Count > 0)
                {
                    Web web = dgvLanmList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("http://www.aizhan.com/cha/" + web.TrueUrl + "/");
                }
            }
            else
            {
                if (dgvWebList.SelectedRows.Count > 0)
                {
                    Web web = dgvWebList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("http://www.aizhan.com/cha/" + web.TrueUrl + "/");
                }
            }
        }

        /// <summary>
        /// Opens a second external SEO lookup page, this time with TrueUrl passed as the query
        /// value.
        /// </summary>
        private void 站长SEOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (dgvLanmList.SelectedRows.Count > 0)
                {
                    Web web = dgvLanmList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("http://seo.chinaz.com/?q=" + web.TrueUrl);
                }
            }
            else
            {
                if (dgvWebList.SelectedRows.Count > 0)
                {
                    Web web = dgvWebList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("http://seo.chinaz.com/?q=" + web.TrueUrl);
                }
            }
        }

        /// <summary>
        /// Opens a web search restricted with "site:" to the selected TrueUrl, to show how many of
        /// its pages are indexed.
        /// </summary>
        private void 百度收录查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (dgvLanmList.SelectedRows.Count > 0)
                {
                    Web web = dgvLanmList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("https://www.baidu.com/s?wd=site:" + web.TrueUrl);
                }
            }
            else
            {
                if (dgvWebList.SelectedRows.Count > 0)
                {
                    Web web = dgvWebList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("https://www.baidu.com/s?wd=site:" + web.TrueUrl);
                }
            }
        }

        /// <summary>
        /// Same indexed-pages check as above, but on a different search engine.
        /// </summary>
        private void 收录查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (dgvLanmList.SelectedRows.Count > 0)
                {
                    Web web = dgvLanmList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("https://www.so.com/s?q=site:" + web.TrueUrl);
                }
            }
            else
            {
                if (dgvWebList.SelectedRows.Count > 0)
                {
                    Web web = dgvWebList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("https://www.so.com/s?q=site:" + web.TrueUrl);
                }
            }
        }

        /// <summary>
        /// Opens an external backlink lookup for the selected TrueUrl.
        /// </summary>
        private void 反链查询ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (dgvLanmList.SelectedRows.Count > 0)
                {
                    Web web = dgvLanmList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("http://link.aizhan.com/?url=" + web.TrueUrl + "&r=site%2Findex&linktext=");
                }
            }
            else
            {
                if (dgvWebList.SelectedRows.Count > 0)
                {
                    Web web = dgvWebList.SelectedRows[0].Tag as Web;
                    System.Diagnostics.Process.Start("http://link.aizhan.com/?url=" + web.TrueUrl + "&r=site%2Findex&linktext=");
                }
            }
        }

        /// <summary>
        /// The pager raises Bind when the page changes. The search reruns in whichever mode the
        /// last button set.
        /// </summary>
        private void myNetPage1_Bind(object sender, EventArgs e)
        {
            bindweblist();
        }

        private void myNetPage1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the site picker from the cached mywebList when the URL type changes: key "0"
        /// gives GetMyWeb(0, …) and any other key gives GetMyWeb(1, …). DataSource is cleared first
        /// so the rebinding starts from an empty list.
        /// </summary>
        private void cmbWebUrlType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.CmbSelectWebType.DataSource = null;
            if (cmbWebUrlType.SelectedValue.ToString() == "0")
            {
                this.CmbSelectWebType.DataSource = EntityManager.GetMyWeb(0, mywebList);
                this.CmbSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbSelectWebType.ValueMember = "Id";
            }
            else
            {
                this.CmbSelectWebType.DataSource = EntityManager.GetMyWeb(1, mywebList);
                this.CmbSelectWebType.DisplayMember = "WebAndUrl";
                this.CmbSelectWebType.ValueMember = "Id";
            }
        }

        /// <summary>
        /// Switches the column search to filter mode (isnolanmkssp = 0) and reruns it.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            isnolanmkssp = 0;
            this.bindLanmlist();
        }

        /// <summary>
        /// Column counterpart of bindweblist, filling dgvLanmList through myNetPage2. It fixes the
        /// link type to "2" and the indexed and included counts to "0", and replaces the final "2"
        /// argument with the yes/no/any key from cmbLanmbdslisno.
        /// </summary>
        private void bindLanmlist()
        {
            List<Web> webList = new List<Web>();
            if (isnolanmkssp == 0)
            {
                string typeids = "";
                string tcname = this.ckbcmbLanmWebType.Text;

                if (tcname != "不限制")
                {
                    if (webtypeList.Count == 0)
                    {
                        webtypeList = EntityManager.GetWebTypeList();
                    }
                    // Type names are parsed as in bindweblist: split on " & ", quotes stripped,
                    // first match per name, and "0" when nothing matches.
                    string[] tntemp = tcname.Split(new string[] { " & " }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < tntemp.Length; i++)
                    {
                        foreach (WebType item in webtypeList)
                        {
                            if (item.TypeName == tntemp[i].Replace("\"", ""))
                            {
                                switch (i)
                                {
                                    case 0:
                                        typeids += item.Id.ToString();
                                        break;
                                    default:
                                        typeids += "," + item.Id.ToString();
                                        break;
                                }
                                break;
                            }
                        }
                    }
                }

                if (typeids == "")
                {
                    typeids = "0";
                }
                String linktype = "2";
                String bdsl = "0";
                String hssl = "0";
                String keyword = this.txtLanmKeyword.Text.Trim();
                String googleprmin = this.txtLanmGooglePrMin.Text.Trim();
                String googleprmax = this.txtLanmGooglePrMax.Text.Trim();
                String brmin = "0";
                String brmax = "10";
                String brmin1 = "0";
                String brmax1 = "10";
                if (cmbLanmBrType.SelectedValue.ToString() == "0")
                {
                    brmin = this.txtLanmBrMin.Text.Trim();
                    brmax = this.txtLanmBrMax.Text.Trim();
                }
                else
                {

                    brmin1 = this.txtLanmBrMin.Text.Trim();
                    brmax1 = this.txtLanmBrMax.Text.Trim();
                }
                String export = this.cmbLanmExport.SelectedValue.ToString();
                String online = this.CmbLanmOnline.SelectedValue.ToString();
                // "1" restricts the query to columns, where bindweblist passes "0".
                String webtypelist = "1";
                String bdslist = cmbLanmbdslisno.SelectedValue.ToString();
                myNetPage2.RecordCount = EntityManager.GetWebCount(user.UserName, typeids, webtypelist, linktype, bdsl, hssl, keyword, googleprmin, googleprmax, brmin, brmax, brmin1, brmax1, export, online, bdslist);
                webList = EntityManager.GetWebListPage(myNetPage2.CurrentPageIndex, myNetPage2.PageSize, user.UserName, typeids, webtypelist, linktype, bdsl, hssl, keyword, googleprmin, googleprmax, brmin, brmax, brmin1, brmax1, export, online, bdslist);

            }
            else if (CmbLanmSelectWebType.Text != "")
            {
                // Match mode reads the LanmLink conditions of the column chosen in
                // CmbLanmSelectWebType, with "10" as the upper bound for PR and both weights. It
                // passes that column's BdSlIsNo as the last argument.
                Web lanmweb = (this.CmbLanmSelectWebType.SelectedItem as Web);
                myNetPage2.RecordCount = EntityManager.GetWebCount(user.UserName, lanmweb.LanmLink.TypeIdList, "1", "2", "0", "0", "", lanmweb.LanmLink.GooglePr.ToString(), "10", lanmweb.LanmLink.AizBr.ToString(), "10", lanmweb.LanmLink.ZzBr.ToString(), "10", lanmweb.LanmLink.ExportLink.ToString(), "0", lanmweb.LanmLink.BdSlIsNo.ToString());
                webList = EntityManager.GetWebListPage(myNetPage2.CurrentPageIndex, myNetPage2.PageSize, user.UserName, lanmweb.LanmLink.TypeIdList, "1", "2", "0", "0", "", lanmweb.LanmLink.GooglePr.ToString(), "10", lanmweb.LanmLink.AizBr.ToString(), "10", lanmweb.LanmLink.ZzBr.ToString(), "10", lanmweb.LanmLink.ExportLink.ToString(), "0", lanmweb.LanmLink.BdSlIsNo.ToString());
            }
            BdUserList(webList);
            this.dgvLanmList.Rows.Clear();
            this.Invoke(new InvokeHelpers.InvokeHandler(() =>
            {
                foreach (var item in webList)
                {
                    int index = dgvLanmList.Rows.Add();
                    dgvLanmList.Rows[index].Cells[0].Value = GetTypeNameById(item.WebTypeId);
                    // Unlike the site grid, the column cell shows the name joined to TrueUrl, and
                    // the tooltip shows the full Url.
                    dgvLanmList.Rows[index].Cells[1].Value = item.Name + "-" + item.TrueUrl;
                    dgvLanmList.Rows[index].Cells[1].ToolTipText = "网址为：" + item.Url;
                    // BdslIsNo 0 is shown as "否" and any other value as "是".
                    dgvLanmList.Rows[index].Cells[2].Value = item.BdslIsNo == 0 ? "否" : "是";
                    dgvLanmList.Rows[index].Cells[3].Value = item.AizBr.ToString();
                    dgvLanmList.Rows[index].Cells[4].Value = item.ZzBr.ToString();
                    dgvLanmList.Rows[index].Cells[5].Value = item.GooglePr.ToString();
                    dgvLanmList.Rows[index].Cells[6].Value = item.BackLink.ToString();
                    dgvLanmList.Rows[index].Cells[7].Value = item.ExportLink.ToString();
                    dgvLanmList.Rows[index].Cells[8].Value = GetUpTime(Convert.ToDateTime(item.UpTime));
                    dgvLanmList.Rows[index].Cells[9].Value = GetUserIsOnlineByWebId(item.UserName);
                    dgvLanmList.Rows[index].Cells[10].Value = "申请交换";
                    dgvLanmList.Rows[index].Tag = item;
                }
            }));
        }

        /// <summary>
        /// Switches the column search to "match my selected column" mode (isnolanmkssp = 1) and
        /// reruns it.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            isnolanmkssp = 1;
            this.bindLanmlist();
        }

        /// <summary>
        /// Paging the column grid reruns bindLanmlist in its last mode.
        /// </summary>
        private void myNetPage2_Bind(object sender, EventArgs e)
        {
            bindLanmlist();
        }


        #region 页面悬浮显示Title
        /// <summary>
        /// Leaving the grid restores the default cursor and turns off toolTip1.
        /// </summary>
        private void dgvLanmList_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            toolTip1.Active = false;
        }
        #endregion

        /// <summary>
        /// Same empty-text guard as ckbcmbWebType_TextChanged, applied to the column tab's type
        /// combo.
        /// </summary>
        private void ckbcmbLanmWebType_TextChanged(object sender, EventArgs e)
        {
            if (this.ckbcmbLanmWebType.Text.Trim() == "")
            {
                this.ckbcmbLanmWebType.Text = "无限制";
            }
        }

        /// <summary>
        /// On switching to the column tab, fills a still-empty type combo with the "no limit" text.
        /// </summary>
        private void tabc1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabc1.SelectedIndex == 1)
            {
                if (this.ckbcmbLanmWebType.Text == "")
                {
                    this.ckbcmbLanmWebType.Text = "无限制";
                }
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {
            BdWebAppZd();
        }

        /// <summary>
        /// Fills the application grid for the current myNetPage3 page. It loads the application
        /// records, then the display info for both sites of every application in one call, and
        /// matches them up row by row.
        /// </summary>
        private void BdWebAppZd()
        {
            int selectWebId = 0;
            // The "全部" entry and an empty selection both mean web id 0. Any other entry's
            // SelectedValue is converted to an int.
            if (CmbZAppSelectWebType.Text != "全部" && CmbZAppSelectWebType.Text != "")
            {
                selectWebId = Convert.ToInt32(CmbZAppSelectWebType.SelectedValue);
            }
            myNetPage3.RecordCount = EntityManager.GetApplicationCount(user.UserName, 0, 0, selectWebId);
            List<WebApplication> wapplist = EntityManager.GetWebApplicationByPage(user.UserName, 0, myNetPage3.CurrentPageIndex, myNetPage3.PageSize, 0, selectWebId);
            string webids = "";
            // Collects both site ids of every application into one comma list. For example,
            // applications (ZWebId 1, BWebId 2) and (3, 4) give "1,2,3,4".
            for (int i = 0; i < wapplist.Count; i++)
            {
                if (i == 0)
                {
                    webids += wapplist[i].ZWebId + "," + wapplist[i].BWebId;
                }
                else
                {
                    webids += "," + wapplist[i].ZWebId + "," + wapplist[i].BWebId;
                }
            }
            // showapplist1 is a field, so this lookup data stays available after the method
            // returns.
            showapplist1 = EntityManager.GetShowWebAppByIds(webids);
            this.dgvWebZAppList.Rows.Clear();
            foreach (var item in wapplist)
            {
                int rowsIndex = dgvWebZAppList.Rows.Add();
                // GetShowapp is called once for the Z site and once for the B site of the same
                // application.
                CyleDor.Model.ShowWebAppInfo showZwebItem = GetShowapp(showapplist1, item.ZWebId);
                CyleDor.Model.ShowWebAppInfo showBwebItem = GetShowapp(showapplist1, item.BWebId);

                dgvWebZAppList.Rows[rowsIndex].Cells[0].Value = showZwebItem.web.Name + "(" + showZwebItem.web.Url + ")";
                dgvWebZAppList.Rows[rowsIndex].Cells[1].Value = showBwebItem.web.Name + "(" + showBwebItem.web.Url + ")";
                dgvWebZAppList.Rows[rowsIndex].Cells[2].Value = item.AppTime;
                // When the Z site is a column (WebUrlType 1) the row says "栏目". Otherwise the
                // label comes from the B site's LinkType: 0 gives home page and any other value
                // gives second-level domain.
                string urlType = "首页";
                if (showZwebItem.web.WebUrlType == 1)
                {
                    urlType = "栏目";
                }
                else
                {
                    if (showBwebItem.web.LinkType == 0)
                    {
                        urlType = "首页";
                    }
                    else
                    {
                        urlType = "二级域名";
                    }
                }
                dgvWebZAppList.Rows[rowsIndex].Cells[3].Value = urlType;
                // The success total and online status both come from the B site. UserIsOnline "0"
                // shows as "离线" and any other value as "在线".
                dgvWebZAppList.Rows[rowsIndex].Cells[4].Value = showBwebItem.SucessSum;
                dgvWebZAppList.Rows[rowsIndex].Cells[5].Value = showBwebItem.UserIsOnline == "0" ? "离线" : "在线";
                dgvWebZAppList.Rows[rowsIndex].Cells[6].Value = "撤销申请";
                // The row keeps its WebApplication record in Tag, next to the "撤销申请" (withdraw)
                // action cell.
                dgvWebZAppList.Rows[rowsIndex].Tag = item;
            }
        }


        /// <summary>
        /// Finds the display record whose web has the given Id. When none matches it returns a new
        /// ShowWebAppInfo instead of null.
        /// </summary>
        public CyleDor.Model.ShowWebAppInfo GetShowapp(List<CyleDor.Model.ShowWebAppInfo> showapplist, int webid)
        {
            foreach (var item in showapplist)
            {
                if (item.web.Id == webid)
                {
                    return item;
                }
            }
            return new CyleDor.Model.ShowWebAppInfo();
        }

        private void button6_Click(object sender, EventArgs e)
        {
            BdWebAppBd();
        }



    }
}
