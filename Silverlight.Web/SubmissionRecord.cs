/*
 * Defines an Entity Framework entity mapped to the conceptual type wn_grswtx in welvabexModel. It
 * is keyed by a 64-bit ID and holds a user name, ten nullable integer scores, the nullable
 * integers mymour and mouymour, a nullable start and end time, and the fileurl and
 * OriginalFileName strings. Every write goes through a setter that calls ReportPropertyChanging,
 * stores the value through StructuralObject.SetValidValue, then calls ReportPropertyChanged, so
 * the EntityObject base tracks each member on its own. Createwn_grswtx sets only the key. No
 * setter reads or changes any other member.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// IsReference=true on the data contract preserves shared references when the entity is
    /// serialized, so the same SubmissionRecord reached twice is written once.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_grswtx")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class SubmissionRecord : EntityObject {
        /// <summary>
        /// Create a new SubmissionRecord object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SubmissionRecord Createwn_grswtx(global::System.Int64 id) {
            SubmissionRecord submissionRecord = new SubmissionRecord();
            // The key passes through the ID setter. Createwn_grswtx(42) reports a change from 0 to
            // 42, while Createwn_grswtx(0) reports nothing because the field already holds 0.
            submissionRecord.ID = id;
            return submissionRecord;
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
                // The equality guard applies only to the key. The nullable members below raise
                // notifications even when they are given the value they already hold.
                if (_ID != value) {
                    // Calling ReportPropertyChanging before the field write lets the base class
                    // act while the old key is still stored. Moving it after the assignment would
                    // notify with the new value already in place.
                    ReportPropertyChanging("ID");
                    // For a non-nullable Int64, SetValidValue has nothing to validate and returns
                    // the value, so any 64-bit key is stored, including zero and negatives.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int64 _ID;
        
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
        
        /// <summary>
        /// Score1 through Score10 share one pattern: each is an independent nullable Int32 with its
        /// own field and notifications. Nothing here totals, bounds or orders them, so any Int32 or
        /// null is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score1");
                // Null is accepted here. For example, setting Score1 to null after it held 7
                // leaves the field with HasValue false and still reports the change.
                _Score1 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score1");
            }
        }
        private Nullable<global::System.Int32> _Score1;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The string passed to ReportPropertyChanging and ReportPropertyChanged must equal
                // the property name exactly. Reporting another name, such as Score3, would tell
                // the tracker the wrong member changed.
                ReportPropertyChanging("Score2");
                _Score2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score2");
            }
        }
        private Nullable<global::System.Int32> _Score2;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score3 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score3");
                _Score3 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score3");
            }
        }
        private Nullable<global::System.Int32> _Score3;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score4 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score4;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score4");
                _Score4 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score4");
            }
        }
        private Nullable<global::System.Int32> _Score4;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score5 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score5;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score5");
                _Score5 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score5");
            }
        }
        private Nullable<global::System.Int32> _Score5;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score6 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score6;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score6");
                _Score6 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score6");
            }
        }
        private Nullable<global::System.Int32> _Score6;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score7 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score7;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score7");
                _Score7 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score7");
            }
        }
        private Nullable<global::System.Int32> _Score7;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score8 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score8;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score8");
                _Score8 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score8");
            }
        }
        private Nullable<global::System.Int32> _Score8;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score9 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score9;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score9");
                _Score9 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score9");
            }
        }
        private Nullable<global::System.Int32> _Score9;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> Score10 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Score10;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Score10");
                _Score10 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Score10");
            }
        }
        private Nullable<global::System.Int32> _Score10;
        
        /// <summary>
        /// mymour follows the same nullable-integer pattern as the scores, with its own backing
        /// field and change reports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> mymour {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _mymour;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("mymour");
                _mymour = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("mymour");
            }
        }
        private Nullable<global::System.Int32> _mymour;
        
        /// <summary>
        /// mouymour is independent of mymour. Writing one never touches the other's field or raises
        /// its notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> mouymour {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _mouymour;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("mouymour");
                _mouymour = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("mouymour");
            }
        }
        private Nullable<global::System.Int32> _mouymour;
        
        /// <summary>
        /// StartTime and EndTime are separate Nullable&lt;DateTime&gt; values. No check here
        /// requires EndTime to follow StartTime, so either may be null or set in any order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> StartTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _StartTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("StartTime");
                _StartTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StartTime");
            }
        }
        private Nullable<global::System.DateTime> _StartTime;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> EndTime {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _EndTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Like the other non-key setters, this reports even when the new time equals the
                // old one, so repeated writes of the same EndTime still produce a pair of change
                // notifications.
                ReportPropertyChanging("EndTime");
                _EndTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EndTime");
            }
        }
        private Nullable<global::System.DateTime> _EndTime;
        
        /// <summary>
        /// fileurl is a plain nullable string, and the setter checks neither its format nor its
        /// length. The true passed to SetValidValue is what lets null through.
        /// </summary>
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
                // Because this string setter has no equality check, writing the same
                // OriginalFileName again still reports a change.
                ReportPropertyChanging("OriginalFileName");
                _OriginalFileName = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OriginalFileName");
            }
        }
        private global::System.String _OriginalFileName;
    }
}
