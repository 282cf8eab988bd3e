// The entity classes are mapped to the model by their EdmEntityType attributes.
[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
namespace Silverlight.Web
{
    /// <summary>
    /// There are no comments for welvabexModel.welvabexEntities in the schema.
    /// </summary>
    public class welvabexEntities : global::System.Data.Objects.ObjectContext
    {
        /// <summary>
        /// Initialize a new welvabexEntities object.
        /// </summary>
        public welvabexEntities(string connectionString, string defaultContainerName) : 
                base(connectionString, defaultContainerName)
        {
        }
        /// <summary>
        /// Initializes a new welvabexEntities object using the connection string named welvabexEntities in Web.config.
        /// </summary>
        public welvabexEntities() : 
                base("name=welvabexEntities", "welvabexEntities")
        {
        }
        /// <summary>
        /// The row of each server's machine code, read and written by AnnouncementPage.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.t_base_xzgk_cjglyxggg> t_base_xzgk_cjglyxggg
        {
            get
            {
                if ((this._t_base_xzgk_cjglyxggg == null))
                {
                    this._t_base_xzgk_cjglyxggg = base.CreateObjectSet<global::Silverlight.Web.t_base_xzgk_cjglyxggg>("t_base_xzgk_cjglyxggg");
                }
                return this._t_base_xzgk_cjglyxggg;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.t_base_xzgk_cjglyxggg> _t_base_xzgk_cjglyxggg;
        /// <summary>
        /// There are no comments for wn_bm in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Department> Departments
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_bm == null))
                {
                    this._wn_bm = base.CreateObjectSet<global::Silverlight.Web.Department>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(852));
                }
                return this._wn_bm;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Department> _wn_bm;
        /// <summary>
        /// There are no comments for wn_dwxsl in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Attachment> Attachments
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_dwxsl == null))
                {
                    this._wn_dwxsl = base.CreateObjectSet<global::Silverlight.Web.Attachment>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(866));
                }
                return this._wn_dwxsl;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Attachment> _wn_dwxsl;
        /// <summary>
        /// There are no comments for wn_grswtx in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.SubmissionRecord> PersonalTasks
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_grswtx == null))
                {
                    this._wn_grswtx = base.CreateObjectSet<global::Silverlight.Web.SubmissionRecord>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(886));
                }
                return this._wn_grswtx;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.SubmissionRecord> _wn_grswtx;
        /// <summary>
        /// There are no comments for wn_grxsl in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.NoticeItem> PersonalInfos
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_grxsl == null))
                {
                    this._wn_grxsl = base.CreateObjectSet<global::Silverlight.Web.NoticeItem>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(908));
                }
                return this._wn_grxsl;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.NoticeItem> _wn_grxsl;
        /// <summary>
        /// There are no comments for wn_gyfl in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.CategoryEntry> Categories
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_gyfl == null))
                {
                    this._wn_gyfl = base.CreateObjectSet<global::Silverlight.Web.CategoryEntry>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(928));
                }
                return this._wn_gyfl;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.CategoryEntry> _wn_gyfl;
        /// <summary>
        /// There are no comments for wn_gyzyfb in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.PublicResource> PublicResources
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_gyzyfb == null))
                {
                    this._wn_gyzyfb = base.CreateObjectSet<global::Silverlight.Web.PublicResource>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(946));
                }
                return this._wn_gyzyfb;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.PublicResource> _wn_gyzyfb;
        /// <summary>
        /// There are no comments for wn_jfsz in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.PointRule> PointRules
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_jfsz == null))
                {
                    this._wn_jfsz = base.CreateObjectSet<global::Silverlight.Web.PointRule>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(968));
                }
                return this._wn_jfsz;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.PointRule> _wn_jfsz;
        /// <summary>
        /// There are no comments for wn_rjzc in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.DailyRecord> Registrations
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_rjzc == null))
                {
                    this._wn_rjzc = base.CreateObjectSet<global::Silverlight.Web.DailyRecord>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(986));
                }
                return this._wn_rjzc;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.DailyRecord> _wn_rjzc;
        /// <summary>
        /// There are no comments for wn_xtgg in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Announcement> Announcements
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_xtgg == null))
                {
                    this._wn_xtgg = base.CreateObjectSet<global::Silverlight.Web.Announcement>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1004));
                }
                return this._wn_xtgg;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Announcement> _wn_xtgg;
        /// <summary>
        /// There are no comments for wn_yh in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.User> Users
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_yh == null))
                {
                    this._wn_yh = base.CreateObjectSet<global::Silverlight.Web.User>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1022));
                }
                return this._wn_yh;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.User> _wn_yh;
        /// <summary>
        /// There are no comments for wn_yhly in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Message> UserMessages
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_yhly == null))
                {
                    this._wn_yhly = base.CreateObjectSet<global::Silverlight.Web.Message>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1036));
                }
                return this._wn_yhly;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Message> _wn_yhly;
        /// <summary>
        /// There are no comments for wn_yhqx in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Permission> UserRoles
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((this._wn_yhqx == null))
                {
                    this._wn_yhqx = base.CreateObjectSet<global::Silverlight.Web.Permission>(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1054));
                }
                return this._wn_yhqx;
            }
        }
        private global::System.Data.Objects.ObjectSet<global::Silverlight.Web.Permission> _wn_yhqx;
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_bm EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_bm(global::Silverlight.Web.Department wn_bm)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(852), wn_bm);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_dwxsl EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_dwxsl(global::Silverlight.Web.Attachment wn_dwxsl)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(866), wn_dwxsl);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_grswtx EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_grswtx(global::Silverlight.Web.SubmissionRecord wn_grswtx)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(886), wn_grswtx);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_grxsl EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_grxsl(global::Silverlight.Web.NoticeItem wn_grxsl)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(908), wn_grxsl);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_gyfl EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_gyfl(global::Silverlight.Web.CategoryEntry wn_gyfl)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(928), wn_gyfl);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_gyzyfb EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_gyzyfb(global::Silverlight.Web.PublicResource wn_gyzyfb)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(946), wn_gyzyfb);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_jfsz EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_jfsz(global::Silverlight.Web.PointRule wn_jfsz)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(968), wn_jfsz);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_rjzc EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_rjzc(global::Silverlight.Web.DailyRecord wn_rjzc)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(986), wn_rjzc);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_xtgg EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_xtgg(global::Silverlight.Web.Announcement wn_xtgg)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1004), wn_xtgg);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_yh EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_yh(global::Silverlight.Web.User wn_yh)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1022), wn_yh);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_yhly EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_yhly(global::Silverlight.Web.Message wn_yhly)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1036), wn_yhly);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the wn_yhqx EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddTown_yhqx(global::Silverlight.Web.Permission wn_yhqx)
        {
            base.AddObject(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1054), wn_yhqx);
        }
    }
    /// <summary>
    /// There are no comments for welvabexModel.wn_bm in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_bm")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Department : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new Department object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="yj">Initial value of the Name property.</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::Silverlight.Web.Department Createwn_bm(int id, string yj)
        {
            global::Silverlight.Web.Department wn_bm = new global::Silverlight.Web.Department();
            wn_bm.ID = id;
            wn_bm.Name = yj;
            return wn_bm;
        }
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((this._ID != value))
                {
                    this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1072));
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1072));
                }
            }
        }
        private int _ID;
        /// <summary>
        /// There are no comments for Property yj in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Name;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1080));
                this._Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1080));
            }
        }
        private string _Name;
        /// <summary>
        /// There are no comments for Property ej in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Description;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1088));
                this._Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1088));
            }
        }
        private string _Description;
        /// <summary>
        /// There are no comments for Property sj in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Remarks
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Remarks;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1096));
                this._Remarks = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1096));
            }
        }
        private string _Remarks;
        /// <summary>
        /// There are no comments for Property shj in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Code;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1104));
                this._Code = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1104));
            }
        }
        private string _Code;
    }
    /// <summary>
    /// There are no comments for welvabexModel.wn_dwxsl in the schema.
    /// </summary>
    /// <KeyProperties>
    /// ID
    /// </KeyProperties>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_dwxsl")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class Attachment : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new Attachment object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static global::Silverlight.Web.Attachment Createwn_dwxsl(long id)
        {
            global::Silverlight.Web.Attachment wn_dwxsl = new global::Silverlight.Web.Attachment();
            wn_dwxsl.ID = id;
            return wn_dwxsl;
        }
        /// <summary>
        /// There are no comments for Property ID in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long ID
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ID;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((this._ID != value))
                {
                    this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1072));
                    this._ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1072));
                }
            }
        }
        private long _ID;
        /// <summary>
        /// There are no comments for Property dwmc in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitName
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._UnitName;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1114));
                this._UnitName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1114));
            }
        }
        private string _UnitName;
        /// <summary>
        /// There are no comments for Property sj in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> UploadDate
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._UploadDate;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1096));
                this._UploadDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1096));
            }
        }
        private global::System.Nullable<global::System.DateTime> _UploadDate;
        /// <summary>
        /// There are no comments for Property bt in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Title
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Title;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1126));
                this._Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1126));
            }
        }
        private string _Title;
        /// <summary>
        /// There are no comments for Property nr in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Content
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._Content;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1134));
                this._Content = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1134));
            }
        }
        private string _Content;
        /// <summary>
        /// There are no comments for Property fileurl in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string fileurl
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._fileurl;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1142));
                this._fileurl = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1142));
            }
        }
        private string _fileurl;
        /// <summary>
        /// There are no comments for Property yswjm in the schema.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginalFileName
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._OriginalFileName;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.ReportPropertyChanging(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1160));
                this._OriginalFileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged(global::SGZKV68rrQ285ItSU2.PropertyNameTable.xWrq2mEXnx(1160));
            }
        }
        private string _OriginalFileName;
    }
}
