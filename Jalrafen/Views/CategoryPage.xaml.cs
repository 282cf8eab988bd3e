/*
 * Backs a Silverlight navigation page that queries categorized resources through a domain context.
 * The constructor swaps the page content for Default when no user is logged in. It then still
 * starts three loads on one shared context, attaches menus to five category text boxes and fills
 * the year combo box. The category load finishes asynchronously and hands off to LoadCategories.
 * Paging, keyword, category and selection fields keep the page's query state between those calls.
 */
using Silverlight.Web;
using Jalrafen;
using Jalrafen.ServiceReference_wcfhs;
using Beetle.Sl.EditorControl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Silverlight.Views;
using System.Windows.Browser;
using System.ServiceModel.DomainServices.Client;
using System.IO.IsolatedStorage;
using System.Collections.ObjectModel;

namespace Silverlight.Views
{
    public partial class CategoryPage : Page
    {
        ChildWindow_htmlhost_tyzy htmlHostDialog;
        ChildWindow_tyzx_spbf videoDialog;

        public PagedCollectionView itemListView;
        SecurityHelper queryState = new SecurityHelper();
        /// <summary>
        /// One context instance serves every load on the page, so all loaded entities end up in its
        /// entity sets.
        /// </summary>
        Silverlight.Web.DomainService1 domainContext = new Silverlight.Web.DomainService1();
        public IEnumerable<UserAccount> Reviews = null;
        public PagedCollectionView pageview;
        /// <summary>
        /// Paging state begins on the first page, index 0, with 30 items per page.
        /// </summary>
        private int pageSize = 30;
        int pageIndex = 0;
        int visibleFieldCount = 0;
        string keyword = "";
        public ObservableCollection<ResourceItem> data_zysh = new ObservableCollection<ResourceItem>();
        public ObservableCollection<CategoryItem> data_bt = new ObservableCollection<CategoryItem>();
        ChildWindow_dfyh childWindow_dfyh;
        ChildWindow_dfzyfb resourceEditDialog;
        
        public ObservableCollection<ApplicantRecord> data_sqsyyh = new ObservableCollection<ApplicantRecord>();
        public ObservableCollection<ApplicantDepartment> data_sqsybm = new ObservableCollection<ApplicantDepartment>();
        
        private string category1Name = "";
        private string category2Name = "";
        private string category3Name = "";
        private int yearIndex = 0;
        private string category4Name = "";
        private string downloadUrl = "";
        private string applicantKey = "";
        private string applicantField = "";
        private ResourceItem selectedFile = null;
        private IEnumerable<ResourceFile> matchingResources = null;
        private EntityQuery<ResourceFile> resourceQuery = null;
        private LoadOperation<ResourceFile> resourceLoad = null;
        private int downloadsCounted = 0;
        private int ratingsSubmitted = 0;
        public CategoryPage()
        {
            InitializeComponent();
            // The constructor does not return here, so the loads and control setup below run even
            // after the Default page has replaced the content.
            if (!GlobalState.IsLogin)
            {
                this.Content = new Default();
            }
            // 查看用户列表
            domainContext.Load(domainContext.GetWn_yhQuery());
            // No completion handler is attached, so these results are reachable only through the
            // context's entity sets once loaded.
            domainContext.Load(domainContext.GetWn_gyzyfbQuery());
            this.stackpanel_gyfl.Visibility = Visibility.Collapsed;
            // A single FzztClass instance attaches its menu to each of the five category text
            // boxes.
            FzztClass der = new FzztClass();
            der.creatMenu(this.Category1TextBox);
            der.creatMenu(this.Category2TextBox);
            der.creatMenu(this.Category3TextBox);
            der.creatMenu(this.Category4TextBox);
            der.creatMenu(this.Category5TextBox);
            PopulateYearComboBox();
            LoadOperation loadOperation2 = domainContext.Load(domainContext.GetWn_gyflQuery());
            // LoadCategories runs once the category query completes, which is after the
            // constructor has returned.
            loadOperation2.Completed += new EventHandler(LoadCategories);
        }

        /// <summary>
        /// Left empty because all setup happens in the constructor, once per page instance rather
        /// than on each navigation.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            
        }

        /// <summary>
        /// Builds the year list as a placeholder, then the ten years before the current one, then
        /// the current year onward.
        /// </summary>
        private void PopulateYearComboBox()
        {
            // Clearing first keeps repeated calls from duplicating entries.
            this.cbx_gywjflsm_Copy.Items.Clear();
            this.cbx_gywjflsm_Copy.Items.Add("请选择");
            int year = DateTime.Now.Year;
            for (int i = 0; i < 10; i++)
            {
                // For i from 0 to 9 this yields year minus 10 through year minus 1, so 2014 to
                // 2023 when the year is 2024.
                this.cbx_gywjflsm_Copy.Items.Add((year - (10 - i)).ToString());
            }
            for (int i = 0; i < 10; i++)
            {
                // Adds the current year and the nine after it. For 2024 this gives 2024 to 2033,
                // so the list holds 21 items with "请选择" at index 0.
                this.cbx_gywjflsm_Copy.Items.Add((year + i).ToString());
            }
            // Index 0 is the "请选择" entry, which RunSearch reads as no year filter.
            this.cbx_gywjflsm_Copy.SelectedIndex = 0;
        }
    }
}
