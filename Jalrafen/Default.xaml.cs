using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Silverlight.Views;
using Jalrafen.ServiceReference_wcfhs;
using System.ComponentModel.DataAnnotations;
using System.Windows.Data;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Silverlight.Web;
using System.Collections.ObjectModel;
using System.Windows.Browser;
using System.Windows.Media.Effects;
using System.Windows.Controls.Navigation;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Threading;


namespace Jalrafen
{
    public partial class Default : UserControl
    {
        /// <summary>
        /// Child window opened by rt_sc_MouseLeftButtonDown when nobody is logged in. The field
        /// keeps the instance that wjsc_Closed reacts to; that handler opens ResourceSharePage only
        /// if GlobalState.IsLogin is true once the window closes.
        /// </summary>
        LoginWindow2 wjsc;
        /// <summary>
        /// Child window shared by btn_gg_Click and lb_gg_SelectionChanged. Each call creates a new
        /// instance and attaches xtgg_Closed, which opens NoticePage2 only after a successful
        /// login.
        /// </summary>
        LoginWindow xtgg;
        /// <summary>
        /// Child window opened by datagrid_xszy_MouseLeftButtonUp. Its Closed handler jyzy_Closed
        /// picks the next page from the role string in the same way as the grid click itself.
        /// </summary>
        LoginDialog jyzy;
        /// <summary>
        /// The single domain context behind every load on this page. Loaded entities stay in its
        /// entity sets (wn_jfszs, wn_gyfls, wn_yhs, wn_gyzyfbs), so a callback's in-memory query
        /// also sees entities brought in by earlier loads of the same set.
        /// </summary>
        private DomainService1 context = new DomainService1();
        /// <summary>
        /// Bound to noticeList by LO_Completed. Each item carries a shortened title for display,
        /// the full title, the content and a long-date string.
        /// </summary>
        public ObservableCollection<NoticeItem> Notices = new ObservableCollection<NoticeItem>();

        /// <summary>
        /// Notice query built in gzqks. Sorting and Take are composed onto it before loading, so
        /// the server receives and applies the limit.
        /// </summary>
        private EntityQuery<Notice> wn_xtggQuery = null;
        /// <summary>
        /// Load operation for the notice query. LO_Completed reads LO.Entities from this field, so
        /// the field has to be assigned before that handler can run.
        /// </summary>
        private LoadOperation<Notice> LO;
        /// <summary>
        /// Rows for statList. Filled step by step by the chained callbacks in wztj_bs.
        /// </summary>
        private ObservableCollection<StatisticItem> wz_data = new ObservableCollection<StatisticItem>();
        /// <summary>
        /// Rows for deptSecondList: one department total followed by up to 16 sub-department
        /// totals, built in zxfw.
        /// </summary>
        private ObservableCollection<ScoreItem> data_zxph = new ObservableCollection<ScoreItem>();
        /// <summary>
        /// Holds the last resource sequence built by hqsj or hqsj_sjzh. hqbt resets it to null.
        /// </summary>
        private IEnumerable<ResourceFile> e_wn_gyzyfb = null;
        /// <summary>
        /// ID of the category found by hqbt. It stays 0 until hqbt finds a match, and every
        /// resource query filters CategoryId on it.
        /// </summary>
        private int tq_flid = 0;
        /// <summary>
        /// Rows for uploadCompanyList: one header row and up to eight user rows, built by
        /// yhgx_byzl.
        /// </summary>
        private ObservableCollection<RankingItem> yhzl = new ObservableCollection<RankingItem>();
        /// <summary>
        /// fl_tjs counts how many category labels are visible and becomes the grid's column count.
        /// tq_zzcx keeps the processed category name that datalist_lx splits into column headers.
        /// </summary>
        private int fl_tjs = 0; private string tq_zzcx = "";
        /// <summary>
        /// Rows for datagrid_xszy. hqsj and hqsj_sjzh clear it before each fill, and datalist_lx
        /// adds to it.
        /// </summary>
        public ObservableCollection<ResourceItem> data_zysh = new ObservableCollection<ResourceItem>();
        /// <summary>
        /// Holds at most one CategoryItem, whose bb1 to bb5 values become the headers of grid
        /// columns 0 to 4.
        /// </summary>
        public ObservableCollection<CategoryItem> data_bt = new ObservableCollection<CategoryItem>();

        /// <summary>
        /// Creates the page. InitializeComponent has to run first, because both following calls
        /// touch named controls.
        /// </summary>
        public Default()
        {
            InitializeComponent();
            // Load_hqjqm locks the page until the service value is known. gzqks then only starts
            // loads, and their results arrive later through callbacks.
            Load_hqjqm();
            gzqks();
        }

        /// <summary>
        /// Sets up a Service1Client and decides whether the page must wait for it. If
        /// GlobalState.hqjqm is already filled, because an earlier Default instance received it,
        /// the controls are unlocked at once and no call is made.
        /// </summary>
        private void Load_hqjqm()
        {
            // Starts locked: the notice list and resource grid are disabled, and both clickable
            // rectangles are hidden with zero opacity until a value for GlobalState.hqjqm exists.
            noticeList.IsEnabled = false;
            loginRect.Opacity = 0; uploadRect.Opacity = 0;
            datagrid_xszy.IsEnabled = false;

            // Both size limits are raised to Int32.MaxValue so large replies are not rejected for
            // their size by the transport.
            HttpTransportBindingElement ttbinding = new HttpTransportBindingElement();
            ttbinding.MaxReceivedMessageSize = Int32.MaxValue;
            ttbinding.MaxBufferSize = Int32.MaxValue;
            var binaryEncodingBindingElement = new BinaryMessageEncodingBindingElement();
            // Binary message encoding comes before the HTTP transport element. A CustomBinding
            // needs its transport as the last element.
            CustomBinding binding_t = new CustomBinding(binaryEncodingBindingElement, ttbinding);
            binding_t.Name = "hqjqmHttpBinding1";
            // The endpoint is resolved relative to the address the application package was loaded
            // from, so the service is looked up next to it on the same host.
            Service1Client client = new Service1Client(binding_t, new System.ServiceModel.EndpointAddress(new Uri(Application.Current.Host.Source, "Service1.svc")));

            // Only the exact empty string starts the call. Any other value, null included, takes
            // the else branch.
            if (GlobalState.hqjqm == string.Empty)
            {
                // The handler is attached before the asynchronous call starts, so its completion
                // is always observed.
                client.hqjqmCompleted += new EventHandler<hqjqmCompletedEventArgs>(client_hqjqmCompleted);
                client.GetMachineNameAsync();
            }
            else
            {
                noticeList.IsEnabled = true;
                loginRect.Opacity = 1; uploadRect.Opacity = 1;
                datagrid_xszy.IsEnabled = true;
            }
            // Pauses the calling thread for 1000 ms. The service reply still arrives only through
            // the completion handler, not as a result of this wait.
            Thread.Sleep(1000);
        }

        /// <summary>
        /// Stores the service result globally and unlocks the page. Reading e.Result rethrows the
        /// call's error if the call failed, and in that case the controls stay locked.
        /// </summary>
        void client_hqjqmCompleted(object sender, hqjqmCompletedEventArgs e)
        {
            // Keeping the result in GlobalState lets any later Default instance skip the service
            // call in Load_hqjqm.
            GlobalState.hqjqm = e.Result;
            noticeList.IsEnabled = true;
            loginRect.Opacity = 1; uploadRect.Opacity = 1;
            datagrid_xszy.IsEnabled = true;
        }

        /// <summary>
        /// Starts all initial loads; each is handled later in its callback. The order in which
        /// results arrive is not fixed by this method.
        /// </summary>
        void gzqks()
        {
            Notices.Clear();
            wn_xtggQuery = context.GetWn_xtggQuery();
            // Newest first by StartTime, limited to 16 notices.
            wn_xtggQuery = wn_xtggQuery.OrderByDescending(m => m.StartTime).Take(16);
            LO = context.Load<Notice>(wn_xtggQuery);
            LO.Completed += LO_Completed;
            // The first ScoreRange sets the two global divisors through tjcs_Completed. zxfw and
            // wztj_bs load the same set again and set the divisors themselves before using them.
            context.Load<ScoreRange>(context.GetWn_jfszQuery()).Completed += new EventHandler(tjcs_Completed);
            Thread.Sleep(1000);
            // The category load ends in hqbt, which builds the filter controls and starts the
            // first fill of the resource grid.
            context.Load<ResourceCategory>(context.GetWn_gyflQuery()).Completed += new EventHandler(hqbt_Completed);

            // These two loads have no handler. They only fill wn_yhs and wn_gyzyfbs in the context
            // for the in-memory queries in other callbacks.
            context.Load<UserAccount>(context.GetWn_yhQuery());
            context.Load<ResourceFile>(context.GetWn_gyzyfbQuery());

            // A separate FzztClass instance is created for each of the five category text boxes.
            new FzztClass().creatMenu(categoryTextBox1);
            new FzztClass().creatMenu(categoryTextBox2);
            new FzztClass().creatMenu(categoryTextBox3);
            new FzztClass().creatMenu(categoryTextBox4);
            new FzztClass().creatMenu(categoryTextBox5);

            // Statistics, department ranking and user ranking each start their own chains of
            // loads.
            wztj_bs();

            // "01" is the same key btn_zxfw_Click passes, and "02" the same mode btn_xzgs_Click
            // passes, so the page opens in that state.
            zxfw("01");
            yhgx_byzl("02");
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Turns each loaded notice into a NoticeItem for noticeList. StartTime must have a value,
        /// because .Value throws on null and the loop is outside the try.
        /// </summary>
        private void LO_Completed(object sender, EventArgs e)
        {
            foreach (Notice notice in LO.Entities)
            {
                string ggbt = "";
                // Titles are trimmed before measuring. For example, a 25-character title shows its
                // first 18 characters plus "...", while bt keeps the full untrimmed title.
                if (notice.Title.Trim().Length > 18)
                {
                    ggbt = notice.Title.Trim().Substring(0, 18) + "...";
                }
                else
                {
                    ggbt = notice.Title.Trim();
                }

                Notices.Add(new NoticeItem() { ggbt = ggbt, bt = notice.Title, nr = notice.Content, ggsj = notice.StartTime.Value.ToLongDateString() });
            }

            // Binding happens after all items are added. Setting SelectedIndex to -1 leaves no
            // notice selected, so the user's first pick raises a selection change.
            try
            {
                noticeList.ItemsSource = Notices;
                noticeList.SelectedIndex = -1;
            }
            catch { }
        }

        /// <summary>
        /// Copies the first ScoreRange's bounds into the global divisors. With no ScoreRange
        /// loaded, First() throws, and with a null bound .Value throws; both are caught and the
        /// globals keep their previous values.
        /// </summary>
        private void tjcs_Completed(object sender, EventArgs e)
        {
            try
            {
                var data = from m in context.wn_jfszs select m;
                // LowerBound divides CityCode and UpperBound divides Points in every score sum on
                // this page, so these values must not be 0 when those sums run.
                GlobalState.hqscfs = data.First().LowerBound.Value;
                GlobalState.hqxzsf = data.First().UpperBound.Value;
            }
            catch { }
        }

        /// <summary>
        /// Builds the top-eight user list after a fresh user load. Mode "02" ranks by Points and
        /// mode "06" ranks by CityCode. Any other mode only clears the list and rebinds it empty.
        /// </summary>
        private void yhgx_byzl(string rankingMode)
        {
            
            // The try covers only starting the load and attaching the lambda. The lambda runs
            // later, outside this catch.
            try
            {
                yhzl.Clear();
                // Each call attaches a handler to its own new load. When several calls are
                // pending, each callback clears and rebuilds yhzl, and the last one to finish
                // decides the result.
                context.Load<UserAccount>(context.GetWn_yhQuery()).Completed += (SS10, EE10) =>
                {
                    // Cleared again inside the callback because other calls may have changed the
                    // list while this load was pending.
                    yhzl.Clear();
                    if (rankingMode == "02")
                    {
                        var data1 = from m in context.wn_yhs orderby m.Points descending select m;
                        var iezx = data1.Take(8);
                        // Header row: the label padded to 20 characters, followed by the column
                        // title.
                        yhzl.Add(new RankingItem() { tjsw = "用户贡　　献　　榜".PadRight(20, ' ') + "下载数" });
                        foreach (UserAccount fileInfo in iezx)
                        {
                            string c = "";
                            // Padding depends on the name's length: names of 2, 3, 4 and 5
                            // characters are padded to 26, 24, 22 and 20 characters. For example,
                            // a 3-character name gets 21 spaces before its Points. Any other
                            // length leaves c empty and adds a blank row.
                            switch (fileInfo.RealName.Length)
                            {
                                case 2: c = fileInfo.RealName.PadRight(26, ' ') + fileInfo.Points.ToString(); break;
                                case 3: c = fileInfo.RealName.PadRight(24, ' ') + fileInfo.Points.ToString(); break;
                                case 4: c = fileInfo.RealName.PadRight(22, ' ') + fileInfo.Points.ToString(); break;
                                case 5: c = fileInfo.RealName.PadRight(20, ' ') + fileInfo.Points.ToString(); break;
                            }

                            yhzl.Add(new RankingItem() { tjsw = c });
                        }
                    }

                    // Same layout as mode "02", but the ranking and the number shown come from
                    // CityCode.
                    if (rankingMode == "06")
                    {
                        var data1 = from m in context.wn_yhs orderby m.CityCode descending select m;
                        var iezx = data1.Take(8);
                        yhzl.Add(new RankingItem() { tjsw = "用户贡　　献　　榜".PadRight(20, ' ') + "上　传　数" });
                        foreach (UserAccount fileInfo in iezx)
                        {
                            string c = "";
                            switch (fileInfo.RealName.Length)
                            {
                                case 2: c = fileInfo.RealName.PadRight(26, ' ') + fileInfo.CityCode.ToString(); break;
                                case 3: c = fileInfo.RealName.PadRight(24, ' ') + fileInfo.CityCode.ToString(); break;
                                case 4: c = fileInfo.RealName.PadRight(22, ' ') + fileInfo.CityCode.ToString(); break;
                                case 5: c = fileInfo.RealName.PadRight(20, ' ') + fileInfo.CityCode.ToString(); break;
                            }

                            yhzl.Add(new RankingItem() { tjsw = c });
                        }
                    }

                    // Rebinds the same collection so the list shows the rebuilt rows.
                    uploadCompanyList.ItemsSource = yhzl;
                };
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the department ranking for codes that contain categoryKey. The chain is: load
        /// ScoreRange, set the divisors, load users, then compute the totals.
        /// </summary>
        private void zxfw(string categoryKey)
        {
            data_zxph.Clear();
            try
            {
                // The divisors are refreshed here instead of relying on tjcs_Completed, because
                // that handler's timing relative to this chain is not fixed.
                context.Load<ScoreRange>(context.GetWn_jfszQuery()).Completed += (SS11, EE11) =>
                {
                    GlobalState.hqscfs = context.wn_jfszs.First().LowerBound.Value;
                    GlobalState.hqxzsf = context.wn_jfszs.First().UpperBound.Value;

                    context.Load<UserAccount>(context.GetWn_yhQuery()).Completed += (SS10, EE10) =>
                    {
                        data_zxph.Clear();
                        // Users are sorted by LoginCount + Points + CityCode, and the sum is null
                        // if any part is null, which puts that user last. They are then split into
                        // two groups by whether Code contains categoryKey; only the true group is
                        // used.
                        var data = from m in context.wn_yhs
                                   orderby m.LoginCount + m.Points + m.CityCode descending
                                   group m by m.Code.Contains(categoryKey);

                        // Counts sub-department groups across the whole loop. It is incremented
                        // before the check, so the break at 17 leaves at most 16 sub-department
                        // rows.
                        int iCount = 0;
                        foreach (var g in data)
                        {
                            if (g.Key == true)
                            {
                                // Department total: each user adds LoginCount + CityCode / hqscfs
                                // + Points / hqxzsf, with nulls counted as 0 and integer division.
                                // For example, 5 logins, CityCode 30 with hqscfs 10, and Points 12
                                // with hqxzsf 4 give 5 + 3 + 3 = 11.
                                long xzcgl = 0; int dlcs, scjf, xzjf;
                                foreach (var item in g)
                                {
                                    dlcs = item.LoginCount == null ? 0 : item.LoginCount.Value;
                                    scjf = item.CityCode == null ? 0 : item.CityCode.Value / GlobalState.hqscfs;
                                    xzjf = item.Points == null ? 0 : item.Points.Value / GlobalState.hqxzsf;
                                    xzcgl += dlcs + scjf + xzjf;
                                }

                                string ddw = categoryKey + "　　部门：　　" + xzcgl.ToString();
                                data_zxph.Add(new ScoreItem() { tjsw = ddw, fwl = xzcgl });

                                // Within the matching users, each distinct Code forms one
                                // sub-department row.
                                var d = from m in g
                                        group m by m.Code;
                                foreach (var v in d)
                                {
                                    iCount++;
                                    if (iCount == 17)
                                    {
                                        break;
                                    }

                                    // Keeps the text after the last "】". If the code has no "】",
                                    // LastIndexOf returns -1, so the whole code is kept.
                                    string dm = v.Key.Substring(v.Key.LastIndexOf("】") + 1);
                                    // Same per-user formula as the department total, summed over
                                    // this code's users only.
                                    long zhgl = 0L;
                                    foreach (var item in v)
                                    {
                                        dlcs = item.LoginCount == null ? 0 : item.LoginCount.Value;
                                        scjf = item.CityCode == null ? 0 : item.CityCode.Value / GlobalState.hqscfs;
                                        xzjf = item.Points == null ? 0 : item.Points.Value / GlobalState.hqxzsf;
                                        zhgl += dlcs + scjf + xzjf;
                                    }

                                    // The reference string is 10 characters long and the label
                                    // adds 7. A 2-character name becomes 9 characters and is
                                    // padded to 14, and a 3-character name becomes 10 and is
                                    // padded to 12. Names of 4 to 8 characters already reach their
                                    // targets, so PadRight adds nothing. Lengths not listed keep
                                    // only the bare name, without the label or total.
                                    switch (dm.Length)
                                    {
                                        case 4: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length, ' ') + zhgl.ToString(); break;
                                        case 3: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length + 2, ' ') + zhgl.ToString(); break;
                                        case 2: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length + 4, ' ') + zhgl.ToString(); break;
                                        case 5: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length - 2, ' ') + zhgl.ToString(); break;
                                        case 6: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length - 4, ' ') + zhgl.ToString(); break;
                                        case 7: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length - 6, ' ') + zhgl.ToString(); break;
                                        case 8: dm = (dm + "　　部门：　　").PadRight("计算机系台式机实验室".Length - 8, ' ') + zhgl.ToString(); break;
                                    }

                                    data_zxph.Add(new ScoreItem() { tjsw = dm, fwl = zhgl });
                                }
                                // Binds a sorted sequence rather than data_zxph itself, so the
                                // department row and sub-department rows are ordered together by
                                // fwl. Later changes to data_zxph reach the list only through the
                                // next zxfw run, which binds again.
                                deptSecondList.ItemsSource = data_zxph.OrderByDescending(x => x.fwl);
                            }
                        }

                    };
                };
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds three statistics rows through a chain of loads: resource files first, then
        /// ScoreRange, then users. Each step adds its row inside the previous load's callback, so
        /// the rows always appear in that order.
        /// </summary>
        private void wztj_bs()
        {
            #region 网站统计
            wz_data.Clear();

            try
            {
                context.Load<ResourceFile>(context.GetWn_gyzyfbQuery()).Completed += (SS09, EE09) =>
                {
                    // Counts every ResourceFile the context holds at this moment, which includes
                    // entities from any earlier load of the same set.
                    string wzts = "本月用户访问总次数：" + context.wn_gyzyfbs.Count().ToString(); wz_data.Add(new StatisticItem { tjsw = wzts });

                    try
                    {
                        context.Load<ScoreRange>(context.GetWn_jfszQuery()).Completed += (SS10, EE10) =>
                        {
                            // Divisors are refreshed before the score sum below, exactly as in
                            // zxfw.
                            GlobalState.hqscfs = context.wn_jfszs.First().LowerBound.Value;
                            GlobalState.hqxzsf = context.wn_jfszs.First().UpperBound.Value;

                            context.Load<UserAccount>(context.GetWn_yhQuery()).Completed += (SS11, EE11) =>
                            {
                                // The second row counts every UserAccount in the context. wzts is
                                // the same captured variable the first row used; it is only reused
                                // for the new text.
                                wzts = "资源总数：" + context.wn_yhs.Count().ToString(); wz_data.Add(new StatisticItem { tjsw = wzts });

                                // Site-wide total using the same formula as zxfw, but over all
                                // users with no code filter.
                                long zzyzs = 0; int dlcs, scjf, xzjf;
                                foreach (UserAccount fileInfo in context.wn_yhs)
                                {
                                    dlcs = fileInfo.LoginCount == null ? 0 : fileInfo.LoginCount.Value;
                                    scjf = fileInfo.CityCode == null ? 0 : fileInfo.CityCode.Value / GlobalState.hqscfs;
                                    xzjf = fileInfo.Points == null ? 0 : fileInfo.Points.Value / GlobalState.hqxzsf;
                                    zzyzs += dlcs + scjf + xzjf;
                                }

                                wzts = "访问总次数：" + zzyzs.ToString(); wz_data.Add(new StatisticItem { tjsw = wzts });

                                // Bound only once the third row is added, so the list first
                                // appears with all three rows.
                                statList.ItemsSource = wz_data;
                            };
                        };
                    }
                    catch
                    {
                    }
                };
            }
            catch
            {
            }
            #endregion
        }

        /// <summary>
        /// Adapts hqbt to the EventHandler signature needed for the category load's Completed
        /// event.
        /// </summary>
        private void hqbt_Completed(object sender, EventArgs e)
        {
            hqbt();
        }

        /// <summary>
        /// 取得界面表头名称及资源的分类信息
        /// </summary>
        private void hqbt()
        {
            // Any exception not caught by the inner blocks is swallowed here, which leaves the
            // filter controls as they were.
            try
            {
                // The previous resource result is dropped. The panel is shown at first and hidden
                // again below if no category matches.
                e_wn_gyzyfb = null;
                stackpanel_gyfl.Visibility = Visibility.Visible;
                string flmc = "", flms1 = "", flms2 = "", flms3 = "", flms4 = "", flms5 = "";
                // Only the first category whose Description is exactly "课程资源" is used.
                var data = from m in context.wn_gyfls where m.Description == "课程资源" select m;
                if (data.Count() > 0)
                {
                    tq_flid = data.First().ID;
                    // Every ideographic space in the name is doubled before trimming. The name is
                    // then split on ASCII spaces, so only ASCII spaces separate the labels.
                    // tq_zzcx keeps this doubled form for datalist_lx.
                    flmc = data.First().CategoryName.Replace("　", "　　").Trim();
                    tq_zzcx = flmc;                   
                    // CategoryCode holds one '|'-separated segment per label position. Each
                    // segment either lists combo options or is exactly two ideographic spaces,
                    // which selects a free-text box.
                    string qzxm = data.First().CategoryCode;

                    // Two to five name parts show that many labels and hide the rest. One part, or
                    // more than five, leaves the labels as they were.
                    if(flmc.Split(' ').Length == 2)
                    {
                        categoryLabel1.Visibility = Visibility.Visible;
                        categoryLabel2.Visibility = Visibility.Visible;
                        categoryLabel3.Visibility = Visibility.Collapsed;
                        categoryLabel4.Visibility = Visibility.Collapsed;
                        categoryLabel5.Visibility = Visibility.Collapsed;
                        categoryLabel1.Text = flmc.Split(' ')[0];
                        categoryLabel2.Text = flmc.Split(' ')[1];
                    }

                    if (flmc.Split(' ').Length == 3)
                    {
                        categoryLabel1.Visibility = Visibility.Visible;
                        categoryLabel2.Visibility = Visibility.Visible;
                        categoryLabel3.Visibility = Visibility.Visible;
                        categoryLabel4.Visibility = Visibility.Collapsed;
                        categoryLabel5.Visibility = Visibility.Collapsed;
                        categoryLabel1.Text = flmc.Split(' ')[0];
                        categoryLabel2.Text = flmc.Split(' ')[1];
                        categoryLabel3.Text = flmc.Split(' ')[2];
                    }

                    if (flmc.Split(' ').Length == 4)
                    {
                        categoryLabel1.Visibility = Visibility.Visible;
                        categoryLabel2.Visibility = Visibility.Visible;
                        categoryLabel3.Visibility = Visibility.Visible;
                        categoryLabel4.Visibility = Visibility.Visible;
                        categoryLabel5.Visibility = Visibility.Collapsed;
                        categoryLabel1.Text = flmc.Split(' ')[0];
                        categoryLabel2.Text = flmc.Split(' ')[1];
                        categoryLabel3.Text = flmc.Split(' ')[2];
                        categoryLabel4.Text = flmc.Split(' ')[3];
                    }

                    if (flmc.Split(' ').Length == 5)
                    {
                        categoryLabel1.Visibility = Visibility.Visible;
                        categoryLabel2.Visibility = Visibility.Visible;
                        categoryLabel3.Visibility = Visibility.Visible;
                        categoryLabel4.Visibility = Visibility.Visible;
                        categoryLabel5.Visibility = Visibility.Visible;
                        categoryLabel1.Text = flmc.Split(' ')[0];
                        categoryLabel2.Text = flmc.Split(' ')[1];
                        categoryLabel3.Text = flmc.Split(' ')[2];
                        categoryLabel4.Text = flmc.Split(' ')[3];
                        categoryLabel5.Text = flmc.Split(' ')[4];
                    }

                    try
                    {
                        // Segment 0 drives combo 1. If the code has no such segment, the index
                        // throws and the catch hides both the combo and the text box.
                        flms1 = qzxm.Split('|')[0];
                        if (flms1 != "　　")
                        {
                            categoryCombo1.Visibility = Visibility.Visible;
                            categoryTextBox1.Visibility = Visibility.Collapsed;
                            categoryCombo1.Items.Clear();
                            // Four passes each halve every run of doubled ideographic spaces, so
                            // runs of up to 16 shrink to one. For example, a run of 8 becomes 4,
                            // then 2, then 1.
                            flms1 = flms1.Replace("　　", "　");
                            flms1 = flms1.Replace("　　", "　");
                            flms1 = flms1.Replace("　　", "　");
                            flms1 = flms1.Replace("　　", "　");
                            flms1 = flms1.Trim();

                            // The first item is a blank entry of ideographic spaces. hqsj trims it
                            // to an empty string and treats it as unspecified.
                            TextBlock aTextBlock1 = new TextBlock();
                            aTextBlock1.FontSize = 12;
                            aTextBlock1.Text = "　　　";
                            categoryCombo1.Items.Add(aTextBlock1);

                            // Options are separated by ASCII spaces. Ideographic spaces left after
                            // the collapsing stay inside the option text.
                            foreach (string temp in flms1.Split(' ').ToArray())
                            {
                                TextBlock aTextBlock = new TextBlock();
                                aTextBlock.FontSize = 12;
                                aTextBlock.Text = temp;
                                categoryCombo1.Items.Add(aTextBlock);
                            }
                        }
                        else
                        {
                            categoryCombo1.Visibility = Visibility.Collapsed;
                            categoryTextBox1.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        categoryCombo1.Visibility = Visibility.Collapsed;
                        categoryTextBox1.Visibility = Visibility.Collapsed;
                    }

                    try
                    {
                        // Same handling as segment 0, applied to segment 1 and combo 2.
                        flms2 = qzxm.Split('|')[1];
                        if (flms2 != "　　")
                        {
                            categoryCombo2.Visibility = Visibility.Visible;
                            categoryTextBox2.Visibility = Visibility.Collapsed;
                            categoryCombo2.Items.Clear();
                            flms2 = flms2.Replace("　　", "　");
                            flms2 = flms2.Replace("　　", "　");
                            flms2 = flms2.Replace("　　", "　");
                            flms2 = flms2.Replace("　　", "　");
                            flms2 = flms2.Trim();

                            TextBlock aTextBlock1 = new TextBlock();
                            aTextBlock1.FontSize = 12;
                            aTextBlock1.Text = "　　　";
                            categoryCombo2.Items.Add(aTextBlock1);

                            foreach (string temp in flms2.Split(' ').ToArray())
                            {
                                TextBlock aTextBlock = new TextBlock();
                                aTextBlock.FontSize = 12;
                                aTextBlock.Text = temp;
                                categoryCombo2.Items.Add(aTextBlock);
                            }
                        }
                        else
                        {
                            categoryCombo2.Visibility = Visibility.Collapsed;
                            categoryTextBox2.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        categoryCombo2.Visibility = Visibility.Collapsed;
                        categoryTextBox2.Visibility = Visibility.Collapsed;
                    }

                    try
                    {
                        // Same handling for segment 2 and combo 3.
                        flms3 = qzxm.Split('|')[2];
                        if (flms3 != "　　")
                        {
                            categoryCombo3.Visibility = Visibility.Visible;
                            categoryTextBox3.Visibility = Visibility.Collapsed;
                            categoryCombo3.Items.Clear();
                            flms3 = flms3.Replace("　　", "　");
                            flms3 = flms3.Replace("　　", "　");
                            flms3 = flms3.Replace("　　", "　");
                            flms3 = flms3.Replace("　　", "　");
                            flms3 = flms3.Trim();

                            TextBlock aTextBlock1 = new TextBlock();
                            aTextBlock1.FontSize = 12;
                            aTextBlock1.Text = "　　　";
                            categoryCombo3.Items.Add(aTextBlock1);

                            foreach (string temp in flms3.Split(' ').ToArray())
                            {
                                TextBlock aTextBlock = new TextBlock();
                                aTextBlock.FontSize = 12;
                                aTextBlock.Text = temp;
                                categoryCombo3.Items.Add(aTextBlock);
                            }
                        }
                        else
                        {
                            categoryCombo3.Visibility = Visibility.Collapsed;
                            categoryTextBox3.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        categoryCombo3.Visibility = Visibility.Collapsed;
                        categoryTextBox3.Visibility = Visibility.Collapsed;
                    }


                    try
                    {
                        // Same handling for segment 3 and combo 4.
                        flms4 = qzxm.Split('|')[3];
                        if (flms4 != "　　")
                        {
                            categoryCombo4.Visibility = Visibility.Visible;
                            categoryTextBox4.Visibility = Visibility.Collapsed;
                            categoryCombo4.Items.Clear();
                            flms4 = flms4.Replace("　　", "　");
                            flms4 = flms4.Replace("　　", "　");
                            flms4 = flms4.Replace("　　", "　");
                            flms4 = flms4.Replace("　　", "　");
                            flms4 = flms4.Trim();

                            TextBlock aTextBlock1 = new TextBlock();
                            aTextBlock1.FontSize = 12;
                            aTextBlock1.Text = "　　　";
                            categoryCombo4.Items.Add(aTextBlock1);

                            foreach (string temp in flms4.Split(' ').ToArray())
                            {
                                TextBlock aTextBlock = new TextBlock();
                                aTextBlock.FontSize = 12;
                                aTextBlock.Text = temp;
                                categoryCombo4.Items.Add(aTextBlock);
                            }
                        }
                        else
                        {
                            categoryCombo4.Visibility = Visibility.Collapsed;
                            categoryTextBox4.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        categoryCombo4.Visibility = Visibility.Collapsed;
                        categoryTextBox4.Visibility = Visibility.Collapsed;
                    }

                    try
                    {
                        // Same handling for segment 4 and combo 5.
                        flms5 = qzxm.Split('|')[4];
                        if (flms5 != "　　")
                        {
                            categoryCombo5.Visibility = Visibility.Visible;
                            categoryTextBox5.Visibility = Visibility.Collapsed;
                            categoryCombo5.Items.Clear();
                            flms5 = flms5.Replace("　　", "　");
                            flms5 = flms5.Replace("　　", "　");
                            flms5 = flms5.Replace("　　", "　");
                            flms5 = flms5.Replace("　　", "　");
                            flms5 = flms5.Trim();

                            TextBlock aTextBlock1 = new TextBlock();
                            aTextBlock1.FontSize = 12;
                            aTextBlock1.Text = "　　　";
                            categoryCombo5.Items.Add(aTextBlock1);

                            foreach (string temp in flms5.Split(' ').ToArray())
                            {
                                TextBlock aTextBlock = new TextBlock();
                                aTextBlock.FontSize = 12;
                                aTextBlock.Text = temp;
                                categoryCombo5.Items.Add(aTextBlock);
                            }
                        }
                        else
                        {
                            categoryCombo5.Visibility = Visibility.Collapsed;
                            categoryTextBox5.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        categoryCombo5.Visibility = Visibility.Collapsed;
                        categoryTextBox5.Visibility = Visibility.Collapsed;
                    }

                    // Starts a resource reload whose callback fills the grid without filters. The
                    // callback runs after this method ends, so the default selections below are
                    // already in place when it reads the controls.
                    cbx_wjlx_SelectionChanged(null, null);

                    try
                    {
                        // Combos 1 to 3 default to their first real option at index 1. Each try
                        // lets a combo with too few items fail alone without stopping the rest.
                        categoryCombo1.SelectedIndex = 1;
                    }
                    catch { }

                    try
                    {
                        categoryCombo2.SelectedIndex = 1;
                    }
                    catch { }
                    try
                    {
                        categoryCombo3.SelectedIndex = 1;
                    }
                    catch { }
                    try
                    {
                        // Combos 4 and 5 default to the blank entry, so they start unspecified.
                        categoryCombo4.SelectedIndex = 0;
                    }
                    catch { }
                    try
                    {
                        categoryCombo5.SelectedIndex = 0;
                    }
                    catch { }

                    
                    // This runs after the segment blocks because those may have shown inputs. Any
                    // input whose label is hidden is hidden as well, and hqsj reads only inputs
                    // whose label is visible.
                    if (categoryLabel1.Visibility != Visibility.Visible)
                    {
                        categoryCombo1.Visibility = Visibility.Collapsed;
                        categoryTextBox1.Visibility = Visibility.Collapsed;
                    }
                    if (categoryLabel2.Visibility != Visibility.Visible)
                    {
                        categoryCombo2.Visibility = Visibility.Collapsed;
                        categoryTextBox2.Visibility = Visibility.Collapsed;
                    }
                    if (categoryLabel3.Visibility != Visibility.Visible)
                    {
                        categoryCombo3.Visibility = Visibility.Collapsed;
                        categoryTextBox3.Visibility = Visibility.Collapsed;
                    }
                    if (categoryLabel4.Visibility != Visibility.Visible)
                    {
                        categoryCombo4.Visibility = Visibility.Collapsed;
                        categoryTextBox4.Visibility = Visibility.Collapsed;
                    }
                    if (categoryLabel5.Visibility != Visibility.Visible)
                    {
                        categoryCombo5.Visibility = Visibility.Collapsed;
                        categoryTextBox5.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    // No matching category: the whole filter panel is hidden, and tq_flid and
                    // tq_zzcx keep their previous values.
                    stackpanel_gyfl.Visibility = Visibility.Collapsed; //代表不存在
                }
            }

            catch { }
        }

        /// <summary>
        /// Reloads resource files and then fills the grid with all reviewed resources of the
        /// category, ignoring the filter inputs. hqbt calls it with null arguments, which it never
        /// reads.
        /// </summary>
        private void cbx_wjlx_SelectionChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                context.Load<ResourceFile>(context.GetWn_gyzyfbQuery()).Completed += (SS12, EE12) =>
                {
                    hqsj_sjzh();
                };
            }
            catch { }
        }

        /// <summary>
        /// Filters the already loaded resource files by the visible inputs and passes the result to
        /// datalist_lx. btn_cxsh_Click reloads the files just before calling it.
        /// </summary>
        private void hqsj()
        {
            try
            {
                int pdzt = 0; string zycx1 = "", zycx2 = "", zycx3 = "", zycx4 = "", zycx5 = "", sh_sjsg = "";
                string filterText = ""; int flid = 0;
                IEnumerable<ResourceFile> data1 = null;

                fl_tjs = 0;
                data_zysh.Clear();
                data_bt.Clear();

                // Each visible label adds one grid column to fl_tjs. Its value comes from the
                // combo's selected text if the combo is shown, otherwise from the text box, always
                // trimmed and lowercased.
                if (categoryLabel1.Visibility == Visibility.Visible)
                {
                    fl_tjs++;
                    if (categoryCombo1.Visibility == Visibility.Visible)
                    {
                        // The SelectedItem cast assumes a selection exists. With none selected,
                        // the exception goes to the catch below, which shows its message.
                        zycx1 = ((TextBlock)categoryCombo1.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zycx1 = categoryTextBox1.Text.Trim().ToLower();
                    }
                }

                if (categoryLabel2.Visibility == Visibility.Visible)
                {
                    fl_tjs++;
                    if (categoryCombo2.Visibility == Visibility.Visible)
                    {
                        zycx2 = ((TextBlock)categoryCombo2.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zycx2 = categoryTextBox2.Text.Trim().ToLower();
                    }
                }

                if (categoryLabel3.Visibility == Visibility.Visible)
                {
                    fl_tjs++;
                    if (categoryCombo3.Visibility == Visibility.Visible)
                    {
                        zycx3 = ((TextBlock)categoryCombo3.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zycx3 = categoryTextBox3.Text.Trim().ToLower();
                    }
                }

                if (categoryLabel4.Visibility == Visibility.Visible)
                {
                    fl_tjs++;
                    if (categoryCombo4.Visibility == Visibility.Visible)
                    {
                        zycx4 = ((TextBlock)categoryCombo4.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zycx4 = categoryTextBox4.Text.Trim().ToLower();
                    }
                }

                if (categoryLabel5.Visibility == Visibility.Visible)
                {
                    fl_tjs++;
                    if (categoryCombo5.Visibility == Visibility.Visible)
                    {
                        zycx5 = ((TextBlock)categoryCombo5.SelectedItem).Text.Trim().ToLower();
                    }
                    else
                    {
                        zycx5 = categoryTextBox5.Text.Trim().ToLower();
                    }
                }

                // sh_sjsg is always "不指定", so pdzt starts at 1.
                sh_sjsg = "不指定";

                if (sh_sjsg == "不指定") { pdzt++; }
                // Empty values, including hidden inputs that stay "", count as "不指定". For example,
                // with three visible labels and only the first filled, pdzt is 1 + 2 + 2 = 5, so
                // the search goes on with one term.
                if (zycx1 == string.Empty || zycx1 == "不指定") { zycx1 = "不指定"; pdzt++; }
                if (zycx2 == string.Empty || zycx2 == "不指定") { zycx2 = "不指定"; pdzt++; }
                if (zycx3 == string.Empty || zycx3 == "不指定") { zycx3 = "不指定"; pdzt++; }
                if (zycx4 == string.Empty || zycx4 == "不指定") { zycx4 = "不指定"; pdzt++; }
                if (zycx5 == string.Empty || zycx5 == "不指定") { zycx5 = "不指定"; pdzt++; }

                // pdzt reaches 6 only when all five values are unspecified. The grid is then
                // cleared and nothing is searched.
                if (pdzt > 5)
                {
                    MessageBox.Show("无筛选条件", "提示信息", MessageBoxButton.OK);
                    datagrid_xszy.ItemsSource = null;
                    return;
                }

                data1 = null;
                // The five values are joined with '|' and the "不指定" ones are dropped. For example,
                // "a|不指定|b|不指定|不指定" becomes "a|b", which is two terms.
                string flms = zycx1 + "|" + zycx2 + "|" + zycx3 + "|" + zycx4 + "|" + zycx5;
                filterText = "";
                flid = tq_flid;
                foreach (string temp in flms.Split('|'))
                {
                    if (temp != "不指定")
                    {
                        filterText = filterText + temp + "|";
                    }
                }
                filterText = filterText.TrimEnd('|');

                // The number of terms chooses the query. Every term must appear in the lowercased
                // Remark, the category must match tq_flid and the file must be reviewed. Results
                // are ordered by DownloadCount and then UploadTime, both descending, and capped at
                // 100.
                if (filterText.Split('|').Length == 1)
                {
                    // The query is lazy. It runs over context.wn_gyzyfbs when datalist_lx
                    // enumerates it. IsReviewed must have a value for every file in the category,
                    // because .Value throws on null.
                    data1 = (from p in context.wn_gyzyfbs
                             where p.CategoryId == flid && p.IsReviewed.Value && p.Remark.ToLower().Contains(filterText.Split('|')[0])
                             orderby p.DownloadCount descending, p.UploadTime descending
                             select p).Take(100);
                }

                if (filterText.Split('|').Length == 2)
                {
                    data1 = (from p in context.wn_gyzyfbs
                             where p.CategoryId == flid && p.IsReviewed.Value && p.Remark.ToLower().Contains(filterText.Split('|')[0]) && p.Remark.ToLower().Contains(filterText.Split('|')[1])
                             orderby p.DownloadCount descending, p.UploadTime descending
                             select p).Take(100);
                }

                if (filterText.Split('|').Length == 3)
                {
                    data1 = (from p in context.wn_gyzyfbs
                             where p.CategoryId == flid && p.IsReviewed.Value && p.Remark.ToLower().Contains(filterText.Split('|')[0]) && p.Remark.ToLower().Contains(filterText.Split('|')[1])
                                 && p.Remark.ToLower().Contains(filterText.Split('|')[2])
                             orderby p.DownloadCount descending, p.UploadTime descending
                             select p).Take(100);
                }

                if (filterText.Split('|').Length == 4)
                {
                    data1 = (from p in context.wn_gyzyfbs
                             where p.CategoryId == flid && p.IsReviewed.Value && p.Remark.ToLower().Contains(filterText.Split('|')[0]) && p.Remark.ToLower().Contains(filterText.Split('|')[1])
                                 && p.Remark.ToLower().Contains(filterText.Split('|')[2]) && p.Remark.ToLower().Contains(filterText.Split('|')[3])
                             orderby p.DownloadCount descending, p.UploadTime descending
                             select p).Take(100);
                }

                if (filterText.Split('|').Length == 5)
                {
                    data1 = (from p in context.wn_gyzyfbs
                             where p.CategoryId == flid && p.IsReviewed.Value && p.Remark.ToLower().Contains(filterText.Split('|')[0]) && p.Remark.ToLower().Contains(filterText.Split('|')[1])
                                 && p.Remark.ToLower().Contains(filterText.Split('|')[2]) && p.Remark.ToLower().Contains(filterText.Split('|')[3]) && p.Remark.ToLower().Contains(filterText.Split('|')[4])
                             orderby p.DownloadCount descending, p.UploadTime descending
                             select p).Take(100);
                }

                // fl_tjs, not the number of terms, sets how many columns and Remark parts
                // datalist_lx uses.
                datalist_lx(fl_tjs, data1, tq_zzcx);
                e_wn_gyzyfb = data1;
                Thread.Sleep(200);
            }
            catch (Exception sg)
            {
                MessageBox.Show(sg.Message, "提示信息", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Same flow as hqsj without any term filter: the top 100 reviewed files of the category go
        /// to datalist_lx, using the visible label count as the column count.
        /// </summary>
        private void hqsj_sjzh()
        {
            try
            {
                IEnumerable<ResourceFile> data1 = null;

                fl_tjs = 0;
                data_zysh.Clear();
                data_bt.Clear();

                if (categoryLabel1.Visibility == Visibility.Visible) { fl_tjs++; }
                if (categoryLabel2.Visibility == Visibility.Visible) { fl_tjs++; }
                if (categoryLabel3.Visibility == Visibility.Visible) { fl_tjs++; }
                if (categoryLabel4.Visibility == Visibility.Visible) { fl_tjs++; }
                if (categoryLabel5.Visibility == Visibility.Visible) { fl_tjs++; }

                data1 = null;
                int flid_tq = tq_flid;

                data1 = (from p in context.wn_gyzyfbs where p.CategoryId == flid_tq && p.IsReviewed.Value orderby p.DownloadCount descending, p.UploadTime descending select p).Take(100);

                datalist_lx(fl_tjs, data1, tq_zzcx);
                e_wn_gyzyfb = data1;
                Thread.Sleep(200);
            }
            catch (Exception sg)
            {
                MessageBox.Show(sg.Message, "提示信息", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Fills datagrid_xszy from data1 and lays out its first five columns. flsl is the column
        /// count, and qzxm here is the processed category name used for headers, not the category
        /// code.
        /// </summary>
        private void datalist_lx(int flsl, IEnumerable<ResourceFile> data1, string qzxm)
        {
            try
            {
                ResourceItem hsh;
                data_bt.Clear();
                // Count() runs the lazy query once here, and the loops below run it again. With no
                // rows, the grid is hidden and the method returns before any headers change.
                if (data1 == null || data1.Count() == 0)
                {
                    datagrid_xszy.Visibility = Visibility.Collapsed;
                    MessageBox.Show("筛选无资源", "提示信息", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    datagrid_xszy.Visibility = Visibility.Visible;
                }

                // One pass halves the doubled ideographic spaces that hqbt added to tq_zzcx. ASCII
                // spaces then split the name into up to five headers; more than five parts add no
                // CategoryItem.
                qzxm = qzxm.Replace("　　", "　").Trim();
                string[] bt = qzxm.Split(' ');
                switch (bt.Length)
                {
                    case 1:
                        data_bt.Add(new CategoryItem { bb1 = bt[0] });
                        break;
                    case 2:
                        data_bt.Add(new CategoryItem { bb1 = bt[0],bb2 = bt[1]});
                        break;
                    case 3:
                        data_bt.Add(new CategoryItem { bb1 = bt[0], bb2 = bt[1], bb3 = bt[2] });
                        break;
                    case 4:
                        data_bt.Add(new CategoryItem { bb1 = bt[0], bb2 = bt[1], bb3 = bt[2], bb4 = bt[3] }); 
                        break;
                    case 5:
                        data_bt.Add(new CategoryItem { bb1 = bt[0], bb2 = bt[1], bb3 = bt[2], bb4 = bt[3], bb5 = bt[4] });
                        break;
                }

                // flsl also says how many '|'-separated Remark parts become aa1 to aa5. A Remark
                // with fewer parts throws in the loop, which skips the rebinding and column setup
                // below and shows the error text.
                switch (flsl)
                {
                    case 1:
                        // All branches copy the same file fields. They differ only in how many
                        // Remark parts they copy into aa1 to aa5.
                        foreach (ResourceFile fileInfo in data1)
                        {
                            hsh = new ResourceItem();
                            hsh.aa1 = (fileInfo.Remark.Split('|')[0]);

                            hsh.ID = fileInfo.ID;
                            hsh.fbyh = fileInfo.FileName;
                            hsh.fileurl = fileInfo.fileurl;
                            hsh.lbid = fileInfo.CategoryId;
                            hsh.sfsh = fileInfo.IsReviewed;
                            hsh.shyhm = fileInfo.ReviewerName;
                            hsh.sj = fileInfo.UploadTime;
                            hsh.sqyhm = fileInfo.ApplicantName;
                            hsh.yswjm = fileInfo.OriginalFileName;
                            hsh.sqbm = fileInfo.ApplicantDepartment;
                            hsh.xzjf = fileInfo.DownloadCount;
                            hsh.schz = fileInfo.ReviewStatus;
                            hsh.sctc = fileInfo.ReviewLevel;

                            data_zysh.Add(hsh);
                        }
                        break;
                    case 2:
                        foreach (ResourceFile fileInfo in data1)
                        {
                            hsh = new ResourceItem();
                            hsh.aa1 = (fileInfo.Remark.Split('|')[0]);
                            hsh.aa2 = (fileInfo.Remark.Split('|')[1]);

                            hsh.ID = fileInfo.ID;
                            hsh.fbyh = fileInfo.FileName;
                            hsh.fileurl = fileInfo.fileurl;
                            hsh.lbid = fileInfo.CategoryId;
                            hsh.sfsh = fileInfo.IsReviewed;
                            hsh.shyhm = fileInfo.ReviewerName;
                            hsh.sj = fileInfo.UploadTime;
                            hsh.sqyhm = fileInfo.ApplicantName;
                            hsh.yswjm = fileInfo.OriginalFileName;
                            hsh.sqbm = fileInfo.ApplicantDepartment;
                            hsh.xzjf = fileInfo.DownloadCount;
                            hsh.schz = fileInfo.ReviewStatus;
                            hsh.sctc = fileInfo.ReviewLevel;

                            data_zysh.Add(hsh);
                        }
                        break;
                    case 3:
                        foreach (ResourceFile fileInfo in data1)
                        {
                            hsh = new ResourceItem();
                            hsh.aa1 = (fileInfo.Remark.Split('|')[0]);
                            hsh.aa2 = (fileInfo.Remark.Split('|')[1]);
                            hsh.aa3 = (fileInfo.Remark.Split('|')[2]);

                            hsh.ID = fileInfo.ID;
                            hsh.fbyh = fileInfo.FileName;
                            hsh.fileurl = fileInfo.fileurl;
                            hsh.lbid = fileInfo.CategoryId;
                            hsh.sfsh = fileInfo.IsReviewed;
                            hsh.shyhm = fileInfo.ReviewerName;
                            hsh.sj = fileInfo.UploadTime;
                            hsh.sqyhm = fileInfo.ApplicantName;
                            hsh.yswjm = fileInfo.OriginalFileName;
                            hsh.sqbm = fileInfo.ApplicantDepartment;
                            hsh.xzjf = fileInfo.DownloadCount;
                            hsh.schz = fileInfo.ReviewStatus;
                            hsh.sctc = fileInfo.ReviewLevel;

                            data_zysh.Add(hsh);
                        }
                        break;
                    case 4:
                        foreach (ResourceFile fileInfo in data1)
                        {
                            hsh = new ResourceItem();
                            hsh.aa1 = (fileInfo.Remark.Split('|')[0]);
                            hsh.aa2 = (fileInfo.Remark.Split('|')[1]);
                            hsh.aa3 = (fileInfo.Remark.Split('|')[2]);
                            hsh.aa4 = (fileInfo.Remark.Split('|')[3]);

                            hsh.ID = fileInfo.ID;
                            hsh.fbyh = fileInfo.FileName;
                            hsh.fileurl = fileInfo.fileurl;
                            hsh.lbid = fileInfo.CategoryId;
                            hsh.sfsh = fileInfo.IsReviewed;
                            hsh.shyhm = fileInfo.ReviewerName;
                            hsh.sj = fileInfo.UploadTime;
                            hsh.sqyhm = fileInfo.ApplicantName;
                            hsh.yswjm = fileInfo.OriginalFileName;
                            hsh.sqbm = fileInfo.ApplicantDepartment;
                            hsh.xzjf = fileInfo.DownloadCount;
                            hsh.schz = fileInfo.ReviewStatus;
                            hsh.sctc = fileInfo.ReviewLevel;

                            data_zysh.Add(hsh);
                        }
                        break;
                    case 5:
                        foreach (ResourceFile fileInfo in data1)
                        {
                            hsh = new ResourceItem();
                            hsh.aa1 = (fileInfo.Remark.Split('|')[0]);
                            hsh.aa2 = (fileInfo.Remark.Split('|')[1]);
                            hsh.aa3 = (fileInfo.Remark.Split('|')[2]);
                            hsh.aa4 = (fileInfo.Remark.Split('|')[3]);
                            hsh.aa5 = (fileInfo.Remark.Split('|')[4]);

                            hsh.ID = fileInfo.ID;
                            hsh.fbyh = fileInfo.FileName;
                            hsh.fileurl = fileInfo.fileurl;
                            hsh.lbid = fileInfo.CategoryId;
                            hsh.sfsh = fileInfo.IsReviewed;
                            hsh.shyhm = fileInfo.ReviewerName;
                            hsh.sj = fileInfo.UploadTime;
                            hsh.sqyhm = fileInfo.ApplicantName;
                            hsh.yswjm = fileInfo.OriginalFileName;
                            hsh.sqbm = fileInfo.ApplicantDepartment;
                            hsh.xzjf = fileInfo.DownloadCount;
                            hsh.schz = fileInfo.ReviewStatus;
                            hsh.sctc = fileInfo.ReviewLevel;

                            data_zysh.Add(hsh);
                        }
                        break;
                }

                // Bound only after the rows are added. With flsl outside 1 to 5, no rows are added
                // and the column layout below is left unchanged.
                datagrid_xszy.ItemsSource = data_zysh;
                datagrid_xszy.SelectedIndex = 0;

                // The visible columns share 640 units equally, for example 160 each when flsl is
                // 4. Unused columns are collapsed and given width 0. A header is null when the
                // category name has fewer parts than flsl.
                switch (flsl)
                {
                    #region flsl
                    case 1:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[1].Width = new DataGridLength(0d / flsl);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(0d / flsl);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(0d / flsl);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / flsl);
                        break;
                    case 2:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[2].Width = new DataGridLength(0d / flsl);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(0d / flsl);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / flsl);
                        break;
                    case 3:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[3].Width = new DataGridLength(0d / flsl);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / flsl);
                        break;
                    case 4:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[3].Header = data_bt[0].bb4;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Collapsed;
                        datagrid_xszy.Columns[4].Width = new DataGridLength(0d / flsl);
                        break;
                    case 5:
                        datagrid_xszy.Columns[0].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[1].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[2].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[3].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[4].Width = new DataGridLength(640d / flsl);
                        datagrid_xszy.Columns[0].Header = data_bt[0].bb1;
                        datagrid_xszy.Columns[1].Header = data_bt[0].bb2;
                        datagrid_xszy.Columns[2].Header = data_bt[0].bb3;
                        datagrid_xszy.Columns[3].Header = data_bt[0].bb4;
                        datagrid_xszy.Columns[4].Header = data_bt[0].bb5;
                        datagrid_xszy.Columns[0].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[1].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[2].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[3].Visibility = Visibility.Visible;
                        datagrid_xszy.Columns[4].Visibility = Visibility.Visible;
                        break;
                    #endregion
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("系统错误，错误信息：" + e.Message);
            }
        }

        /// <summary>
        /// Click on the login area. A logged-in user with a non-empty role goes to the page for
        /// that role. An unrecognised role leaves the page as it is, and anyone not logged in goes
        /// to LoginPage.
        /// </summary>
        private void rt_dl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (GlobalState.IsLogin == true && GlobalState.yhqx != "")
                {
                    if (GlobalState.yhqx == "系统管理员")
                    {
                        // Assigning Content replaces this control's whole visual tree. The new
                        // page is shown inside this Default instance.
                        this.Content = new adminMainPage();
                    }

                    if (GlobalState.yhqx == "资源管理员")
                    {
                        this.Content = new glyMainPage();
                    }

                    if (GlobalState.yhqx == "用户")
                    {
                        this.Content = new ptyhMainPage();
                    }
                }
                else
                {                   
                    this.Content = new LoginPage();
                }
            }            
            catch
            {
                // On any error, a fresh Default is shown as the content. It repeats the full
                // start-up, apart from the service call once GlobalState.hqjqm is filled.
                this.Content = new Default();
                loginRect.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Upload entry point. Without a login, a message is shown and then a LoginWindow2 opens;
        /// otherwise ResourceSharePage is shown directly.
        /// </summary>
        private void rt_sc_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (GlobalState.IsLogin == false)
                {
                    MessageBox.Show("未登录或者登录超时", "提示信息", MessageBoxButton.OK);
                    // The login window receives this page. Continuing depends on the check in
                    // wjsc_Closed, not on how the window was closed.
                    wjsc = new LoginWindow2(this);
                    wjsc.Closed += new EventHandler(wjsc_Closed);
                    wjsc.Show();
                }
                else
                {
                    this.Content = new ResourceSharePage();
                }
            }
            catch
            {
                this.Content = new Default();
            }
        }

        /// <summary>
        /// Runs when the login window closes by any means. The share page opens only if the login
        /// set GlobalState.IsLogin.
        /// </summary>
        private void wjsc_Closed(object sender, EventArgs e)
        {
            if (GlobalState.IsLogin)
            {
                this.Content = new ResourceSharePage();
            }
        }

        private void rt_zc_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Content = new RegisterPage();
        }

        /// <summary>
        /// Notice button: the same login check as the upload entry point, leading to NoticePage2.
        /// </summary>
        private void btn_gg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (GlobalState.IsLogin == false)
                {
                    MessageBox.Show("未登录或者登录超时", "提示信息", MessageBoxButton.OK);
                    xtgg = new LoginWindow(this);
                    xtgg.Closed += new EventHandler(xtgg_Closed);
                    xtgg.Show();
                }
                else
                {
                    this.Content = new NoticePage2();
                }
            }
            catch
            {
                this.Content = new Default();
            }
        }

        /// <summary>
        /// Selecting a notice takes the same path as the notice button. The selected item itself is
        /// not read.
        /// </summary>
        private void lb_gg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (GlobalState.IsLogin == false)
                {
                    MessageBox.Show("未登录或者登录超时", "提示信息", MessageBoxButton.OK);
                    xtgg = new LoginWindow(this);
                    xtgg.Closed += new EventHandler(xtgg_Closed);
                    xtgg.Show();
                }
                else
                {
                    this.Content = new NoticePage2();
                }
            }
            catch
            {
                this.Content = new Default();
            }
        }

        /// <summary>
        /// Opens the notice page only if the login window left GlobalState.IsLogin set.
        /// </summary>
        private void xtgg_Closed(object sender, EventArgs e)
        {
            if (GlobalState.IsLogin)
            {
                this.Content = new NoticePage2();
            }
        }

        /// <summary>
        /// Search button. Resource files are reloaded first, so hqsj filters current data.
        /// </summary>
        private void btn_cxsh_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                context.Load<ResourceFile>(context.GetWn_gyzyfbQuery()).Completed += (SS13, EE13) =>
                {
                    hqsj();
                };
            }
            catch { }
        }

        /// <summary>
        /// Clicking the resource grid requires a login and then leads to the page for the user's
        /// role; the clicked row is not read.
        /// </summary>
        private void datagrid_xszy_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {                
                if (GlobalState.IsLogin == false)
                {
                    MessageBox.Show("未登录或者登录超时", "提示信息", MessageBoxButton.OK);
                    jyzy = new LoginDialog(this);
                    jyzy.Closed += new EventHandler(jyzy_Closed);
                    jyzy.Show();
                }
                else
                {
                    if (GlobalState.yhqx == "系统管理员")
                    {
                        this.Content = new adminMainPage();
                    }

                    if (GlobalState.yhqx == "资源管理员")
                    {
                        this.Content = new glyMainPage();
                    }

                    if (GlobalState.yhqx == "用户")
                    {
                        this.Content = new ptyhMainPage();
                    }
                }
            }
            catch
            {
                this.Content = new Default();
            }
        }

        /// <summary>
        /// After the login dialog closes, the same role mapping as the grid click applies. A failed
        /// login or an unknown role leaves this page showing.
        /// </summary>
        private void jyzy_Closed(object sender, EventArgs e)
        {
            if (GlobalState.IsLogin)
            {
                if (GlobalState.yhqx == "系统管理员")
                {
                    this.Content = new adminMainPage();
                }

                if (GlobalState.yhqx == "资源管理员")
                {
                    this.Content = new glyMainPage();
                }

                if (GlobalState.yhqx == "用户")
                {
                    this.Content = new ptyhMainPage();
                }
            }
        }

        /// <summary>
        /// Both department buttons reuse zxfw with a different code key, "01" here and "27" in
        /// btn_xxfw_Click.
        /// </summary>
        private void btn_zxfw_Click(object sender, RoutedEventArgs e)
        {
            zxfw("01");
        }

        private void btn_xxfw_Click(object sender, RoutedEventArgs e)
        {
            zxfw("27");
        }

        /// <summary>
        /// Ranks users by Points, the mode also used when the page opens.
        /// </summary>
        private void btn_xzgs_Click(object sender, RoutedEventArgs e)
        {
            yhgx_byzl("02");
        }

        /// <summary>
        /// Ranks users by CityCode.
        /// </summary>
        private void btn_scgs_Click(object sender, RoutedEventArgs e)
        {
            yhgx_byzl("06");
        }

    }
}
