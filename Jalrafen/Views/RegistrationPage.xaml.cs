/*
 * Lets a user edit an account record and request a password reset by email. The constructor draws
 * two four-character codes into images and starts async loads that fill a three-level department
 * TreeView and a role list. The selection handlers store the picks in _Bm and _Qx, which the save
 * handler requires. The photo handler uploads a chosen image in chunks through a WCF service, and
 * its completion handler sets strName, which the save turns into the Photo URL. All record lookups
 * share context2, wn_yhQuery and wn_yhLoadOp.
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
using System.ComponentModel;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.IO;
using System.Windows.Browser;
using Silverlight.Web;
using System.Windows.Media.Imaging;
using System.ServiceModel.DomainServices.Client;
using Jalrafen;

namespace Silverlight.Views
{
    public partial class RegistrationPage : Page
    {
        /// <summary>
        /// Upload name: a timestamp plus a random number plus the picked file's extension, rebuilt
        /// on each upload.
        /// </summary>
        private string _fileflag = "";
        /// <summary>
        /// Bare name of the last uploaded or loaded photo. The save prefixes it with
        /// GlobalState.URLPath + "Images/", and stores an empty Photo when it is still empty.
        /// </summary>
        string strName = "";
        Random rd = new Random();

        SecurityHelper _gjqm = new SecurityHelper();
        //验证码类
        IndentifyCodeClass indentifyCodeClass = new IndentifyCodeClass();

        /// <summary>
        /// Code drawn into image_yzm; the save handler compares typed input against it without
        /// regard to case.
        /// </summary>
        string yzmzfc = "";
        /// <summary>
        /// Code drawn into image_zhyzm, checked the same way by the reset handler.
        /// </summary>
        string zhyzmzfc = "";

        /// <summary>
        /// The Completed lambdas read these fields rather than captured locals, so each lambda sees
        /// whichever query and load were started most recently.
        /// </summary>
        EntityQuery<UserAccount> wn_yhQuery;
        LoadOperation<UserAccount> wn_yhLoadOp;
        /// <summary>
        /// One context for every load and submit, so loaded entities build up in its entity sets
        /// and SubmitChanges sends every pending change it holds.
        /// </summary>
        DomainService1 context2 = new DomainService1();
        /// <summary>
        /// Department path picked in the tree, joined with "-"; the save handler refuses to run
        /// while it is empty.
        /// </summary>
        string _Bm = "";
        /// <summary>
        /// Role text picked in PositionList or loaded from the record; the save handler refuses to
        /// run while it is empty.
        /// </summary>
        string _Qx = "";

        public RegistrationPage()
        {
            InitializeComponent();

            // The page swaps its Content for Default when not logged in, but the constructor still
            // goes on to draw codes and start both loads.
            if (!GlobalState.IsLogin)
            {
                Content = new Default();
            }

            // Four characters, drawn at 150 by 30 into the first image.
            yzmzfc = indentifyCodeClass.CreateIndentifyCode(4);
            indentifyCodeClass.CreatImage(yzmzfc, image_yzm, 150, 30);

            zhyzmzfc = indentifyCodeClass.CreateIndentifyCode(4);
            indentifyCodeClass.CreatImage(zhyzmzfc, image_zhyzm, 150, 30);

            // The load runs asynchronously. Its handler builds the tree from context2.wn_bms, the
            // context's whole entity set, rather than from this operation's result.
            var qbmload = context2.Load(context2.GetWn_bmQuery());
            qbmload.Completed += (SS, EE) =>
            {
                try
                {
                    DepartmentTree.Items.Clear();
                    // Top level: one node per distinct Owner.
                    var itm1 = context2.wn_bms.Select(e => e.Owner).Distinct();
                    foreach (var item1 in itm1)
                    {
                        TreeViewItem treeItem1 = new TreeViewItem();
                        treeItem1.Header = item1;

                        #region 第二级
                        // Second level: distinct non-null Titles under that Owner. Third level:
                        // distinct non-null Codes under both. Rows (A,X,1), (A,X,2), (A,Y,null)
                        // give A with children X {1,2} and Y, where Y has no children.
                        var itm2 = context2.wn_bms.Where(e => e.Owner == item1 && e.Title != null).Select(e => e.Title).Distinct();

                        foreach (var item2 in itm2)
                        {
                            TreeViewItem treeItem2 = new TreeViewItem();//父项需要定义
                            treeItem2.Header = item2;
                            #region 第三级
                            var itm3 = context2.wn_bms.Where(e => e.Owner == item1 && e.Title == item2 && e.Code != null).Select(e => e.Code).Distinct();
                            foreach (var item3 in itm3)
                            {
                                TreeViewItem treeItem3 = new TreeViewItem();
                                treeItem3.Header = item3;
                                treeItem2.Items.Add(treeItem3);
                            }
                            #endregion
                            treeItem1.Items.Add(treeItem2);
                        }
                        #endregion
                        DepartmentTree.Items.Add(treeItem1);
                    }
                }
                catch
                {

                }
            };

            var qqxload = context2.Load(context2.GetWn_yhqxQuery());
            qqxload.Completed += (SS, EE) =>
            {
                try
                {
                    #region 权限

                    // Each role row becomes a TextBlock holding its Name; zc_qx_SelectionChanged
                    // casts the selection back to TextBlock and reads that Text.
                    var itm2 = context2.wn_yhqxes.Select(e => e);
                    PositionList.Items.Clear();

                    foreach (var item2 in itm2)
                    {
                        TextBlock textItem = new TextBlock();
                        textItem.FontSize = 12;
                        textItem.Text = item2.Name;
                        PositionList.Items.Add(textItem);
                    }

                    #endregion
                }
                catch
                {

                }
            };
            
        }

        // 当用户导航到此页面时执行。
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

        }


        //选择所属部门
        private void zc_ssbm_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Builds the path from the selected node upward. Picking node 1 under X under A gives
            // str3=1, str1=X, str2=A, so _Bm is "A-X-1". Picking X gives "A-X", and picking A
            // gives "A".
            _Bm = "";
            string str1 = "";
            string str2 = "";
            string str3 = "";
            // The cast holds because the constructor fills the tree with TreeViewItem objects
            // only.
            TreeViewItem treeItem = (TreeViewItem)DepartmentTree.SelectedItem;
            if (treeItem.Parent is TreeViewItem)
            {
                str1 = ((TreeViewItem)treeItem.Parent).Header.ToString();
            }
            if (treeItem.Parent is TreeViewItem)
            {
                if (((TreeViewItem)treeItem.Parent).Parent is TreeViewItem)
                {
                    str2 = ((TreeViewItem)((TreeViewItem)treeItem.Parent).Parent).Header.ToString();
                }
            }

            str3 = treeItem.Header.ToString();

            if (str3 != string.Empty && str1 == string.Empty)
            {
                _Bm = str3;
            }
            if (str3 != string.Empty && str1 != string.Empty && str2 == string.Empty)
            {
                _Bm = str1 + "-" + str3;
            }
            if (str3 != string.Empty && str1 != string.Empty && str2 != string.Empty)
            {
                _Bm = str2 + "-" + str1 + "-" + str3;
            }

            // The Tag mirrors _Bm; the save handler reads _Bm itself.
            DepartmentTree.Tag = _Bm.ToString();
            SelectedDepartmentText.Text = "已选择：" + _Bm;

        }

        //上传相应的文件
        private void MyButton_Click(object sender, RoutedEventArgs e)
        {
            //上传照片

            OpenFileDialog openFileDialog = new System.Windows.Controls.OpenFileDialog();
            // Each description/pattern pair in the filter becomes one entry in the dialog's type
            // list.
            openFileDialog.Filter = "jpg,jpeg Files (*.jpg)|*.jpg|jpeg,bmp,png Files (*.bmp,*.png)|*.bmp|*.png,jpeg Files (*.png)|*.png";
            openFileDialog.Multiselect = false;
        

            try
            {
                _fileflag = DateTime.Now.ToString("yyMMddHHmmssffff") + rd.Next(0, 1000000);
                if (openFileDialog.ShowDialog() == true)
                {
                    MyButton.IsEnabled = false;
                    MyButton.Content = "上传中 . . .";


                    FileInfo fileInfo = openFileDialog.File;
                    UploadFileInfo info = new UploadFileInfo();
                    //获取文件名
                    _fileflag = DateTime.Now.ToString("yyMMddHHmmssffff") + rd.Next(0, 1000000);
                    // Keeps the extension with its dot, such as ".jpg". A name without any dot
                    // makes LastIndexOf return -1, so Substring throws and the outer catch shows
                    // the reselect message.
                    _fileflag += fileInfo.Name.Trim().Substring(fileInfo.Name.Trim().LastIndexOf("."));
                    info.Name = _fileflag;

                    Stream stream = fileInfo.OpenRead();
                    // Size is in whole kilobytes through integer division. 1,049,599 bytes gives
                    // 1024 and passes the check below, while 1,049,600 bytes gives 1025 and is
                    // rejected.
                    info.Size = (int)(stream.Length / 1024);

                    //文件大于1兆 
                    if (info.Size > 1024)
                    {
                        // Rejecting the file restores the button, so the user can pick another
                        // one.
                        MessageBox.Show("照片文件不能大于1M！", "系统提示", MessageBoxButton.OK);
                        MyButton.IsEnabled = true;
                        MyButton.Content = "上传照片";
                        return;
                    }

                    info.Data = new List<byte[]>();

                    // Splits the stream into chunks of at most 2048*1024 bytes. Since the size
                    // check caps files near 1 MB, a 500 KB photo becomes one chunk of 512,000
                    // bytes.
                    while (stream.Position > -1 && stream.Position < stream.Length)
                    {
                        //然后查找流里剩余的字节数，这个数等于stream.Length-stream.Position
                        long size = stream.Length - stream.Position;
                        //对于超大的文件就分块来处理，判断一下每块的字节数，如果分块后的字节数大于2048*1024就使用2048*1024作为新的块的大小
                        //如果分块后的字节数小于2048*1024就使用新分块的字节数，然后组成新的字节数组来传输

                        int newsize = size >= 2048 * 1024 ? 2048 * 1024 : (int)size;
                        byte[] buffer = new byte[newsize];
                        // 把块读取值新的字符数组里
                        stream.Read(buffer, 0, newsize);
                        // 向上传信息添加文件块
                        info.Data.Add(buffer);
                    }
                    stream.Close();

                    // Binary message encoding over HTTP with the size limits raised to
                    // int.MaxValue. The endpoint is resolved relative to the application's host
                    // Source.
                    HttpTransportBindingElement binding1 = new HttpTransportBindingElement();
                    binding1.MaxReceivedMessageSize = int.MaxValue;
                    binding1.MaxBufferSize = int.MaxValue;
                    BinaryMessageEncodingBindingElement binding2 = new BinaryMessageEncodingBindingElement();
                    CustomBinding LibBinding = new CustomBinding(binding2, binding1);
                    LibBinding.Name = "simpleService";
                    Jalrafen.ServiceReference_wcfhs.Service1Client client = new Jalrafen.ServiceReference_wcfhs.Service1Client(LibBinding, new EndpointAddress(new Uri(System.Windows.Application.Current.Host.Source, "WcfHelp/Service1.svc")));
                    // A new client and handler are created on each upload, so a chunk completion
                    // only drives the upload that started it.
                    client.ActionUploadCompleted +=new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(client_ActionUploadCompleted);
                    // 包装一个字符流，以便向服务器传输
                    client.ActionUploadAsync(info.Name, info.Data[0], false, info);                  

                }

            }
            catch 
            {
                MessageBox.Show("选择照片有误，请重新选择！", "系统提示", MessageBoxButton.OK);
            }


        }

        //上传一块完成后继续上传剩余部分
        void client_ActionUploadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // One completion arrives per chunk. The handler drops the chunk just sent and either
            // finishes or sends the next one.
            if (e.Error == null)
            {
                UploadFileInfo info = e.UserState as UploadFileInfo;
                // Status adds up the kilobytes sent so far. Once the last chunk is removed, Data
                // is empty and the upload counts as done.
                info.Status = info.Status + info.Data[0].Length / 1024;
                info.Data.RemoveAt(0);
                if (info.Data.Count == 0)
                {
                    UploadStatusText.Text = "上传成功！";
                    //更改显示的照片
                    try
                    {
                        // Setting strName here is what lets the save handler store this photo in
                        // the Photo field.
                        strName = info.Name;
                        Uri uri = new Uri(GlobalState.URLPath + "Images/" + strName, UriKind.Absolute);
                        BitmapImage bitmap = new BitmapImage(uri);
                        AvatarImage.Source = bitmap;
                    }
                    catch
                    {
                        
                    }

                    MyButton.IsEnabled = true;
                    MyButton.Content = "上传照片";
                    return;
                }
                else
                {

                    (sender as Jalrafen.ServiceReference_wcfhs.Service1Client).ActionUploadAsync(info.Name, info.Data[0], true, info);
                    // Shows progress as KB sent over KB total. Status 2048 and Size 3000 display
                    // "2048 / 3000   68.267%".
                    UploadStatusText.Text = info.Status.ToString() + " / " + info.Size.ToString() + "   " +
                        (Convert.ToDouble(info.Status.ToString()) / Convert.ToDouble(info.Size.ToString()) * 100).ToString("0.000") + "%";
                }

            }
            else
            {
                // On a service error the message is shown and the button is re-enabled, so the
                // user can retry from the start.
                UploadStatusText.Text = e.Error.Message;
                MyButton.IsEnabled = true;
                MyButton.Content = "上传照片";
            }
        }
        

        //点击相应权限
        private void zc_qx_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // List items are TextBlocks added by the constructor; the trimmed Text becomes _Qx.
            TextBlock textItem = (TextBlock)PositionList.SelectedItem;
            _Qx = textItem.Text.Trim();
            PositionList.Tag = _Qx;
            SelectedPositionText.Text = "已选择：" + _Qx;
        }

        //刷新验证码
        private void textblock_sxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The new code replaces the old one, so text typed for the previous image no
                // longer matches.
                yzmzfc = indentifyCodeClass.CreateIndentifyCode(4);
                indentifyCodeClass.CreatImage(yzmzfc, image_yzm, 150, 30);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        //修改个人信息按钮
        private void btn_yhzc_Click(object sender, RoutedEventArgs e)
        {
            // _sfxk decides three things: whether another user's record may be edited, the
            // IsEnabled value written, and which success message appears.
            bool _sfxk = false; ;
            string _yhm = "";
            string _yhmm = "";
            string _xm = "";
            string _sjhm = "";
            string _dzyx = "";

            // The flag is set when GlobalState.yhm is the literal 管理员 or GlobalState.yhqx is 管理员1.
            if (GlobalState.yhm == "管理员" || GlobalState.yhqx =="管理员1")
            {
                _sfxk = true;
            }


            if (RegisterUserNameBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("用户名不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }

            // _yhm is the ConvertSQL result and is used for the query. The ownership check below
            // compares the raw trimmed text instead.
            _yhm = _gjqm.ConvertSQL(RegisterUserNameBox.Text.Trim());

            // Without _sfxk, the name typed in the box must equal GlobalState.yhm, so only that
            // record can be edited.
            if (!_sfxk && RegisterUserNameBox.Text.Trim() != GlobalState.yhm.Trim())
            {
                MessageBox.Show("非管理员只能修改本人资料！", "系统提示", MessageBoxButton.OK);
                return;
            }

            if (RegisterPasswordBox.Password.Trim() == string.Empty)
            {
                MessageBox.Show("用户密码不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }
            if (RegisterConfirmPasswordBox.Password.Trim() == string.Empty)
            {
                MessageBox.Show("确认密码不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }
            if (RegisterRealNameBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("姓名不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }
            _xm = RegisterRealNameBox.Text.Trim();

            if (PhoneBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("手机号码不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }
            _sjhm = PhoneBox.Text.Trim();


            if (EmailBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("电子邮箱不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }
            _dzyx = EmailBox.Text.Trim();

            if (textbox_yzm.Text.Trim() == string.Empty)
            {
                MessageBox.Show("验证码不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }

            // Both boxes are compared after trimming, so passwords that differ only in outer
            // spaces count as equal.
            if (RegisterPasswordBox.Password.Trim() != RegisterConfirmPasswordBox.Password.Trim())
            {
                MessageBox.Show("对不起，请输入相同的密码！", "系统提示", MessageBoxButton.OK);
                return;
            }
            // Stored value is Encrypt over the ConvertSQL'd password with GlobalState.salt and
            // jmmy. btn_jzgrxx_Click and btn_yhzhmm_Click decrypt with the same pair, so the pair
            // must match across all three.
            _yhmm = SecurityHelper.Encrypt(_gjqm.ConvertSQL(RegisterPasswordBox.Password.Trim()), GlobalState.salt, GlobalState.jmmy);


            // Case-insensitive match against the displayed code. A wrong entry keeps the same
            // image; only the refresh handler replaces it.
            if (textbox_yzm.Text.Trim().ToUpper() != yzmzfc.ToUpper())
            {
                MessageBox.Show("对不起，验证码输入错误！", "系统提示", MessageBoxButton.OK);
                return;
            }

            if (_Bm == string.Empty)
            {
                MessageBox.Show("请选择部门！", "系统提示", MessageBoxButton.OK);
                return;
            }
            if (_Qx == string.Empty)
            {
                MessageBox.Show("请选择权限！", "系统提示", MessageBoxButton.OK);
                return;
            }

            // Only when GlobalState.yhm is the literal 管理员 may the role be set to that same
            // literal.
            if (_Qx == "管理员" && GlobalState.yhm!="管理员")
            {
                MessageBox.Show("非管理员不能修改权限为：管理员！", "系统提示", MessageBoxButton.OK);
                return;
            }

            // The record whose name is that literal always keeps that role, whatever was selected.
            if (_yhm == "管理员")
            {
                _Qx = "管理员";
            }
           

            try
            {
                // Full image URL, or empty when nothing was uploaded or loaded on this page
                // instance.
                string _yhzp = (strName == string.Empty ? "" : GlobalState.URLPath + "Images/" + strName);

                // The Completed handler is attached after Load returns. That works because
                // completion is raised asynchronously, later, on the UI thread.
                wn_yhQuery = context2.GetWn_yhQuery().Where(p => p.UserName == _yhm);
                wn_yhLoadOp = context2.Load(wn_yhQuery);

                wn_yhLoadOp.Completed += (SS, EE) =>
                {
                    if (wn_yhLoadOp.HasError)
                    {
                        wn_yhLoadOp.MarkErrorAsHandled();
                        MessageBox.Show("更改操作出错：" + wn_yhLoadOp.Error.Message, "系统提示", MessageBoxButton.OK);
                        return;
                    }
                    // No record matches the name, so nothing is changed or submitted.
                    if (wn_yhLoadOp.Entities.Count() == 0)
                    {
                        MessageBox.Show("对不起，系统用户：" + _yhm + " 不存在！", "系统提示", MessageBoxButton.OK);
                        return;
                    }

                    // Only when GlobalState.yhm is the literal 管理员 is Code (the department path)
                    // written. Otherwise every other field is written but Code keeps its stored
                    // value.
                    if (GlobalState.yhm == "管理员")
                    {
                        wn_yhLoadOp.Entities.First().Code = _Bm;
                        wn_yhLoadOp.Entities.First().email = _dzyx;
                        wn_yhLoadOp.Entities.First().Password = _yhmm;
                        wn_yhLoadOp.Entities.First().Role = _Qx;
                        wn_yhLoadOp.Entities.First().IsEnabled = _sfxk;
                        wn_yhLoadOp.Entities.First().Mobile = _sjhm;
                        wn_yhLoadOp.Entities.First().RealName = _xm;
                        wn_yhLoadOp.Entities.First().Photo = _yhzp;

                    }
                    else
                    {
                        wn_yhLoadOp.Entities.First().email = _dzyx;
                        wn_yhLoadOp.Entities.First().Password = _yhmm;
                        wn_yhLoadOp.Entities.First().Role = _Qx;
                        wn_yhLoadOp.Entities.First().IsEnabled = _sfxk;
                        wn_yhLoadOp.Entities.First().Mobile = _sjhm;
                        wn_yhLoadOp.Entities.First().RealName = _xm;
                        wn_yhLoadOp.Entities.First().Photo = _yhzp;
                    }

                    // Submits all pending changes in context2. The callback reports an error, or a
                    // success message chosen by _sfxk.
                    context2.SubmitChanges(so =>
                    {
                        if (so.HasError)
                        {
                            so.MarkErrorAsHandled();
                            MessageBox.Show("更改操作出错：" + so.Error.Message, "系统提示", MessageBoxButton.OK);
                            return;
                        }

                        if (_sfxk)
                        {
                            MessageBox.Show("您已修改系统用户：" + _yhm + " 资料成功！请重新登录系统使用", "系统提示", MessageBoxButton.OK);
                        }
                        else
                        {
                            MessageBox.Show("您已修改系统用户：" + _yhm + " 资料成功！请通知管理员重新核准企业权限", "系统提示", MessageBoxButton.OK);
                        }
                    }, null);

                    
                };
            }
            catch (Exception ex)
            {
                MessageBox.Show("更改操作出错：" + ex.Message, "系统提示", MessageBoxButton.OK);
            }
 
        }

        //加载个人信息
        private void btn_jzgrxx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Loads the record whose UserName equals GlobalState.yhm, then fills the form from
                // the first match.
                wn_yhQuery = context2.GetWn_yhQuery().Where(p => p.UserName == GlobalState.yhm);
                wn_yhLoadOp = context2.Load(wn_yhQuery);

                wn_yhLoadOp.Completed += (SS, EE) =>
                {
                    //用户名，密码，生成照片
                    RegisterUserNameBox.Text = wn_yhLoadOp.Entities.First().UserName;

                    // Decrypts with the same salt and jmmy the save uses. The confirm box is
                    // copied so that the save's equality check passes unchanged.
                    RegisterPasswordBox.Password = _gjqm.Decrypt(wn_yhLoadOp.Entities.First().Password, GlobalState.salt, GlobalState.jmmy);
                    RegisterConfirmPasswordBox.Password = RegisterPasswordBox.Password;

                    RegisterRealNameBox.Text = wn_yhLoadOp.Entities.First().RealName;

                    PhoneBox.Text = wn_yhLoadOp.Entities.First().Mobile;

                    EmailBox.Text = wn_yhLoadOp.Entities.First().email;

                    SelectedDepartmentText.Text = "已选择：" + wn_yhLoadOp.Entities.First().Code;
                    SelectedPositionText.Text = "已选择：" + wn_yhLoadOp.Entities.First().Role;

                    try
                    {
                        // Photo must hold an absolute URL. An empty or relative value throws here,
                        // and the swallowed exception leaves strName and the image unchanged.
                        Uri uri = new Uri(wn_yhLoadOp.Entities.First().Photo, UriKind.Absolute);
                        BitmapImage bitmap = new BitmapImage(uri);
                        AvatarImage.Source = bitmap;
                        // Removing the prefix recovers the bare name, so the save rebuilds the
                        // same URL.
                        strName = wn_yhLoadOp.Entities.First().Photo.Replace(GlobalState.URLPath + "Images/", "");
                    }
                    catch
                    {

                    }

                    _Bm = wn_yhLoadOp.Entities.First().Code;
                    _Qx = wn_yhLoadOp.Entities.First().Role;


                };
            }
            catch
            {


            }
        }

        //刷新验证码
        private void textblock_zhsxyzm_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Replaces the recovery code and its image; earlier typed text stops matching.
                zhyzmzfc = indentifyCodeClass.CreateIndentifyCode(4);
                indentifyCodeClass.CreatImage(zhyzmzfc, image_zhyzm, 150, 30);
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        //找回密码按钮
        private void btn_yhzhmm_Click(object sender, RoutedEventArgs e)
        {


            string _yhm = "";

            if (ResetUserNameBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("用户名不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }
            
            if (textbox_zhyzm.Text.Trim() == string.Empty)
            {
                MessageBox.Show("验证码不能为空！", "系统提示", MessageBoxButton.OK);
                return;
            }

            // Both sides are trimmed and uppercased, so the case of the typed code does not
            // matter.
            if (textbox_zhyzm.Text.Trim().ToUpper() != zhyzmzfc.Trim().ToUpper())
            {
                MessageBox.Show("对不起，验证码输入错误！", "系统提示", MessageBoxButton.OK);
                return;
            }

            // The same ConvertSQL step the save uses, so both handlers query UserName with equal
            // text.
            _yhm = _gjqm.ConvertSQL(ResetUserNameBox.Text.Trim());
            

            try
            {
                wn_yhQuery = context2.GetWn_yhQuery().Where(p => p.UserName == _yhm);
                wn_yhLoadOp = context2.Load(wn_yhQuery);

                wn_yhLoadOp.Completed += (SS, EE) =>
                {
                    // No record matches, so no mail is sent and the button stays enabled.
                    if (wn_yhLoadOp.Entities.Count() == 0)
                    {
                        MessageBox.Show("原始密码不对或管理员没有为您开通企业报帐权限！", "系统提示", MessageBoxButton.OK);
                        return;
                    }

                    //邮件服务
                    HttpTransportBindingElement binding1 = new HttpTransportBindingElement();
                    binding1.MaxReceivedMessageSize = int.MaxValue;
                    binding1.MaxBufferSize = int.MaxValue;
                    BinaryMessageEncodingBindingElement binding2 = new BinaryMessageEncodingBindingElement();
                    CustomBinding LibBinding = new CustomBinding(binding2, binding1);
                    LibBinding.Name = "simpleService";
                    Jalrafen.ServiceReference_wcfhs.Service1Client client = new Jalrafen.ServiceReference_wcfhs.Service1Client(LibBinding, new EndpointAddress(new Uri(System.Windows.Application.Current.Host.Source, "WcfHelp/Service1.svc")));

                    client.SendCompleted +=
                       new EventHandler<Jalrafen.ServiceReference_wcfhs.SendCompletedEventArgs>(client_SendCompleted);

                    
                    // The button stays disabled until client_SendCompleted runs, which blocks a
                    // second request while one is pending.
                    ResetPasswordButton.IsEnabled = false;
                    ResetPasswordButton.Content = "验证成功，正在为您处理...";

                    // Decrypts with the salt and jmmy pair used by the save; the result is placed
                    // in the mail body.
                    string _yhmm = _gjqm.Decrypt(wn_yhLoadOp.Entities.First().Password , GlobalState.salt, GlobalState.jmmy);
                    string _fromName = "系统密码找回";
                    string _fromPass = "";
                    string _TO = wn_yhLoadOp.Entities.First().email;
                    string _SUBJECT= "密码找回";
                    string _BODY = "亲爱的注册用户 "+_yhm + " ：<br>　　您的密文密码是： " + _yhmm +"<br>　　如果还有其他问题请与系统管理员联系。";//邮件正文

                    // Sends to the record's email field, using the sender name, subject and HTML
                    // body built above.
                    client.SendAsync(_fromName, _TO, _SUBJECT, _BODY, _fromPass, "", "");
                };
            }
            catch
            {
                
            }
        }


        //发送完成
        void client_SendCompleted(object SS1, Jalrafen.ServiceReference_wcfhs.SendCompletedEventArgs EE1)
        {
            // Counts as success only when there is no error and Result is true. Both branches
            // restore the button text and enable it.
            if (EE1.Error == null && EE1.Result == true)
            {
                MessageBox.Show("您的密码已发送邮箱，请注意查收！", "系统提示", MessageBoxButton.OK);
                ResetPasswordButton.IsEnabled = true;
                ResetPasswordButton.Content = "密码找回";
            }
            else
            {
                MessageBox.Show("对不起，出现错误，请重试一遍！", "系统提示", MessageBoxButton.OK);
                ResetPasswordButton.IsEnabled = true;
                ResetPasswordButton.Content = "密码找回";
            }
        }


    }
}
