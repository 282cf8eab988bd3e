/*
 * Defines an Entity Framework entity with an integer key and three nullable text members, mapped
 * by its attributes to the conceptual type wn_gyfl in welvabexModel. Each setter wraps its field
 * write between ReportPropertyChanging and ReportPropertyChanged, so the EntityObject base sees
 * every change. Createwn_gyfl sets only the key, and Name, Description and Remark stay null until
 * assigned.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// IsReference=true makes data-contract serialization keep object identity, so an entity
    /// reached twice in one graph is written once and then referred to.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_gyfl")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class CategoryEntry : EntityObject {
        /// <summary>
        /// Create a new CategoryEntry object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CategoryEntry Createwn_gyfl(global::System.Int32 id) {
            CategoryEntry categoryEntry = new CategoryEntry();
            // This goes through the ID setter rather than the field, so a nonzero id is reported
            // as a change. With id 0 the setter finds no difference from the field's default 0 and
            // reports nothing.
            categoryEntry.ID = id;
            return categoryEntry;
        }
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _ID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Only a real change of key is reported, so assigning the current ID again raises
                // no notifications. The setters below report on every assignment.
                if (_ID != value) {
                    // This must run before the field is written so that listeners are told while
                    // the old value is still in place.
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Name");
                // The true argument tells SetValidValue that null is allowed, which matches
                // IsNullable=true on the attribute.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Description;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Remark {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _Remark;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                ReportPropertyChanging("Remark");
                _Remark = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Remark");
            }
        }
        private global::System.String _Remark;
    }
}
