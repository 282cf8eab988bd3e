/*
 * Lets a logged-in user look up enabled user accounts by name and department through a WCF RIA
 * Services domain context. When the page is constructed it starts loading Contact entities, and
 * when that load completes it builds a three-level department tree from their Owner, Title and
 * Code values. Selecting a tree node turns the node and its ancestors into a hyphen-joined path
 * kept in a field. The search button combines that path with the name box to filter the
 * UserAccount query. It then loads the results asynchronously, and the completion handler binds
 * them to the grid through the stored load operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.ServiceModel.DomainServices.Client;
using Silverlight.Web;
using Jalrafen;




namespace Silverlight.Views
{
    public partial class SearchPage : Page
    {
        /// <summary>
        /// The query built by the search click; it is rebuilt on each search before being passed to
        /// Load.
        /// </summary>
        EntityQuery<UserAccount> lcdzq;
        /// <summary>
        /// The latest user load operation, set by the search click and read by OnUsersLoaded to get
        /// the loaded entities.
        /// </summary>
        LoadOperation<UserAccount> zxlcdzq = null;

        /// <summary>
        /// One domain context holds both the Contact entities for the tree and the UserAccount
        /// entities from each search.
        /// </summary>
        DomainService1 ds = new DomainService1();


        /// <summary>
        /// Department path of the selected tree node, such as "Sales" or "Sales-East-Team1"; it
        /// stays empty until a node is selected.
        /// </summary>
        String dqxzbmdm = "";

        private void OnDepartmentsLoaded(object sender, EventArgs e)
        {

            try
            {

                // The tree is cleared first so that running this handler again does not duplicate
                // nodes.
                DepartmentTree.Items.Clear();
                IEnumerable<String> departments
                    = (from department in ds.wn_bms select department.Owner).Distinct();
                foreach (String DepartmentName in departments)
                {
                    TreeViewItem departmentNode = new TreeViewItem { Header = DepartmentName };
                    // These queries run over the entities already loaded into ds.wn_bms. Owner
                    // is the first level, Title the second, Code the third.
                    IEnumerable<String> sections
                        = (from contact in ds.wn_bms where contact.Owner == DepartmentName where contact.Title != null select contact.Title).Distinct();
                    foreach (String SectionName in sections)
                    {
                        TreeViewItem sectionNode = new TreeViewItem { Header = SectionName };
                        departmentNode.Items.Add(sectionNode);
                        IEnumerable<String> units
                            = (from contact in ds.wn_bms where contact.Owner == DepartmentName where contact.Title == SectionName where contact.Code != null select contact.Code).Distinct();
                        foreach (String unitName in units)
                        {
                            TreeViewItem unitNode = new TreeViewItem { Header = unitName };
                            sectionNode.Items.Add(unitNode);
                        }
                    }
                    DepartmentTree.Items.Add(departmentNode);
                }




            }
            catch
            {
            }
        }

        void OnUsersLoaded(object sender, EventArgs e)
        {
            StatusText.Text = "";
            // The entities loaded by the operation stored in zxlcdzq become the grid's rows, and
            // the first row is selected.
            ResultsGrid.ItemsSource = zxlcdzq.Entities;
            ResultsGrid.SelectedIndex = 0;
            System.Threading.Thread.Sleep(500);
            StatusText.Text = "";

        }

        public SearchPage()
        {
            InitializeComponent();

            // The constructor still continues after swapping the content, so the contact load
            // starts even when the user is not logged in.
            if (!GlobalState.IsLogin)
                this.Content = new Default();

            // The load runs asynchronously, and the tree is only filled in OnDepartmentsLoaded
            // once it completes.
            LoadOperation<Contact> departmentLoad = ds.Load<Contact>(ds.GetWn_bmQuery());
            departmentLoad.Completed += OnDepartmentsLoaded;
        }

        // Executes when the user navigates to this Page.
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }




        private void btn_zxcx_Click(object sender, RoutedEventArgs e)
        {

            try
            {


                // Anonymous-type properties are read-only, so each change below creates a new
                // instance. That instance has the same property names and types, so it can be
                // assigned back to criteria.
                var criteria = new
                {
                    NameKeyword = "",
                    DepartmentKeyword = ""

                };


                if (NameSearchBox.Text.Trim() != string.Empty) { criteria = new { NameKeyword = NameSearchBox.Text.Trim(), DepartmentKeyword = criteria.DepartmentKeyword }; }
                // The department keyword is the path built when a tree node is selected.
                if(dqxzbmdm.Trim().Length>0)  criteria = new { NameKeyword = criteria.NameKeyword, DepartmentKeyword =dqxzbmdm };


                // Precise mode needs both a name and a selected department. It matches users whose
                // RealName contains the name AND whose Code contains the path.
                if (PreciseSearchRadio.IsChecked.Value)
                {

                    if (NameSearchBox.Text.Trim() == string.Empty)
                    {
                        MessageBox.Show("请在【查询姓名】中输入查询条件!", "系统提示", MessageBoxButton.OK);
                        return;
                    }
                    if (dqxzbmdm.Trim().Length == 0)
                    {
                        MessageBox.Show("请在【树状部门】中选取所在部门!", "系统提示", MessageBoxButton.OK);
                        return;
                    }
                    // Contains is a substring test, so selecting the top-level "Sales" also
                    // matches a Code of "Sales-East-Team1".
                    lcdzq = ds.GetWn_yhQuery().Where(user => user.RealName.Contains(criteria.NameKeyword) && user.Code.Contains(criteria.DepartmentKeyword) && user.IsEnabled == true);
                }
                else if (FuzzySearchRadio.IsChecked.Value)
                {

                    // Fuzzy mode uses whichever keywords are present. With both present it ORs
                    // them, so name "Li" with path "Sales-East" matches any enabled user whose
                    // RealName contains "Li" or whose Code contains "Sales-East".
                    if (criteria.NameKeyword != string.Empty && criteria.DepartmentKeyword != string.Empty)
                    {
                        lcdzq = ds.GetWn_yhQuery().Where(user => ( user.RealName.Contains(criteria.NameKeyword)  ||  user.Code.Contains(criteria.DepartmentKeyword))   &&   user.IsEnabled == true);

                    }
                    else if (criteria.NameKeyword != string.Empty && criteria.DepartmentKeyword == string.Empty)
                    {
                        lcdzq = ds.GetWn_yhQuery().Where(user => user.RealName.Contains(criteria.NameKeyword) && user.IsEnabled == true);

                    }
                    else if (criteria.NameKeyword == string.Empty && criteria.DepartmentKeyword != string.Empty)
                    {
                        lcdzq = ds.GetWn_yhQuery().Where(user => user.Code.Contains(criteria.DepartmentKeyword) && user.IsEnabled == true);

                    }
                    else
                    {
                        // Reached only when neither a name nor a department is given, so no query
                        // is issued.
                        MessageBox.Show("请在【查询姓名】或树状部门中选取所在部门!", "系统提示", MessageBoxButton.OK);
                        return;

                    }
                }

                // The status text is set before the load starts and is cleared again in
                // OnUsersLoaded.
                StatusText.Text = "数据加载中......";
                zxlcdzq = ds.Load<UserAccount>(lcdzq);
                zxlcdzq.Completed += OnUsersLoaded;



            }
            catch
            {
            }
        }


        /// <summary>
        /// Rebuilds dqxzbmdm from the selected node by walking up to two parent levels. Only one of
        /// the three assignments below matches, based on how many ancestors were found.
        /// </summary>
        private void zc_ssbm_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {

            dqxzbmdm = "";

            String selectedName = "";
            String parentName = "";
            String grandparentName = "";

            // The tree's items are TreeViewItems added directly, so SelectedItem is the node
            // itself.
            TreeViewItem selectedNode = (TreeViewItem)(this.DepartmentTree.SelectedItem);

            selectedName = selectedNode.Header.ToString();
            if (selectedNode.Parent is TreeViewItem)
            {
                parentName = ((TreeViewItem)selectedNode.Parent).Header.ToString();
            }
            if (selectedNode.Parent is TreeViewItem)
            {
                if (((TreeViewItem)selectedNode.Parent).Parent is TreeViewItem)
                {
                    grandparentName = ((TreeViewItem)((TreeViewItem)selectedNode.Parent).Parent).Header.ToString();
                }
            }

            // A top-level node has no TreeViewItem parent, so the path is just the department
            // name.
            if (selectedName != string.Empty && parentName == string.Empty ) { dqxzbmdm = selectedName; }
            // A second-level node gives a two-part path of the form parent-selected, as registration
            // stores it in Code. For example, section "East" under department "Sales" gives "Sales-East".
            if (selectedName != string.Empty && parentName != string.Empty &&  grandparentName == string.Empty ) { dqxzbmdm = parentName + "-" + selectedName; }
            // A third-level node gives the full three-part path. For example, unit "Team1" under
            // "East" under "Sales" gives "Sales-East-Team1". The tree is built with exactly three
            // levels, so no deeper case exists.
            if (selectedName != string.Empty && parentName != string.Empty && grandparentName != string.Empty ) { dqxzbmdm = grandparentName +"-"+parentName + "-" + selectedName; }
            
            // The tree's Tag carries the same path as dqxzbmdm.
            this.DepartmentTree.Tag = dqxzbmdm;
            // The label shows the chosen path, so the user can see which department filter the
            // next search will apply.
            this.SelectedDepartmentText.Text = "已选择部门："+dqxzbmdm;
        }
    }
}
