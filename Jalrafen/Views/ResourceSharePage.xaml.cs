/*
 * Drives a Silverlight page where a logged-in user uploads files and tags them with a category and
 * up to five sub-category values. The user also picks the users and departments to share with,
 * then publishes a ResourceFile record through the shared DomainService1 context. The constructor
 * loads departments into a three-level tree and categories into a combo box; choosing a category
 * splits its stored name and code strings into labelled inputs. Uploads go to a WCF Service1
 * endpoint in 2 MB chunks, each sent only after the previous one completes, and each finished file
 * becomes a list item whose Tag holds the server-side name. Publishing reads those list items, the
 * category inputs and the rows marked sq in the two grids, then adds and submits the record inside
 * a handler on a load started by the constructor, and clears the form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Controls.Navigation;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Threading;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Jalrafen;
using Jalrafen.ServiceReference_wcfhs;
using Silverlight.Web;
using System.Linq;

namespace Silverlight.Views
{
    public partial class ResourceSharePage : Page
    {
        /// <summary>
        /// Category name of the selected category with "排序" removed and trimmed; its
        /// space-separated words become the texts of Category1Label to Category5Label.
        /// </summary>
        string spyqk = "";
        /// <summary>
        /// CategoryCode of the selected category; '|' separates one segment per sub-category slot,
        /// and each segment decides whether that slot shows a list or a text box.
        /// </summary>
        string spyqk1 = "";
        int sljgs = 0;
        string tempRemotefilepath3 = "";
        public ObservableCollection<ResourceItem> data_zysh = new ObservableCollection<ResourceItem>();
        public ObservableCollection<CategoryItem> data_bt = new ObservableCollection<CategoryItem>();

        //上传下载操作
        string str_filename_new1 = "APsrv_log.rtf";
        string fileurlx = "";
        /// <summary>
        /// Server-side name of the most recently completed upload, copied into the new list item's
        /// Tag; cleared after publishing.
        /// </summary>
        string fileurl1 = "";
        string filenamex = "";
        /// <summary>
        /// Original local name of the upload in progress, used as the list item text when the last
        /// chunk is acknowledged; this holds because the upload button stays disabled until the
        /// upload ends.
        /// </summary>
        string filename1 = "";
        /// <summary>
        /// Index of the list item whose deletion was requested; the reply handler removes the item
        /// at this index, so the list has to keep its order until the reply arrives.
        /// </summary>
        int rid1 = 0;
        /// <summary>
        /// Supplies the random suffix, 0 to 999999, of generated upload names.
        /// </summary>
        Random rd = new Random();



        SecurityHelper securityHelper = new SecurityHelper();
        /// <summary>
        /// Shared DomainService1 context: entities loaded by any query here accumulate in its
        /// entity sets (wn_bms, wn_gyfls, wn_yhs, wn_gyzyfbs), which the event handlers later query
        /// locally or add to.
        /// </summary>
        private Silverlight.Web.DomainService1 dataContext = new Silverlight.Web.DomainService1();
        /// <summary>
        /// Users found by searches, bound to datagrid_gyzyyh; sq marks the rows the resource is
        /// shared with, and each search appends to this collection.
        /// </summary>
        public ObservableCollection<ApplicantRecord> ApplicantRows = new ObservableCollection<ApplicantRecord>();
        /// <summary>
        /// Departments added from the tree, bound to datagrid_gyzyyh2; rows are added with sq
        /// already true.
        /// </summary>
        public ObservableCollection<DepartmentEntry> DepartmentRows = new ObservableCollection<DepartmentEntry>();
        /// <summary>
        /// Dash-joined path of the department picked in DepartmentTree; empty until a node is
        /// selected, which btn_zxcx2_Click checks before adding.
        /// </summary>
        string ssbmmc = "";
        /// <summary>
        /// Latest user search query and its load operation; the completion handler reads Entities
        /// from this field.
        /// </summary>
        EntityQuery<UserAccount> queryyh1;
        LoadOperation<UserAccount> loadoperationyh1;

        /// <summary>
        /// ResourceFile load started in the constructor; publishing attaches its add-and-submit
        /// handlers to this load's Completed event.
        /// </summary>
        EntityQuery<ResourceFile> query_searchgyzyfb;
        LoadOperation<ResourceFile> load_searchgyzyfb;


        /// <summary>
        /// Starts the loads the page needs and builds the lookup controls; every load is
        /// asynchronous, so the tree and category combo box fill only when their Completed handlers
        /// run.
        /// </summary>
        public ResourceSharePage()
        {
            InitializeComponent();
            // Loads resource and user entities into the context; the reviewed publish path later
            // finds the publisher's UserAccount among the users in wn_yhs.
            dataContext.Load(dataContext.GetWn_gyzyfbQuery());
            dataContext.Load(dataContext.GetWn_yhQuery());
            // Replacing Content does not stop the constructor: the rest of the setup below still
            // runs.
            if (GlobalState.IsLogin == false)
            {
                this.Content = new Default();
            }
            // Shows the real name followed by the permission in parentheses, both read from
            // GlobalState.
            LoginStatusText.Text = GlobalState.zsxm + "(" + GlobalState.yhqx + ")";
            //隐藏分类子项
            this.stackpanel_gyfl.Visibility = System.Windows.Visibility.Collapsed;
            new FzztClass().creatMenu(this.Category1TextBox);
            new FzztClass().creatMenu(this.Category2TextBox);
            new FzztClass().creatMenu(this.Category3TextBox);
            new FzztClass().creatMenu(this.Category4TextBox);
            new FzztClass().creatMenu(this.Category5TextBox);
            new FzztClass().creatMenu(this.SummaryTextBox);
            // Builds a three-level tree from the department rows: distinct Owner values at the
            // top, distinct non-null Title values under each Owner, and distinct non-null Code
            // values under each Title. An exception leaves the tree as far as it had been built.
            dataContext.Load<Contact>(dataContext.GetWn_bmQuery()).Completed += (s, e) =>
            {
                try
                {
                    // Starts from an empty tree, so nodes exist only for the loaded rows.
                    this.DepartmentTree.Items.Clear();
                    IEnumerable<string> queryList = from c in dataContext.wn_bms
                                                    select c.Owner;
                    foreach (string groupName in queryList.Distinct())
                    {
                        TreeViewItem parentNode = new TreeViewItem();
                        parentNode.Header = groupName;
                        // Rows that share an Owner but have a null Title add no child under it.
                        IEnumerable<string> queryChildList = from c in dataContext.wn_bms where c.Owner == groupName && c.Title != null select c.Title;
                        foreach (string childName in queryChildList.Distinct())
                        {
                            TreeViewItem treenodej2 = new TreeViewItem();
                            treenodej2.Header = childName;
                            parentNode.Items.Add(treenodej2);


                            //查询组成员
                            IEnumerable<string> queryChildList1 = from c in dataContext.wn_bms where c.Owner == groupName && c.Title == childName && c.Code != null select c.Code;
                            // Example: rows (HQ, Sales, East) and (HQ, Sales, West) yield HQ >
                            // Sales > East and West, with HQ and Sales each listed once because of
                            // Distinct.
                            foreach (string childName11 in queryChildList1.Distinct())
                            {
                                TreeViewItem treenodej3 = new TreeViewItem();
                                treenodej3.Header = childName11;
                                treenodej2.Items.Add(treenodej3);
                            }
                        }
                        // The top node is added only after all its children are built, so an
                        // exception mid-way leaves that Owner out of the tree.
                        this.DepartmentTree.Items.Add(parentNode);
                    }
                }
                catch
                {
                }
            };
            //资源分类
            dataContext.Load<ResourceCategory>(dataContext.GetWn_gyflQuery()).Completed += (s, e) =>
            {
                // Fills CategoryComboBox with one TextBlock per non-null Description. Selecting a
                // category and publishing both match the chosen TextBlock text back to a wn_gyfls
                // row by Description and take the first match.
                try
                {
                    IEnumerable<string> queryreg = from c in dataContext.wn_gyfls where c.Description != null select c.Description;
                    this.CategoryComboBox.Items.Clear();
                    foreach (string c in queryreg)
                    {
                        TextBlock tbk1 = new TextBlock();
                        tbk1.FontSize = 12;
                        tbk1.Text = c;
                        this.CategoryComboBox.Items.Add(tbk1);
                    }
                }
                catch
                {
                }
            };
            // The filter ID == -1 only matches a row with that ID; the load is kept in a field so
            // publishing can attach handlers to its Completed event.
            this.query_searchgyzyfb = dataContext.GetWn_gyzyfbQuery().Where(e => e.ID == -1);
            this.load_searchgyzyfb = this.dataContext.Load(query_searchgyzyfb);
        }
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
        private void CBx_sh_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Runs when a category is chosen: labels come from the CategoryName words, inputs come
        /// from the CategoryCode segments, and a final pass hides the inputs of any slot whose
        /// label is hidden.
        /// </summary>
        private void cbx_gywjflsm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The panel is shown before the lookup and collapsed again only when no row has
                // the selected Description.
                this.stackpanel_gyfl.Visibility = System.Windows.Visibility.Visible;
                // Casts the selected item to TextBlock; a null selection throws, and the outer
                // catch ends the handler with the panel left visible.
                IEnumerable<ResourceCategory> query_flmc = from c in dataContext.wn_gyfls where c.Description == ((TextBlock)CategoryComboBox.SelectedItem).Text select c;
                if (query_flmc.Count() > 0)
                {
                    // Example: a CategoryName of "排序Size Color" becomes "Size Color", which splits
                    // into 2 words and shows only the first two labels.
                    spyqk = query_flmc.First().CategoryName.Replace("排序", "").Trim();
                    spyqk1 = query_flmc.First().CategoryCode;
                    // Word counts other than 2 to 5 match no branch and leave the labels as the
                    // previous category set them. Split(' ') keeps empty entries, so two spaces in
                    // a row count as an extra word.
                    if (spyqk.Trim().Split(' ').Length == 2)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Collapsed;
                        this.Category4Label.Visibility = Visibility.Collapsed;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        this.Category1Label.Text = spyqk.Split(' ')[0];
                        this.Category2Label.Text = spyqk.Split(' ')[1];
                    }
                    if (spyqk.Trim().Split(' ').Length == 3)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Visible;
                        this.Category4Label.Visibility = Visibility.Collapsed;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        this.Category1Label.Text = spyqk.Split(' ')[0];
                        this.Category2Label.Text = spyqk.Split(' ')[1];
                        this.Category3Label.Text = spyqk.Split(' ')[2];
                    }
                    if (spyqk.Trim().Split(' ').Length == 4)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Visible;
                        this.Category4Label.Visibility = Visibility.Visible;
                        this.Category5Label.Visibility = Visibility.Collapsed;
                        this.Category1Label.Text = spyqk.Split(' ')[0];
                        this.Category2Label.Text = spyqk.Split(' ')[1];
                        this.Category3Label.Text = spyqk.Split(' ')[2];
                        this.Category4Label.Text = spyqk.Split(' ')[3];
                    }
                    if (spyqk.Trim().Split(' ').Length == 5)
                    {
                        this.Category1Label.Visibility = Visibility.Visible;
                        this.Category2Label.Visibility = Visibility.Visible;
                        this.Category3Label.Visibility = Visibility.Visible;
                        this.Category4Label.Visibility = Visibility.Visible;
                        this.Category5Label.Visibility = Visibility.Visible;
                        this.Category1Label.Text = spyqk.Split(' ')[0];
                        this.Category2Label.Text = spyqk.Split(' ')[1];
                        this.Category3Label.Text = spyqk.Split(' ')[2];
                        this.Category4Label.Text = spyqk.Split(' ')[3];
                        this.Category5Label.Text = spyqk.Split(' ')[4];
                    }


                    //显示第1中文
                    string str_new1 = "";
                    try
                    {
                        // An index beyond the number of '|' segments throws
                        // IndexOutOfRangeException, and the catch hides both the combo box and the
                        // text box of this slot.
                        str_new1 = spyqk1.Split('|')[0];
                        // A segment that is exactly "排序" makes this a free-text slot: the text box
                        // is shown instead of a list.
                        if (str_new1 != "排序")
                        {
                            // Shows the list and hides the text box, clearing items left over from
                            // a previously chosen category.
                            this.Category1ComboBox.Visibility = Visibility.Visible;
                            this.Category1TextBox.Visibility = Visibility.Collapsed;
                            this.Category1ComboBox.Items.Clear();
                            // Turns each whitespace character into the "排序" separator so a single
                            // split handles all of them. Example: "Red Blue\r\nGreen" splits into
                            // Red, Blue and Green, and RemoveEmptyEntries drops the empty piece
                            // between \r and \n. A literal "排序" inside the segment also splits it.
                            str_new1 = str_new1.Replace("\r", "排序");
                            str_new1 = str_new1.Replace("\n", "排序");
                            str_new1 = str_new1.Replace("\t", "排序");
                            str_new1 = str_new1.Replace(" ", "排序");
                            str_new1 = str_new1.Trim();
                            string[] spyqkx1 = str_new1.Split(new string[] { "排序" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string oneitem in spyqkx1)
                            {
                                TextBlock tbk1 = new TextBlock();
                                tbk1.FontSize = 12;
                                tbk1.Text = oneitem;
                                this.Category1ComboBox.Items.Add(tbk1);
                            }
                        }
                        else
                        {
                            this.Category1ComboBox.Visibility = Visibility.Collapsed;
                            this.Category1TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category1ComboBox.Visibility = Visibility.Collapsed;
                        this.Category1TextBox.Visibility = Visibility.Collapsed;
                    }
                    //显示第2中文
                    string str_new2 = "";
                    try
                    {
                        // Slots 2 to 5 repeat the slot 1 steps on segments 1 to 4 of the code
                        // string, each in its own try, so a missing segment hides only that slot.
                        str_new2 = spyqk1.Split('|')[1];
                        if (str_new2 != "排序")
                        {
                            this.Category2ComboBox.Visibility = Visibility.Visible;
                            this.Category2TextBox.Visibility = Visibility.Collapsed;
                            this.Category2ComboBox.Items.Clear();
                            str_new2 = str_new2.Replace("\r", "排序");
                            str_new2 = str_new2.Replace("\n", "排序");
                            str_new2 = str_new2.Replace("\t", "排序");
                            str_new2 = str_new2.Replace(" ", "排序");
                            str_new2 = str_new2.Trim();
                            string[] spyqkx2 = str_new2.Split(new string[] { "排序" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string oneitem in spyqkx2)
                            {
                                TextBlock tbk1 = new TextBlock();
                                tbk1.FontSize = 12;
                                tbk1.Text = oneitem;
                                this.Category2ComboBox.Items.Add(tbk1);
                            }
                        }
                        else
                        {
                            this.Category2ComboBox.Visibility = Visibility.Collapsed;
                            this.Category2TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category2ComboBox.Visibility = Visibility.Collapsed;
                        this.Category2TextBox.Visibility = Visibility.Collapsed;
                    }
                    //显示第3中文
                    string str_new3 = "";
                    try
                    {
                        str_new3 = spyqk1.Split('|')[2];
                        if (str_new3 != "排序")
                        {
                            this.Category3ComboBox.Visibility = Visibility.Visible;
                            this.Category3TextBox.Visibility = Visibility.Collapsed;
                            this.Category3ComboBox.Items.Clear();
                            str_new3 = str_new3.Replace("\r", "排序");
                            str_new3 = str_new3.Replace("\n", "排序");
                            str_new3 = str_new3.Replace("\t", "排序");
                            str_new3 = str_new3.Replace(" ", "排序");
                            str_new3 = str_new3.Trim();
                            string[] spyqkx3 = str_new3.Split(new string[] { "排序" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string oneitem in spyqkx3)
                            {
                                TextBlock tbk1 = new TextBlock();
                                tbk1.FontSize = 12;
                                tbk1.Text = oneitem;
                                this.Category3ComboBox.Items.Add(tbk1);
                            }
                        }
                        else
                        {
                            this.Category3ComboBox.Visibility = Visibility.Collapsed;
                            this.Category3TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category3ComboBox.Visibility = Visibility.Collapsed;
                        this.Category3TextBox.Visibility = Visibility.Collapsed;
                    }
                    //显示第4中文
                    string str_new4 = "";
                    try
                    {
                        str_new4 = spyqk1.Split('|')[3];
                        if (str_new4 != "排序")
                        {
                            this.Category4ComboBox.Visibility = Visibility.Visible;
                            this.Category4TextBox.Visibility = Visibility.Collapsed;
                            this.Category4ComboBox.Items.Clear();
                            str_new4 = str_new4.Replace("\r", "排序");
                            str_new4 = str_new4.Replace("\n", "排序");
                            str_new4 = str_new4.Replace("\t", "排序");
                            str_new4 = str_new4.Replace(" ", "排序");
                            str_new4 = str_new4.Trim();
                            string[] spyqkx4 = str_new4.Split(new string[] { "排序" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string oneitem in spyqkx4)
                            {
                                TextBlock tbk1 = new TextBlock();
                                tbk1.FontSize = 12;
                                tbk1.Text = oneitem;
                                this.Category4ComboBox.Items.Add(tbk1);
                            }
                        }
                        else
                        {
                            this.Category4ComboBox.Visibility = Visibility.Collapsed;
                            this.Category4TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category4ComboBox.Visibility = Visibility.Collapsed;
                        this.Category4TextBox.Visibility = Visibility.Collapsed;
                    }
                    //显示第5中文
                    string str_new5 = "";
                    try
                    {
                        str_new5 = spyqk1.Split('|')[4];
                        if (str_new5 != "排序")
                        {
                            this.Category5ComboBox.Visibility = Visibility.Visible;
                            this.Category5TextBox.Visibility = Visibility.Collapsed;
                            this.Category5ComboBox.Items.Clear();
                            str_new5 = str_new5.Replace("\r", "排序");
                            str_new5 = str_new5.Replace("\n", "排序");
                            str_new5 = str_new5.Replace("\t", "排序");
                            str_new5 = str_new5.Replace(" ", "排序");
                            str_new5 = str_new5.Trim();
                            string[] spyqkx5 = str_new5.Split(new string[] { "排序" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string oneitem in spyqkx5)
                            {
                                TextBlock tbk1 = new TextBlock();
                                tbk1.FontSize = 12;
                                tbk1.Text = oneitem;
                                this.Category5ComboBox.Items.Add(tbk1);
                            }
                        }
                        else
                        {
                            this.Category5ComboBox.Visibility = Visibility.Collapsed;
                            this.Category5TextBox.Visibility = Visibility.Visible;
                        }
                    }
                    catch
                    {
                        this.Category5ComboBox.Visibility = Visibility.Collapsed;
                        this.Category5TextBox.Visibility = Visibility.Collapsed;
                    }

                    // Runs after all segments are handled, so a slot with a hidden label ends with
                    // both inputs hidden even when its code segment exists. Example: three label
                    // words and five code segments leave slots 4 and 5 hidden.
                    if (this.Category1Label.Visibility != Visibility.Visible)
                    {
                        this.Category1ComboBox.Visibility = Visibility.Collapsed;
                        this.Category1TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.Category2Label.Visibility != Visibility.Visible)
                    {
                        this.Category2ComboBox.Visibility = Visibility.Collapsed;
                        this.Category2TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.Category3Label.Visibility != Visibility.Visible)
                    {
                        this.Category3ComboBox.Visibility = Visibility.Collapsed;
                        this.Category3TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.Category4Label.Visibility != Visibility.Visible)
                    {
                        this.Category4ComboBox.Visibility = Visibility.Collapsed;
                        this.Category4TextBox.Visibility = Visibility.Collapsed;
                    }
                    if (this.Category5Label.Visibility != Visibility.Visible)
                    {
                        this.Category5ComboBox.Visibility = Visibility.Collapsed;
                        this.Category5TextBox.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    //隐藏分类子项
                    this.stackpanel_gyfl.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the user pick one file, reads it into in-memory chunks and sends the first chunk;
        /// UploadCompleted sends the rest one at a time.
        /// </summary>
        private void Mybutton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileClass = new OpenFileDialog();
            //限制文件类型
            fileClass.Filter = "All files(*.*)|*.*|(*.rtf)|*.rtf|(*.zip)|*.zip|(*.rar)|*.rar|(*.txt)|*.txt|(*.vsd)|*.vsd|(*.doc)|*.doc|(*.xls)|*.xls|(*.ppt)|*.ppt|(*.mdb)|*.mdb|(*.docx)|*.docx|(*.xlsx)|*.xlsx|(*.pptx)|*.pptx|(*.accdb)|*.accdb|(*.dwg)|*.dwg|(*.7z)|*.7z|(*.pdf)|*.pdf|(*.png)|*.png|(*.jpg)|*.jpg|(*.gif)|*.gif";
            // 多选文件
            fileClass.Multiselect = false;
            try
            {
                str_filename_new1 = System.DateTime.Now.ToString("yyyyMMddHHmmss") + rd.Next(0, 1000000);
                if (fileClass.ShowDialog() == true)
                {
                    // Disabling the button blocks a second upload while filename1 and the chunk
                    // chain belong to this one.
                    this.MyButton.IsEnabled = false;
                    this.MyButton.Content = "正在上传...";
                    FileInfo fi = fileClass.File;
                    UploadFileInfo uploadFileInfo = new UploadFileInfo();
                    // Server name = 14-digit timestamp + random number + original extension.
                    // Example: "plan.v2.pdf" keeps ".pdf" from the last dot, and a name without a
                    // dot gets no extension.
                    str_filename_new1 = System.DateTime.Now.ToString("yyyyMMddHHmmss") + rd.Next(0, 1000000);
                    int extensionIndex = fi.Name.Trim().LastIndexOf(".");
                    if (extensionIndex >= 0)
                    {
                        str_filename_new1 = str_filename_new1 + fi.Name.Trim().Substring(extensionIndex);
                    }
                    uploadFileInfo.Name = str_filename_new1;
                    filename1 = fi.Name.Trim();
                    Stream uploadFileStream = fi.OpenRead();
                    // Size is whole kilobytes, truncated: a 1,500-byte file gives 1.
                    uploadFileInfo.Size = (int)(uploadFileStream.Length / 1024);
                    // 2,000,000 KB is the threshold behind the 2G message; larger files stop here
                    // with the button restored.
                    if (uploadFileInfo.Size > 2000000)
                    {
                        MessageBox.Show("上传文件最大支持2G", "系统提示", MessageBoxButton.OK);
                        this.MyButton.IsEnabled = true;
                        this.MyButton.Content = "点一点上传...";
                        return;
                    }
                    uploadFileInfo.Data = new List<byte[]>();
                    // Reads the whole file into chunks of at most 2,097,152 bytes. Example: a
                    // 5,242,880-byte file gives chunks of 2,097,152, 2,097,152 and 1,048,576
                    // bytes. An empty file gives no chunk, so Data[0] below throws and the catch
                    // reports failure.
                    while (uploadFileStream.Position > -1 && uploadFileStream.Position < uploadFileStream.Length)
                    {
                        long remainingLength = uploadFileStream.Length - uploadFileStream.Position;
                        int chunkSize = remainingLength >= 2097152 ? 2097152 : (int)remainingLength;
                        byte[] fileBinaryChunk = new byte[chunkSize];
                        uploadFileStream.Read(fileBinaryChunk, 0, chunkSize);
                        uploadFileInfo.Data.Add(fileBinaryChunk);
                    }
                    uploadFileStream.Close();
                    // Binary message encoding over HTTP, with the receive and buffer limits raised
                    // to int.MaxValue.
                    HttpTransportBindingElement httpTransport = new HttpTransportBindingElement();
                    httpTransport.MaxReceivedMessageSize = int.MaxValue;
                    httpTransport.MaxBufferSize = int.MaxValue;
                    BinaryMessageEncodingBindingElement binaryEncoding = new BinaryMessageEncodingBindingElement();
                    CustomBinding binding = new CustomBinding(binaryEncoding, httpTransport);
                    binding.Name = "BasicHttpBinding_IService1";
                    // The address resolves against the XAP's own URI, so a XAP under ClientBin
                    // reaches Service1.svc in the folder above it.
                    Service1Client service = new Service1Client(binding, new EndpointAddress(new Uri(Application.Current.Host.Source, "../Service1.svc")));
                    service.ActionUploadCompleted += new EventHandler<System.ComponentModel.AsyncCompletedEventArgs>(UploadCompleted);
                    // Only the first chunk is sent here, with false as the third argument. The
                    // UploadFileInfo travels as user state so UploadCompleted can continue the
                    // chain.
                    service.ActionUploadAsync(uploadFileInfo.Name, uploadFileInfo.Data[0], false, uploadFileInfo);
                }
            }
            catch
            {
                // Any exception before the first send, such as a failed open or an empty file,
                // restores the button.
                MessageBox.Show("上传失败，请重新上传", "系统提示", MessageBoxButton.OK);
                this.MyButton.IsEnabled = true;
                this.MyButton.Content = "点一点上传...";
            }


        }
        /// <summary>
        /// Advances the chunk chain: counts the acknowledged chunk, removes it, and either finishes
        /// or sends the next chunk with true as the third argument.
        /// </summary>
        private void UploadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                UploadFileInfo uploadFileInfo = e.UserState as UploadFileInfo;
                // With the 5,242,880-byte file (Size 5120) and Status starting at 0: after the
                // first reply Status is 2048 and the text reads 2048/5120 (40.00%); after the
                // second it is 4096 (80.00%); after the third no chunks remain and success is
                // shown.
                uploadFileInfo.Status += (uploadFileInfo.Data[0].Length / 1024);
                uploadFileInfo.Data.RemoveAt(0);
                if (uploadFileInfo.Data.Count == 0)
                {
                    this.UploadStatusText.Text = "上传成功！";
                    try
                    {
                        // The finished file becomes a list item whose Text is the local name and
                        // whose Tag is the server name; deleting and publishing read these two
                        // properties.
                        fileurl1 = uploadFileInfo.Name;
                        //上传成功后局部加载控件
                        TextBlock textblo1 = new TextBlock();
                        textblo1.FontSize = 12;
                        textblo1.Text = filename1;
                        textblo1.Tag = fileurl1;
                        this.listbox_gywjlb.Items.Add(textblo1);
                    }
                    catch
                    {
                    }
                    this.MyButton.IsEnabled = true;
                    this.MyButton.Content = "点一点上传...";
                }
                else
                {
                    // Reuses the client that raised the event, so the handler attached in
                    // Mybutton_Click also fires for the next chunk.
                    Service1Client service = sender as Service1Client;
                    service.ActionUploadAsync(uploadFileInfo.Name, uploadFileInfo.Data[0], true, uploadFileInfo);
                    // Progress is updated right after the next chunk is sent, as kilobytes
                    // acknowledged so far over the total.
                    this.UploadStatusText.Text = uploadFileInfo.Status.ToString() + "/" + uploadFileInfo.Size.ToString() + "   (" + (Convert.ToDouble(uploadFileInfo.Status.ToString()) / Convert.ToDouble(uploadFileInfo.Size.ToString()) * 100).ToString("f") + "%)";
                }

            }
            else
            {
                // A failed chunk ends the chain: the remaining chunks are not sent, and the button
                // is restored.
                this.UploadStatusText.Text = e.Error.Message;
                this.MyButton.IsEnabled = true;
                this.MyButton.Content = "点一点上传...";
            }


        }






        /// <summary>
        /// Clicking a file in the list asks for confirmation and requests deletion of its server
        /// name; the item leaves the list only after the service confirms.
        /// </summary>
        private void listbox_gywjlb_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected, so a click on empty space does
                // nothing.
                if (this.listbox_gywjlb.SelectedIndex >= 0)
                {
                    //图纸列表的点中状态下
                    TextBlock textbokuai = (TextBlock)listbox_gywjlb.SelectedItem;
                    MessageBoxResult rs1 = MessageBox.Show("确定要删除此文件吗?", "文件删除提示", MessageBoxButton.OKCancel);
                    if (rs1 == MessageBoxResult.OK)
                    {
                        //确认删除附件
                        this.UploadStatusText.Text = "正在删除,请稍后...";
                        string fileurlxx = (string)textbokuai.Tag;
                        fileurlx = fileurlxx;
                        filenamex = textbokuai.Text.Trim();
                        // Recorded for the reply handler, which removes the item by index rather
                        // than by reference.
                        rid1 = listbox_gywjlb.SelectedIndex;
                        HttpTransportBindingElement httpTransport = new HttpTransportBindingElement();
                        httpTransport.MaxReceivedMessageSize = int.MaxValue;
                        httpTransport.MaxBufferSize = int.MaxValue;
                        BinaryMessageEncodingBindingElement binaryEncoding = new BinaryMessageEncodingBindingElement();
                        CustomBinding binding = new CustomBinding(binaryEncoding, httpTransport);
                        binding.Name = "BasicHttpBinding_IService1";
                        Service1Client service = new Service1Client(binding, new EndpointAddress(new Uri(Application.Current.Host.Source, "../Service1.svc")));
                        service.FileDeleteCompleted += new EventHandler<FileDeleteCompletedEventArgs>(service_DeleteCompleted);
                        service.FileDeleteAsync(fileurlxx);
                    }
                }

            }
            catch
            {
            }


        }
        void service_DeleteCompleted(object sender, FileDeleteCompletedEventArgs e)
        {
            // Error is checked first because the generated Result property throws when the call
            // failed; the reply must read "file deleted" after trimming to count as success.
            if (e.Error == null && e.Result.Trim() == "file deleted")
            {
                MessageBox.Show("请求已成功处理", "系统提示", MessageBoxButton.OK);
                //根据ID从图纸列表删除相应值
                this.listbox_gywjlb.Items.RemoveAt(rid1);
                // On both paths the status text is cleared; on failure the item stays in the list.
                this.UploadStatusText.Text = "";
            }
            else
            {
                MessageBox.Show("请求未能处理,请联系管理员", "系统提示", MessageBoxButton.OK);
                this.UploadStatusText.Text = "";
            }
        }

        /// <summary>
        /// Adds the department chosen in the tree to the share-target grid, already marked sq; an
        /// empty selection and a department already listed are rejected.
        /// </summary>
        private void btn_zxcx2_Click(object sender, RoutedEventArgs e)
        {
            //搜索到部门
            try
            {
                //先根据名称搜索
                if (ssbmmc == string.Empty)
                {
                    MessageBox.Show("请选择所属部门", "系统提示", MessageBoxButton.OK);
                    return;
                }
                // Duplicates are found by an exact bmmc match against the dash-joined path.
                IEnumerable<DepartmentEntry> queryyh11 = from c in this.DepartmentRows where c.bmmc == ssbmmc select c;
                if (queryyh11.Count() > 0)
                {
                    MessageBox.Show("系统已有该部门,请在列表中取消相应部门的选项", "系统提示", MessageBoxButton.OK);
                    return;
                }
                DepartmentEntry bm_new1 = new DepartmentEntry() { sq = true, bmmc = ssbmmc };
                this.DepartmentRows.Add(bm_new1);
                // Reassigning ItemsSource to the same collection keeps the grid bound to
                // DepartmentRows.
                datagrid_gyzyyh2.ItemsSource = this.DepartmentRows;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties the department targets; the grid stays bound to the same collection.
        /// </summary>
        private void btn_qkyh2_Click(object sender, RoutedEventArgs e)
        {
            this.DepartmentRows.Clear();
            datagrid_gyzyyh2.ItemsSource = this.DepartmentRows;
        }


        /// <summary>
        /// Empties the user targets, including rows ticked from earlier searches.
        /// </summary>
        private void btn_qkyh_Click(object sender, RoutedEventArgs e)
        {
            this.ApplicantRows.Clear();
            datagrid_gyzyyh.ItemsSource = this.ApplicantRows;
        }
        //添加到列表
        private void btn_zxcx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A blank search box is rejected before any query is sent.
                if (this.ApplicantSearchTextBox.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("请输入搜索条件", "消息提示", MessageBoxButton.OK);
                    return;
                }
                this.ApplicantSearchLabel.Text = "正在搜索，请稍后...";
                string cxyh = this.ApplicantSearchTextBox.Text.Trim();
                // Server-side filter: enabled users whose UserName or RealName contains the text.
                // Example: "li" matches any enabled user with "li" in either name.
                this.queryyh1 = dataContext.GetWn_yhQuery().Where(c => (c.UserName.Contains(cxyh) || c.RealName.Contains(cxyh)) && c.IsEnabled == true);
                this.loadoperationyh1 = this.dataContext.Load(queryyh1);
                this.loadoperationyh1.Completed += (ss, ee) =>
                {
                    // Each match is appended with sq false, so the user must tick rows to share;
                    // searching twice can list the same user twice.
                    foreach (UserAccount e_new in this.loadoperationyh1.Entities)
                    {
                        ApplicantRecord yh_new = new ApplicantRecord() { sq = false, yhm = e_new.UserName, xm = e_new.RealName, bm = e_new.Code };
                        this.ApplicantRows.Add(yh_new);
                    }
                    this.ApplicantSearchLabel.Text = "";
                    datagrid_gyzyyh.ItemsSource = this.ApplicantRows;
                };

            }
            catch
            {
            }
        }
        //发布资源
        private void btn_fbgyzy_Click(object sender, RoutedEventArgs e)
        {
            //检测基础设置是否已设
            if (this.CategoryComboBox.SelectedIndex < 0)
            {
                MessageBox.Show("请选择文件分类说明", "系统提示", MessageBoxButton.OK);
                return;
            }
            // Validation runs in this order: a category, at least label 1 or label 2 visible, a
            // value for slots 1 and 2, at least one uploaded file, and at least one ticked user or
            // department. Slots 3 to 5 are checked later, and only when their labels are shown.
            if (this.Category1Label.Visibility != Visibility.Visible && this.Category2Label.Visibility != Visibility.Visible)
            {
                MessageBox.Show("请选择文件分类", "系统提示", MessageBoxButton.OK);
                return;
            }
            // A slot passes if its combo box has a selection or its text box has non-blank text,
            // whichever of the two is shown.
            if (this.Category1ComboBox.SelectedIndex < 0 && this.Category1TextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请选择分类描述1", "系统提示", MessageBoxButton.OK);
                return;
            }
            if (this.Category2ComboBox.SelectedIndex < 0 && this.Category2TextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请选择分类描述2", "系统提示", MessageBoxButton.OK);
                return;
            }
            if (this.listbox_gywjlb.Items.Count() == 0)
            {
                MessageBox.Show("未上传公用资源", "系统提示", MessageBoxButton.OK);
                return;
            }
            try
            {
                // Only rows whose sq box is ticked count as share targets.
                IEnumerable<ApplicantRecord> query_yh = from c in this.ApplicantRows where c.sq == true select c;
                IEnumerable<DepartmentEntry> query_bm = from c in this.DepartmentRows where c.sq == true select c;
                if (query_yh.Count() == 0 && query_bm.Count() == 0)
                {
                    MessageBox.Show("请选择至少一个用户或一个部门", "系统提示", MessageBoxButton.OK);
                    return;
                }
            }
            catch
            {
                MessageBox.Show("请选择至少一个用户或一个部门", "系统提示", MessageBoxButton.OK);
                return;
            }
            string fl1mc = "";
            string fl2mc = "";
            string fl3mc = "";
            string fl4mc = "";
            string fl5mc = "";
            string fl1xx = "";
            string fl2xx = "";
            string fl3xx = "";
            string fl4xx = "";
            string fl5xx = "";
            try
            {
                // Looks up the category ID by the selected Description, taking the first row when
                // descriptions repeat.
                int lb_fl = (from c in dataContext.wn_gyfls where c.Description == ((TextBlock)this.CategoryComboBox.SelectedItem).Text select c.ID).First();
                fl1mc = this.Category1Label.Text.Trim();
                fl2mc = this.Category2Label.Text.Trim();
                // A return inside this try still leaves the whole method, since only exceptions
                // are caught here.
                try
                {
                    if (this.Category3Label.Visibility == Visibility.Visible)
                    {
                        if (this.Category3ComboBox.SelectedIndex < 0 && this.Category3TextBox.Text.Trim() == string.Empty)
                        {
                            MessageBox.Show("请选择分类描述3", "系统提示", MessageBoxButton.OK);
                            return;
                        }
                        fl3mc = this.Category3Label.Text.Trim();
                    }
                    if (this.Category4Label.Visibility == Visibility.Visible)
                    {
                        if (this.Category4ComboBox.SelectedIndex < 0 && this.Category4TextBox.Text.Trim() == string.Empty)
                        {
                            MessageBox.Show("请选择分类描述4", "系统提示", MessageBoxButton.OK);
                            return;
                        }
                        fl4mc = this.Category4Label.Text.Trim();
                    }
                    if (this.Category5Label.Visibility == Visibility.Visible)
                    {
                        if (this.Category5ComboBox.SelectedIndex < 0 && this.Category5TextBox.Text.Trim() == string.Empty)
                        {
                            MessageBox.Show("请选择分类描述5", "系统提示", MessageBoxButton.OK);
                            return;
                        }
                        fl5mc = this.Category5Label.Text.Trim();
                    }
                }
                catch
                {
                }
                try
                {
                    // With no combo selection SelectedItem is null, the cast-and-read throws, and
                    // the typed text is used instead. Example: slot 1 shown as a text box with
                    // "A4" typed gives fl1xx "A4".
                    fl1xx = ((TextBlock)this.Category1ComboBox.SelectedItem).Text.Trim();
                }
                catch
                {
                    fl1xx = this.Category1TextBox.Text.Trim();
                }
                try
                {
                    fl2xx = ((TextBlock)this.Category2ComboBox.SelectedItem).Text.Trim();
                }
                catch
                {
                    fl2xx = this.Category2TextBox.Text.Trim();
                }
                try
                {
                    fl3xx = ((TextBlock)this.Category3ComboBox.SelectedItem).Text.Trim();
                }
                catch
                {
                    fl3xx = this.Category3TextBox.Text.Trim();
                }
                try
                {
                    fl4xx = ((TextBlock)this.Category4ComboBox.SelectedItem).Text.Trim();
                }
                catch
                {
                    fl4xx = this.Category4TextBox.Text.Trim();
                }
                try
                {
                    fl5xx = ((TextBlock)this.Category5ComboBox.SelectedItem).Text.Trim();
                }
                catch
                {
                    fl5xx = this.Category5TextBox.Text.Trim();
                }
                // Joins label names and values with single spaces, adding slots 3 to 5 only when
                // shown. Example: labels Size and Color with values A4 and Red give zyfl "Size
                // Color" and zdyxx "A4 Red".
                string zyfl = fl1mc + " " + fl2mc;
                string zdyxx = fl1xx + " " + fl2xx;
                if (this.Category3Label.Visibility == Visibility.Visible)
                {
                    zyfl = zyfl + " " + fl3mc;
                    zdyxx = zdyxx + " " + fl3xx;
                }
                if (this.Category4Label.Visibility == Visibility.Visible)
                {
                    zyfl = zyfl + " " + fl4mc;
                    zdyxx = zdyxx + " " + fl4xx;
                }
                if (this.Category5Label.Visibility == Visibility.Visible)
                {
                    zyfl = zyfl + " " + fl5mc;
                    zdyxx = zdyxx + " " + fl5xx;
                }
                string fileurl = "";
                string yswjm = "";
                string sqyhm = "";
                string sqbmj = "";
                if (this.SummaryTextBox.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("请输入资源简介", "消息提示", MessageBoxButton.OK);
                    return;
                }
                // The summary text is what the record stores in ApplicantDepartment below.
                sqbmj = this.SummaryTextBox.Text.Trim();
                try
                {
                    // Joins the original names and the server names of all list items with spaces;
                    // server names produced by uploads are digits plus an extension.
                    for (int i = 0; i < this.listbox_gywjlb.Items.Count(); i++)
                    {
                        yswjm = yswjm + ((TextBlock)this.listbox_gywjlb.Items[i]).Text.Trim() + " ";
                        fileurl = fileurl + (string)((TextBlock)this.listbox_gywjlb.Items[i]).Tag + " ";
                    }
                    // The earlier checks guarantee at least one list item, so a trailing space
                    // exists to strip.
                    yswjm = yswjm.Remove(yswjm.LastIndexOf(" "));
                    fileurl = fileurl.Remove(fileurl.LastIndexOf(" "));
                    IEnumerable<ApplicantRecord> query_yh = from c in this.ApplicantRows where c.sq == true select c;
                    foreach (ApplicantRecord yhm_new in query_yh)
                    {
                        // Each ticked user adds "yhm xm bm " and each ticked department adds its
                        // path, then the final space is removed. Example: user u1/Ann/D1 plus
                        // department HQ-Sales give "u1 Ann D1 HQ-Sales".
                        sqyhm = sqyhm + yhm_new.yhm + " " + yhm_new.xm + " " + yhm_new.bm + " ";
                    }
                    IEnumerable<DepartmentEntry> query_bm = from c in this.DepartmentRows where c.sq == true select c;
                    foreach (DepartmentEntry bmm_new in query_bm)
                    {
                        sqyhm = sqyhm + bmm_new.bmmc + " ";
                    }
                    sqyhm = sqyhm.Remove(sqyhm.LastIndexOf(" "));
                }
                catch
                {
                }

                //上传资源
                try
                {
                    this.PublishStatusText.Text = "正在处理，请稍后...";
                    //分为母亲账号登录和子账号登录。

                    if (GlobalState.yhqx != "母亲账号")
                    {
                        // FileName carries the publisher as yhm, real name, department and email
                        // joined by spaces; the reviewed branch later takes its first word to find
                        // the account.
                        ResourceFile gyzyfb = new ResourceFile()
                        {
                            CategoryId = lb_fl,
                            FileName = GlobalState.yhm + " " + GlobalState.zsxm + " " + GlobalState.ssbm + " " + GlobalState.email,
                            fileurl = fileurl,
                            OriginalFileName = yswjm,
                            Remark = zdyxx,
                            IsReviewed = false,
                            ApplicantName = sqyhm,
                            UploadTime = System.DateTime.Now,
                            ResourceClass = zyfl,
                            ApplicantDepartment = sqbmj
                        };
                        // The add and the submit run inside a handler on the load started in the
                        // constructor, not at this point; the form reset below runs without
                        // waiting for them.
                        load_searchgyzyfb.Completed += (SS6, EE6) =>
                        {
                            this.dataContext.wn_gyzyfbs.Add(gyzyfb);
                            this.dataContext.SubmitChanges();
                            this.PublishStatusText.Text = "";
                        };
                    }
                    else
                    {
                        // Same fields as the unreviewed record, plus the reviewer name and the
                        // GlobalState score and download values.
                        ResourceFile gyzyfb = new ResourceFile()
                        {
                            CategoryId = lb_fl,
                            FileName = GlobalState.yhm + " " + GlobalState.zsxm + " " + GlobalState.ssbm + " " + GlobalState.email,
                            fileurl = fileurl,
                            OriginalFileName = yswjm,
                            Remark = zdyxx,
                            IsReviewed = true,
                            ApplicantName = sqyhm,
                            UploadTime = System.DateTime.Now,
                            ResourceClass = zyfl,
                            ApplicantDepartment = sqbmj,
                            ReviewerName = GlobalState.yhm,
                            ReviewScore = GlobalState.hqscfs,
                            DownloadCount = GlobalState.hqxzsf
                        };
                        load_searchgyzyfb.Completed += (SS6, EE6) =>
                        {
                            this.dataContext.wn_gyzyfbs.Add(gyzyfb);
                            this.PublishStatusText.Text = "";

                            // Finds the publisher's account among the users already loaded into
                            // the context, matching the first word of FileName.
                            IEnumerable<UserAccount> query_yh = from c in this.dataContext.wn_yhs where (c.UserName == gyzyfb.FileName.Split(' ')[0]) select c;
                            // A null CityCode is set to the score and Points to the download
                            // value; otherwise each is combined with its current value using +.
                            if (query_yh.First().CityCode == null)
                            {
                                query_yh.First().CityCode = GlobalState.hqscfs;
                                query_yh.First().Points = GlobalState.hqxzsf;
                            }
                            else
                            {
                                query_yh.First().CityCode = query_yh.First().CityCode + GlobalState.hqscfs;
                                query_yh.First().Points = query_yh.First().Points + GlobalState.hqxzsf;
                            }
                            // One SubmitChanges sends both the new resource and the account
                            // change.
                            this.dataContext.SubmitChanges();

                        };
                    }
                }
                catch
                {
                    // Exceptions while building the record or attaching the handler land here;
                    // exceptions inside the handler occur later and are not caught by this block.
                    this.PublishStatusText.Text = "";
                    MessageBox.Show("发布失败，请重新发布", "系统提示", MessageBoxButton.OK);
                    return;
                }

                //初始化
                this.listbox_gywjlb.Items.Clear();
                // Clears the files, targets, inputs and upload status once the handler is
                // attached, whatever the later submit does.
                this.ApplicantRows.Clear();
                this.DepartmentRows.Clear();
                this.Category1TextBox.Text = "";
                this.Category2TextBox.Text = "";
                this.Category3TextBox.Text = "";
                this.Category4TextBox.Text = "";
                this.Category5TextBox.Text = "";
                //上传文件全局变量清零
                fileurl1 = "";
                filename1 = "";
                this.UploadStatusLabel.Text = "";
                this.UploadStatusText.Text = "";
                this.SummaryTextBox.Text = "";
                // SelectedIndex -1 clears the choice in each slot's list while keeping its items.
                this.Category1ComboBox.SelectedIndex = -1;
                this.Category2ComboBox.SelectedIndex = -1;
                this.Category3ComboBox.SelectedIndex = -1;
                this.Category4ComboBox.SelectedIndex = -1;
                this.Category5ComboBox.SelectedIndex = -1;
                // The message depends only on the permission: the reviewed path says the resource
                // is published, and the other says it awaits review.
                if (GlobalState.yhqx == "母亲账号")
                {
                    MessageBox.Show("发布成功,感谢您的支持!", "系统提示", MessageBoxButton.OK);
                }
                else
                {
                    MessageBox.Show("感谢您的支持,您发布的资源经系统审核后方可进入系统,请耐心等待!", "发布成功", MessageBoxButton.OK);
                }
            }
            catch
            {
            }

        }
        //浏览组织框架
        private void zc_ssbm_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Builds the department path from the selected node upward, joining headers with "-".
            // Example: selecting East under Sales under HQ gives "HQ-Sales-East", and selecting HQ
            // alone gives "HQ".
            ssbmmc = "";
            string sbm = "";
            string xbm = "";
            string jbm = "";
            TreeViewItem Selectednode = (TreeViewItem)DepartmentTree.SelectedItem;
            sbm = Selectednode.Header.ToString();
            if (Selectednode.Parent is TreeViewItem)
            {
                xbm = ((TreeViewItem)Selectednode.Parent).Header.ToString();
            }
            if (Selectednode.Parent is TreeViewItem)
            {
                if (((TreeViewItem)Selectednode.Parent).Parent is TreeViewItem)
                {
                    jbm = ((TreeViewItem)((TreeViewItem)Selectednode.Parent).Parent).Header.ToString();
                }
            }
            if (sbm != string.Empty && xbm == string.Empty)
            {
                ssbmmc = sbm;
            }
            if (sbm != string.Empty && xbm != string.Empty && jbm == string.Empty)
            {
                ssbmmc = xbm + "-" + sbm;
            }
            if (sbm != string.Empty && xbm != string.Empty && jbm != string.Empty)
            {
                ssbmmc = jbm + "-" + xbm + "-" + sbm;
            }
            // The path is also kept in the tree's Tag and shown in SelectedDepartmentLabel.
            this.DepartmentTree.Tag = this.ssbmmc;
            this.SelectedDepartmentLabel.Text = "您选择的部门：" + this.ssbmmc;
        }
        /// <summary>
        /// Logs out by clearing the login flag and identity fields in GlobalState, then replaces
        /// the page content with Default.
        /// </summary>
        private void btn_fh_Click(object sender, RoutedEventArgs e)
        {
            GlobalState.IsLogin = false;
            GlobalState.email = "";
            GlobalState.yhm = "";
            GlobalState.zsxm = "";
            GlobalState.ssbm = "";
            this.Content = new Default();
        }

    }
}
