/*
 * Defines a client-side data entity for an attachment record, with a title, unit name, file
 * location, text content, upload time, original file name and a numeric key, each exchanged under
 * the serialized names given by its DataMember attributes. Each data setter follows the same
 * order: it skips unchanged values, raises the changing notification, validates, stores the field,
 * then raises the changed notification. The key is the exception: it skips the changing
 * notification and raises only a property-changed notification. GetIdentity exposes the key so the
 * base Entity can tell instances apart.
 */
namespace Silverlight.Web {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    
    /// <summary>
    /// The contract namespace and the DataMember names below fix the serialized shape, so renaming
    /// a C# property does not change what is sent or received unless its DataMember name changes
    /// with it.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/Silverlight.Web")]
    public sealed class Attachment : global::System.ServiceModel.DomainServices.Client.Entity {
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Attachment() {
            Bootstrap.InitHelper.Initialize();
        }
        
        private string subject;
        
        /// <summary>
        /// This value is serialized as "Title", not "Subject", and the StringLength annotation caps
        /// it at 100 characters when validated.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Title")]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(100)]
        public string Subject
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.subject;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // String inequality compares contents, so assigning an equal string raises no
                // notifications and leaves the change state alone.
                if ((this.subject != value))
                {
                        // Changing is raised before validation and the assignment, and changed
                        // only after the field holds the new value; reordering these steps would
                        // let listeners see a stale or unvalidated value. The member key comes
                        // from StringTable rather than a literal.
                        this.RaiseDataMemberChanging(StringTable.StringTable.Get(25548));
                        this.ValidateProperty(StringTable.StringTable.Get(25548), value);
                        this.subject = value;
                        this.RaiseDataMemberChanged(StringTable.StringTable.Get(25548));
                }
            }
        }
        
        private string unitName;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="UnitName")]
        [global::System.ComponentModel.DataAnnotations.StringLengthAttribute(100)]
        public string UnitName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.unitName;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Same pattern as Subject: an equal value is a no-op, and otherwise the value is
                // validated against the 100-character limit before it is stored.
                if ((this.unitName != value))
                {
                        this.RaiseDataMemberChanging(StringTable.StringTable.Get(25556));
                        this.ValidateProperty(StringTable.StringTable.Get(25556), value);
                        this.unitName = value;
                        this.RaiseDataMemberChanged(StringTable.StringTable.Get(25556));
                }
            }
        }
        
        private string fileUrl;
        
        /// <summary>
        /// With no Name given, the serialized name is the property name "fileurl" itself, and this
        /// member has no length limit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string fileurl
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.fileUrl;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((this.fileUrl != value))
                {
                        // Uses its own StringTable key, distinct from the other members, so
                        // notifications and validation refer to this member alone.
                        this.RaiseDataMemberChanging(StringTable.StringTable.Get(25568));
                        this.ValidateProperty(StringTable.StringTable.Get(25568), value);
                        this.fileUrl = value;
                        this.RaiseDataMemberChanged(StringTable.StringTable.Get(25568));
                }
            }
        }
        
        private long id;
        
        /// <summary>
        /// Marks Id as the entity key, filled in by the database as an identity value; it may be
        /// set initially but is not editable afterwards, and its original value is sent back along
        /// with updates.
        /// </summary>
        [global::System.ComponentModel.DataAnnotations.KeyAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="ID")]
        [global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedAttribute(global::System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        [global::System.ComponentModel.DataAnnotations.RoundtripOriginalAttribute()]
        [global::System.ComponentModel.DataAnnotations.EditableAttribute(false, AllowInitialValue=true)]
        public long Id
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.id;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the other setters, this one raises no changing notification and raises
                // RaisePropertyChanged instead of RaiseDataMemberChanged.
                if ((this.id != value))
                {
                    this.ValidateProperty(StringTable.StringTable.Get(25514), value);
                    this.id = value;
                    this.RaisePropertyChanged(StringTable.StringTable.Get(25514));
                }
            }
        }
        
        private string content;
        
        /// <summary>
        /// Content carries no length annotation, so any string length passes the annotation-based
        /// validation.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="Content")]
        public string Content
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.content;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((this.content != value))
                {
                        this.RaiseDataMemberChanging(StringTable.StringTable.Get(25586));
                        this.ValidateProperty(StringTable.StringTable.Get(25586), value);
                        this.content = value;
                        this.RaiseDataMemberChanged(StringTable.StringTable.Get(25586));
                }
            }
        }
        
        /// <summary>
        /// Nullable, so an attachment can have no upload time at all.
        /// </summary>
        private System.Nullable<System.DateTime> uploadedAt;
        
        /// <summary>
        /// The serialized name "UploadDate" is the one the server's Attachment gives this member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="UploadDate")]
        public System.Nullable<System.DateTime> UploadedAt
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.uploadedAt;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Lifted comparison on nullable DateTime: null to null is equal and raises
                // nothing, while null to a date, or one date to another, counts as a change.
                if ((this.uploadedAt != value))
                {
                        this.RaiseDataMemberChanging(StringTable.StringTable.Get(25532));
                        this.ValidateProperty(StringTable.StringTable.Get(25532), value);
                        this.uploadedAt = value;
                        this.RaiseDataMemberChanged(StringTable.StringTable.Get(25532));
                }
            }
        }
        
        private string originalFileName;
        
        /// <summary>
        /// No StringLength annotation here, unlike Subject and UnitName.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Name="OriginalFileName")]
        public string OriginalFileName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.originalFileName;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((this.originalFileName != value))
                {
                        this.RaiseDataMemberChanging(StringTable.StringTable.Get(25594));
                        this.ValidateProperty(StringTable.StringTable.Get(25594), value);
                        this.originalFileName = value;
                        this.RaiseDataMemberChanged(StringTable.StringTable.Get(25594));
                }
            }
        }
        
        /// <summary>
        /// Returns the key boxed as an object; two instances with the same Id yield equal
        /// identities, so Id must be set before this is relied on to tell records apart.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object GetIdentity() {
            return this.id;
        }
    }
}
