/*
 * Sets up a classification page that, on construction, points its download control at a handler
 * under the host root and starts loading categories, users and a third entity set from one domain
 * context. Only the category load has a completion handler, so HandleDataLoaded is where work that
 * needs categories can run. The fields hold paging, keyword and filter state, dialog windows and
 * counters for the page's other handlers. Five level text boxes each get a menu from their own
 * FzztClass instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.ServiceModel.DomainServices.Client;
using Silverlight.Web;
using System.Windows.Data;
using System.ComponentModel.DataAnnotations;
using System.Windows.Resources;
using Jalrafen;
using Jalrafen.ServiceReference_wcfhs;

namespace Silverlight.Views
{
    public partial class ClassificationPage : Page
    {
        private ChildWindow_htmlhost_jyzy htmlHostDialog;
        private ChildWindow_jyzy_spbf videoDialog;
        public PagedCollectionView itemListView;
        private SecurityHelper resourceFilter = new SecurityHelper();
        private DomainService1 domainService = new DomainService1();
        public IEnumerable<UserAccount> Users = null;
        public PagedCollectionView pageview;
        /// <summary>
        /// Fixed page size of 30 results for the result grid's paged view.
        /// </summary>
        private int pageSize = 30;
        /// <summary>
        /// Zero-based page position for the paged view; with the 30-item page size, index 2 starts
        /// at item 60.
        /// </summary>
        private int pageIndex = 0;
        private int visibleFilterCount = 0;
        private string keyword = "";
        public ObservableCollection<ResourceItem> data_zysh = new ObservableCollection<ResourceItem>();
        public ObservableCollection<CategoryItem> data_bt = new ObservableCollection<CategoryItem>();
        private ChildWindow_dfyh userSelectDialog;
        private ChildWindow_dfzyfb distributeDialog;
        public ObservableCollection<ApplicantRecord> data_sqsyyh = new ObservableCollection<ApplicantRecord>();
        public ObservableCollection<ApplicantDepartment> data_sqsybm = new ObservableCollection<ApplicantDepartment>();
        private string zy_id = "";
        private string statusText = "";
        private string filterKeyword = "";
        private int zy_pcid = 0;
        private string zy_lypch = "";
        private string downloadUrl = "";
        private string category3Filter = "";
        private string applicantList = "";
        private ResourceItem gyzysh_bt = null;
        private IEnumerable<ResourceFile> lastResults = null;
        private EntityQuery<ResourceFile> entityQuery = null;
        private LoadOperation<ResourceFile> loadOperation = null;
        private int downloadsCounted = 0;
        private int ratingsSubmitted = 0;
        private int filterId = 0;
        /// <summary>
        /// Busy flag for the page's other handlers; it starts false.
        /// </summary>
        private bool isBusy;

        public ClassificationPage()
        {
            InitializeComponent();
            // The handler path is appended directly to the host root, so the root must not end
            // with a slash or the URI gets a double one.
            DownLoadFile2.ServiceUri = new Uri(this.GetHostRoot() + "/jsfilehander.ashx");
            Loaded += new RoutedEventHandler(IgnoreRoutedEvent);
            // The constructor does not return after swapping in the Default page, so the loads and
            // menu setup below still run when the user is not logged in.
            if (!GlobalState.IsLogin)
            {
                this.Content = new Default();
            }
            // All three loads share one DomainService1 context, and their results land in its
            // entity sets.
            LoadOperation<ResourceCategory> loadOp = domainService.Load(domainService.GetWn_gyflQuery());
            loadOp.Completed += HandleDataLoaded;
            // No Completed handler is attached here or on the next load, so nothing on this page
            // is told when these finish.
            domainService.Load(domainService.GetWn_yhQuery());
            domainService.Load(domainService.GetWn_gyzyfbQuery());
            new FzztClass().creatMenu(this.Level1TextBox);
            new FzztClass().creatMenu(this.Level2TextBox);
            new FzztClass().creatMenu(this.Level3TextBox);
            new FzztClass().creatMenu(this.Level4TextBox);
            new FzztClass().creatMenu(this.Level5TextBox);
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
        }
    }
}
