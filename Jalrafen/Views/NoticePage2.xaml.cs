/*
 * Shows a list of notices loaded through a domain context, with a detail pane for the selected
 * notice. The constructor loads the newest notices. btn_cx reloads them, filtered to a typed year
 * and month. Both paths turn each Notice into a NoticeItem with a shortened title and add it to
 * NoticeItems, which is bound to listbox_ggbt. Setting the selection to index 0 then runs the
 * selection handler, which fills the detail pane. The q and op fields are shared by both loading
 * paths and replaced on each query.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Jalrafen;
using Silverlight.Web;

namespace Silverlight.Views {
    public partial class NoticePage2 : Page {
        /// <summary>
        /// One context serves the initial load and every later query, so entities loaded earlier
        /// can stay in it across loads.
        /// </summary>
        DomainService1 ctx = new DomainService1();

        public ObservableCollection<NoticeItem> NoticeItems = new ObservableCollection<NoticeItem>();

        EntityQuery<Notice> q = null;
        LoadOperation<Notice> op = null;

        public NoticePage2() {
            InitializeComponent();
            // If the user is not logged in, the page content is replaced with Default, but the
            // load below still runs.
            if (!GlobalState.IsLogin)
            {
                this.Content = new Default();
            }
            NoticeItems.Clear();
            // Sorted newest first and capped at 1000 rows, with the sorting and capping done in
            // the query before it is sent.
            q = ctx.GetWn_xtggQuery().OrderByDescending(a => a.StartTime).Take(1000);
            op = ctx.Load(q);
            op.Completed += (e, a) =>
            {
                foreach (Notice r in op.Entities)
                {
                    String s = "";
                    // Titles longer than 18 characters after trimming are cut. For example, a
                    // 25-character title becomes its first 18 characters plus "...", 21 characters
                    // in all, while an 18-character title stays whole. The full title is still
                    // kept in bt.
                    if (r.Title.Trim().Length   > 18)
                    {
                        s = r.Title.Trim().Substring(0,18)+"...";
                    }
                    else
                    {
                        s = r.Title.Trim();
                    }
                    NoticeItem s1= new NoticeItem()
                    {
                        ggbt = s,
                        bt = r.Title,
                        nr = r.Content,
                        ggsj = r.StartTime.Value.ToLongDateString(),
                    };
                    
                    NoticeItems.Add(s1);
                }
                try
                {
                    listbox_ggbt.ItemsSource = NoticeItems;
                    // Selecting index 0 raises SelectionChanged, so the first, newest notice is
                    // shown without a click.
                    listbox_ggbt.SelectedIndex = 0;
                }
                catch { }
            };
        }

        protected override void OnNavigatedTo(NavigationEventArgs e) {
        }

        private void listbox_ggbt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //让指定id的广告详情数据显示在页面上
                NoticeItem a = listbox_ggbt.SelectedItem as NoticeItem;
                // Both text blocks bind to the same item, so they switch together with the
                // selection.
                TitleTextBlock.DataContext = a;
                TimeTextBlock.DataContext = a;
                // When the selection is cleared, the item is null and the editor is emptied.
                this.editor.SetXaml(a == null ? null : a.nr);                
            }
            catch
            { }
        }

        private void btn_cx_Click(object sender, RoutedEventArgs e)
        {
            // The list is emptied before the input checks, so a rejected input still clears the
            // previous results.
            NoticeItems.Clear();
            if (MonthTextBox.Text.Trim() == string.Empty || YearTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("年份或月份不能为空，请重新输入", "查询错误提示", MessageBoxButton.OK);
                return;
            }
            int nf, yf;
            // The single & runs both parses before the result is tested.
            if (!(int.TryParse(YearTextBox.Text.Trim(), out nf) & int.TryParse(MonthTextBox.Text.Trim(), out yf)))
            {
                MessageBox.Show("年份或月份必须为数字，请重新输入", "查询错误提示", MessageBoxButton.OK);
                return;
            }
            // Unlike the constructor, this query has no row cap. The year and month filter is
            // applied after the rows arrive.
            q = ctx.GetWn_xtggQuery().OrderByDescending(a => a.StartTime);
            op = ctx.Load(q);
            op.Completed += (SS, EE) =>
            {
                // This keeps only notices whose StartTime falls in year nf and month yf. For
                // example, nf = 2020 and yf = 3 keeps only notices from March 2020.
                foreach (Notice r in op.Entities.Where(aa => aa.StartTime.Value.Year == nf && aa.StartTime.Value.Month == yf).OrderByDescending(aa => aa.StartTime))
                {
                    String s = "";
                    if (r.Title.Trim().Length > 18)
                    {
                        s = r.Title.Trim().Substring(0, 18) + "...";
                    }
                    else
                    {
                        s = r.Title.Trim();
                    }
                    NoticeItem s1 = new NoticeItem()
                    {
                        ggbt = s,
                        bt = r.Title,
                        nr = r.Content,
                        ggsj = r.StartTime.Value.ToLongDateString(),
                    };

                    NoticeItems.Add(s1);
                }
                try
                {
                    listbox_ggbt.ItemsSource = NoticeItems;
                    listbox_ggbt.SelectedIndex = 0;
                }
                catch { }
            };
        }

        private void btn_fh_Click(object sender, RoutedEventArgs e)
        {
            // This clears every GlobalState login field before switching the page content to
            // Default.
            GlobalState.IsLogin = false;
            GlobalState.email = "";
            GlobalState.yhm = "";
            GlobalState.zsxm = "";
            GlobalState.ssbm = "";
            this.Content = new Default();
        }
    }
}
