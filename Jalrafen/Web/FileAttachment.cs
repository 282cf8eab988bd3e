/*
 * Holds one record on the client side of a domain service: title, file location, note, optional
 * date, user name and original file name, keyed by a numeric Id that the database generates. Each
 * setter does nothing when the value is unchanged. Otherwise it raises a changing notice,
 * validates the new value, stores it and raises a changed notice, in that order. The Id setter
 * skips the changing notice, and GetIdentity returns the same field the key uses.
 */
namespace Silverlight.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;

    /// <summary>
    /// The 'FileAttachment' entity class.
    /// </summary>
    [DataContract(Name="NoticeItem", Namespace="http://schemas.datacontract.org/2004/07/Silverlight.Web")]
    public sealed class FileAttachment : Entity
    {
        /// <summary>
        /// In this class each field is assigned only inside its property's setter, so every
        /// assignment passes through that setter's equality check, notices and validation. The
        /// constructor leaves all of them at their defaults: null, or 0 for the Id.
        /// </summary>
        private string _title;
        private string _fileUrl;
        private long _id;
        private string _note;
        private System.Nullable<System.DateTime> _date;
        private string _userName;
        private string _originalFileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileAttachment"/> class.
        /// </summary>
        public FileAttachment()
        {
        }

        /// <summary>
        /// Gets or sets the 'Title' value.
        /// </summary>
        [DataMemberAttribute(Name = "Title")]
        [StringLengthAttribute(100)]
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                // Strings compare by content here, so assigning the same text again, or null over
                // null, returns at once with no notices and no validation.
                if ((this._title != value))
                {
                    // The changing notice must come before the store, so the entity still holds
                    // the old value when it is told a change is coming.
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25548));
                    // Validation gets the incoming value before the field is replaced; for this
                    // property the 100-character StringLength rule applies, so a 101-character
                    // title is flagged here.
                    this.ValidateProperty(StringTable.StringTable.Get(25548), value);
                    this._title = value;
                    // Raised after the store so anything reacting to the change reads the new
                    // value.
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25548));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'fileurl' value.
        /// </summary>
        [DataMemberAttribute()]
        public string fileurl
        {
            // No Name is given in the data-member attribute, so this member is serialized as
            // fileurl, and renaming the property would change its wire name.
            get
            {
                return this._fileUrl;
            }
            set
            {
                if ((this._fileUrl != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25568));
                    this.ValidateProperty(StringTable.StringTable.Get(25568), value);
                    this._fileUrl = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25568));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Id' value.
        /// </summary>
        [DataMemberAttribute(Name = "ID")]
        [KeyAttribute()]
        [EditableAttribute(false, AllowInitialValue=true)]
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Identity)]
        [RoundtripOriginalAttribute()]
        public long Id
        {
            get
            {
                return this._id;
            }
            set
            {
                // The key setter skips the changing notice; its attributes make Id the key, allow
                // it only an initial value, mark it as generated by the database, and send its
                // original value back with updates.
                if ((this._id != value))
                {
                    this.ValidateProperty(StringTable.StringTable.Get(25514), value);
                    this._id = value;
                    // Only a property-changed notice is raised, unlike the changing/changed pair
                    // the other setters use.
                    this.RaisePropertyChanged(StringTable.StringTable.Get(25514));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Note' value.
        /// </summary>
        [DataMemberAttribute(Name = "Content")]
        public string Note
        {
            // The wire name for this value is Content, not Note.
            get
            {
                return this._note;
            }
            set
            {
                if ((this._note != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25586));
                    this.ValidateProperty(StringTable.StringTable.Get(25586), value);
                    this._note = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25586));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Date' value.
        /// </summary>
        [DataMemberAttribute(Name = "Date")]
        public System.Nullable<System.DateTime> Date
        {
            get
            {
                return this._date;
            }
            set
            {
                // Nullable comparison: null against null is equal and does nothing, while a set
                // date against null differs, so clearing the date raises both notices.
                if ((this._date != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25532));
                    this.ValidateProperty(StringTable.StringTable.Get(25532), value);
                    this._date = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25532));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'UserName' value.
        /// </summary>
        [DataMemberAttribute(Name = "UserName")]
        [StringLengthAttribute(200)]
        public string UserName
        {
            get
            {
                return this._userName;
            }
            set
            {
                if ((this._userName != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25696));
                    // Validation here applies a 200-character limit, twice the limit on Title and
                    // OriginalFileName.
                    this.ValidateProperty(StringTable.StringTable.Get(25696), value);
                    this._userName = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25696));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OriginalFileName' value.
        /// </summary>
        [DataMemberAttribute(Name = "OriginalFileName")]
        [StringLengthAttribute(100)]
        public string OriginalFileName
        {
            get
            {
                return this._originalFileName;
            }
            set
            {
                if ((this._originalFileName != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25594));
                    this.ValidateProperty(StringTable.StringTable.Get(25594), value);
                    this._originalFileName = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25594));
                }
            }
        }

        /// <summary>
        /// Gets the object that represents the identity of this object.
        /// </summary>
        /// <returns>The identity for this instance.</returns>
        public override object GetIdentity()
        {
            // Returns the boxed Id field, so the entity's identity always equals its key; changing
            // Id changes what this returns.
            return this._id;
        }
    }
}
