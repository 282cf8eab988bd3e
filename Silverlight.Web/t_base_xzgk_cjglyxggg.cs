/*
 * Maps the t_base_xzgk_cjglyxggg entity type of welvabexModel onto an EntityObject. Its string key
 * Bgbm is required, its XKXM column may be null, and every setter reports through the context's
 * change tracking.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// One row per server: Bgbm is the server's machine code (CryptoHelper.GetMachineCode), XKXM the
    /// encrypted password that AnnouncementPage shows and saves.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="t_base_xzgk_cjglyxggg")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class t_base_xzgk_cjglyxggg : EntityObject {
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Bgbm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Bgbm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Strings compare by value here, so assigning key text equal to the current key
                // skips change tracking entirely.
                if (_Bgbm != value) {
                    ReportPropertyChanging("Bgbm");
                    // The false argument forbids null. Assigning null to the key throws a
                    // ConstraintException instead of storing it.
                    _Bgbm = StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("Bgbm");
                }
            }
        }
        private global::System.String _Bgbm;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String XKXM {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _XKXM;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("XKXM");
                // XKXM passes true, so null is kept; the setter stores the text as given and does
                // not change it.
                _XKXM = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("XKXM");
            }
        }
        private global::System.String _XKXM;
    }
}
