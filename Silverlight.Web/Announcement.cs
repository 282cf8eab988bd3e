/*
 * Maps the wn_xtgg entity type of welvabexModel onto an Entity Framework EntityObject with a
 * non-null Int64 key and four optional columns. Every setter wraps the field write between
 * ReportPropertyChanging and ReportPropertyChanged, which is how the object context tracks the
 * change. The DataContract attributes let the same object be serialized for clients, and
 * IsReference keeps a shared instance as one reference.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// 系统公告 (wn_xtgg): 开始时间 kssj, 公告标题 ggbt, 公告内容 ggnr, 发布用户 fbyh.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_xtgg")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Announcement : EntityObject {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Only a different key goes through change tracking. Assigning the key an entity
                // already holds does nothing, so setting it again on an attached entity does not
                // count as a key edit.
                if (_ID != value) {
                    // The name given to both Report calls must equal the property name exactly,
                    // because the context looks the member up by that string.
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int64 _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> kssj {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _kssj;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Unlike ID, these setters report even when the value is unchanged, so an equal
                // assignment still goes through change tracking.
                ReportPropertyChanging("kssj");
                _kssj = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("kssj");
            }
        }
        private Nullable<global::System.DateTime> _kssj;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ggbt {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ggbt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("ggbt");
                // The true argument allows null, matching IsNullable=true on the attribute, so a
                // null title is stored as it is.
                _ggbt = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ggbt");
            }
        }
        private global::System.String _ggbt;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ggnr {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ggnr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("ggnr");
                _ggnr = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ggnr");
            }
        }
        private global::System.String _ggnr;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fbyh {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _fbyh;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("fbyh");
                _fbyh = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("fbyh");
            }
        }
        private global::System.String _fbyh;
    }
}
