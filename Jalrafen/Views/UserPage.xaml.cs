/*
 * Lists, audits, deletes and reassigns user accounts loaded through a RIA domain context, filtered
 * by a three-level department tree. The constructor starts two asynchronous loads: users into
 * context1 and departments into context. qry1_Completed builds the tree, and qry_Completed shows
 * the first page for non-"admin" users. Picking a tree node sets fullbm, which the query, paging
 * and delete handlers use to filter UserAccount.Code with Contains. Each query or paging click
 * replaces context1 with a fresh DomainService1 and reloads it, and the grid is rebound once that
 * load completes, using currpageindex and pagesize as the Skip/Take window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Silverlight.Web;
using Jalrafen;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Data;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using System.Windows.Browser;

namespace Silverlight.Views
{
    public partial class UserPage : Page
    {
        /// <summary>
        /// Holds the department entities that qry1_Completed reads; user data lives in context1
        /// instead.
        /// </summary>
        DomainService1 context = new DomainService1();

        /// <summary>
        /// Replaced on every query, paging click and refresh, so counts, page queries and
        /// SubmitChanges always act on whichever instance was assigned last.
        /// </summary>
        DomainService1 context1 = new DomainService1();
        public PagedCollectionView itemListView;
        private SecurityHelper g_QM = new SecurityHelper();
        /// <summary>
        /// Assigned only in shyh_PropertyChanged, where it is shared by the grid and the pager so
        /// both see the same view.
        /// </summary>
        public PagedCollectionView pageview;
        /// <summary>
        /// Department path built from tree headers joined by "-", for example "A-B-C". It stays
        /// empty until a node is picked or qry_Completed copies GlobalState.ssbm into it, and
        /// qryshyh_Completed refuses to query while it is empty.
        /// </summary>
        string fullbm = "";
        /// <summary>
        /// Rows per page. With the zero-based currpageindex the window is Skip(6 * index).Take(6),
        /// so index 2 shows rows 13 to 18 of the ordered result.
        /// </summary>
        int pagesize = 6;
        int currpageindex = 0;
        public IEnumerable<UserAccount> CurrentPage = null;
        EntityQuery<UserAccount> cxshyhall = null;
        LoadOperation<UserAccount> shyhshuju = null;
        /// <summary>
        /// Keeps the reassignment child window opened by Btn_datagriddf_Click, which receives this
        /// page in its constructor.
        /// </summary>
        ChildWindow_dfyh cwdfyh;

        public UserPage()
        {
            InitializeComponent();
            // None of these checks returns, so even when Content is replaced the rest of the
            // constructor still runs and both loads still start.
            if (GlobalState.IsLogin == false)//没登录
            {
                Content = new Default();
            }
            if (GlobalState.yhqx == "sysadmin")//无管理权限
            {
                Content = new Default();
            }
            // Non-admin users get a status message here because qry_Completed will load their own
            // department's page without a tree selection.
            if (GlobalState.yhm != "admin")
            {
                tbk_zcyhsx.Text = "正在查询...";
            }
            // Load is asynchronous; context1.wn_yhs holds the users only by the time qry_Completed
            // runs.
            LoadOperation<UserAccount> qry = context1.Load(context1.GetWn_yhQuery());
            qry.Completed += new EventHandler(qry_Completed);
            if (GlobalState.yhm == "admin")
            {
                tbk_shts.Text = "当前用户【" + GlobalState.yhm + "】可进行审核用户操作。";
            }
            else
            {
                tbk_shts.Text = "当前用户【" + GlobalState.yhm + "】的权限是【" + GlobalState.ssbm + "】，可查看用户审核情况，以及进行相关操作。";
            }
            // Departments load into the separate context; qry1_Completed turns them into the tree.
            LoadOperation<Contact> qry1 = context.Load(context.GetWn_bmQuery());
            qry1.Completed += new EventHandler(qry1_Completed);
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
        //树状目录
        private void zc_ssbm_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            fullbm = "";
            string strbm = "";
            string strfbm = "";
            string strffbm = "";
            // The cast relies on qry1_Completed having filled the tree only with TreeViewItem
            // objects.
            TreeViewItem tviO = ((TreeViewItem)zc_ssbm.SelectedItem);
            strbm = tviO.Header.ToString();
            if (tviO.Parent is TreeViewItem)
            {
                strfbm = ((TreeViewItem)tviO.Parent).Header.ToString();
            }
            else
            {
                strfbm = string.Empty;
            }
            if (tviO.Parent is TreeViewItem)
            {
                if (((TreeViewItem)tviO.Parent).Parent is TreeViewItem)
                {
                    strffbm = ((TreeViewItem)((TreeViewItem)tviO.Parent).Parent).Header.ToString();
                }
                else
                {
                    strffbm = string.Empty;
                }
            }
            // A root node yields its own header, a second-level node "parent-node", and a
            // third-level node "grandparent-parent-node", for example "A-B-C" for node C under B
            // under A.
            if (strbm != string.Empty && strfbm == string.Empty)
            {
                fullbm = strbm;
            }
            if (strbm != string.Empty && strfbm != string.Empty && strffbm == string.Empty)
            {
                fullbm = strfbm + "-" + strbm;
            }
            if (strbm != string.Empty && strfbm != string.Empty && strffbm != string.Empty)
            {
                fullbm = strffbm + "-" + strfbm + "-" + strbm;
            }
            // The same path is also kept in the tree's Tag and shown to the user.
            zc_ssbm.Tag = fullbm;
            tbk_xzbm.Text = "当前系统部门为：" + fullbm;
        }
        //按所选部门查询用户数据
        void context1datashuju()
        {
            // Discards the old context and loads all users into a new one; the rows for the page
            // are picked only afterwards in qryshyh_Completed, from the fullbm and currpageindex
            // values current at that moment.
            try
            {
                context1 = new DomainService1();
                LoadOperation<UserAccount> shyh = context1.Load(context1.GetWn_yhQuery());
                shyh.Completed += new EventHandler(qryshyh_Completed);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Counts non-admin users whose Code contains fullbm and rounds up to whole pages. With 13
        /// users and pagesize 6, 13 / 6 = 2 and 13 % 6 = 1 adds one more, giving 3. No matches give
        /// 0, and any exception also returns 0.
        /// </summary>
        private int sytotalpagenum()//统计用户数据总页数
        {
            try
            {
                int recount = 0;

                recount = context1.wn_yhs.Where(p => p.UserName != "admin" && p.Code.Contains(fullbm)).Count();


                int page2 = recount / pagesize;
                int page1 = (recount % pagesize) > 0 ? 1 : 0;
                recount = page2 + page1;
                return recount;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Uses the same round-up as sytotalpagenum, but counts enabled non-admin users in every
        /// department.
        /// </summary>
        private int yitotalpagenum()//统计已通过审核数据总页数
        {
            try
            {
                int recount = context1.wn_yhs.Where(p => p.UserName != "admin" && p.IsEnabled == true).Count();
                int page2 = recount / pagesize;
                int page1 = (recount % pagesize) > 0 ? 1 : 0;
                recount = page2 + page1;
                return recount;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Counts non-admin users whose IsEnabled is false or null, with no department filter,
        /// rounded up to pages.
        /// </summary>
        private int weitotalpagenum()//统计未通过审核数据总页数
        {
            try
            {
                int recount = context1.wn_yhs.Where(p => p.UserName != "admin" && (p.IsEnabled == false || p.IsEnabled == null)).Count();
                int page2 = recount / pagesize;
                int page1 = (recount % pagesize) > 0 ? 1 : 0;
                recount = page2 + page1;
                return recount;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Binds the first pagesize non-admin users, with no department filter or ordering, through
        /// a PagedCollectionView, and then shows border_shyh.
        /// </summary>
        private void shyh_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CurrentPage = context1.wn_yhs.Where(p => p.UserName != "admin").Take(pagesize);

            pageview = new PagedCollectionView(CurrentPage);
            datagrid_shyh.ItemsSource = pageview;
            datapager_yhsh.Source = pageview;

            tbk_shts.Visibility = System.Windows.Visibility.Visible;
            tbk_shts.Text = "当前用户【" + GlobalState.yhm + "】的权限是【" + GlobalState.yhqx + "】，可进行审核用户操作。";
            border_shyh.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Runs after each context1datashuju load. The grid takes a lazily evaluated query over
        /// context1.wn_yhs, and ordering by the nullable IsEnabled puts null first, then false,
        /// then true.
        /// </summary>
        void qryshyh_Completed(object sender, EventArgs e)
        {
            try
            {
                if (fullbm == string.Empty)
                {
                    MessageBox.Show("请先选择要查询的部门！", "提示", MessageBoxButton.OK);
                    return;
                }
                IEnumerable<UserAccount> cxshyh1 = (from p in context1.wn_yhs//部门符合的数据
                                                    where p.UserName != "admin" && p.Code.Contains(fullbm)
                                                    select p).OrderBy(p => p.IsEnabled).Skip(pagesize * currpageindex).Take(pagesize);
                tbk_zcyhsx.Text = "已查询到数据";
                datagrid_shyh.ItemsSource = cxshyh1;
                datagrid_shyh.SelectedIndex = 0;
                btn_wy.IsEnabled = true;
                btn_sy.IsEnabled = true;
                btn_syy.IsEnabled = true;
                btn_xyy.IsEnabled = true;
                // All four buttons are enabled first, then narrowed. Page 0 disables first and
                // previous, and the last page disables next and last, so with one page all four
                // end up disabled. With no matches, sytotalpagenum is 0, so the last-page test
                // compares against -1.
                if (currpageindex == 0)//首页无上一页
                {
                    btn_sy.IsEnabled = false;//操作【首页】、【上一页】按钮不可用
                    btn_syy.IsEnabled = false;
                }
                if (currpageindex == (sytotalpagenum() - 1))//尾页无下一页
                {
                    btn_xyy.IsEnabled = false;
                    btn_wy.IsEnabled = false;//操作【尾页】、【下一页】按钮不可用
                }
                // Waits 500 ms before clearing the status text.
                System.Threading.Thread.Sleep(500);
                tbk_zcyhsx.Text = "";
            }
            catch
            {
            }
        }
        /// <summary>
        /// Starts a reload and sets the status text at once; the grid itself changes only when
        /// qryshyh_Completed runs later.
        /// </summary>
        private void qryshyh_Completed1(object sender, EventArgs e)
        {
            context1datashuju();
            tbk_zcyhsx.Text = "用户审核列表的最新数据已更新.";
        }
        private void btn_cx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                tbk_zcyhsx.Text = "正在查询...";
                context1datashuju();
            }
            catch
            {
            }
        }
        //查询首页数据
        private void btn_sy_Click(object sender, RoutedEventArgs e)
        {
            currpageindex = 0;
            context1datashuju();
        }
        //查询上一页数据
        private void btn_syy_Click(object sender, RoutedEventArgs e)
        {
            // Page 0 disables this button, which keeps the index from going below zero.
            currpageindex -= 1;
            context1datashuju();
        }
        //查询下一页数据
        private void btn_xyy_Click(object sender, RoutedEventArgs e)
        {
            // The next button is disabled on the last page, which bounds the index from above.
            currpageindex += 1;
            context1datashuju();
        }
        //查询尾页数据
        private void btn_wy_Click(object sender, RoutedEventArgs e)
        {
            // The last index is the page count minus one, so 3 pages gives index 2. It is counted
            // on the current context1 before the reload replaces it.
            currpageindex = sytotalpagenum() - 1;
            context1datashuju();
        }
        //审核操作
        private void CBx_sh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Acts on the grid's selected row. A null selection, Code or ssbm throws here or
                // in the checks and ends up in the catch below.
                UserAccount sel_datagrid = (UserAccount)datagrid_shyh.SelectedItem;
                CheckBox sel_cbx = (CheckBox)sender;
                // Refuses when the target has the same role as the current user but a Code that
                // does not contain the user's trimmed ssbm, when role and Code both match exactly,
                // or when the target is "sysadmin" outside the user's department and the user is
                // not "admin".
                if (GlobalState.yhqx == sel_datagrid.Role && sel_datagrid.Code.Trim().Contains(GlobalState.ssbm.Trim()) == false)//权限一样，部门不一样
                {
                    MessageBox.Show("抱歉，您没有权限进行此操作！", "提示", MessageBoxButton.OK);
                    return;
                }
                if (GlobalState.yhqx == sel_datagrid.Role && GlobalState.ssbm == sel_datagrid.Code)
                {
                    MessageBox.Show("抱歉，您没有权限进行此操作！", "提示", MessageBoxButton.OK);
                    return;
                }
                if (sel_datagrid.Role == "sysadmin" && sel_datagrid.Code.Contains(GlobalState.ssbm) == false && GlobalState.yhm != "admin")//添加对系统管理后台的审核权限
                {
                    MessageBox.Show("抱歉，您没有权限进行此操作！", "提示", MessageBoxButton.OK);
                    return;
                }
                sel_cbx = (CheckBox)sender;
                // Checked sets IsEnabled true and unchecked sets it false; both record the audit
                // time and the auditing user.
                if (sel_cbx.IsChecked == true)//审核操作 
                {
                    sel_datagrid.IsEnabled = true;
                    sel_datagrid.AuditTime = DateTime.Now;
                    sel_datagrid.AuditUser = GlobalState.yhm + "[" + GlobalState.zsxm;
                }
                else//未通过审核操作
                {
                    sel_datagrid.IsEnabled = false;
                    sel_datagrid.AuditTime = DateTime.Now;
                    sel_datagrid.AuditUser = GlobalState.yhm + "[" + GlobalState.zsxm;
                }
                // SubmitChanges starts an asynchronous submit, so the checkbox below is set from
                // the local entity value, not from the server's result.
                context1.SubmitChanges();

                if (sel_datagrid.IsEnabled == true)//提交后重新设置按钮
                {
                    sel_cbx.IsChecked = true;
                }
                else
                {
                    sel_cbx.IsChecked = false;
                }
            }
            catch
            {
                MessageBox.Show("审核操作失败，请尝试重新操作！", "提示", MessageBoxButton.OK);
                return;
            }
        }
        private void Btn_datagridxg_Click(object sender, RoutedEventArgs e)
        {
        }
        //删除操作
        private void Btn_datagridsc_Click(object sender, RoutedEventArgs e)
        {
            // Applies the same three permission rules as CBx_sh_Click before asking for
            // confirmation.
            try
            {
                UserAccount sel_del = (UserAccount)datagrid_shyh.SelectedItem;
                Button sel_btn = (Button)sender;
                if (GlobalState.yhqx == sel_del.Role && sel_del.Code.Trim().Contains(GlobalState.ssbm.Trim()) == false)
                {
                    MessageBox.Show("抱歉，您没有权限进行此操作！", "提示", MessageBoxButton.OK);
                    return;
                }
                if (GlobalState.yhqx == sel_del.Role && GlobalState.ssbm == sel_del.Code)
                {
                    MessageBox.Show("抱歉，您没有权限进行此操作！", "提示", MessageBoxButton.OK);
                    return;
                }
                if (sel_del.Role == "sysadmin" && sel_del.Code.Contains(GlobalState.ssbm) == false && GlobalState.yhm != "admin")//添加对系统管理后台的审核权限
                {
                    MessageBox.Show("抱歉，您没有权限进行此操作！", "提示", MessageBoxButton.OK);
                    return;
                }
                MessageBoxResult result = MessageBox.Show("您确认要删除该用户吗？", "提示", MessageBoxButton.OKCancel);
                if (result == MessageBoxResult.OK)
                {
                    context1.wn_yhs.Remove(sel_del);
                    context1.SubmitChanges();
                    MessageBox.Show("用户已删除。", "提示", MessageBoxButton.OK);
                    try
                    {
                        // Returns to the first page and rebinds from the local context1, with the
                        // same fullbm filter, without loading from the server again.
                        currpageindex = 0;
                        CurrentPage = (from p in context1.wn_yhs
                                       where p.UserName != "admin" && p.Code.Contains(fullbm)
                                       select p).OrderBy(p => p.IsEnabled).Skip(pagesize * currpageindex).Take(pagesize);
                        datagrid_shyh.ItemsSource = CurrentPage;
                        datagrid_shyh.SelectedIndex = 0;
                        btn_wy.IsEnabled = true;
                        btn_sy.IsEnabled = true;
                        btn_syy.IsEnabled = true;
                        btn_xyy.IsEnabled = true;
                        if (currpageindex == 0)//首页无上一页
                        {
                            btn_sy.IsEnabled = false;//操作【首页】、【上一页】按钮不可用
                            btn_syy.IsEnabled = false;
                        }
                        if (currpageindex == (sytotalpagenum() - 1))//尾页无下一页
                        {
                            btn_xyy.IsEnabled = false;
                            btn_wy.IsEnabled = false;//操作【尾页】、【下一页】按钮不可用
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        //打开调岗窗口
        private void Btn_datagriddf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Passes the selected user's email, UserName and RealName to the child window
                // through GlobalState fields; any exception, including a null selection, is shown
                // as its message.
                UserAccount sel_df = (UserAccount)datagrid_shyh.SelectedItem;
                GlobalState.dfyhemail = sel_df.email;
                GlobalState.dfyhm = sel_df.UserName;
                GlobalState.dfzsxm = sel_df.RealName;
                cwdfyh = new ChildWindow_dfyh(this);
                cwdfyh.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            
        }

        /// <summary>
        /// Completion of btn_sx_Click's reload. The grid is rebound only when a department is
        /// already chosen, which avoids the empty-fullbm prompt in qryshyh_Completed.
        /// </summary>
        private void qryshuaxin_Completed(object sender, EventArgs e)
        {
            if (fullbm != string.Empty)//表格改绑新上下文的数据
            {
                qryshyh_Completed(sender, e);
            }
            tbk_zcyhsx.Text = "已查询到统计月份数据";
            System.Threading.Thread.Sleep(500);
            tbk_zcyhsx.Text = "";
        }

        //非admin用户加载时显示本部门及其子部门的用户数据
        private void qry_Completed(object sender, EventArgs e)
        {
            try
            {
                // Only non-admin users get an initial page: fullbm becomes their own ssbm, so
                // Contains matches every Code that holds it. Admin users see an empty grid until
                // they pick a node.
                if (GlobalState.yhm != "admin")
                {
                    fullbm = GlobalState.ssbm;
                    IEnumerable<UserAccount> cxshyh1 = (from p in context1.wn_yhs//部门符合的数据
                                                        where p.UserName != "admin" && p.Code.Contains(fullbm)
                                                        select p).OrderBy(p => p.IsEnabled).Skip(pagesize * currpageindex).Take(pagesize);
                    tbk_zcyhsx.Text = "已查询到数据";
                    datagrid_shyh.ItemsSource = cxshyh1;
                    datagrid_shyh.SelectedIndex = 0;
                    btn_wy.IsEnabled = true;
                    btn_sy.IsEnabled = true;
                    btn_syy.IsEnabled = true;
                    btn_xyy.IsEnabled = true;
                    if (currpageindex == 0)//首页无上一页
                    {
                        btn_sy.IsEnabled = false;//操作【首页】、【上一页】按钮不可用
                        btn_syy.IsEnabled = false;
                    }
                    if (currpageindex == (sytotalpagenum() - 1))//尾页无下一页
                    {
                        btn_xyy.IsEnabled = false;
                        btn_wy.IsEnabled = false;//操作【尾页】、【下一页】按钮不可用
                    }
                    System.Threading.Thread.Sleep(500);
                    tbk_zcyhsx.Text = "";

                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds the tree in three levels: distinct Owner values as roots, distinct non-null Title
        /// values under each Owner, and distinct non-null Code values under each Owner and Title
        /// pair. zc_ssbm_SelectedItemChanged joins these headers into fullbm.
        /// </summary>
        private void qry1_Completed(object sender, EventArgs e)
        {
            try
            {
                // The tree is cleared first so that running this again does not add duplicate
                // nodes.
                zc_ssbm.Items.Clear();
                var qryfm = from p in context.wn_bms
                            select p.Owner;
                var qryfmr = qryfm.Distinct();
                //创建父项
                foreach (var qryfmms in qryfmr)
                {
                    TreeViewItem mfm = new TreeViewItem();
                    mfm.Header = qryfmms;
                    zc_ssbm.Items.Add(mfm);
                    //创建子项
                    var qryzfm = from p in context.wn_bms
                                 where p.Owner == qryfmms && p.Title != null
                                 select p.Title;
                    var qryzfmr = qryzfm.Distinct();
                    foreach (var qryzfmms in qryzfmr)
                    {
                        TreeViewItem mzfm = new TreeViewItem();
                        mzfm.Header = qryzfmms;
                        mfm.Items.Add(mzfm);
                        //创建子项的子项
                        var qryzzfm = from p in context.wn_bms
                                      where p.Owner == qryfmms && p.Title == qryzfmms && p.Code != null
                                      select p.Code;
                        var qryzzfmr = qryzzfm.Distinct();
                        foreach (var qryzzfmms in qryzzfmr)
                        {
                            TreeViewItem mzzfm = new TreeViewItem();
                            mzzfm.Header = qryzzfmms;
                            mzfm.Items.Add(mzzfm);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        //刷新界面
        private void btn_sx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses a fresh context like context1datashuju, but finishes in
                // qryshuaxin_Completed instead of qryshyh_Completed.
                tbk_zcyhsx.Text = "正在查询...";
                context1 = new DomainService1();
                LoadOperation<UserAccount> shyh = context1.Load(context1.GetWn_yhQuery());//刷新界面
                shyh.Completed += new EventHandler(qryshuaxin_Completed);
            }
            catch
            {
            }
        }
    }
}
