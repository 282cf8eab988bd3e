/*
 * Administration page for three kinds of base data held in one shared DomainService1 context: a
 * three-level department tree stored as Contact rows (Owner, Title, Code), a list of shared file
 * categories stored as ResourceCategory rows, and the first wn_jfszs entity bound to two text
 * boxes. The constructor starts three asynchronous loads, and their completion handlers fill the
 * combo boxes and bindings. All later queries on the page are LINQ over the entities already
 * loaded into the context. Click handlers validate the form, add, edit or remove entities in the
 * local sets, call SubmitChanges and rebuild the affected lists. Cascading selection handlers fill
 * each lower-level combo box from the selection above it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Navigation;
using Silverlight.Web;
using Jalrafen;
using System.ServiceModel.DomainServices.Client;
using System.Windows.Browser;
using System.Windows;
using System.Windows.Input;

namespace Silverlight.Views
{
    public partial class BasicSettingsPage : Page
    {
        /// <summary>
        /// Description of the category whose delete button cbx_gyflsm_SelectionChanged hides, so
        /// btn_scfl_Click cannot be reached for that entry.
        /// </summary>
        private const string ProtectedCategoryDescription = "PROTECTED_CATEGORY";

        /// <summary>
        /// Used only by btn_tj_yjbm_Click, which passes the new level-one name through ConvertSQL
        /// before both the duplicate check and the insert.
        /// </summary>
        SecurityHelper gj = new SecurityHelper();
        /// <summary>
        /// One context is shared by every handler. Its entity sets wn_bms, wn_gyfls and wn_jfszs
        /// are filled by the loads started in the constructor. Each SubmitChanges call sends every
        /// change pending in it, whichever handler made that change.
        /// </summary>
        DomainService1 context = new DomainService1();
        public BasicSettingsPage()
        {
            InitializeComponent();
            // Replacing Content does not end the constructor, so the three loads below still start
            // after either check.
            if (!GlobalState.IsLogin)
            {
                this.Content = new Default();
            }
            // Besides being logged in, the page requires GlobalState.yhm to equal "1".
            if (GlobalState.yhm != "1")
            {
                this.Content = new Default();
            }

            //载入部门下拉列表
            context.Load(context.GetWn_bmQuery()).Completed += delegate
                {
                    // Runs when the department load completes. Any exception while filling the
                    // lists is swallowed with no message.
                    try
                    {
                        Combobox_bind();
                    }
                    catch (Exception)
                    {
                    }
                };

            //载入公用分类下拉列表
            context.Load(context.GetWn_gyflQuery()).Completed += (o, ee) =>
                {
                    // Fills the category combo box once wn_gyfls has arrived. docb_dp catches its
                    // own errors.
                    docb_dp();
                };

            //加载有关经费的 
            context.Load(context.GetWn_jfszQuery()).Completed += (o, ee) =>
                {
                    // Both text boxes bind to the same first wn_jfszs entity, so edits in either
                    // one change that single entity, which btn_bcjf_Click later submits. First
                    // needs at least one loaded row.
                    tbx_scjf.DataContext = context.wn_jfszs.First();
                    tbx_xzjf.DataContext = context.wn_jfszs.First();
                };
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }


        /// <summary>
        /// Rebuilds cbx_gyflsm with one TextBlock for each category that has a non-null
        /// Description. That Description text is the only key the selection, edit and delete
        /// handlers use to find a category. Any error is swallowed.
        /// </summary>
        void docb_dp()
        {
            try
            {
                var res = from rr in context.wn_gyfls where (rr.Description != null) select rr;
                cbx_gyflsm.Items.Clear();
                if (res.Count() > 0)
                {
                    foreach (var item in res)
                    {
                        TextBlock tb = new TextBlock();
                        tb.FontSize = 12;
                        tb.Text = item.Description;
                        cbx_gyflsm.Items.Add(tb);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds every department combo box from the Owner values in wn_bms. Called after each
        /// department change so that the lists follow the local entity set.
        /// </summary>
        void Combobox_bind()
        {
            // Distinct works on the anonymous { Owner } objects because anonymous types compare by
            // value. For example, rows {A,B,x}, {A,C,null} and {A} yield one entry A.
            var obj= (from r in context.wn_bms
                                 select new { r.Owner }).Distinct();

            // The five boxes filled below hold level-one names. The three dependent boxes are only
            // cleared here. xjbm or zjbm refills them when a parent selection changes, so after a
            // rebuild the owner must be picked again before they show anything.
            cbx_tj_xzyjbm.Items.Clear();
            cbx_tj_xzyjbm_b.Items.Clear();

            cbx_xg_yjbm_a.Items.Clear();

            cbx_xg_xzyjbm.Items.Clear();
            cbx_xg_xzyjbm_b.Items.Clear();
            cbx_xg_xzejbm_Copy.Items.Clear();

            cbx_xg_xzejbm.Items.Clear();
            cbx_xg_xzsjbm.Items.Clear();

            foreach (var item in obj)
            {
                // A separate TextBlock is built for each combo box because a UI element can have
                // only one parent, so one instance cannot go into five Items collections.
                TextBlock tb = new TextBlock();
                tb.FontSize = 12;
                tb.Text = item.Owner;

                TextBlock tbb = new TextBlock();
                tbb.FontSize = 12;
                tbb.Text = item.Owner;

                TextBlock tbbb = new TextBlock();
                tbbb.FontSize = 12;
                tbbb.Text = item.Owner;

                TextBlock tbbbb = new TextBlock();
                tbbbb.FontSize = 12;
                tbbbb.Text = item.Owner;

                TextBlock tbbbbb = new TextBlock();
                tbbbbb.FontSize = 12;
                tbbbbb.Text = item.Owner;

                cbx_tj_xzyjbm.Items.Add(tb);
                cbx_tj_xzyjbm_b.Items.Add(tbb);
                cbx_xg_yjbm_a.Items.Add(tbbb);

                cbx_xg_xzyjbm.Items.Add(tbbbb);
                cbx_xg_xzyjbm_b.Items.Add(tbbbbb);
            }
        }

        /// <summary>
        /// Fills obj with the distinct non-null Title values (the level-two names) of rows whose
        /// Owner equals ej. It clears obj first so entries left from an earlier parent disappear.
        /// This is the middle step of each cascade.
        /// </summary>
        void xjbm(string ej, ComboBox obj)
        {
            var res = (from r in context.wn_bms
                       where r.Owner == ej && r.Title != null
                       select new { r.Title }).Distinct();
            obj.Items.Clear();
            foreach (var item in res)
            {
                TextBlock tb = new TextBlock();
                tb.FontSize = 12;
                tb.Text = item.Title;

                obj.Items.Add(tb);
            }
        }

        /// <summary>
        /// Fills obj with the distinct non-null Code values (the level-three names) under the given
        /// Owner and Title pair. It feeds only cbx_xg_xzsjbm.
        /// </summary>
        void zjbm(string yj, string ej, ComboBox obj)
        {
            var res = (from r in context.wn_bms
                       where r.Owner == yj && r.Title == ej && r.Code != null
                       select new { r.Code }).Distinct();
            obj.Items.Clear();
            foreach (var item in res)
            {
                TextBlock tb = new TextBlock();
                tb.FontSize = 12;
                tb.Text = item.Code;

                obj.Items.Add(tb);
            }
        }

        /// <summary>
        /// Acts only when the department tab (index 0) is selected on mouse-up. A logged-in user
        /// with yhqx "0" gets the reload button. Anyone else sees a notice that only administrators
        /// may maintain departments, and the add and edit panels are collapsed.
        /// </summary>
        private void tabitem_bm_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (tabcontrol_jcsz.SelectedIndex == 0)
            {
                if (GlobalState.IsLogin && GlobalState.yhqx == "0")
                {
                    btn_jzbm.Visibility = Visibility.Visible;
                }
                else
                {
                    tbk_bmsz_ts.Visibility = Visibility.Visible;
                    tbk_bmsz_ts.Text = "只有管理员才可以维护部门数据，目前您使用的用户名无维护此功能的权限！";
                    border_bmtj.Visibility = Visibility.Collapsed;
                    border_bmxg.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void tabcontrol_jcsz_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Adds a level-one department as a Contact with only Owner set. Empty input is rejected.
        /// Otherwise the converted name is compared with each trimmed Owner, so a stored name with
        /// surrounding spaces still counts as a duplicate. Any exception is swallowed without a
        /// message.
        /// </summary>
        private void btn_tj_yjbm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string yjbm = "";
                if (tbx_tj_yjbm.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("添加一级部门不成功，请输入您要添加的一级部门名称！", "操作提示", MessageBoxButton.OK);
                    return;
                }
                yjbm = gj.ConvertSQL(tbx_tj_yjbm.Text.Trim());
                var obj = from r in context.wn_bms
                          where r.Owner.Trim() == yjbm
                          select r;
                if (obj.Count() == 0)
                {
                    // A row with null Title and Code stands for a level-one department with no
                    // children. btn_tj_ejbm_Click later fills in its Title instead of adding a
                    // second row.
                    Contact bm = new Contact()
                    {
                        Owner = yjbm
                    };
                    context.wn_bms.Add(bm);
                    // SubmitChanges only starts the submit. The success message and the list
                    // rebuild follow at once, without waiting for the server.
                    context.SubmitChanges();
                    MessageBox.Show("添加一级部门成功", "操作提示", MessageBoxButton.OK);
                    Combobox_bind();
                    return;
                }
                else
                {
                    MessageBox.Show("添加一级部门不成功，已存在你输入的部门，请重新输入", "操作提示", MessageBoxButton.OK);
                    return;
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Rebuilds the department lists from entities already in the context. No new query is
        /// sent, so rows changed elsewhere since the page loaded do not appear.
        /// </summary>
        private void btn_jzbm_Click(object sender, RoutedEventArgs e)
        {

            Combobox_bind();
            MessageBox.Show("本次加载部门数据成功！", "操作提示", MessageBoxButton.OK);
        }

        /// <summary>
        /// Adds a level-two department under the owner chosen in cbx_tj_xzyjbm. It rejects a
        /// missing parent, an empty name and an existing Owner/Title pair, then reuses a
        /// placeholder row with a null Title if one exists. Example: after adding A the set holds
        /// {A}. Adding B under A turns that row into {A,B}. Adding C then inserts a new row {A,C}.
        /// </summary>
        private void btn_tj_ejbm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string yjbm = "";
                string ejbm = "";
                // SelectedItem is read only after SelectedIndex shows a selection. The as-cast
                // gives null if the item is not a TextBlock, and the outer catch then reports that
                // exception's message.
                if (cbx_tj_xzyjbm.SelectedIndex < 0)
                {
                    MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
                    return;
                }
                yjbm = (cbx_tj_xzyjbm.SelectedItem as TextBlock).Text.Trim();
                if (yjbm.Trim() == string.Empty)
                {
                    MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
                    return;
                }
                ejbm = tbx_tj_ejbm.Text.Trim();
                if (ejbm == string.Empty)
                {
                    MessageBox.Show("添加二级部门不成功，请输入要添加的二级部门名称", "操作提示", MessageBoxButton.OK);
                    return;
                }
                var xx = from r in context.wn_bms
                         where r.Owner == yjbm && r.Title == ejbm
                         select r;
                if (xx.Count() > 0)
                {
                    MessageBox.Show("该二级部门已存在，请重新选择要添加的二级部门", "操作提示", MessageBoxButton.OK);
                    return;
                }
                // Placeholder rows come from btn_tj_yjbm_Click, or from btn_sc_ejbm_Click, which
                // clears Title and Code instead of removing rows.
                var item = from r in context.wn_bms
                           where r.Owner == yjbm && r.Title == null
                           select r;

                try
                {
                    if (item.Count() > 0)
                    {
                        // Only the first placeholder is filled. After a level-two delete several
                        // {A} rows can exist, and the others stay placeholders.
                        item.First().Title = ejbm;
                        context.SubmitChanges();
                    }
                    else
                    {
                        Contact add = new Contact()
                        {
                            Owner = yjbm,
                            Title = ejbm
                        };
                        context.wn_bms.Add(add);
                        context.SubmitChanges();
                    }
                }
                catch (Exception ee)
                {
                    // An exception thrown while updating or starting the submit is shown here and
                    // ends the handler before the success message.
                    MessageBox.Show("添加二级部门不成功：" + ee.Message, "操作提示", MessageBoxButton.OK);
                    return;
                }
                MessageBox.Show("添加二级部门成功！", "操作提示", MessageBoxButton.OK);
            }
            catch (Exception ee)
            {
                MessageBox.Show("添加二级部门不成功：" + ee.Message, "操作提示", MessageBoxButton.OK);
            }


        }

        /// <summary>
        /// Fills cbx_tj_xzejbm with the level-two names under the chosen owner, for the level-three
        /// add form. A missing or blank selection leaves that list unchanged. Because || stops at
        /// the first true operand, SelectedItem is only read when an index is selected.
        /// </summary>
        private void cbx_tj_xzyjbm_b_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string yjbm = "";
            string ejbm = "";
            try
            {
                if (cbx_tj_xzyjbm_b.SelectedIndex < 0 || (cbx_tj_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    return;
                }
                else
                {
                    yjbm = (cbx_tj_xzyjbm_b.SelectedItem as TextBlock).Text.Trim();
                    xjbm(yjbm, cbx_tj_xzejbm);
                }
            }
            catch { }

        }

        /// <summary>
        /// Same cascade for the level-two edit form: the chosen owner fills cbx_xg_xzejbm_Copy,
        /// which btn_xg_ejbm_Click and btn_sc_ejbm_Click read.
        /// </summary>
        private void cbx_xg_xzyjbm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string yjbm = "";
            string ejbm = "";
            try
            {
                if (cbx_xg_xzyjbm.SelectedIndex < 0 || (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    return;
                }
                else
                {
                    yjbm = (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim();
                    xjbm(yjbm, cbx_xg_xzejbm_Copy);

                }
            }
            catch { }

        }

        /// <summary>
        /// First step of the level-three edit cascade. It fills cbx_xg_xzejbm, and that box's
        /// selection in turn fills cbx_xg_xzsjbm.
        /// </summary>
        private void cbx_xg_xzyjbm_b_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string yjbm = "";
            string ejbm = "";
            try
            {
                if (cbx_xg_xzyjbm_b.SelectedIndex < 0 || (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    return;
                }
                else
                {
                    yjbm = (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim();
                    xjbm(yjbm, cbx_xg_xzejbm);
                }
            }
            catch { }

        }

        /// <summary>
        /// Adds a level-three department under an owner and title chosen in the add form. After
        /// rejecting a missing parent, an empty name or an existing Owner/Title/Code triple, it
        /// fills the Code of a row with that Owner and Title and a null Code if one exists.
        /// Otherwise it inserts a full row. Example: {A,B} becomes {A,B,x}, and adding y then
        /// inserts {A,B,y}. Exceptions outside the inner block are swallowed silently.
        /// </summary>
        private void btn_tj_sjbm_Click(object sender, RoutedEventArgs e)
        {
            string yjbm = "";
            string ejbm = "";
            string sjbm = "";

            try
            {

                if (cbx_tj_xzyjbm_b.SelectedIndex < 0 || (cbx_tj_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    yjbm = (cbx_tj_xzyjbm_b.SelectedItem as TextBlock).Text.Trim();
                }
                if (cbx_tj_xzejbm.SelectedIndex < 0 || (cbx_tj_xzejbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    MessageBox.Show("无法确定二级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    ejbm = (cbx_tj_xzejbm.SelectedItem as TextBlock).Text.Trim();
                }
                if (tbx_tj_sjbm.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("添加三级部门不成功，请输入你要添加的三级部门名称", "操作提示", MessageBoxButton.OK);
                    return;
                }
                else
                {
                    sjbm = tbx_tj_sjbm.Text.Trim();
                }
                var xx = from r in context.wn_bms
                         where r.Owner == yjbm && r.Title == ejbm && r.Code == sjbm
                         select r;
                if (xx.Count() > 0)
                {
                    MessageBox.Show("该三级部门添加不成功，系统中已存在这个三级部门，请重新选择要添加的三级部门", "操作提示", MessageBoxButton.OK);
                    return;
                }
                // Matches rows left by btn_tj_ejbm_Click, or by btn_sc_sjbm_Click, which sets Code
                // to null instead of removing the row.
                var item = from r in context.wn_bms
                           where r.Owner == yjbm && r.Title == ejbm && r.Code == null
                           select r;

                try
                {
                    if (item.Count() > 0)
                    {
                        item.First().Code = sjbm;
                        context.SubmitChanges();
                    }
                    else
                    {
                        Contact add = new Contact()
                        {
                            Owner = yjbm,
                            Title = ejbm,
                            Code = sjbm
                        };
                        context.wn_bms.Add(add);
                        context.SubmitChanges();
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show("添加三级部门不成功：" + ee.Message, "操作提示", MessageBoxButton.OK);
                    return;
                }
                MessageBox.Show("添加三级部门成功！", "操作提示", MessageBoxButton.OK);


            }
            catch { }
        }

        /// <summary>
        /// Takes the owner from cbx_xg_xzyjbm_b, not from the sender, because zjbm needs both
        /// levels to narrow the Code list.
        /// </summary>
        private void cbx_xg_xzejbm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string yjbm = "";
            string ejbm = "";
            try
            {
                if (cbx_xg_xzyjbm_b.SelectedIndex < 0 || (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    return;
                }
                else if (cbx_xg_xzejbm.SelectedIndex < 0 || (cbx_xg_xzejbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
                {
                    return;
                }
                else
                {
                    yjbm = (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim();
                    ejbm = (cbx_xg_xzejbm.SelectedItem as TextBlock).Text.Trim();
                    zjbm(yjbm, ejbm, cbx_xg_xzsjbm);
                }
            }
            catch { }

        }

        /// <summary>
        /// Renames a level-one department by setting Owner on every row that carries the selected
        /// name, so its level-two and level-three rows move with it. Renaming to a name already in
        /// use puts both groups under that name, and Combobox_bind then lists it once.
        /// </summary>
        private void btn_xg_yjbm_Click(object sender, RoutedEventArgs e)
        {
            if (cbx_xg_yjbm_a.SelectedIndex < 0 || (cbx_xg_yjbm_a.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (tbx_xg_yjbm.Text.Trim() == string.Empty)
            {
                MessageBox.Show("修改一级部门不成功，修改的部门名称不许为空，请输入要修改的一级部门名称", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                string xgbm = tbx_xg_yjbm.Text.Trim();
                var obj = from r in context.wn_bms
                          where r.Owner == (cbx_xg_yjbm_a.SelectedItem as TextBlock).Text.Trim()
                          select r;
                foreach (var item in obj)
                {
                    item.Owner = xgbm;
                }
                context.SubmitChanges();
                MessageBox.Show("修改一级部门成功！", "操作提示", MessageBoxButton.OK);
                Combobox_bind();
            }
        }

        private void cbx_xg_yjbm_a_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {


        }

        /// <summary>
        /// Deletes a level-one department by removing every row with the selected Owner, which also
        /// drops all of its level-two and level-three rows.
        /// </summary>
        private void btn_sc_yjbm_Click(object sender, RoutedEventArgs e)
        {
            if (cbx_xg_yjbm_a.SelectedIndex < 0 || (cbx_xg_yjbm_a.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                try
                {
                    try
                    {
                        var obj=from r in context.wn_bms
                           where r.Owner==(cbx_xg_yjbm_a.SelectedItem as TextBlock).Text.Trim()
                           select r;

                        // The deferred query is run again after each Remove, so the entity set is
                        // never being enumerated while it changes, as it would be with a foreach.
                        // If nothing matches at the start, First throws, the inner catch absorbs
                        // it, and the submit and success message still follow.
                        do
                        {
                            context.wn_bms.Remove(obj.First());
                        }
                        while (obj.Count() > 0);
                    }
                    catch { }
                    context.SubmitChanges();

                    MessageBox.Show("删除一级部门成功！","操作提示",MessageBoxButton.OK);
                    Combobox_bind();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("出现异常："+ee.Message); 
                }
                
            }
        }

        private void cbx_xg_xzejbm_Copy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Renames a level-two department by setting Title on every row with the selected Owner and
        /// Title, keeping their Codes. The parent selection, the title selection and the new name
        /// must all be non-blank. Combobox_bind afterwards empties cbx_xg_xzejbm_Copy, so the owner
        /// must be picked again to see the new title.
        /// </summary>
        private void btn_xg_ejbm_Click(object sender, RoutedEventArgs e)
        {
            string yjbm = "";
            string ejbm = "";
            if (cbx_xg_xzyjbm.SelectedIndex < 0 || (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_xg_xzejbm_Copy.SelectedIndex < 0 || (cbx_xg_xzejbm_Copy.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定二级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (tbx_xg_ejbm.Text.Trim() == string.Empty)
            {
                MessageBox.Show("修改二级部门不成功，要修改的二级部门名称为空，请输入你要修改的二级部门名称", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                yjbm = (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim();
                ejbm = tbx_xg_ejbm.Text.Trim();
                var obj = from r in context.wn_bms
                          where r.Owner == (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim() && r.Title == (cbx_xg_xzejbm_Copy.SelectedItem as TextBlock).Text.Trim()
                          select r;

                foreach (var item in obj)
                {
                    item.Title = ejbm;
                }
                context.SubmitChanges();
                MessageBox.Show("修改二级部门名称成功！", "操作提示", MessageBoxButton.OK);

                Combobox_bind();
            }
        }

        /// <summary>
        /// Deletes a level-two department without removing rows: Title and Code are set to null on
        /// each matching row, leaving level-one placeholders. Example: {A,B,x} and {A,B,y} become
        /// two {A} rows, which Combobox_bind still shows as a single A. Failures in the inner block
        /// are swallowed, and the success message appears regardless.
        /// </summary>
        private void btn_sc_ejbm_Click(object sender, RoutedEventArgs e)
        {
            if (cbx_xg_xzyjbm.SelectedIndex < 0 || (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_xg_xzejbm_Copy.SelectedIndex < 0 || (cbx_xg_xzejbm_Copy.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定二级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                try
                {
                    try
                    {
                        var obj = from r in context.wn_bms
                                  where r.Owner == (cbx_xg_xzyjbm.SelectedItem as TextBlock).Text.Trim() && r.Title == (cbx_xg_xzejbm_Copy.SelectedItem as TextBlock).Text.Trim()
                                  select r;

                        foreach (var item in obj)
                        {
                            item.Title = null;
                            item.Code = null;
                        }
                        context.SubmitChanges();
                    }
                    catch { }

                    MessageBox.Show("删除二级部门成功！", "操作提示", MessageBoxButton.OK);
                    Combobox_bind();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("出现异常：" + ee.Message);
                }
            }
        }

        /// <summary>
        /// Renames one level-three department: every row matching the selected Owner, Title and
        /// Code gets the new Code. All three selections and the new name must be non-blank.
        /// </summary>
        private void btn_xg_sjbm_Click(object sender, RoutedEventArgs e)
        {
            if (cbx_xg_xzyjbm_b.SelectedIndex < 0 || (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_xg_xzejbm.SelectedIndex < 0 || (cbx_xg_xzejbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定二级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_xg_xzsjbm.SelectedIndex < 0 || (cbx_xg_xzsjbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定要修改三级部门，请选择需要修改的三级部门？", "操作提示", MessageBoxButton.OK);
            }
            else if (tbx_xg_sjbm.Text.Trim() == string.Empty)
            {
                MessageBox.Show("修改三级部门不成功，需要修改的部门名称为空，请填入你需要修改为的部门名称", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                string yjbm = (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim();
                string ejbm = (cbx_xg_xzejbm.SelectedItem as TextBlock).Text.Trim();
                string sjbm = (cbx_xg_xzsjbm.SelectedItem as TextBlock).Text.Trim();

                var obj = from r in context.wn_bms
                          where r.Owner == yjbm && r.Title == ejbm && r.Code == sjbm
                          select r;

                foreach (var item in obj)
                {
                    item.Code = tbx_xg_sjbm.Text.Trim();
                }
                context.SubmitChanges();
                MessageBox.Show("修改三级部门名称成功！", "操作提示", MessageBoxButton.OK);
                Combobox_bind();

            }
        }

        /// <summary>
        /// Deletes a level-three department by setting Code to null on matching rows. This leaves
        /// {Owner,Title} rows that btn_tj_sjbm_Click reuses when another level-three name is added.
        /// Errors while changing rows are swallowed, and the submit and success message still
        /// follow.
        /// </summary>
        private void btn_sc_sjbm_Click(object sender, RoutedEventArgs e)
        {
            if (cbx_xg_xzyjbm_b.SelectedIndex < 0 || (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定一级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_xg_xzejbm.SelectedIndex < 0 || (cbx_xg_xzejbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定二级部门，请先选择一级部门", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_xg_xzsjbm.SelectedIndex < 0 || (cbx_xg_xzsjbm.SelectedItem as TextBlock).Text.Trim() == string.Empty)
            {
                MessageBox.Show("无法确定要修改三级部门，请选择需要修改的三级部门？", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                try
                {
                    try
                    {
                        var obj = from r in context.wn_bms
                                  where r.Owner == (cbx_xg_xzyjbm_b.SelectedItem as TextBlock).Text.Trim() && r.Title == (cbx_xg_xzejbm.SelectedItem as TextBlock).Text.Trim() && r.Code == (cbx_xg_xzsjbm.SelectedItem as TextBlock).Text.Trim()
                                  select r;
                        foreach (var item in obj)
                        {
                            item.Code = null;
                        }
                    }
                    catch { }
                    context.SubmitChanges();
                    MessageBox.Show("删除三级部门成功！", "操作提示", MessageBoxButton.OK);
                    Combobox_bind();
                }
                catch (Exception ee)
                {
                    MessageBox.Show("出现异常：" + ee.Message);
                }
            }
        }

        private void tabitem_gywjfl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Acts only on the shared category tab (index 1). A user who is not logged in with yhqx
        /// "0" gets a notice and is moved to tab index 2.
        /// </summary>
        private void tabitem_gywjfl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (tabcontrol_jcsz.SelectedIndex == 1)
            {
                if (GlobalState.IsLogin && GlobalState.yhqx == "0")
                {

                }
                else
                {
                    MessageBox.Show("只有管理员才可以维护公用文件分类，目前您使用的用户名无维护此功能的权限！", "操作提示", MessageBoxButton.OK);
                    tabcontrol_jcsz.SelectedIndex = 2;
                }
            }
        }

        /// <summary>
        /// Adds a shared file category built from five name boxes, five code boxes and a unique
        /// description. The checks require names 1 and 2 and a description. Names 3 to 5 must be
        /// filled without gaps, and no level may have a code without a name. Codes 1 and 2 may be
        /// blank. The first check that fails shows its message and nothing is saved.
        /// </summary>
        private void btn_tjfl_Click(object sender, RoutedEventArgs e)
        {
            if ((tbx_fl1mc.Text.Trim() == string.Empty || tbx_fl2mc.Text.Trim() == string.Empty))
            {
                MessageBox.Show("第一大类名称第二大类名称不许为空", "操作提示", MessageBoxButton.OK);
            }
            else
                if (tbx_flsm.Text.Trim() == string.Empty)
                {
                    MessageBox.Show("填入公用文件分类说明，便于查看", "操作提示", MessageBoxButton.OK);
                }
                else
                    if (tbx_fl3mc.Text.Trim() == string.Empty && tbx_fl4mc.Text.Trim() == string.Empty && tbx_fl5mc.Text.Trim() != string.Empty)
                    {
                        // This check and the three after it reject gaps among names 3 to 5. For
                        // example, names 1, 2 and 4 filled with 3 empty fail the 3-empty-4-filled
                        // test, and names 1, 2, 3 and 5 fail the 4-empty-5-filled test.
                        MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                    }
                    else
                        if (tbx_fl3mc.Text.Trim() == string.Empty && tbx_fl4mc.Text.Trim() != string.Empty)
                        {
                            MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                        }
                        else
                            if (tbx_fl4mc.Text.Trim() == string.Empty && tbx_fl5mc.Text.Trim() != string.Empty)
                            {
                                MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                            }
                            else
                                if (tbx_fl3mc.Text.Trim() == string.Empty && tbx_fl5mc.Text.Trim() != string.Empty)
                                {
                                    MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                                }
                                else if (tbx_fl3mc.Text.Trim() == string.Empty && tbx_fl3xx.Text.Trim() != string.Empty)
                                {
                                    // These three checks forbid a code for any level whose name is
                                    // empty, so every stored code part beyond a blank "0" has a
                                    // matching name.
                                    MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                                }
                                else if (tbx_fl4mc.Text.Trim() == string.Empty && tbx_fl4xx.Text.Trim() != string.Empty)
                                {
                                    MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                                }
                                else if (tbx_fl5mc.Text.Trim() == string.Empty && tbx_fl5xx.Text.Trim() != string.Empty)
                                {
                                    MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                                }
                                else
                                {
                                  try
                                    {
                                        /*公用文件分类检查，分类说明名不许重复*/
                                        var obj = from r in context.wn_gyfls
                                                  where r.Description == tbx_flsm.Text.Trim()
                                                  select r;
                                        // Descriptions are kept unique because the combo box and
                                        // the edit and delete handlers find a category by its
                                        // Description alone.
                                        if (obj.Count() > 0)
                                        {
                                            MessageBox.Show("添加公用文件类别不成功，您填写的分类说明已存在，请重新选择", "操作提示", MessageBoxButton.OK);
                                            return;
                                        }
                                        /*5级类别生成*/
                                        string flxx = "";
                                        // Each of the five code boxes adds its trimmed text, or
                                        // "0" when blank, followed by LevelSeparator, so
                                        // CategoryCode always has five parts.
                                        if (tbx_fl1xx.Text.Trim() == string.Empty)
                                        {
                                            flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                        }
                                        else
                                        {
                                            flxx += tbx_fl1xx.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                        }
                                        if (tbx_fl2xx.Text.Trim() == string.Empty)
                                        {
                                            flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                        }
                                        else
                                        {
                                            flxx += tbx_fl2xx.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                        }
                                        if (tbx_fl3xx.Text.Trim() == string.Empty)
                                        {
                                            flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                        }
                                        else
                                        {
                                            flxx += tbx_fl3xx.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                        }
                                        if (tbx_fl4xx.Text.Trim() == string.Empty)
                                        {
                                            flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                        }
                                        else
                                        {
                                            flxx += tbx_fl4xx.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                        }
                                        if (tbx_fl5xx.Text.Trim() == string.Empty)
                                        {
                                            flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                        }
                                        else
                                        {
                                            flxx += tbx_fl5xx.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                        }
                                        // Remove cuts from the last LevelSeparator to the end,
                                        // dropping only the trailing one. Example: codes 12, 3 and
                                        // three blanks give 12, 3, 0, 0, 0 joined by
                                        // LevelSeparator with no separator at the end.
                                        flxx = flxx.Remove(flxx.LastIndexOf(CategoryCodeFormat.LevelSeparator));
                                        // CategoryName joins all five names with single spaces,
                                        // empty ones included. Names A, B and three blanks give "A
                                        // B   ", which cbx_gyflsm_SelectionChanged splits back
                                        // into five parts. A name that contains a space would
                                        // split into extra parts there.
                                        ResourceCategory gyfl = new ResourceCategory()
                                        {
                                            Description = tbx_flsm.Text.Trim(),

                                            CategoryName = tbx_fl1mc.Text.Trim() + " " + tbx_fl2mc.Text.Trim() + " " + tbx_fl3mc.Text.Trim() + " " + tbx_fl4mc.Text.Trim() + " " + tbx_fl5mc.Text.Trim(),
                                            CategoryCode = flxx
                                        };
                                        context.wn_gyfls.Add(gyfl);
                                        context.SubmitChanges();
                                        MessageBox.Show("添加公用文件分类成功", "操作提示", MessageBoxButton.OK);
                                        try
                                        {
                                            // Rebuilds cbx_gyflsm the same way docb_dp does, so
                                            // the new description can be selected. Clearing the
                                            // list also drops the current selection.
                                            var res = from rr in context.wn_gyfls where (rr.Description != null) select rr;
                                            cbx_gyflsm.Items.Clear();
                                            if (res.Count() > 0)
                                            {
                                                foreach (var item in res)
                                                {
                                                    TextBlock tb = new TextBlock();
                                                    tb.FontSize = 12;
                                                    tb.Text = item.Description;
                                                    cbx_gyflsm.Items.Add(tb);
                                                }
                                            }
                                        }
                                        catch { }
                                    }
                                    catch
                                    { }
                                }

        }

        /// <summary>
        /// Loads the chosen category into the edit form. It hides the delete button for
        /// ProtectedCategoryDescription and looks the category up by Description. It then copies
        /// the space-separated CategoryName into five name boxes, and CategoryCode split on the '|'
        /// character into five code boxes.
        /// </summary>
        private void cbx_gyflsm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // When the list has just been cleared or nothing is selected, the index is -1 and the
            // form is left as it was.
            if (cbx_gyflsm.SelectedIndex < 0)
            {
                return;
            }
            try
            {
                TextBlock tb = cbx_gyflsm.SelectedItem as TextBlock;
                if (tb.Text == ProtectedCategoryDescription)
                {
                    btn_scfl.Visibility = Visibility.Collapsed;
                }
                else
                {
                    btn_scfl.Visibility = Visibility.Visible;
                }
                var obj = from ss in context.wn_gyfls
                          where ss.Description == tb.Text
                          select ss;
                if (obj.Count() > 0)
                {
                    string[] flslt = obj.First().CategoryName.Split(' ');
                    string[] flsmlt = obj.First().CategoryCode.Split('|');
                    // Each box is set in its own try, so a part missing from a shorter array
                    // throws IndexOutOfRangeException only for that box, which then keeps its
                    // previous text.
                    try
                    {
                        tbx_fl1mc1.Text = flslt[0];
                    }
                    catch { }
                    try
                    {
                        tbx_fl2mc1.Text = flslt[1];
                    }
                    catch { }
                    try
                    {
                        tbx_fl3mc1.Text = flslt[2];
                    }
                    catch { }
                    try
                    {
                        tbx_fl4mc1.Text = flslt[3];
                    }
                    catch { }
                    try
                    {
                        tbx_fl5mc1.Text = flslt[4];
                    }
                    catch { }
                    try
                    {
                        tbx_fl1xx1.Text = flsmlt[0];
                    }
                    catch { }
                    try
                    {
                        tbx_fl2xx1.Text = flsmlt[1];
                    }
                    catch { }
                    try
                    {
                        tbx_fl3xx1.Text = flsmlt[2];
                    }
                    catch { }
                    try
                    {
                        tbx_fl4xx1.Text = flsmlt[3];
                    }
                    catch { }
                    try
                    {
                        tbx_fl5xx1.Text = flsmlt[4];
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the edit form over the selected category. It runs the same gap and code checks as
        /// btn_tjfl_Click on the edit boxes and needs a selection but no description. It builds
        /// CategoryCode the same way, then rewrites CategoryName and CategoryCode on every row with
        /// the selected Description. The Description itself is not changed, so the list is not
        /// rebuilt.
        /// </summary>
        private void btn_xgfl_Click(object sender, RoutedEventArgs e)
        {
            if (tbx_fl1mc1.Text.Trim() == string.Empty || tbx_fl2mc1.Text.Trim() == string.Empty)
            {
                MessageBox.Show("第一大类名称第二大类名称不许为空", "操作提示", MessageBoxButton.OK);
            }
            else if (cbx_gyflsm.SelectedIndex < 0)
            {
                MessageBox.Show("未确定您要修改的公用文件分类", "操作提示", MessageBoxButton.OK);
            }
            else if (tbx_fl3mc1.Text.Trim() == string.Empty && tbx_fl4mc1.Text.Trim() == string.Empty && tbx_fl5mc1.Text.Trim() != string.Empty)
            {
                MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
            }
            else
                if (tbx_fl3mc1.Text.Trim() == string.Empty && tbx_fl4mc1.Text.Trim() != string.Empty)
                {
                    MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                }
                else
                    if (tbx_fl4mc1.Text.Trim() == string.Empty && tbx_fl5mc1.Text.Trim() != string.Empty)
                    {
                        MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                    }
                    else
                        if (tbx_fl3mc1.Text.Trim() == string.Empty && tbx_fl5mc1.Text.Trim() != string.Empty)
                        {
                            MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                        }
                        else if (tbx_fl3mc1.Text.Trim() == string.Empty && tbx_fl3xx1.Text.Trim() != string.Empty)
                        {
                            MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                        }
                        else if (tbx_fl4mc1.Text.Trim() == string.Empty && tbx_fl4xx1.Text.Trim() != string.Empty)
                        {
                            MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                        }
                        else if (tbx_fl5mc1.Text.Trim() == string.Empty && tbx_fl5xx1.Text.Trim() != string.Empty)
                        {
                            MessageBox.Show("公用分类不合规范，请检查是否填写正确", "操作提示", MessageBoxButton.OK);
                        }

                        else
                        {
                            try
                            {
                                /*5级类别生成*/
                                string flxx = "";
                                if (tbx_fl1xx1.Text.Trim() == string.Empty)
                                {
                                    flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                }
                                else
                                {
                                    flxx += tbx_fl1xx1.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                }
                                if (tbx_fl2xx1.Text.Trim() == string.Empty)
                                {
                                    flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                }
                                else
                                {
                                    flxx += tbx_fl2xx1.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                }
                                if (tbx_fl3xx1.Text.Trim() == string.Empty)
                                {
                                    flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                }
                                else
                                {
                                    flxx += tbx_fl3xx1.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                }
                                if (tbx_fl4xx1.Text.Trim() == string.Empty)
                                {
                                    flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                }
                                else
                                {
                                    flxx += tbx_fl4xx1.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                }
                                if (tbx_fl5xx1.Text.Trim() == string.Empty)
                                {
                                    flxx += "0" + CategoryCodeFormat.LevelSeparator;
                                }
                                else
                                {
                                    flxx += tbx_fl5xx1.Text.Trim() + CategoryCodeFormat.LevelSeparator;
                                }
                                // Strips the trailing LevelSeparator, exactly as the add handler
                                // does.
                                flxx = flxx.Remove(flxx.LastIndexOf(CategoryCodeFormat.LevelSeparator));
                                var obj = from ss in context.wn_gyfls
                                          where ss.Description == (cbx_gyflsm.SelectedItem as TextBlock).Text.Trim()
                                          select ss;
                                // If no loaded row still carries the selected description, nothing
                                // is changed.
                                if (obj.Count() == 0)
                                {
                                    MessageBox.Show("修改公用文件分类不成功，您选定的分类已不在数据调服中", "操作提示", MessageBoxButton.OK);
                                    return;
                                }
                                foreach (var item in obj)
                                {
                                    item.CategoryName = tbx_fl1mc1.Text.Trim() + " " + tbx_fl2mc1.Text.Trim() + " " + tbx_fl3mc1.Text.Trim() + " " + tbx_fl4mc1.Text.Trim() + " " + tbx_fl5mc1.Text.Trim();
                                    item.CategoryCode = flxx;
                                }
                                context.SubmitChanges();
                                MessageBox.Show("修改公用文件分类成功", "操作提示", MessageBoxButton.OK);
                            }
                            catch { }
                        }
        }

        /// <summary>
        /// Deletes the selected category after an OK/Cancel confirmation, then rebuilds cbx_gyflsm
        /// whether or not the user confirmed. The button is hidden while
        /// ProtectedCategoryDescription is selected, so that category cannot be deleted here.
        /// </summary>
        private void btn_scfl_Click(object sender, RoutedEventArgs e)
        {
            if (cbx_gyflsm.SelectedIndex < 0)
            {
                MessageBox.Show("未确定您要修改的公用文件分类", "操作提示", MessageBoxButton.OK);
            }
            else
            {
                try
                {
                    var obj = from r in context.wn_gyfls
                              where r.Description == (cbx_gyflsm.SelectedItem as TextBlock).Text.Trim()
                              select r;
                    if (obj.Count() == 0)
                    {
                        MessageBox.Show("修改公用文件分类不成功，您选定的分类已不在数据调服中", "操作提示", MessageBoxButton.OK);
                        return;
                    }
                    // The lookup runs before the confirmation, so a missing category is reported
                    // without asking the user first.
                    MessageBoxResult result = MessageBox.Show("删除操作不可恢复，确定要删除吗？", "操作提示", MessageBoxButton.OKCancel);
                    if (result == MessageBoxResult.OK)
                    {
                        // btn_tjfl_Click keeps descriptions unique, so First is the only row with
                        // this description.
                        context.wn_gyfls.Remove(obj.First());
                        context.SubmitChanges();
                        MessageBox.Show("删除成功", "操作提示", MessageBoxButton.OK);
                    }
                    try
                    {
                        var res = from rr in context.wn_gyfls where (rr.Description != null) select rr;
                        cbx_gyflsm.Items.Clear();
                        if (res.Count() > 0)
                        {
                            foreach (var item in res)
                            {
                                TextBlock tb = new TextBlock();
                                tb.FontSize = 12;
                                tb.Text = item.Description;
                                cbx_gyflsm.Items.Add(tb);
                            }
                        }
                    }
                    catch { }
                }
                catch { }
            }
        }

        /// <summary>
        /// Submits pending changes, including edits made through the text boxes bound to the
        /// wn_jfszs entity, and reports the outcome in the completion callback. SubmitChanges sends
        /// every change pending in the shared context, not only that entity.
        /// </summary>
        private void btn_bcjf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                context.SubmitChanges(so =>
                {
                    // MarkErrorAsHandled stops the failed operation from raising its error as an
                    // unhandled exception. The user is then told the values must be whole numbers.
                    if (so.HasError)
                    {
                        so.MarkErrorAsHandled();
                        MessageBox.Show("您输入的数据格式不符合规范！\r\n经费数据填写规范为整数（不含小数点）;", "保存提示", MessageBoxButton.OK);
                        return;
                    }
                    MessageBox.Show("经费数据立刻生效！", "保存提示",MessageBoxButton.OK);
                }, null);
            }
            catch
            {
                // Handles exceptions thrown by the SubmitChanges call itself, before any callback
                // runs, and shows the same format message.
                MessageBox.Show("您输入的数据格式不符合规范！\r\n经费数据填写规范为整数（不含小数点）;", "保存提示", MessageBoxButton.OK);
            }
        }
    }
}
