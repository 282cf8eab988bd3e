/*
 * Runs a registration page. The constructor draws a four-character verification code into an image
 * and starts two asynchronous domain loads: one fills the role list and the other builds a
 * three-level department tree. Picking a tree node or a role stores a string that the register
 * button later reads. The browse button reads one image, splits it into chunks and uploads them
 * through a WCF proxy, where each completion callback sends the next chunk. The register button
 * validates every field, checks the code and the role, looks up the user name, and only if it is
 * free adds a disabled UserAccount and submits it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Jalrafen;
using Jalrafen.ServiceReference_wcfhs;
using Silverlight.Web;

namespace Silverlight.Views
{
    public partial class RegisterPage : Page
    {
        #region 局部变量
        /// <summary>
        /// Starts as the yyyyMMdd date followed by a random number from 0 to 999999, for example an
        /// eight-digit date then 4821. Each browse rebuilds it and appends the chosen file's
        /// extension.
        /// </summary>
        private string FileName = DateTime.Now.ToString("yyyyMMdd") + new Random().Next(0, 1000000);
        /// <summary>
        /// Set only once every chunk has uploaded. While it stays empty, registration stores an
        /// empty Photo.
        /// </summary>
        private string fileFullName = "";
        Random ran = new Random();

        SecurityHelper Gjqmc = new SecurityHelper();
        IndentifyCodeClass IndentifyCodeClss = new IndentifyCodeClass();
        /// <summary>
        /// Holds the text of the code image currently shown. It is replaced on every refresh and
        /// compared case-insensitively when registering.
        /// </summary>
        private string yzmzfc = "";

        private EntityQuery<UserAccount> ctx_wn_yh_Query;
        /// <summary>
        /// Kept as a field because the Completed delegate in btn_yhzc_Click reads the load result
        /// through this field rather than through a local.
        /// </summary>
        private LoadOperation<UserAccount> loadOp;
        #endregion

        DomainService1 doma = new DomainService1();
        /// <summary>
        /// Set by the department tree selection. An empty value makes registration stop with a
        /// prompt, and the same holds for str_qx with the role list.
        /// </summary>
        private string str_bm = "";
        private string str_qx = "";

        public RegisterPage()
        {
            InitializeComponent();

            // Creates four characters and renders them into image_yzm at 150 by 30.
            yzmzfc = IndentifyCodeClss.CreateIndentifyCode(4);
            IndentifyCodeClss.CreatImage(yzmzfc, image_yzm, 150, 30);

            // Both loads run asynchronously, and their completion order is not fixed. Each handler
            // fills only its own control, so the order does not matter.
            LoadOperation<Contact> load_bm = this.doma.Load(this.doma.GetWn_bmQuery());
            load_bm.Completed += new EventHandler(load_bm_Completed);

            LoadOperation<Permission> load_qx = this.doma.Load(this.doma.GetWn_yhqxQuery());
            load_qx.Completed += new EventHandler(load_qx_Completed);
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
 
        }

        /// <summary>
        /// Replaces the role list with one TextBlock per loaded permission, showing its Name.
        /// zc_qx_SelectionChanged casts the selected item back to TextBlock. Any exception ends the
        /// fill silently and keeps whatever items were already added.
        /// </summary>
        private void load_qx_Completed(object sender, EventArgs e)
        {
            try
            {
                var gg = from c in this.doma.wn_yhqxes select c;
                this.roleList.Items.Clear();
                foreach (var aa in gg)
                {
                    TextBlock tt = new TextBlock();
                    tt.FontSize = 12;
                    tt.Text = aa.Name;
                    this.roleList.Items.Add(tt);
                }
            }
            catch
            {
 

            }
        }

        /// <summary>
        /// Groups the loaded department rows into distinct Owner, then Title, then Code nodes,
        /// skipping null Titles and null Codes. For example, rows (A,X,1), (A,X,2) and (A,Y,null)
        /// give root A with child X holding 1 and 2, and child Y with no children.
        /// </summary>
        private void load_bm_Completed(object sender, EventArgs e)
        {
            try
            {
                this.departmentTree.Items.Clear();

                var ggs = from c in doma.wn_bms select c.Owner;
                var ggs_dictonary = ggs.Distinct();
                foreach (var gg in ggs_dictonary)
                {
                    TreeViewItem tvi_gg = new TreeViewItem();
                    tvi_gg.Header = gg;

                    // Each owner and each title scans the whole loaded set again to find its
                    // distinct children.
                    var mms = from c in doma.wn_bms where (c.Owner == gg && c.Title != null) select c.Title;
                    var mms_dictionary = mms.Distinct();
                    foreach (var hh in mms_dictionary)
                    {
                        TreeViewItem tvi_hh = new TreeViewItem();
                        tvi_hh.Header = hh;
                        tvi_gg.Items.Add(tvi_hh);

                        var vvs = from c in doma.wn_bms where (c.Owner == gg && c.Title == hh && c.Code != null) select c.Code;
                        var vvs_dictionary = vvs.Distinct();
                        foreach (var ii in vvs_dictionary)
                        {
                            TreeViewItem tvi_ii = new TreeViewItem();
                            tvi_ii.Header = ii;
                            tvi_hh.Items.Add(tvi_ii);
                        }
                    }
                    // The top node is added only after its whole subtree has been built.
                    departmentTree.Items.Add(tvi_gg);
                }
            }
            catch { }
        }

        private void btn_fh_Click(object sender, RoutedEventArgs e)
        {
            // Swaps this page's content for a new Default instance instead of using the navigation
            // framework.
            this.Content = new Default();
        }

        /// <summary>
        /// Joins the selected node and up to two ancestors with "-", root first. Selecting code 1
        /// under X under A gives "A-X-1", selecting X gives "A-X", and selecting A gives "A".
        /// </summary>
        private void zc_ssbm_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            str_bm = "";
            string n1 = "";
            string n2 = "";
            string n3 = "";
            TreeViewItem tvi = (TreeViewItem)this.departmentTree.SelectedItem;
            n1 = tvi.Header.ToString();

            // A top-level node's Parent is the TreeView, not a TreeViewItem, so n2 stays empty for
            // roots.
            if (tvi.Parent is TreeViewItem)
            {
                n2 = ((TreeViewItem)tvi.Parent).Header.ToString();
            }
            if (tvi.Parent is TreeViewItem && ((TreeViewItem)tvi.Parent).Parent is TreeViewItem)
            {
                n3 = ((TreeViewItem)((TreeViewItem)tvi.Parent).Parent).Header.ToString();
            }
            // The three conditions exclude each other by depth, so exactly one sets str_bm for a
            // non-empty header.
            if (n1 != string.Empty && n2 == string.Empty)
            {
                str_bm = n1;
            }
            if (n1 != string.Empty && n2 != string.Empty && n3 == string.Empty)
            {
                str_bm = n2 + "-" + n1;
            }
            if (n1 != string.Empty && n2 != string.Empty && n3 != string.Empty)
            {
                str_bm = n3 + "-" + n2 + "-" + n1;
            }
            departmentTree.Tag = str_bm;
            selectedDepartmentLabel.Text = "您当前选择的组织部门是：" + str_bm;
        }

        /// <summary>
        /// Lets the user pick one image and rename it to the date plus a random number plus the
        /// original extension. It then enforces the size limit, splits the data into chunks and
        /// starts the chained upload.
        /// </summary>
        private void MyButton_Click(object sender, RoutedEventArgs e)//浏览
        {
            OpenFileDialog opFileDialog = new OpenFileDialog();
            opFileDialog.Filter = "图象文件(*.jpg,*.bmp,*.png)|*.jpg;*.bmp;*.png";
            opFileDialog.Multiselect = false;
            try
            {
                FileName = DateTime.Now.ToString("yyyyMMdd") + ran.Next(0, 1000000);
                if (opFileDialog.ShowDialog() == true)
                {
                    MyButton.IsEnabled = false;
                    MyButton.Content = "选择文件";
                    FileInfo fileInfo = opFileDialog.File;
                    UploadFileInfo ufi = new UploadFileInfo();
                    //获取文件名 
                    FileName = DateTime.Now.ToString("yyyyMMdd") + ran.Next(0, 1000000);
                    // The extension is taken from the last dot onward. A name with no dot makes
                    // Substring throw, which lands in the catch below.
                    FileName = FileName + fileInfo.Name.Trim().Substring(fileInfo.Name.Trim().LastIndexOf("."));
                    ufi.Name = FileName;
                    Stream stream = fileInfo.OpenRead();
                    // Size is in whole kilobytes, truncated. 1,049,599 bytes gives 1024 and passes
                    // the check, while 1,500,000 bytes gives 1464 and is rejected.
                    ufi.Size = (int)(stream.Length / 1024);

                    if (ufi.Size > 1024)
                    {
                        stream.Close();
                        MessageBox.Show("文件大小不能超过1M", "提示", MessageBoxButton.OK);
                        MyButton.IsEnabled = true;
                        MyButton.Content = "浏览...";
                        return;
                    }

                    ufi.Data = new List<byte[]>();
                    // Cuts the stream into pieces of at most 2 MB. Any file that passes the size
                    // check is under 2 MB, so this produces a single chunk.
                    while (stream.Position > -1 && stream.Position < stream.Length)
                    {
                        long bufferSize = stream.Length - stream.Position;
                        int bufferInt = bufferSize >= 1024 * 1024 * 2
                                            ? 1024 * 1024 * 2
                                            : (int)bufferSize;

                        byte[] data = new byte[bufferInt];
                        stream.Read(data, 0, bufferInt);
                        ufi.Data.Add(data);
                    }
                    stream.Close();

                    // Uses binary encoding over HTTP with the size limits raised to
                    // Int32.MaxValue. The endpoint is resolved relative to the application's host
                    // source.
                    HttpTransportBindingElement httpTransport = new HttpTransportBindingElement();
                    httpTransport.MaxReceivedMessageSize = Int32.MaxValue;
                    httpTransport.MaxBufferSize = Int32.MaxValue;
                    //使用自定义绑定
                    BinaryMessageEncodingBindingElement binaryElement = new BinaryMessageEncodingBindingElement();
                    CustomBinding binding = new CustomBinding(binaryElement, httpTransport);
                    binding.Name = "binding";
                    Service1Client proxy = new Service1Client(binding, new System.ServiceModel.EndpointAddress(
                            new Uri(Application.Current.Host.Source, "../Service1.svc"), new System.ServiceModel.Channels.AddressHeader[0]));


                    proxy.ActionUploadCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(obj_UploadCompleted);
                    // The first chunk goes with the append flag false. ufi travels as user state
                    // and comes back in obj_UploadCompleted.
                    proxy.ActionUploadAsync(ufi.Name, ufi.Data[0], false, ufi);
                }
            }
            catch
            {
                MessageBox.Show("图片打开异常", "提示", MessageBoxButton.OK);
            }
        }
        //接收服务器上传完成事件回调返回值  //实现层再次递归  
        void obj_UploadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // On success, the sent chunk is counted and removed. If chunks remain, the next one
            // goes with append true through the same proxy, so the callbacks chain until the list
            // is empty.
            if (e.Error == null)
            {
                UploadFileInfo tem = e.UserState as UploadFileInfo;
                // Status accumulates truncated kilobytes per chunk. With Status 512 and Size 1000,
                // the progress text shows 51.20%.
                tem.Status += tem.Data[0].Length / 1024;
                tem.Data.RemoveAt(0);
                if (0 == tem.Data.Count)
                {
                    this.uploadStatusText.Text = "文件上传成功";

                    try
                    {
                        fileFullName = tem.Name;

                        // fileFullName is set before the preview loads, so a failure while
                        // building the image is swallowed and leaves the name recorded.
                        Uri uri0 = new Uri("../UploadImages/" + fileFullName, UriKind.RelativeOrAbsolute);
                        BitmapImage bitmap0 = new BitmapImage(uri0);
                        photoImage.Source = bitmap0;
                    }
                    catch { }

                    MyButton.IsEnabled = true;
                    MyButton.Content = "浏览...";
                }
                else
                {
                    //继续未完成的上传
                    (sender as Service1Client).ActionUploadAsync(tem.Name, tem.Data[0], true, tem);
                    this.uploadStatusText.Text = tem.Status.ToString() + "千字节（  KB）/共" + tem.Size.ToString() + "千字节（  KB）" + "/" + ((Convert.ToDouble(tem.Status.ToString()) / Convert.ToDouble(tem.Size.ToString())) * 100).ToString("0.00") + "%已经上传";
                }
            }
            else
            {
                // fileFullName is not cleared on failure, so the name from any earlier successful
                // upload remains in use.
                this.uploadStatusText.Text = e.Error.Message;
                MyButton.IsEnabled = true;
                MyButton.Content = "浏览...";
            }
        }

        /// <summary>
        /// Assumes the selected item is a TextBlock, as load_qx_Completed creates them.
        /// </summary>
        private void zc_qx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TextBlock tt = (TextBlock)this.roleList.SelectedItem;
            str_qx = tt.Text.Trim();
            roleList.Tag = str_qx;
            selectedRoleLabel.Text = "您当前操作权限是：" + str_qx;
        }

        /// <summary>
        /// Replaces yzmzfc, so text typed from the previous image no longer matches.
        /// </summary>
        private void textblock_sxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                yzmzfc = IndentifyCodeClss.CreateIndentifyCode(4);
                IndentifyCodeClss.CreatImage(yzmzfc, image_yzm, 150, 30);
            }
            catch (Exception wn)
            {
                MessageBox.Show(wn.Message);
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its prompt and returns. Only after
        /// every check passes is the name lookup started asynchronously.
        /// </summary>
        private void btn_yhzc_Click(object sender, RoutedEventArgs e)
        {
            string str_yhm = "";
            string str_yhmm = "";
            string str_xm = "";
            string str_sjhm = "";
            string str_dzyx = "";

            if (usernameTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("用 户 名 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }
            else
            {
                // The stored and looked-up user name is the ConvertSQL result, not the raw text.
                str_yhm = Gjqmc.ConvertSQL(usernameTextBox.Text.Trim());
            }

            if (passwordBox.Password.Trim() == string.Empty)
            {
                MessageBox.Show("密 码 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }
            if (confirmPasswordBox.Password.Trim() == string.Empty)
            {
                MessageBox.Show("确认密码 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }
            if (realNameTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("真实姓名 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }
            else
            {
                str_xm = realNameTextBox.Text.Trim();
            }

            if (phoneTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("手 机 号 码 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }
            else
            {
                str_sjhm = phoneTextBox.Text.Trim();
            }
            if (emailTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("电子邮箱 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }
            else
            {
                str_dzyx = emailTextBox.Text.Trim();
            }

            if (textbox_yzm.Text.Trim() == string.Empty)
            {
                MessageBox.Show("验 证 码 不能为空 ！", "提示", MessageBoxButton.OK);
                return;
            }

            // Compares trimmed values, and the password that is stored is the trimmed one passed
            // through ConvertSQL and then Encrypt.
            if (passwordBox.Password.Trim() != confirmPasswordBox.Password.Trim())
            {
                MessageBox.Show("密码与确认密码不一致", "提示", MessageBoxButton.OK);
                return;
            }
            else
            {
                str_yhmm = SecurityHelper.Encrypt(Gjqmc.ConvertSQL(passwordBox.Password.Trim()), GlobalState.salt, GlobalState.jmmy);
            }

            // Uppercasing both sides makes the code comparison case-insensitive.
            if (textbox_yzm.Text.Trim().ToUpper() != yzmzfc.ToUpper())
            {
                MessageBox.Show("验证码 不一致", "提示", MessageBoxButton.OK);
                return;
            }

            if (str_bm == string.Empty)
            {
                MessageBox.Show("请设置部门", "提示", MessageBoxButton.OK);
                return;
            }

            if (str_qx == string.Empty)
            {
                MessageBox.Show("请设置权限", "提示", MessageBoxButton.OK);
                return;
            }
            // This role appears in the list but is refused here.
            if (str_qx == "管理者权限")
            {
                MessageBox.Show("请重新选择权限", "提示", MessageBoxButton.OK);
                return;
            }

            try
            {
                string yhzp = "";
                if (fileFullName == string.Empty)
                {
                    yhzp = "";
                }
                else
                {
                    // Uses the same relative folder as the upload preview.
                    yhzp = "../UploadImages/" + fileFullName;
                }

                // Composes a Where onto the domain query so that only accounts with this user name
                // are loaded.
                ctx_wn_yh_Query = this.doma.GetWn_yhQuery().Where(p => p.UserName == str_yhm);
                loadOp = this.doma.Load(ctx_wn_yh_Query);
                loadOp.Completed += delegate
                {
                    if (this.loadOp.HasError)
                    {
                        // Marking the error as handled stops the load operation from raising it as
                        // an unhandled exception.
                        this.loadOp.MarkErrorAsHandled();
                        MessageBox.Show("系统故障,用户注册失败" + this.loadOp.Error.Message, "提示", MessageBoxButton.OK);
                        return;
                    }
                    // Any existing match blocks registration, and nothing is added.
                    if (this.loadOp.Entities.Count() > 0)
                    {
                        MessageBox.Show("用户名 " + str_yhm + "已存在,请更改用户名后再次注册", "提示", MessageBoxButton.OK);
                    }
                    else
                    {
                        // New accounts start with IsEnabled false.
                        UserAccount dn_yh = new UserAccount()
                        {
                            UserName = str_yhm,
                            Code = str_bm,
                            email = str_dzyx,
                            Password = str_yhmm,
                            Role = str_qx,
                            IsEnabled = false,
                            Mobile = str_sjhm,
                            RealName = str_xm,
                            Photo = yhzp
                        };
                        doma.wn_yhs.Add(dn_yh);
                        doma.SubmitChanges(so =>
                        {
                            if (so.HasError)
                            {
                                so.MarkErrorAsHandled();
                                // RejectChanges drops the pending add so that a later submit does
                                // not send the failed account again.
                                doma.RejectChanges();
                                MessageBox.Show("系统故障,用户注册失败" + so.Error.Message, "提示", MessageBoxButton.OK);
                                return;
                            }
                            MessageBox.Show("用户名 " + str_yhm + "用户注册成功", "提示", MessageBoxButton.OK);
                        }, null);
                    }
                };

            }
            catch (Exception wn)
            {
                // Catches only errors raised while setting up the query. Failures inside the
                // asynchronous callbacks are reported by those callbacks.
                MessageBox.Show("系统故障,用户注册失败" + wn.Message, "提示", MessageBoxButton.OK);
            }
        }
    }
}
