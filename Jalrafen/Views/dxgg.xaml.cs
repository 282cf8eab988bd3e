/*
 * Builds a three-level department tree from domain-service data, uploads one picked file to a WCF
 * service in chunks of up to 2 MB, and deletes a listed file on the server after the user
 * confirms. An upload starts in MyButton1_Click, which reads the whole file into a chunk list.
 * service1_ActionUploadCompleted then sends each next chunk until the list is empty, and finally
 * adds a TextBlock to listbox_gywjlb1. The delete handler reads that TextBlock's Tag as the server
 * file name and keeps the selected index in a field, so the completion handler can remove the
 * entry later. Selecting a tree node builds a root-first path string, which is stored in the
 * tree's Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Silverlight.Web;
using Jalrafen;
using Microsoft.Expression.Drawing.Core;
using System.ComponentModel;
using System.ServiceModel.DomainServices.Client;
using System.Collections.ObjectModel;
namespace Silverlight.Views
{
    using StringTable = global::StringTable.StringTable;
    public partial class NoticeManagementPage : Page
    {
        #region<<<<<<通用变量>>>>>>>
         string sc_wjm = "";
         string r_cs = "";
         /// <summary>
         /// Holds the server-side name of the current upload; the string-table value is replaced
         /// each time an upload starts.
         /// </summary>
         string sctime = StringTable.uMNeEhpHw9(10014);
         /// <summary>
         /// Server-side name of the last finished upload; it becomes the Tag of the list entry that
         /// the delete handler reads.
         /// </summary>
         string ztnametjgg = "";
         string ms_Error = "";
         /// <summary>
         /// Department path built from the selected tree node, root first; it is also written to
         /// zc_ssbm1.Tag.
         /// </summary>
         string xzbm = "";
         /// <summary>
         /// Original name of the picked file, used as the visible text of the list entry once the
         /// upload ends.
         /// </summary>
         string filname = "";
         /// <summary>
         /// Supplies the random suffix of each generated upload name.
         /// </summary>
         Random r = new Random();
         SecurityHelper jm = new SecurityHelper();
         DomainService1 domainservice = new DomainService1();
         public ObservableCollection<ApplicantRecord> userList = new ObservableCollection<ApplicantRecord>();
         public ObservableCollection<DepartmentEntry> departmentList = new ObservableCollection<DepartmentEntry>();
         EntityQuery<UserAccount> query_yh = null;
         LoadOperation<UserAccount> load_yh = null;
         EntityQuery<Notice> query_gg = null;
         LoadOperation<Notice> load_gg = null;
        #endregion

        public NoticeManagementPage()
        {
            InitializeComponent();
            // When not logged in, the page content is replaced by Default, but the department load
            // below is still started.
            if (GlobalState.IsLogin == false)
            {
                this.Content = new Jalrafen.Default();
            }

            #region 获取部门
            //加载部门
            LoadOperation<Contact> lom = domainservice.Load(domainservice.GetWn_bmQuery());
            // Runs when the department query returns. Roots are the distinct Owner values, the
            // second level holds the distinct non-null Title values under that Owner, and the
            // third level holds the distinct non-null Code values under that Owner and Title.
            // Example: rows (A,X,1), (A,X,2) and (A,Y,null) give A with children X and Y, where X
            // has children 1 and 2 and Y has none.
            lom.Completed += (s, a) =>
            {
                try
                {
                    #region 加载部门

                    // Clearing first means a second run of this handler rebuilds the tree rather
                    // than adding to it. An exception swallowed below can leave only some roots in
                    // place.
                    zc_ssbm1.Items.Clear();
                    foreach (var root in this.domainservice.wn_bms.Select(e => e.Owner).Distinct())
                    {
                        var rootItem = new TreeViewItem { Header = root };
                        foreach (var sub in this.domainservice.wn_bms.Where(cc => cc.Owner == root && cc.Title != null).Select(e => e.Title).Distinct())
                        {
                            var subItem = new TreeViewItem { Header = sub };
                            rootItem.Items.Add(subItem);
                            foreach (var sub1 in this.domainservice.wn_bms.Where(dd => dd.Owner == root && dd.Title == sub && dd.Code != null).Select(e => e.Code).Distinct())
                            {
                                var sub1Item = new TreeViewItem { Header = sub1 };
                                subItem.Items.Add(sub1Item);
                            }
                        }
                        this.zc_ssbm1.Items.Add(rootItem);
                    }
                    #endregion
                }
                catch
                {
                }
            };
            #endregion
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        private void jczl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Both fields carry the chosen entry's text and index from the delete request to its
        /// completion handler, which removes the entry at the saved index.
        /// </summary>
        private string sa_fujian = "";
        private int i_sc_index = 0;
        /// <summary>
        /// Deletes the selected uploaded file on the server. Any answer other than OK returns
        /// before any state or service call is touched.
        /// </summary>
        private void listbox_gywjlb_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (listbox_gywjlb1.SelectedIndex >= 0)
                {
                    // List entries are the TextBlocks added by the upload completion handler,
                    // whose Tag holds the server file name.
                    TextBlock myTextblock = (TextBlock)(listbox_gywjlb1.SelectedItem);
                    System.Windows.MessageBoxResult result;
                    
                    result = MessageBox.Show(StringTable.uMNeEhpHw9(10024), StringTable.uMNeEhpHw9(10040), MessageBoxButton.OKCancel);
                    switch (result)
                    {
                        case MessageBoxResult.OK:
                            break;
                        default:
                            return;
                    }

                    #region 删除
                    this.tbk_sczt.Text = StringTable.uMNeEhpHw9(10064);

                    string wjm = (string)myTextblock.Tag;
                    sc_wjm = wjm;
                    sa_fujian = myTextblock.Text.Trim();
                    i_sc_index = listbox_gywjlb1.SelectedIndex;

                    Jalrafen.ServiceReference_wcfhs.Service1Client service_delete1 = null;
                    // Binary message encoding over HTTP, with message and buffer limits at
                    // int.MaxValue. The endpoint is resolved relative to
                    // Application.Current.Host.Source, the same way the upload client is built.
                    System.ServiceModel.Channels.HttpTransportBindingElement binding_delete1 = new System.ServiceModel.Channels.HttpTransportBindingElement();
                    binding_delete1.MaxReceivedMessageSize = int.MaxValue;
                    binding_delete1.MaxBufferSize = int.MaxValue;
                    System.ServiceModel.Channels.BinaryMessageEncodingBindingElement myElement2_delete1 = new System.ServiceModel.Channels.BinaryMessageEncodingBindingElement();
                    System.ServiceModel.Channels.CustomBinding mybinding_delete1 = new System.ServiceModel.Channels.CustomBinding(myElement2_delete1, binding_delete1);
                    mybinding_delete1.Name = StringTable.uMNeEhpHw9(2182);
                    service_delete1 = new Jalrafen.ServiceReference_wcfhs.Service1Client(
                     mybinding_delete1,
                     new System.ServiceModel.EndpointAddress(new Uri(Application.Current.Host.Source, StringTable.uMNeEhpHw9(2300))));
                    service_delete1.FileDeleteCompleted += new EventHandler<Jalrafen.ServiceReference_wcfhs.FileDeleteCompletedEventArgs>(service_delete_GywjFileDeleteCompleted1);
                    // The call is asynchronous, and the list is changed only in
                    // service_delete_GywjFileDeleteCompleted1.
                    service_delete1.FileDeleteAsync(wjm);

                    #endregion
                }
            }
            catch
            {
            }
        }

        void service_delete_GywjFileDeleteCompleted1(object sender, Jalrafen.ServiceReference_wcfhs.FileDeleteCompletedEventArgs e)
        {
            // Only the expected result string counts as success; a failed call or any other reply
            // leaves the item in the list.
            if (e.Error == null && e.Result.Trim() == StringTable.uMNeEhpHw9(10090))
            {
                MessageBox.Show(StringTable.uMNeEhpHw9(10102), StringTable.uMNeEhpHw9(2156), MessageBoxButton.OK);
                // Removes by the index saved when the delete was requested, not by the current
                // selection.
                listbox_gywjlb1.Items.RemoveAt(i_sc_index);
            }
            else
            {
                MessageBox.Show(StringTable.uMNeEhpHw9(10116), StringTable.uMNeEhpHw9(2156), MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// These handlers, and the query and clear handlers further down, have empty bodies and do
        /// nothing.
        /// </summary>
        private void btn_zxcx2_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void btn_qkyh2_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void MyButton2_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void listbox_gywjlb2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            
        }

        private void btn_zxcx4_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void btn_qkyh4_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Starts a chunked upload of one user-picked file. Any exception, such as a failure to
        /// open the file, shows a message and re-enables the button.
        /// </summary>
        private void MyButton1_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.OpenFileDialog openFileDialog1 = new System.Windows.Controls.OpenFileDialog();
            openFileDialog1.Filter = StringTable.uMNeEhpHw9(10130);
            openFileDialog1.Multiselect = false;
            try
            {
                // The name is the current time in a string-table format plus a random integer from
                // 0 to 999999; it is generated again after a file is picked.
                sctime = DateTime.Now.ToString(StringTable.uMNeEhpHw9(10160)) + r.Next(0, 1000000);
                if (openFileDialog1.ShowDialog() == true)
                {
                    // The button stays disabled until the last chunk finishes, a chunk fails, or
                    // an exception is caught.
                    MyButton1.IsEnabled = false;
                    MyButton1.Content = StringTable.uMNeEhpHw9(10192);
                    System.IO.FileInfo file = openFileDialog1.File;
                    UploadFileInfo info = new UploadFileInfo();
                    sctime = DateTime.Now.ToString(StringTable.uMNeEhpHw9(10160)) + r.Next(0, 1000000);
                    // The file name from the last occurrence of the string-table separator onward
                    // is appended to the generated name; if the separator is absent, the name gets
                    // no suffix.
                    int extIndex = file.Name.Trim().LastIndexOf(StringTable.uMNeEhpHw9(10212));
                    if (extIndex >= 0)
                        sctime = sctime + file.Name.Trim().Substring(extIndex);
                    info.Name = sctime;
                    filname = file.Name.Trim();
                    System.IO.Stream stream = file.OpenRead();
                    // Size is in whole kilobytes by integer division; for example, 3,500,000 bytes
                    // gives 3417. Files above 2,000,000 KB are refused.
                    info.Size = (int)(stream.Length / 1024);
                    if (info.Size > 2000000)//大于2GB
                    {
                        stream.Close();
                        MessageBox.Show(StringTable.uMNeEhpHw9(10218), StringTable.uMNeEhpHw9(2156), MessageBoxButton.OK);
                        MyButton1.IsEnabled = true;
                        MyButton1.Content = StringTable.uMNeEhpHw9(10236);
                        return;
                    }
                    info.Data = new List<byte[]>();
                    // Splits the file into chunks of 2,097,152 bytes plus a shorter last one; a 5
                    // MB file gives 2 MB, 2 MB and 1 MB. The completion handler consumes the list
                    // from the front.
                    while (stream.Position > -1 && stream.Position < stream.Length)
                    {
                        long restLen = stream.Length - stream.Position;
                        int size = restLen >= 2 * 1024 * 1024 ? 2 * 1024 * 1024 : (int)restLen;
                        byte[] data = new byte[size];
                        stream.Read(data, 0, size);
                        info.Data.Add(data);
                    }
                    stream.Close();
                    Jalrafen.ServiceReference_wcfhs.Service1Client service = null;
                    System.ServiceModel.Channels.HttpTransportBindingElement binding = new System.ServiceModel.Channels.HttpTransportBindingElement();
                    binding.MaxReceivedMessageSize = int.MaxValue;
                    binding.MaxBufferSize = int.MaxValue;
                    System.ServiceModel.Channels.BinaryMessageEncodingBindingElement myElement2 = new System.ServiceModel.Channels.BinaryMessageEncodingBindingElement();
                    System.ServiceModel.Channels.CustomBinding mybinding = new System.ServiceModel.Channels.CustomBinding(myElement2, binding);
                    mybinding.Name = StringTable.uMNeEhpHw9(2182);
                    service = new Jalrafen.ServiceReference_wcfhs.Service1Client(
                     mybinding,
                     new System.ServiceModel.EndpointAddress(new Uri(Application.Current.Host.Source, StringTable.uMNeEhpHw9(2300))));
                    service.ActionUploadCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(service1_ActionUploadCompleted);
                    // The first chunk goes out with the flag false and every later chunk with
                    // true. info travels as the user state, so the completion handler can recover
                    // it.
                    service.ActionUploadAsync(info.Name, info.Data[0], false, info);
                }
            }
            catch
            {
                MessageBox.Show(StringTable.uMNeEhpHw9(10252), StringTable.uMNeEhpHw9(2156), MessageBoxButton.OK);
                MyButton1.IsEnabled = true;
                MyButton1.Content = StringTable.uMNeEhpHw9(10236);
            }
        }

        /// <summary>
        /// Handles each chunk's completion. It adds the sent chunk's kilobytes to Status, drops
        /// that chunk, and either finishes the upload or sends the next chunk through the same
        /// client.
        /// </summary>
        void service1_ActionUploadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                UploadFileInfo info = e.UserState as UploadFileInfo;
                // Integer division per chunk: a 2,097,152-byte chunk adds 2048.
                info.Status += info.Data[0].Length / 1024;
                info.Data.RemoveAt(0);
                if (info.Data.Count == 0)
                {
                    tbk_sczt3.Text = StringTable.uMNeEhpHw9(10284);
                    try
                    {
                        ztnametjgg = info.Name;
                        // The entry shows the original file name and keeps the server name in Tag
                        // for the delete handler.
                        TextBlock tb_myflsc = new TextBlock();
                        tb_myflsc.FontSize = 12;
                        tb_myflsc.Text = @filname;
                        tb_myflsc.Tag = ztnametjgg;
                        listbox_gywjlb1.Items.Add(tb_myflsc);
                    }
                    catch { }
                    MyButton1.IsEnabled = true;
                    MyButton1.Content = StringTable.uMNeEhpHw9(10236);

                }
                else
                {
                    Jalrafen.ServiceReference_wcfhs.Service1Client service = sender as Jalrafen.ServiceReference_wcfhs.Service1Client;
                    service.ActionUploadAsync(info.Name, info.Data[0], true, info);
                    // Progress text shows Status, Size and Status/Size*100 in a string-table
                    // format. Example: for a 5120 KB file, after the first chunk Status is 2048,
                    // which gives 40.
                    tbk_sczt3.Text = info.Status.ToString() + StringTable.uMNeEhpHw9(994) + info.Size.ToString() + StringTable.uMNeEhpHw9(10300) + ((Convert.ToDouble(info.Status.ToString()) / Convert.ToDouble(info.Size.ToString())) * 100).ToString(StringTable.uMNeEhpHw9(10322)) + StringTable.uMNeEhpHw9(1098);
                }
            }
            else
            {
                // On a failed chunk the upload stops here, and the upload button is enabled again.
                tbk_sczt3.Text = e.Error.Message;
                MyButton1.IsEnabled = true;
                MyButton1.Content = StringTable.uMNeEhpHw9(10236);
            }
        }

        /// <summary>
        /// Builds the department path of the selected node: s1 is its header, s2 its parent's
        /// header and s3 its grandparent's header. These are joined root first with the
        /// string-table separator. Selecting code 1 under A and X gives A, X and 1 joined, while
        /// selecting root A gives just A.
        /// </summary>
        private void zc_ssbm1_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            xzbm = "";
            string s1 = "", s2 = "", s3 = "";
            TreeViewItem child = (TreeViewItem)zc_ssbm1.SelectedItem;
            s1 = child.Header.ToString();

            if (child.Parent is TreeViewItem)
            {
                s2 = ((TreeViewItem)child.Parent).Header.ToString();
            }

            if (child.Parent is TreeViewItem)
            {
                if (((TreeViewItem)child.Parent).Parent is TreeViewItem)
                {
                    s3 = ((TreeViewItem)((TreeViewItem)child.Parent).Parent).Header.ToString();
                }
            }
            if (s1 != string.Empty && s2 == string.Empty)
                xzbm = s1;
            if (s1 != string.Empty && s2 != string.Empty && s3 == string.Empty)
                xzbm = s2 + StringTable.uMNeEhpHw9(10330) + s1;
            if (s1 != string.Empty && s2 != string.Empty && s3 != string.Empty)
                xzbm = s3 + StringTable.uMNeEhpHw9(10330) + s2 + StringTable.uMNeEhpHw9(10330) + s1;

            // The path is kept in the tree's Tag and shown after a string-table prefix.
            zc_ssbm1.Tag = xzbm;
            tbk_xzbm1.Text = StringTable.uMNeEhpHw9(10338) + xzbm;
        }

        private void btn_zxcx1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btn_qkyh1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btn_zxcx3_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btn_qkyh3_Click(object sender, RoutedEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void zc_ssbm2_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }
    }
}
