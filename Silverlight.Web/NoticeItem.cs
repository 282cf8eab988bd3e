/*
 * Defines an Entity Framework entity mapped to the conceptual type wn_grxsl in welvabexModel. It
 * is keyed by a 64-bit ID and carries a user name, an optional date, a title, content text, and
 * the fileurl and OriginalFileName strings. Every member is a property over a private backing
 * field, and its setter reports to EntityObject before and after the write, which keeps tracked
 * state and bound listeners in step. Apart from ID, every member is nullable and is still null
 * after Createwn_grxsl returns.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// The Name and NamespaceName strings must match the conceptual model's entity type for the
    /// object context to map rows onto this class.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_grxsl")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class NoticeItem : EntityObject {
        /// <summary>
        /// Create a new NoticeItem object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static NoticeItem Createwn_grxsl(global::System.Int64 id) {
            NoticeItem noticeItem = new NoticeItem();
            // The key is Int64, so ids above Int32.MaxValue (2147483647) fit. The zero rule still
            // applies: Createwn_grxsl(0) leaves ID at 0 without any change notification.
            noticeItem.ID = id;
            return noticeItem;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Comparing first keeps a repeated assignment of the current key silent. This
                // matters because the key is what the change tracker uses to identify the entity.
                if (_ID != value) {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int64 _ID;
        
        /// <summary>
        /// UserName is a plain nullable string, and its setter does not check the value against
        /// anything else.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UserName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _UserName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserName");
            }
        }
        private global::System.String _UserName;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> Date {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Date;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Unlike the ID setter, this one has no equality check, so writing the same date
                // again still raises both notifications.
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
            }
        }
        private Nullable<global::System.DateTime> _Date;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Title {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Title");
                _Title = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
            }
        }
        private global::System.String _Title;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Content {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Content;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Content");
                _Content = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Content");
            }
        }
        private global::System.String _Content;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String fileurl {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _fileurl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("fileurl");
                // Passing true lets fileurl be set to null, in line with IsNullable=true above.
                _fileurl = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("fileurl");
            }
        }
        private global::System.String _fileurl;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OriginalFileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _OriginalFileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("OriginalFileName");
                // OriginalFileName is stored beside fileurl as a separate nullable string. Nothing
                // here ties the two together, so setting one leaves the other unchanged.
                _OriginalFileName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OriginalFileName");
            }
        }
        private global::System.String _OriginalFileName;
    }
}
