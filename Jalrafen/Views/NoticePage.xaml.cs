/*
 * Lets the "admin" user publish, list, search, edit and delete notices through the DomainService1
 * context `ds`. The constructor sends other users to Default. For "admin" it asks Service1 for the
 * server time, which `service_hqfwqsjCompleted` stores in `fwqsj`, and loads the newest notices
 * into `NoticeItems`, which `listbox_ggbt` displays. The tab control stays disabled until that
 * handler gets a time without error, because publishing and editing both stamp `StartTime` with
 * `fwqsj`. Each write first reloads the full notice query, then changes `ds.wn_xtggs` and calls
 * SubmitChanges. All these handlers share `ds`, `NoticeItems`, `SaveXAML` and `fwqsj`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.ServiceModel.DomainServices.Client;
using System.Collections.ObjectModel;
using Jalrafen;
using Silverlight.Web;

namespace Silverlight.Views
{
    public partial class NoticePage : Page
    {
        //-------------------------对数据库进行操作的对象-------------------------
        DomainService1 ds = new DomainService1();
        EntityQuery<Notice> qlcwntxtgg = null;
        LoadOperation<Notice> lolcwntxtgg = null;

        //-------------------------用于显示公告列表-------------------------
        public ObservableCollection<NoticeItem> NoticeItems = new ObservableCollection<NoticeItem>();
        /// <summary>
        /// Query and load operation for the displayed list. The constructor and btn_cx_Click both
        /// reassign them, each attaching its own Completed handler to the new operation.
        /// </summary>
        private EntityQuery<Notice> qlxsgg = null;
        private LoadOperation<Notice> lsxsgg = null;

        //-------------------------用于时间服务器获取当前时间-------------------------
        DateTime fwqsj;

        //-------------------------xaml文档-------------------------
        string SaveXAML = "";

        /// <summary>
        /// Access is checked before anything is loaded, so non-admin users never reach the service
        /// calls or domain queries below.
        /// </summary>
        public NoticePage()
        {
            InitializeComponent();

            //-------------------------检测登录-------------------------
            if (GlobalState.IsLogin == false)
            {
                // Replacing Content with the Default page and returning leaves the rest of the
                // page unbuilt for visitors who are not logged in.
                this.Content = new Default();
                return;
            }

            // Only the exact user name "admin" may manage notices; every other logged-in user is
            // sent to Default as well.
            if (GlobalState.yhm != "admin")
            {
                this.Content = new Default();
                return;
            }

            //联网获取时间
            tabcontrol_gggl.IsEnabled = false;
            // The title shows progress while the tabs stay disabled, until the time handler sets
            // it to a success or failure text.
            this.Title = "网安信管理平台---正在链接时间服务器，请稍候......";
            // Builds a custom binding of binary message encoding over HTTP, with receive and
            // buffer limits raised to int.MaxValue.
            System.ServiceModel.Channels.HttpTransportBindingElement httpTransportBindingElement = new System.ServiceModel.Channels.HttpTransportBindingElement();
            httpTransportBindingElement.MaxReceivedMessageSize = int.MaxValue;
            httpTransportBindingElement.MaxBufferSize = int.MaxValue;
            System.ServiceModel.Channels.BinaryMessageEncodingBindingElement binaryMessageEncodingBindingElement = new System.ServiceModel.Channels.BinaryMessageEncodingBindingElement();
            System.ServiceModel.Channels.CustomBinding customBinding = new System.ServiceModel.Channels.CustomBinding(binaryMessageEncodingBindingElement, httpTransportBindingElement);
            customBinding.Name = "CustomBinding_Service1";
            // The endpoint is resolved relative to Application.Current.Host.Source, so the service
            // address follows wherever the application is hosted.
            Jalrafen.ServiceReference_wcfhs.Service1Client service = new Jalrafen.ServiceReference_wcfhs.Service1Client(customBinding, new System.ServiceModel.EndpointAddress(new System.Uri(System.Windows.Application.Current.Host.Source, "./../Service1.svc")));
            service.hqfwqsjCompleted += new EventHandler<Jalrafen.ServiceReference_wcfhs.hqfwqsjCompletedEventArgs>(service_hqfwqsjCompleted);
            service.GetServerTimeAsync();

            //清空列表加载myhq
            NoticeItems.Clear();
            // Newest notices come first, and at most 1000 are loaded for the initial list.
            qlxsgg = ds.GetWn_xtggQuery().OrderByDescending(e => e.StartTime).Take(1000);
            lsxsgg = ds.Load(qlxsgg);
            lsxsgg.Completed += delegate
            {
                // Each loaded Notice becomes a NoticeItem: ggbt is the shortened display title, bt
                // the full title, nr the stored XAML content, ggsj the long date text.
                foreach (Notice lc_hqzl in lsxsgg.Entities)
                {
                    //公告标题处理
                    string ggbt = "";
                    // Titles longer than 18 characters after trimming are cut. For example, a
                    // 25-character title becomes its first 18 characters plus "...", 21 characters
                    // in all; an 18-character title is shown whole.
                    if (lc_hqzl.Title.Trim().Length > 18)
                    {
                        ggbt = lc_hqzl.Title.Trim().Substring(0, 18) + "...";
                    }
                    else
                    {
                        ggbt = lc_hqzl.Title.Trim();
                    }

                    //写入列表
                    var newhq = new NoticeItem
                    {
                        ggbt = ggbt,
                        bt = lc_hqzl.Title,
                        nr = lc_hqzl.Content,
                        ggsj = lc_hqzl.StartTime.Value.ToLongDateString(),
                        ID = lc_hqzl.NoticeId
                    };
                    NoticeItems.Add(newhq);
                }
                try
                {
                    listbox_ggbt.ItemsSource = NoticeItems;
                    // With SelectedIndex at -1 nothing is selected. SelectedItem is then null, so
                    // listbox_ggbt_SelectionChanged throws on `hqggcl.bt`, and its empty catch
                    // swallows the exception.
                    listbox_ggbt.SelectedIndex = -1;
                }
                catch 
                { 

                }

            };

        }

        //获取服务器时间完成
        void service_hqfwqsjCompleted(object sender, Jalrafen.ServiceReference_wcfhs.hqfwqsjCompletedEventArgs e)
        {
            // On failure `fwqsj` keeps its default value and the tabs stay disabled, so nothing
            // can be published or edited until the page is reloaded.
            if (e.Error != null)
            {
                this.Title = "网安信管理平台---时间服务器连接失败，请刷新后再试";
                return;
            }
            fwqsj = e.Result;
            // Enabling the tabs only after the time arrives means every saved StartTime comes from
            // the server clock, not the client's.
            tabcontrol_gggl.IsEnabled = true;
            this.Title = "网安信管理平台---系统公告管理";
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            
        }

        private void tabitem_tjgg_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        //-------------------------添加公告-------------------------
        //发布公告
        private void btn_getxaml_Click(object sender, RoutedEventArgs e)
        {

            // This try covers only the synchronous part. The Load and SubmitChanges callbacks run
            // after the method has returned, outside this catch.
            try
            {
                //查错
                //1.公告标题不能为空
                if (titleBox.Text.Trim()==string.Empty)
                {
                    MessageBox.Show("公告标题不能为空", "提示信息", MessageBoxButton.OK);
                    return;
                }
                //2.公告不能是空
                SaveXAML = editor.GetXaml();
                if (SaveXAML == string.Empty)
                {
                    MessageBox.Show("公告内容不能为空", "提示信息", MessageBoxButton.OK);
                    return;
                }

                // The whole notice set is loaded into `ds` before the new entity is added; the new
                // notice is built only in the Completed callback.
                LoadOperation<Notice> lo = ds.Load(ds.GetWn_xtggQuery());
                lo.Completed += delegate
                {
                    // Publisher packs four GlobalState values, separated by "|", in a fixed order:
                    // yhm, zsxm, yhqx, ssbm.
                    Notice xzgg = new Notice
                    {
                        Publisher = GlobalState.yhm + "|" + GlobalState.zsxm + "|" + GlobalState.yhqx + "|" + GlobalState.ssbm,
                        Content = SaveXAML,
                        Title = titleBox.Text.Trim(),
                        StartTime = fwqsj
                    };
                    ds.wn_xtggs.Add(xzgg);

                    ds.SubmitChanges(so =>
                    {
                        if (so.HasError)
                        {
                            // Marking the error handled stops SubmitChanges from throwing.
                            // RejectChanges then removes the pending new notice from `ds`, so a
                            // later SubmitChanges does not send it again.
                            so.MarkErrorAsHandled();
                            ds.RejectChanges();
                            MessageBox.Show("数据库修改出错.\r\n错误原因:" + so.Error.Message, "提示信息", MessageBoxButton.OK);
                            return;
                        }

                        MessageBox.Show("公告的代码已经成功捕获.请单击发布公告按钮保存到数据库", "提示信息", MessageBoxButton.OK);
                        // After a successful submit, both the add and edit tabs are cleared below.
                        btn_getxaml.IsEnabled = true;

                        //清空显示
                        titleBox.Text = "";
                        editor.Xaml = "";
                        SaveXAML = "";
                        // Only the ListBox binding is cleared. `NoticeItems` still holds the old
                        // items until the constructor or a query fills it again.
                        listbox_ggbt.ItemsSource = null;
                        editTitleBox.Text = "";
                        editor1.Xaml = "";
                    }, null);
                };
            }
            catch
            {

            }
        }

        //设置状态
        private void cmbEditorStatus_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The mode is chosen by comparing the selected ComboBoxItem's text. "可读写" gives
            // ReadAndWrite, "只读" gives Readonly, and any other text gives ReadAndWriteForFollow.
            if ((cmbEditorStatus.SelectedItem as ComboBoxItem).Content.ToString() == "可读写")
            {
                editor.EditorStatus = Beetle.Sl.EditorControl.Core.EditorStatusEnum.ReadAndWrite;
            }
            else if ((cmbEditorStatus.SelectedItem as ComboBoxItem).Content.ToString() == "只读")
            {
                editor.EditorStatus = Beetle.Sl.EditorControl.Core.EditorStatusEnum.Readonly;
            }
            else
            {
                editor.EditorStatus = Beetle.Sl.EditorControl.Core.EditorStatusEnum.ReadAndWriteForFollow;
            }
        }

        //-------------------------修改公告-------------------------
        //列表框点击显示
        private void listbox_ggbt_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Fills the edit tab from the selected NoticeItem: the full title, not the
                // shortened one, goes into editTitleBox, and the stored XAML goes into editor1.
                NoticeItem hqggcl = listbox_ggbt.SelectedItem as NoticeItem;
                editTitleBox.DataContext = hqggcl;
                editTitleBox.Text = hqggcl.bt;
                dateText.DataContext = hqggcl;
                // dateText gets the item as its DataContext, so its binding shows that notice's
                // date text.
                editor1.SetXaml(hqggcl.nr);
            }
            catch
            {

            }
        }

        //-------------------------查询公告-------------------------
        private void btn_cx_Click(object sender, RoutedEventArgs e)
        {
            int year;
            int month;
            //清空列表加载myhq
            NoticeItems.Clear();
            //查错
            //1.年份和月份不能为空
            if (monthBox.Text.Trim()==string.Empty||yearBox.Text.Trim()==string.Empty)
            {
                // `NoticeItems` has already been cleared, so a failed check leaves the list empty.
                MessageBox.Show("年份或者月份字段不能为空", "提示信息", MessageBoxButton.OK);
                return;
            }

            // The non-short-circuit `&` runs both TryParse calls. Any non-numeric text in either
            // box fails the check. The values are not range-checked, so month 13 parses, matches
            // no notice and yields an empty list.
            if (!(int.TryParse(yearBox.Text.Trim(), out year) & int.TryParse(monthBox.Text.Trim(), out month)))
            {
                MessageBox.Show("年份或者月份必须是数字", "提示信息", MessageBoxButton.OK);
                return;
            }

            // Unlike the constructor, this query has no Take limit. The full set is loaded, and
            // filtering by the year and month of StartTime happens on the client.
            qlxsgg = ds.GetWn_xtggQuery().OrderByDescending(p => p.StartTime);
            lsxsgg = ds.Load(qlxsgg);
            lsxsgg.Completed += delegate
            {
                // Only notices whose StartTime falls in the requested year and month are kept,
                // newest first, then shortened with the same 18-character rule.
                foreach (Notice lc_hqzl in lsxsgg.Entities.Where(p => p.StartTime.Value.Year == year && p.StartTime.Value.Month == month).OrderByDescending(p => p.StartTime))
                {
                    //公告标题处理
                    string ggbt = "";
                    if (lc_hqzl.Title.Trim().Length > 18)
                    {
                        ggbt = lc_hqzl.Title.Trim().Substring(0, 18) + "...";
                    }
                    else
                    {
                        ggbt = lc_hqzl.Title.Trim();
                    }

                    //写入列表
                    var newhq = new NoticeItem
                    {
                        ggbt = ggbt,
                        bt = lc_hqzl.Title,
                        nr = lc_hqzl.Content,
                        ggsj = lc_hqzl.StartTime.Value.ToLongDateString(),
                        ID = lc_hqzl.NoticeId
                    };
                    NoticeItems.Add(newhq);
                }
                try
                {
                    listbox_ggbt.ItemsSource = NoticeItems;
                    listbox_ggbt.SelectedIndex = -1;
                }
                catch
                {

                }
            };
        }

        //设置状态
        private void cmbEditorStatus_Copy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Same text-to-mode mapping as cmbEditorStatus, applied to editor1 on the edit tab.
            if ((cmbEditorStatus_Copy.SelectedItem as ComboBoxItem).Content.ToString() == "可读写")
            {
                editor1.EditorStatus = Beetle.Sl.EditorControl.Core.EditorStatusEnum.ReadAndWrite;
            }
            else if ((cmbEditorStatus_Copy.SelectedItem as ComboBoxItem).Content.ToString() == "只读")
            {
                editor1.EditorStatus = Beetle.Sl.EditorControl.Core.EditorStatusEnum.Readonly;
            }
            else
            {
                editor1.EditorStatus = Beetle.Sl.EditorControl.Core.EditorStatusEnum.ReadAndWriteForFollow;
            }
        }

        //修改公告
        private void btn_xggg_Click(object sender, RoutedEventArgs e)
        {
            //查错
            //1.是否选择修改的公告
            if (listbox_ggbt.SelectedIndex<0)
            {
                // A SelectedIndex below zero means no notice is selected, so there is no ID to
                // look up in `ds`.
                MessageBox.Show("你还没有选择修改的公告", "提示信息", MessageBoxButton.OK);
                return;
            }
            //2.公告标题不能空
            if (editTitleBox.Text.Trim()==string.Empty)
            {
                MessageBox.Show("公告标题不能为空", "提示信息", MessageBoxButton.OK);
                return;
            }
            //3.公告不能是空
            SaveXAML = "";
            // SaveXAML is read from editor1 here, not from the add tab's editor.
            SaveXAML = editor1.GetXaml();
            if (SaveXAML == string.Empty)
            {
                MessageBox.Show("公告内容不能为空", "提示信息", MessageBoxButton.OK);
                return;
            }

            try
            {
                // Reloading first fills `ds.wn_xtggs`, so the entity with the selected ID can be
                // found there before it is modified.
                LoadOperation<Notice> lo = ds.Load(ds.GetWn_xtggQuery());
                lo.Completed += delegate
                {
                    // The ID is read when the load completes, so it is that of whichever item is
                    // selected at that moment.
                    long selectedId = (listbox_ggbt.SelectedItem as NoticeItem).ID;
                    var hqggxq = from p in ds.wn_xtggs where p.NoticeId == selectedId select p;
                    // First() throws if no loaded notice has that ID. The throw happens inside the
                    // callback, beyond the catch below.
                    hqggxq.First().Title = editTitleBox.Text.Trim();
                    hqggxq.First().Content = SaveXAML;
                    // Editing also resets StartTime to the server time, so an edited notice takes
                    // the date of the edit.
                    hqggxq.First().StartTime = fwqsj;

                    ds.SubmitChanges(so =>
                    {
                        if (so.HasError)
                        {
                            so.MarkErrorAsHandled();
                            MessageBox.Show("数据库修改出错.\r\n错误原因:" + so.Error.Message, "提示信息", MessageBoxButton.OK);
                            return;
                        }

                        MessageBox.Show("公告修改成功", "提示信息", MessageBoxButton.OK);

                        //重新加载列表
                        NoticeItem ggxg = listbox_ggbt.SelectedItem as NoticeItem;

                        // Writes the saved values back into the selected NoticeItem, so the list
                        // and edit tab match the database without reloading.
                        ggxg.bt = editTitleBox.Text.Trim();

                        ggxg.nr = SaveXAML;

                        ggxg.ggsj = fwqsj.ToLongDateString();

                        string ggbt = "";
                        if (editTitleBox.Text.Trim().Length > 18)
                        {
                            // Same 18-character shortening as the list loaders, applied to the new
                            // title.
                            ggbt = editTitleBox.Text.Trim().Substring(0, 18) + "...";
                        }
                        else
                        {
                            ggbt = editTitleBox.Text.Trim();
                        }

                        ggxg.ggbt = ggbt;

                        // Looks up the item with the same ID in `NoticeItems` and copies the four
                        // display values onto it.
                        NoticeItems.Where(p => p.ID == selectedId).First().ggbt = ggxg.ggbt;
                        NoticeItems.Where(p => p.ID == selectedId).First().bt = ggxg.bt;
                        NoticeItems.Where(p => p.ID == selectedId).First().nr = ggxg.nr;
                        NoticeItems.Where(p => p.ID == selectedId).First().ggsj = ggxg.ggsj;


                        //重新刷新绑定列表
                        listbox_ggbt.ItemsSource = null;
                        // Setting ItemsSource to null and back makes the ListBox rebuild its rows
                        // from the updated items.
                        listbox_ggbt.ItemsSource = NoticeItems;
                    }, null);
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show("数据库修改出错.\r\n错误原因:" + ex.Message, "提示信息", MessageBoxButton.OK);
            }

        }

        //删除公告
        private void btn_scgg_Click(object sender, RoutedEventArgs e)
        {
            //查错
            //1.是否选择删除的公告
            if (listbox_ggbt.SelectedIndex < 0)
            {
                MessageBox.Show("你还没有选择删除的公告", "提示信息", MessageBoxButton.OK);
                return;
            }

            //提示确认
            MessageBoxResult result = MessageBox.Show("你确定要删除纳计公告吗？", "提示信息", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                try
                {
                    // Reloads the notices so the entity to remove is present in `ds.wn_xtggs`.
                    LoadOperation<Notice> lo = ds.Load(ds.GetWn_xtggQuery());
                    lo.Completed += delegate
                    {
                        // The selected item's ID is read when the callback runs, so the notice
                        // selected at that moment is the one removed.
                        var hqxgxx = from p in ds.wn_xtggs where p.NoticeId == (listbox_ggbt.SelectedItem as NoticeItem).ID select p;

                        ds.wn_xtggs.Remove(hqxgxx.First());

                        ds.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                so.MarkErrorAsHandled();
                                // RejectChanges undoes the pending removal in `ds` when the submit
                                // fails, so the entity stays loaded.
                                ds.RejectChanges();
                                MessageBox.Show("数据库修改出错.\r\n错误原因:" + so.Error.Message, "提示信息", MessageBoxButton.OK);
                                return;
                            }

                            MessageBox.Show("公告已经删除成功", "提示信息", MessageBoxButton.OK);

                            //移除列表
                            NoticeItem ggsc = listbox_ggbt.SelectedItem as NoticeItem;
                            // Removes the displayed item by reference from the bound collection,
                            // so the ListBox drops that row without reloading.
                            NoticeItems.Remove(ggsc);

                            //清空显示
                            editTitleBox.Text = "";
                            // Clears the edit tab so the deleted notice's title and content no
                            // longer show.
                            editor1.Xaml = "";
                        }, null);

                      };
                }
                catch (Exception ex)
                {
                    MessageBox.Show("数据库修改出错.\r\n错误原因:" + ex.Message, "提示信息", MessageBoxButton.OK);
                    return;
                }
            }

        }

    }

}
