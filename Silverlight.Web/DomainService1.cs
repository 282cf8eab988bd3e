/*
 * Exposes each entity set of the welvabexEntities context to clients through WCF RIA Services as
 * query, insert, update and delete operations. Each query returns an IQueryable, so filters,
 * sorting and paging sent by a client are folded into the store query before it runs. When a
 * client submits a change set, the framework calls the matching Insert, Update or Delete method
 * for each entry. These methods only mark entities in the shared ObjectContext, and the base class
 * writes all of them in one save after every entry is handled. For example, a submit holding a new
 * Department and a removed Attachment calls InsertWn_bm and DeleteWn_dwxsl, and both changes go
 * out in that single save.
 */
namespace Silverlight.Web {
    using System.ComponentModel.DataAnnotations;
    using System.Data;
    using System.Linq;
    using System.ServiceModel.DomainServices.EntityFramework;
    using System.ServiceModel.DomainServices.Hosting;
    using System.ServiceModel.DomainServices.Server;


    // 实现应用程序逻辑的 DomainService。
    [EnableClientAccess()]
    public class DomainService1 : LinqToEntitiesDomainService<welvabexEntities> {

        /// <summary>
        /// Nothing is read here. The framework applies the client's query to this source and
        /// enumerates it later, so a Where added here would narrow every client request for
        /// Department records.
        /// </summary>
        public IQueryable<Department> GetWn_bm() {
            return this.ObjectContext.Departments;
        }

        /// <summary>
        /// The insert is only staged. The row is written when the base class saves the change set,
        /// and a store error such as a key clash appears then, not in this call.
        /// </summary>
        public void InsertWn_bm(Department wn_bm) {
            // AddObject cannot take an entity the context already tracks, so a tracked entity just
            // has its state switched to Added.
            if ((wn_bm.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_bm, EntityState.Added);
            }
            else {
                // A detached entity, the normal case for one sent from a client, is attached and
                // marked Added in one step.
                this.ObjectContext.Departments.AddObject(wn_bm);
            }
        }

        public void UpdateWn_bm(Department currentwn_bm) {
            // GetOriginal gives back the values the client started from. AttachAsModified uses
            // them to attach the entity as Modified against those values instead of against
            // current store data.
            this.ObjectContext.Departments.AttachAsModified(currentwn_bm, this.ChangeSet.GetOriginal(currentwn_bm));
        }

        /// <summary>
        /// Removal is deferred like inserts; the row disappears only when the change set is saved.
        /// </summary>
        public void DeleteWn_bm(Department wn_bm) {
            // A tracked entity only needs its state set to Deleted.
            if ((wn_bm.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_bm, EntityState.Deleted);
            }
            else {
                // DeleteObject works only on an entity the context tracks, so a detached one must
                // be attached first; swapping these two lines would make the delete throw.
                this.ObjectContext.Departments.Attach(wn_bm);
                this.ObjectContext.Departments.DeleteObject(wn_bm);
            }
        }

        /// <summary>
        /// Attachment records use the same four-method shape as Department, each acting on the
        /// Attachments set.
        /// </summary>
        public IQueryable<Attachment> GetWn_dwxsl() {
            return this.ObjectContext.Attachments;
        }

        /// <summary>
        /// Same tracked-versus-detached split as InsertWn_bm, applied to Attachments.
        /// </summary>
        public void InsertWn_dwxsl(Attachment wn_dwxsl) {
            if ((wn_dwxsl.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_dwxsl, EntityState.Added);
            }
            else {
                this.ObjectContext.Attachments.AddObject(wn_dwxsl);
            }
        }

        public void UpdateWn_dwxsl(Attachment currentwn_dwxsl) {
            this.ObjectContext.Attachments.AttachAsModified(currentwn_dwxsl, this.ChangeSet.GetOriginal(currentwn_dwxsl));
        }

        /// <summary>
        /// Attach comes before DeleteObject for detached entities, for the same reason as in
        /// DeleteWn_bm.
        /// </summary>
        public void DeleteWn_dwxsl(Attachment wn_dwxsl) {
            if ((wn_dwxsl.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_dwxsl, EntityState.Deleted);
            }
            else {
                this.ObjectContext.Attachments.Attach(wn_dwxsl);
                this.ObjectContext.Attachments.DeleteObject(wn_dwxsl);
            }
        }

        /// <summary>
        /// Serves SubmissionRecord entities from the PersonalTasks set. The Insert, Update and
        /// Delete methods below act on that same set, so all four must change together if the set
        /// is renamed.
        /// </summary>
        public IQueryable<SubmissionRecord> GetWn_grswtx() {
            return this.ObjectContext.PersonalTasks;
        }

        public void InsertWn_grswtx(SubmissionRecord wn_grswtx) {
            if ((wn_grswtx.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_grswtx, EntityState.Added);
            }
            else {
                this.ObjectContext.PersonalTasks.AddObject(wn_grswtx);
            }
        }

        public void UpdateWn_grswtx(SubmissionRecord currentwn_grswtx) {
            // The original values come from the submitted change set, so this method works only
            // during a submit and not as a direct call.
            this.ObjectContext.PersonalTasks.AttachAsModified(currentwn_grswtx, this.ChangeSet.GetOriginal(currentwn_grswtx));
        }

        public void DeleteWn_grswtx(SubmissionRecord wn_grswtx) {
            if ((wn_grswtx.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_grswtx, EntityState.Deleted);
            }
            else {
                // A detached SubmissionRecord is attached to PersonalTasks before being marked for
                // deletion.
                this.ObjectContext.PersonalTasks.Attach(wn_grswtx);
                this.ObjectContext.PersonalTasks.DeleteObject(wn_grswtx);
            }
        }

        /// <summary>
        /// NoticeItem entities are stored in the PersonalInfos set, and all four operations for
        /// this type go through it.
        /// </summary>
        public IQueryable<NoticeItem> GetWn_grxsl() {
            return this.ObjectContext.PersonalInfos;
        }

        public void InsertWn_grxsl(NoticeItem wn_grxsl) {
            if ((wn_grxsl.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_grxsl, EntityState.Added);
            }
            else {
                // Adds a detached NoticeItem to PersonalInfos, which marks it Added for the coming
                // save.
                this.ObjectContext.PersonalInfos.AddObject(wn_grxsl);
            }
        }

        public void UpdateWn_grxsl(NoticeItem currentwn_grxsl) {
            this.ObjectContext.PersonalInfos.AttachAsModified(currentwn_grxsl, this.ChangeSet.GetOriginal(currentwn_grxsl));
        }

        public void DeleteWn_grxsl(NoticeItem wn_grxsl) {
            if ((wn_grxsl.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_grxsl, EntityState.Deleted);
            }
            else {
                // Attach before DeleteObject keeps the delete valid for a NoticeItem that arrived
                // detached.
                this.ObjectContext.PersonalInfos.Attach(wn_grxsl);
                this.ObjectContext.PersonalInfos.DeleteObject(wn_grxsl);
            }
        }

        /// <summary>
        /// CategoryEntry entities come from the Categories set; any filtering a client sends is
        /// applied to this query.
        /// </summary>
        public IQueryable<CategoryEntry> GetWn_gyfl() {
            return this.ObjectContext.Categories;
        }

        public void InsertWn_gyfl(CategoryEntry wn_gyfl) {
            if ((wn_gyfl.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_gyfl, EntityState.Added);
            }
            else {
                this.ObjectContext.Categories.AddObject(wn_gyfl);
            }
        }

        public void UpdateWn_gyfl(CategoryEntry currentwn_gyfl) {
            // Marks the CategoryEntry as Modified against the client's original values; the save
            // happens later in the change set.
            this.ObjectContext.Categories.AttachAsModified(currentwn_gyfl, this.ChangeSet.GetOriginal(currentwn_gyfl));
        }

        public void DeleteWn_gyfl(CategoryEntry wn_gyfl) {
            if ((wn_gyfl.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_gyfl, EntityState.Deleted);
            }
            else {
                this.ObjectContext.Categories.Attach(wn_gyfl);
                this.ObjectContext.Categories.DeleteObject(wn_gyfl);
            }
        }

        /// <summary>
        /// PublicResource entities are read from and written to the PublicResources set.
        /// </summary>
        public IQueryable<PublicResource> GetWn_gyzyfb() {
            return this.ObjectContext.PublicResources;
        }

        public void InsertWn_gyzyfb(PublicResource wn_gyzyfb) {
            if ((wn_gyzyfb.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_gyzyfb, EntityState.Added);
            }
            else {
                this.ObjectContext.PublicResources.AddObject(wn_gyzyfb);
            }
        }

        public void UpdateWn_gyzyfb(PublicResource currentwn_gyzyfb) {
            this.ObjectContext.PublicResources.AttachAsModified(currentwn_gyzyfb, this.ChangeSet.GetOriginal(currentwn_gyzyfb));
        }

        /// <summary>
        /// Tracked PublicResource entities just change state. Detached ones are attached and then
        /// deleted below.
        /// </summary>
        public void DeleteWn_gyzyfb(PublicResource wn_gyzyfb) {
            if ((wn_gyzyfb.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_gyzyfb, EntityState.Deleted);
            }
            else {
                this.ObjectContext.PublicResources.Attach(wn_gyzyfb);
                this.ObjectContext.PublicResources.DeleteObject(wn_gyzyfb);
            }
        }

        /// <summary>
        /// PointRule entities come from the PointRules set, following the same pattern as the other
        /// types.
        /// </summary>
        public IQueryable<PointRule> GetWn_jfsz() {
            return this.ObjectContext.PointRules;
        }

        public void InsertWn_jfsz(PointRule wn_jfsz) {
            if ((wn_jfsz.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_jfsz, EntityState.Added);
            }
            else {
                this.ObjectContext.PointRules.AddObject(wn_jfsz);
            }
        }

        public void UpdateWn_jfsz(PointRule currentwn_jfsz) {
            this.ObjectContext.PointRules.AttachAsModified(currentwn_jfsz, this.ChangeSet.GetOriginal(currentwn_jfsz));
        }

        /// <summary>
        /// Deleting a PointRule only stages the removal; the row is removed when the change set is
        /// saved.
        /// </summary>
        public void DeleteWn_jfsz(PointRule wn_jfsz) {
            if ((wn_jfsz.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_jfsz, EntityState.Deleted);
            }
            else {
                this.ObjectContext.PointRules.Attach(wn_jfsz);
                this.ObjectContext.PointRules.DeleteObject(wn_jfsz);
            }
        }

        /// <summary>
        /// DailyRecord entities are stored in the Registrations set, which the four operations for
        /// this type share.
        /// </summary>
        public IQueryable<DailyRecord> GetWn_rjzc() {
            return this.ObjectContext.Registrations;
        }

        public void InsertWn_rjzc(DailyRecord wn_rjzc) {
            if ((wn_rjzc.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_rjzc, EntityState.Added);
            }
            else {
                this.ObjectContext.Registrations.AddObject(wn_rjzc);
            }
        }

        /// <summary>
        /// Uses the change set's original DailyRecord values when attaching it as Modified.
        /// </summary>
        public void UpdateWn_rjzc(DailyRecord currentwn_rjzc) {
            this.ObjectContext.Registrations.AttachAsModified(currentwn_rjzc, this.ChangeSet.GetOriginal(currentwn_rjzc));
        }

        public void DeleteWn_rjzc(DailyRecord wn_rjzc) {
            if ((wn_rjzc.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_rjzc, EntityState.Deleted);
            }
            else {
                this.ObjectContext.Registrations.Attach(wn_rjzc);
                this.ObjectContext.Registrations.DeleteObject(wn_rjzc);
            }
        }

        /// <summary>
        /// Announcement entities come from the Announcements set; the client composes any paging or
        /// sorting onto this query.
        /// </summary>
        public IQueryable<Announcement> GetWn_xtgg() {
            return this.ObjectContext.Announcements;
        }

        public void InsertWn_xtgg(Announcement wn_xtgg) {
            if ((wn_xtgg.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_xtgg, EntityState.Added);
            }
            else {
                this.ObjectContext.Announcements.AddObject(wn_xtgg);
            }
        }

        public void UpdateWn_xtgg(Announcement currentwn_xtgg) {
            this.ObjectContext.Announcements.AttachAsModified(currentwn_xtgg, this.ChangeSet.GetOriginal(currentwn_xtgg));
        }

        /// <summary>
        /// Same deferred delete as the other types, acting on Announcements.
        /// </summary>
        public void DeleteWn_xtgg(Announcement wn_xtgg) {
            if ((wn_xtgg.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_xtgg, EntityState.Deleted);
            }
            else {
                this.ObjectContext.Announcements.Attach(wn_xtgg);
                this.ObjectContext.Announcements.DeleteObject(wn_xtgg);
            }
        }

        /// <summary>
        /// User entities are read from the Users set, and the User insert, update and delete go
        /// through that set too.
        /// </summary>
        public IQueryable<User> GetWn_yh() {
            return this.ObjectContext.Users;
        }

        public void InsertWn_yh(User wn_yh) {
            if ((wn_yh.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_yh, EntityState.Added);
            }
            else {
                this.ObjectContext.Users.AddObject(wn_yh);
            }
        }

        /// <summary>
        /// Marks a submitted User as Modified in Users against its original values.
        /// </summary>
        public void UpdateWn_yh(User currentwn_yh) {
            this.ObjectContext.Users.AttachAsModified(currentwn_yh, this.ChangeSet.GetOriginal(currentwn_yh));
        }

        public void DeleteWn_yh(User wn_yh) {
            if ((wn_yh.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_yh, EntityState.Deleted);
            }
            else {
                this.ObjectContext.Users.Attach(wn_yh);
                this.ObjectContext.Users.DeleteObject(wn_yh);
            }
        }

        /// <summary>
        /// Message entities are stored in the UserMessages set, which all four operations for this
        /// type use.
        /// </summary>
        public IQueryable<Message> GetWn_yhly() {
            return this.ObjectContext.UserMessages;
        }

        public void InsertWn_yhly(Message wn_yhly) {
            if ((wn_yhly.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_yhly, EntityState.Added);
            }
            else {
                this.ObjectContext.UserMessages.AddObject(wn_yhly);
            }
        }

        public void UpdateWn_yhly(Message currentwn_yhly) {
            this.ObjectContext.UserMessages.AttachAsModified(currentwn_yhly, this.ChangeSet.GetOriginal(currentwn_yhly));
        }

        /// <summary>
        /// Detached Message entities are attached to UserMessages first so DeleteObject can mark
        /// them.
        /// </summary>
        public void DeleteWn_yhly(Message wn_yhly) {
            if ((wn_yhly.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_yhly, EntityState.Deleted);
            }
            else {
                this.ObjectContext.UserMessages.Attach(wn_yhly);
                this.ObjectContext.UserMessages.DeleteObject(wn_yhly);
            }
        }

        /// <summary>
        /// Permission entities come from the UserRoles set, and this group of four operations
        /// follows the same pattern as every group above.
        /// </summary>
        public IQueryable<Permission> GetWn_yhqx() {
            return this.ObjectContext.UserRoles;
        }

        public void InsertWn_yhqx(Permission wn_yhqx) {
            if ((wn_yhqx.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_yhqx, EntityState.Added);
            }
            else {
                this.ObjectContext.UserRoles.AddObject(wn_yhqx);
            }
        }

        public void UpdateWn_yhqx(Permission currentwn_yhqx) {
            this.ObjectContext.UserRoles.AttachAsModified(currentwn_yhqx, this.ChangeSet.GetOriginal(currentwn_yhqx));
        }

        /// <summary>
        /// Removes a Permission through UserRoles, using state change or attach-then-delete
        /// depending on whether the context already tracks it.
        /// </summary>
        public void DeleteWn_yhqx(Permission wn_yhqx) {
            if ((wn_yhqx.EntityState != EntityState.Detached)) {
                this.ObjectContext.ObjectStateManager.ChangeObjectState(wn_yhqx, EntityState.Deleted);
            }
            else {
                this.ObjectContext.UserRoles.Attach(wn_yhqx);
                // DeleteObject only marks the Permission; the row is removed when the base class
                // saves the change set.
                this.ObjectContext.UserRoles.DeleteObject(wn_yhqx);
            }
        }
    }
}
