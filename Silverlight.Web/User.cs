/*
 * Maps the wn_yh entity type of welvabexModel onto an EntityObject that holds an Int64 key and
 * five optional strings. Each setter brackets the field write with ReportPropertyChanging and
 * ReportPropertyChanged, which is how the object context learns of edits; only ID skips this when
 * the value is the same. The DataContract attributes with IsReference let the entity be serialized
 * while a shared instance stays a single reference.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// 用户 (wn_yh): 用户名 yhm, 密码 mm (加密后), 真实姓名 zsxm, 权限 qx, 部门 bm.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_yh")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class User : EntityObject {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The equality guard makes assigning an unchanged key a no-op, so only real key
                // changes reach change tracking.
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int64 _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String yhm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _yhm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // There is no equality check here, so assigning the same user name still reports a
                // change to the tracker.
                ReportPropertyChanging("yhm");
                // With the true argument null is accepted, in line with IsNullable=true; each of
                // the five string setters passes it.
                _yhm = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("yhm");
            }
        }
        private global::System.String _yhm;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String mm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _mm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("mm");
                // The setter stores the string exactly as given and transforms nothing, so any
                // encryption of the password has to happen before it is assigned.
                _mm = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("mm");
            }
        }
        private global::System.String _mm;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String zsxm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _zsxm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("zsxm");
                _zsxm = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("zsxm");
            }
        }
        private global::System.String _zsxm;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String qx {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _qx;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The entity enforces no set of allowed values for qx, so it accepts any text,
                // including null.
                ReportPropertyChanging("qx");
                _qx = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("qx");
            }
        }
        private global::System.String _qx;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String bm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _bm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The literal passed to both Report calls must match the property name bm exactly.
                // A renamed property with a stale string would make the context reject the
                // notification.
                ReportPropertyChanging("bm");
                _bm = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("bm");
            }
        }
        private global::System.String _bm;
    }
}
