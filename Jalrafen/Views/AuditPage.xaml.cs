/*
 * Sets up a resource audit page and builds its selection controls. The constructor starts two
 * entity loads, then swaps the page content for a Default page when the user is not logged in or
 * GlobalState.yhqx equals "系统管理员". After that it hides stackpanel_gyfl, attaches a menu to each of
 * the five level text boxes, fills the year combo box, and requests category records.
 * FillTypeComboBox runs when that category request completes. Navigating to the page does nothing
 * extra.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using Jalrafen;
using Silverlight.Web;
using System.Windows.Controls.Data;
using Jalrafen.ServiceReference_wcfhs;
using System.Windows.Controls.DataVisualization;

namespace Silverlight.Views
{
    public partial class AuditPage : Page
    {
        private ChildWindow_htmlhost_zysh resourceHostDialog = null;
        private ChildWindow_spbf videoDialog = null;



        #region 成员变量
        public PagedCollectionView itemListView;
        SecurityHelper resourceHelper = new SecurityHelper();
        private DomainService1 domainService = new DomainService1();
        public IEnumerable<UserAccount> Users = null;
        public PagedCollectionView pageview;
        private int pageSize = 15;         //设置每页条数
        private int pageIndex = 0;  //当前页
        private int visibleLevelCount = 0;
        private string filterKey = "";
        public ObservableCollection<ResourceItem> data_zysh = new ObservableCollection<ResourceItem>();
        public ObservableCollection<CategoryItem> data_bt = new ObservableCollection<CategoryItem>();
        private ChildWindow_dfyh userDialog = null;
        private ChildWindow_dfzyfb publishDialog = null;
        public ObservableCollection<ApplicantRecord> data_sqsyyh = new ObservableCollection<ApplicantRecord>();
        public ObservableCollection<ApplicantDepartment> data_sqsybm = new ObservableCollection<ApplicantDepartment>();
        private string categoryFilter = "";
        private string titleFilter = "";
        private string deletedFileName = "";
        private int selectedFileIndex = 0;
        private string deletedFilePath = "";
        private string downloadPath = "";
        private string reviewerUserName = "";
        private string applicantList = "";
        private ResourceItem selectedResource = null;
        private IEnumerable<ResourceFile> matchingItems = null;
        private EntityQuery<ResourceFile> detailQuery = null;
        private LoadOperation<ResourceFile> loadOperation = null;
        private bool isLoggedIn;
        #endregion
        public AuditPage()
        {
            InitializeComponent();
            // Both loads return at once and their entities arrive asynchronously. Nothing here
            // waits for them or reads the returned operations.
            domainService.Load(domainService.GetWn_gyzyfbQuery());
            domainService.Load(domainService.GetWn_yhQuery());

            // The two checks are independent, so either condition replaces Content. The
            // constructor still goes on to configure the controls afterwards.
            if (!GlobalState.IsLogin)
            {
                Content = new Default();
            }
            if (GlobalState.yhqx == "系统管理员")
            {
                Content = new Default();
            }

            stackpanel_gyfl.Visibility = Visibility.Collapsed;
            // Each of the five text boxes gets its menu from a separate FzztClass instance.
            new FzztClass().creatMenu(LevelTextBox1);
            new FzztClass().creatMenu(LevelTextBox2);
            new FzztClass().creatMenu(LevelTextBox3);
            new FzztClass().creatMenu(LevelTextBox4);
            new FzztClass().creatMenu(LevelTextBox5);

            LoadYearOptions();
            // The category entries that FillTypeComboBox needs exist only once this load
            // completes, so the combo box is filled from the Completed event.
            LoadOperation<ResourceCategory> lo2 = domainService.Load(domainService.GetWn_gyflQuery());      //初始化
            lo2.Completed += new EventHandler(FillTypeComboBox);

            
           
           
        }
        private void LoadYearOptions()
        {
            // Clearing first means a second call rebuilds the list instead of appending duplicate
            // years.
            cbx_gywjflsm_Copy.Items.Clear();
            cbx_gywjflsm_Copy.Items.Add("无");
            int nowyear = System.DateTime.Now.Year;
            // For current year Y, i = 0 adds Y-10 and i = 9 adds Y-1, so this loop lists the ten
            // years before Y in ascending order.
            for (int i = 0; i < 10; i++)
            {
                cbx_gywjflsm_Copy.Items.Add((nowyear - (10 - i)).ToString());
            }
            // This loop adds Y through Y+9, giving 21 entries in all with "无".
            for (int i = 0; i < 10; i++)
            {
                cbx_gywjflsm_Copy.Items.Add((nowyear + i).ToString());
            }
            // Index 0 is the "无" entry, which SearchRecords reads as no year filter.
            cbx_gywjflsm_Copy.SelectedIndex = 0;
        }
        // 当用户导航至此页面时执行。
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {


        }
    }
}
