/*
 * Builds ranking tables for a Silverlight page from two entity sets loaded through DomainService1:
 * the scoring settings in wn_jfszs and the user rows in wn_yhs. The constructor starts both loads
 * and keeps the three action buttons disabled until a load completes, because every ranking method
 * reads the first settings row and the loaded users. Each ranking method turns user counters into
 * MetricsRecord rows in the shared scratch list datagridlist. It then copies them, sorted by
 * TotalTicks and given a 1-based Index, into a list of its own. The button handlers wrap that list
 * in a PagedCollectionView of 27 rows that the grid and pager share, and the print button previews
 * datagridlist5.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Silverlight.Web;
using Jalrafen;
using System.Windows.Navigation;
using System.Windows.Data;
using System.Collections.ObjectModel;

namespace Silverlight.Views
{
    public partial class StatisticsPage : Page
    {
        /// <summary>
        /// Scratch buffer that every ranking method clears and refills with unsorted rows, so its
        /// contents are valid only inside one method call; the sorted copies live in the numbered
        /// lists.
        /// </summary>
        ObservableCollection<MetricsRecord> datagridlist = new ObservableCollection<MetricsRecord>();
        ObservableCollection<MetricsRecord> datagridlist1 = new ObservableCollection<MetricsRecord>();
        /// <summary>
        /// Output of ranktype1, and what the grid shows after the rank button with the first item
        /// chosen; the same instance is returned on every call.
        /// </summary>
        ObservableCollection<MetricsRecord> datagridlist2 = new ObservableCollection<MetricsRecord>();
        ObservableCollection<MetricsRecord> datagridlist3 = new ObservableCollection<MetricsRecord>();
        ObservableCollection<MetricsRecord> datagridlist4 = new ObservableCollection<MetricsRecord>();
        /// <summary>
        /// Print source for btn_pmdy_Click; the search handler replaces it with the list ranktype8
        /// returns.
        /// </summary>
        ObservableCollection<MetricsRecord> datagridlist5 = new ObservableCollection<MetricsRecord>();
        ObservableCollection<MetricsRecord> datagridlist6 = new ObservableCollection<MetricsRecord>();
        DomainService1 datadomain;
        /// <summary>
        /// Rebuilt on each button click; the grid and the pager are pointed at the same instance.
        /// </summary>
        public PagedCollectionView itemListView;     

        public StatisticsPage()
        {
            datadomain= new Silverlight.Web.DomainService1();            

            this.InitializeComponent();

            // Replacing Content swaps what the page shows, but the constructor keeps going, so the
            // data loads below still start.
            if (!GlobalState.IsLogin)
            {
                Content = new Default();
            }

            // A user whose yhqx equals this literal also gets the Default content instead of the
            // statistics view.
            if (GlobalState.yhqx == "销售组付经理")
            {
                Content = new Default();
            }

            // Disabled first because the ranking methods call First() on the settings and read the
            // users, which are empty until the loads finish.
            btn_pmdy.IsEnabled = false;
            RankStatButton.IsEnabled = false;
            SearchStatButton.IsEnabled = false;

            // Both loads run asynchronously and may finish in either order; this handler enables
            // the buttons only when the context reports no load still pending.
            datadomain.Load(datadomain.GetWn_jfszQuery()).Completed += (se, ev) =>
            {
                btn_pmdy.IsEnabled = !datadomain.IsLoading;
                RankStatButton.IsEnabled = !datadomain.IsLoading;
                SearchStatButton.IsEnabled = !datadomain.IsLoading;
           
            };

            // When the user load completes, the buttons are enabled without checking IsLoading.
            datadomain.Load(datadomain.GetWn_yhQuery()).Completed += (se, ev) =>
                {  btn_pmdy.IsEnabled = true;
                RankStatButton.IsEnabled = true;
                SearchStatButton.IsEnabled = true;
            };
            
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Department ranking: keeps users whose Code contains the literal, makes one row per
        /// distinct Code and ranks those rows into datagridlist2.
        /// </summary>
        private ObservableCollection<MetricsRecord> ranktype1()
        {
            datagridlist.Clear();
            datagridlist2.Clear();
                
                try {
                    StatusText.Text = "开始排名统计...";
                    // First() throws when no scoring settings are loaded, and .Value throws when a
                    // bound is null. Both bounds are later used as divisors, so a zero here makes
                    // the division throw. Every case lands in the catch, which returns the empty list.
                    GlobalState.hqscfs = datadomain.wn_jfszs.First().LowerBound.Value;
                    GlobalState.hqxzsf = datadomain.wn_jfszs.First().UpperBound.Value;

                    // The descending sort on the nullable sum LoginCount + Points + CityCode only
                    // sets the order in which groups and rows are met. The sum is null when any
                    // part is null, and nulls sort last in descending order. That order survives
                    // as the tie order, because the later OrderByDescending is stable.
                    var glist = from p in datadomain.wn_yhs.OrderByDescending(o => o.LoginCount + o.Points + o.CityCode)
                                group p by p.Code.Contains("销售组") into g
                                select new
                                {
                                    key = g.Key,
                                    item = from s in g
                                           group s by s.Code into g1
                                           select new
                                           {
                                               key = g1.Key,
                                               item = from q in g1
                                                      select q
                                           }
                                };

                    foreach (var v in glist)
                    {
                        // Only the group whose Code contains the literal is ranked; users in the
                        // false group are dropped.
                        if (v.key == true)
                        {
                            var g = v.item;
                            foreach (var q in g)
                            {
                                // The label is the text after the last '-' in Code, so "A-B-C"
                                // gives "C". With no '-', LastIndexOf returns -1, the start
                                // becomes 0 and the whole Code is kept.
                                string dw1 = q.key.Substring(q.key.LastIndexOf('-') + 1);
                                // Totals are long, but each per-user quotient below is computed in
                                // int before being added.
                                long dlzl = 0, scjfzl = 0, xzjfzl = 0, dzzl = 0, tczl = 0, zhzb = 0;
                                foreach (var w in q.item)
                                {
                                    int dls = w.LoginCount == null ? 0 : w.LoginCount.Value;
                                    // Integer division drops the remainder: with LowerBound 10, a
                                    // CityCode of 25 adds 2. A null field counts as 0 and skips
                                    // the division.
                                    int scjfs = w.CityCode == null ? 0 : w.CityCode.Value / GlobalState.hqscfs;
                                    int xzjfs = w.Points == null ? 0 : w.Points.Value / GlobalState.hqxzsf;

                                    //整数个数
                                    dlzl = dlzl + dls + scjfs + xzjfs;

                                    scjfzl = scjfzl + (w.CityCode == null ? 0 : w.CityCode.Value);
                                    xzjfzl = xzjfzl + (w.Points == null ? 0 : w.Points.Value);
                                    dzzl = dzzl + (w.ProvinceCode == null ? 0 : w.ProvinceCode.Value);
                                    tczl = tczl + (w.StatusCode == null ? 0 : w.StatusCode.Value);
                                }
                                // The composite is the count total plus the raw CityCode, Points
                                // and ProvinceCode sums, minus the StatusCode sum. Take one user
                                // with LoginCount 3, CityCode 25, Points 12, ProvinceCode 4 and
                                // StatusCode 2, with bounds 10 and 5. The count total is 3 + 2 + 2
                                // = 7, and the composite is 7 + 25 + 12 + 4 - 2 = 46.
                                zhzb = dlzl + scjfzl + xzjfzl + dzzl - tczl;
                                // Field mapping: StartTicks is the count total, ElapsedTicks the
                                // CityCode sum, EndTicks the Points sum, MinTicks the ProvinceCode
                                // sum, MaxTicks the StatusCode sum and TotalTicks the composite.
                                datagridlist.Add(new MetricsRecord { Label = dw1, StartTicks = dlzl, ElapsedTicks = scjfzl, EndTicks = xzjfzl, MinTicks = dzzl, MaxTicks = tczl, TotalTicks = zhzb });
                            }
                            //按综合指标进行名次排序 
                            int sxh = 0;
                            // Ranks run 1, 2, 3 down the descending TotalTicks order; equal totals
                            // still get different consecutive numbers, in the order the rows were
                            // added.
                            foreach (var a in datagridlist.OrderByDescending(o => o.TotalTicks))
                            {
                                sxh++;
                                // New records are built, so the returned list holds no objects
                                // from datagridlist.
                                datagridlist2.Add(new MetricsRecord { Label = a.Label, StartTicks = a.StartTicks, ElapsedTicks = a.ElapsedTicks, EndTicks = a.EndTicks, MinTicks = a.MinTicks, MaxTicks = a.MaxTicks, TotalTicks = a.TotalTicks, Index = sxh });
                            }

                        }
                    }
                    StatusText.Text = "完成排序统计";
                    return datagridlist2;

                }
                catch (Exception ex)
                {
                    // The error text is shown and the emptied list is returned, so the caller's
                    // paged view never gets null.
                    MessageBox.Show(ex.Message);
                    return datagridlist2;
                }
        }

        /// <summary>
        /// Same grouping, totals and ranking as ranktype1, written into datagridlist1; on any
        /// exception it shows no message and returns null instead of the list.
        /// </summary>
        private ObservableCollection<MetricsRecord> ranktype2()
        {
            datagridlist1.Clear();
            datagridlist.Clear();
            try {
                StatusText.Text = "开始排名统计...";
                GlobalState.hqscfs = datadomain.wn_jfszs.First().LowerBound.Value;
                GlobalState.hqxzsf = datadomain.wn_jfszs.First().UpperBound.Value;
                var glist = from p in datadomain.wn_yhs.OrderByDescending(o => o.LoginCount + o.Points + o.CityCode)
                            group p by p.Code.Contains("销售组") into g
                            select new
                            {
                                key = g.Key,
                                item = from s in g
                                       group s by s.Code into g1
                                       select new
                                       {
                                           key = g1.Key,
                                           item = from q in g1
                                                  select q
                                       }
                            };

                foreach (var v in glist)
                {
                    if (v.key == true)
                    {
                        var g = v.item;
                        foreach (var q in g)
                        {
                            string dw1 = q.key.Substring(q.key.LastIndexOf('-') + 1);
                            long dlzl = 0, scjfzl = 0, xzjfzl = 0, dzzl = 0, tczl = 0, zhzb = 0;
                            foreach (var w in q.item)
                            {
                                int dls = w.LoginCount == null ? 0 : w.LoginCount.Value;
                                int scjfs = w.CityCode == null ? 0 : w.CityCode.Value / GlobalState.hqscfs;
                                int xzjfs = w.Points == null ? 0 : w.Points.Value / GlobalState.hqxzsf;

                                //整数个数
                                dlzl = dlzl + dls + scjfs + xzjfs;

                                scjfzl = scjfzl + (w.CityCode == null ? 0 : w.CityCode.Value);
                                xzjfzl = xzjfzl + (w.Points == null ? 0 : w.Points.Value);
                                dzzl = dzzl + (w.ProvinceCode == null ? 0 : w.ProvinceCode.Value);
                                tczl = tczl + (w.StatusCode == null ? 0 : w.StatusCode.Value);
                            }
                            zhzb = dlzl + scjfzl + xzjfzl + dzzl - tczl;
                            datagridlist.Add(new MetricsRecord { Label = dw1, StartTicks = dlzl, ElapsedTicks = scjfzl, EndTicks = xzjfzl, MinTicks = dzzl, MaxTicks = tczl, TotalTicks = zhzb });
                        }
                        //按综合指标进行名次排序 
                        int sxh = 0;
                        foreach (var a in datagridlist.OrderByDescending(o => o.TotalTicks))
                        {
                            sxh++;
                            datagridlist1.Add(new MetricsRecord { Label = a.Label, StartTicks = a.StartTicks, ElapsedTicks = a.ElapsedTicks, EndTicks = a.EndTicks, MinTicks = a.MinTicks, MaxTicks = a.MaxTicks, TotalTicks = a.TotalTicks, Index = sxh });
                        }

                    }
                }

                StatusText.Text = "完成排序统计";
                return datagridlist1;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Same computation as ranktype1, written into datagridlist3, with the same silent null
        /// return on failure as ranktype2.
        /// </summary>
        private ObservableCollection<MetricsRecord> ranktype3()
        {
            datagridlist3.Clear();
            datagridlist.Clear();
            try {
                StatusText.Text = "开始排名统计...";
                GlobalState.hqscfs = datadomain.wn_jfszs.First().LowerBound.Value;
                GlobalState.hqxzsf = datadomain.wn_jfszs.First().UpperBound.Value;
                var glist = from p in datadomain.wn_yhs.OrderByDescending(o => o.LoginCount + o.Points + o.CityCode)
                            group p by p.Code.Contains("销售组") || p.Code.Contains("销售组") into g
                            select new
                            {
                                key = g.Key,
                                item = from s in g
                                       group s by s.Code into g1
                                       select new
                                       {
                                           key = g1.Key,
                                           item = from q in g1
                                                  select q
                                       }
                            };

                foreach (var v in glist)
                {
                    if (v.key == true)
                    {
                        var g = v.item;
                        foreach (var q in g)
                        {
                            string dw1 = q.key.Substring(q.key.LastIndexOf('-') + 1);
                            long dlzl = 0, scjfzl = 0, xzjfzl = 0, dzzl = 0, tczl = 0, zhzb = 0;
                            foreach (var w in q.item)
                            {
                                int dls = w.LoginCount == null ? 0 : w.LoginCount.Value;
                                int scjfs = w.CityCode == null ? 0 : w.CityCode.Value / GlobalState.hqscfs;
                                int xzjfs = w.Points == null ? 0 : w.Points.Value / GlobalState.hqxzsf;

                                //整数个数
                                dlzl = dlzl + dls + scjfs + xzjfs;

                                scjfzl = scjfzl + (w.CityCode == null ? 0 : w.CityCode.Value);
                                xzjfzl = xzjfzl + (w.Points == null ? 0 : w.Points.Value);
                                dzzl = dzzl + (w.ProvinceCode == null ? 0 : w.ProvinceCode.Value);
                                tczl = tczl + (w.StatusCode == null ? 0 : w.StatusCode.Value);
                            }
                            zhzb = dlzl + scjfzl + xzjfzl + dzzl - tczl;
                            datagridlist.Add(new MetricsRecord { Label = dw1, StartTicks = dlzl, ElapsedTicks = scjfzl, EndTicks = xzjfzl, MinTicks = dzzl, MaxTicks = tczl, TotalTicks = zhzb });
                        }
                        //按综合指标进行名次排序 
                        int sxh = 0;
                        foreach (var a in datagridlist.OrderByDescending(o => o.TotalTicks))
                        {
                            sxh++;
                            datagridlist3.Add(new MetricsRecord { Label = a.Label, StartTicks = a.StartTicks, ElapsedTicks = a.ElapsedTicks, EndTicks = a.EndTicks, MinTicks = a.MinTicks, MaxTicks = a.MaxTicks, TotalTicks = a.TotalTicks, Index = sxh });
                        }

                    }
                }
                StatusText.Text = "完成排序统计";
                return datagridlist3;
            }
            catch {
                return null;
            }
        }

        /// <summary>
        /// Personal ranking over every loaded user, one row per user labelled with RealName, with
        /// no Code filter or grouping; the results go to datagridlist4.
        /// </summary>
        private ObservableCollection<MetricsRecord> ranktypes()
        {            
            datagridlist4.Clear();
            datagridlist.Clear();
            try {
                StatusText.Text = "开始排名统计...";
                GlobalState.hqscfs = datadomain.wn_jfszs.First().LowerBound.Value;
                GlobalState.hqxzsf = datadomain.wn_jfszs.First().UpperBound.Value;
                // Each pass handles one user, so the long totals start at zero and hold only that
                // user's values; the composite uses the same formula as the grouped methods.
                foreach (var p in datadomain.wn_yhs.OrderByDescending(o => o.LoginCount + o.Points + o.CityCode))
                {
                    long dlzl = 0, scjfzl = 0, xzjfzl = 0, dzzl = 0, tczl = 0, zhzb = 0;
                    //整数
                    int dls = p.LoginCount == null ? 0 : p.LoginCount.Value;
                    int scjfs = p.CityCode == null ? 0 : p.CityCode.Value / GlobalState.hqscfs;
                    int xzjfs = p.Points == null ? 0 : p.Points.Value / GlobalState.hqxzsf;
                    dlzl = dlzl + dls + scjfs + xzjfs;

                    scjfzl = scjfzl + (p.CityCode == null ? 0 : p.CityCode.Value);
                    xzjfzl = xzjfzl + (p.Points == null ? 0 : p.Points.Value);
                    dzzl = dzzl + (p.ProvinceCode == null ? 0 : p.ProvinceCode.Value);
                    tczl = tczl + (p.StatusCode == null ? 0 : p.StatusCode.Value);
                    zhzb = dlzl + scjfzl + xzjfzl + dzzl - tczl;

                    // Users sharing a RealName still get separate rows and separate ranks.
                    datagridlist.Add(new MetricsRecord { Label = p.RealName, StartTicks = dlzl, ElapsedTicks = scjfzl, EndTicks = xzjfzl, MinTicks = dzzl, MaxTicks = tczl, TotalTicks = zhzb });
                }

                int sxh = 0;
                foreach (var a in datagridlist.OrderByDescending(o => o.TotalTicks))
                {
                    sxh++;
                    datagridlist4.Add(new MetricsRecord { Label = a.Label, StartTicks = a.StartTicks, ElapsedTicks = a.ElapsedTicks, EndTicks = a.EndTicks, MinTicks = a.MinTicks, MaxTicks = a.MaxTicks, TotalTicks = a.TotalTicks, Index = sxh });
                }
                StatusText.Text = "完成排序统计";
                return datagridlist4;
            }
            catch (Exception ex) {
                // datagridlist4 was cleared at the start and is filled only after every row is
                // computed, so a failure in the first loop returns it empty.
                MessageBox.Show(ex.Message);
                return datagridlist4;
            }
        }

       

        //指定小组统计
        private ObservableCollection<MetricsRecord> ranktype8(string xzmc)
        {
            // Ranks the individual users whose Code contains "所组" followed by xzmc into
            // datagridlist6, one row per user labelled with RealName.
            datagridlist6.Clear();
            datagridlist.Clear();

            try
            {
                StatusText.Text = "开始排名统计...";
                GlobalState.hqscfs = datadomain.wn_jfszs.First().LowerBound.Value;
                GlobalState.hqxzsf = datadomain.wn_jfszs.First().UpperBound.Value;

                // String.Contains matches ordinally and case-sensitively; when no Code matches,
                // the method returns an empty list, shows no message and still sets the finished
                // status.
                var glist = from p in datadomain.wn_yhs
                            where p.Code.Contains("所组" + xzmc)
                            select p;

                foreach (var q in glist)
                {

                    long dlzl = 0, scjfzl = 0, xzjfzl = 0, dzzl = 0, tczl = 0, zhzb = 0;

                    int dls = q.LoginCount == null ? 0 : q.LoginCount.Value;
                    int scjfs = q.CityCode == null ? 0 : q.CityCode.Value / GlobalState.hqscfs;
                    int xzjfs = q.Points == null ? 0 : q.Points.Value / GlobalState.hqxzsf;

                    //整数个数
                    dlzl = dlzl + dls + scjfs + xzjfs;

                    scjfzl = scjfzl + (q.CityCode == null ? 0 : q.CityCode.Value);
                    xzjfzl = xzjfzl + (q.Points == null ? 0 : q.Points.Value);
                    dzzl = dzzl + (q.ProvinceCode == null ? 0 : q.ProvinceCode.Value);
                    tczl = tczl + (q.StatusCode == null ? 0 : q.StatusCode.Value);
                    zhzb = dlzl + scjfzl + xzjfzl + dzzl - tczl;

                    datagridlist.Add(new MetricsRecord { Label = q.RealName, StartTicks = dlzl, ElapsedTicks = scjfzl, EndTicks = xzjfzl, MinTicks = dzzl, MaxTicks = tczl, TotalTicks = zhzb });
                }
                //按综合指标进行名次排序 
                int sxh = 0;
                // Same 1-based ranking as the other methods; equal totals keep the load order of
                // wn_yhs, because no earlier sort is applied here.
                foreach (var a in datagridlist.OrderByDescending(o => o.TotalTicks))
                {
                    sxh++;
                    datagridlist6.Add(new MetricsRecord { Label = a.Label, StartTicks = a.StartTicks, ElapsedTicks = a.ElapsedTicks, EndTicks = a.EndTicks, MinTicks = a.MinTicks, MaxTicks = a.MaxTicks, TotalTicks = a.TotalTicks, Index = sxh });
                }
                StatusText.Text = "完成排序统计";
                return datagridlist6;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // On failure the returned list is the one cleared at the start, so the search grid
                // and the print source both end up empty.
                return datagridlist6;
            }
        }

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
        }



        private void btn_pmdy_Click(object sender, RoutedEventArgs e)
        {
            // Only btn_zdtj_Click replaces datagridlist5, so the preview shows the rows from the
            // last group search. Before any search the list is empty, and rank-button results
            // never reach it.
            Report.ItemsSource = datagridlist5;
            Report.DefaultPageSize = SilverlightPrint.PageSizes.A4;
            Report.Preview();
        }

        private void btn_zdtj_Click(object sender, RoutedEventArgs e)
        {
            // Blank or whitespace-only input leaves the grid, the pager and the print list as they
            // were.
            if (SearchNameBox.Text.Trim() == string.Empty)
            {
                return;
            }

            // On the first search this empties the initial list; on later searches datagridlist5
            // and datagridlist6 are already the same list.
            datagridlist5.Clear();

            // After this, datagridlist5 refers to the same instance as datagridlist6, so the next
            // search's Clear in ranktype8 empties the old print source before refilling it. A
            // failed ranking returns the emptied list here.
            datagridlist5 = ranktype8(SearchNameBox.Text.Trim());

            // A fresh view is built for each search, paging the list 27 rows at a time; Refresh
            // makes it re-read the source.
            itemListView = new PagedCollectionView(datagridlist5);
            itemListView.PageSize = 27;
            itemListView.Refresh();

            datagrid_tjkh.ItemsSource = itemListView;
            // Clears any selection carried over from the previous view.
            datagrid_tjkh.SelectedIndex = -1;
            // The pager gets the same view as the grid, so changing pages changes which 27 rows
            // the grid shows.
            datapager_tjdy.Source = itemListView;
        }

        //排名统计：RankComboBox 第0项按部门（ranktype1），第1项按个人（ranktypes）
        private void RankStatButton_Click(object sender, RoutedEventArgs e)
        {
            // Any index other than 1, including -1 when nothing is chosen, runs ranktype1. Either
            // way the grid's source changes but datagridlist5 does not.
            itemListView = new PagedCollectionView(RankComboBox.SelectedIndex == 1 ? ranktypes() : ranktype1());
            itemListView.PageSize = 27;
            datagrid_tjkh.ItemsSource = itemListView;
            datagrid_tjkh.SelectedIndex = -1;
            datapager_tjdy.Source = itemListView;
        }
       
    }
}
