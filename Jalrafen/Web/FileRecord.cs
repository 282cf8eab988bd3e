/*
 * Holds one record on the client side of a domain service: a file location and original file name,
 * a user name, nullable start and end times, and a set of nullable integer values, keyed by a
 * numeric Id that the database generates. Every setter except Id follows one order: skip if equal,
 * raise the changing notice, validate, store, raise the changed notice. The Id setter validates,
 * stores and raises only a property-changed notice, and GetIdentity returns that same field. Many
 * contract names are short codes unlike the property names, so the wire format and the C# names
 * meet only through the attributes.
 */
namespace Silverlight.Web
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;

    /// <summary>
    /// The 'FileRecord' entity class.
    /// </summary>
    [DataContract(Name="SubmissionRecord", Namespace="http://schemas.datacontract.org/2004/07/Silverlight.Web")]
    public sealed class FileRecord : Entity
    {
        /// <summary>
        /// Each backing field is assigned only inside its property's setter in this class, so every
        /// change runs through that setter's equality check, notices and validation.
        /// </summary>
        private string _fileUrl;
        private long _id;
        /// <summary>
        /// Both times are nullable and set independently, so a record may carry a start, an end,
        /// both or neither.
        /// </summary>
        private System.Nullable<System.DateTime> _endTime;
        private System.Nullable<System.DateTime> _startTime;
        /// <summary>
        /// Every integer value is nullable, so an absent value stays null rather than reading as 0,
        /// and the setters treat null and 0 as different values.
        /// </summary>
        private System.Nullable<int> _outputCount;
        private System.Nullable<int> _mouymour;
        private System.Nullable<int> _threshold;
        private System.Nullable<int> _quota;
        private System.Nullable<int> _mymour;
        private string _userName;
        private string _originalFileName;
        private System.Nullable<int> _level;
        private System.Nullable<int> _rank;
        private System.Nullable<int> _weight;
        private System.Nullable<int> _depth;
        private System.Nullable<int> _width;
        private System.Nullable<int> _height;
        private System.Nullable<int> _priority;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileRecord"/> class.
        /// </summary>
        public FileRecord()
        {
        }

        /// <summary>
        /// Gets or sets the 'fileurl' value.
        /// </summary>
        [DataMember]
        public string fileurl
        {
            // No Name in the data-member attribute means the wire name is fileurl itself; renaming
            // the property would change what is sent and received. No length rule is attached
            // here.
            get
            {
                return this._fileUrl;
            }
            set
            {
                // Strings compare by content, so assigning the same URL again, or null over null,
                // returns at once with no notices and no validation.
                if ((this._fileUrl != value))
                {
                    // The changing notice goes first, so the entity is told of the change while
                    // the old value is still in the field.
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25568));
                    // Validation sees the incoming value before the field is replaced.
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
                // No changing notice is raised for the key. The attributes mark Id as the entity
                // key, allow it only an initial value, mark it as generated by the database, and
                // send its original value back with updates, so after that first value it is not
                // meant to be edited.
                if ((this._id != value))
                {
                    this.ValidateProperty(StringTable.StringTable.Get(25514), value);
                    this._id = value;
                    // Only a property-changed notice follows, not the data-member changed notice
                    // the other setters raise.
                    this.RaisePropertyChanged(StringTable.StringTable.Get(25514));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'EndTime' value.
        /// </summary>
        [DataMemberAttribute(Name = "EndTime")]
        public System.Nullable<System.DateTime> EndTime
        {
            // The attribute name must keep matching the server contract or the value will not
            // deserialize.
            get
            {
                return this._endTime;
            }
            set
            {
                // Nullable comparison: null against null is equal and does nothing, while a set
                // time against null differs, so clearing EndTime raises both notices and runs
                // validation with null.
                if ((this._endTime != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25608));
                    this.ValidateProperty(StringTable.StringTable.Get(25608), value);
                    this._endTime = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25608));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'StartTime' value.
        /// </summary>
        [DataMemberAttribute(Name = "StartTime")]
        public System.Nullable<System.DateTime> StartTime
        {
            get
            {
                return this._startTime;
            }
            set
            {
                // Validated and stored separately from EndTime, so changing one time never touches
                // or checks the other.
                if ((this._startTime != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25620));
                    this.ValidateProperty(StringTable.StringTable.Get(25620), value);
                    this._startTime = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25620));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OutputCount' value.
        /// </summary>
        [DataMemberAttribute(Name = "mout")]
        public System.Nullable<int> OutputCount
        {
            // Sent and received under the contract name mout.
            get
            {
                return this._outputCount;
            }
            set
            {
                // Nullable int comparison: 5 against 5 is equal and nothing happens; 5 against
                // null differs, so setting null over 5 raises the changing notice, validates null,
                // stores it and raises the changed notice.
                if ((this._outputCount != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25632));
                    this.ValidateProperty(StringTable.StringTable.Get(25632), value);
                    this._outputCount = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25632));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'mouymour' value.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> mouymour
        {
            // No Name is given, so the contract name is mouymour exactly as written; renaming the
            // property would change its wire name.
            get
            {
                return this._mouymour;
            }
            set
            {
                if ((this._mouymour != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25644));
                    this.ValidateProperty(StringTable.StringTable.Get(25644), value);
                    this._mouymour = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25644));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Threshold' value.
        /// </summary>
        [DataMemberAttribute(Name = "mt")]
        public System.Nullable<int> Threshold
        {
            // Carried on the wire as mt.
            get
            {
                return this._threshold;
            }
            set
            {
                if ((this._threshold != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25664));
                    this.ValidateProperty(StringTable.StringTable.Get(25664), value);
                    this._threshold = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25664));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Quota' value.
        /// </summary>
        [DataMemberAttribute(Name = "my")]
        public System.Nullable<int> Quota
        {
            // Carried on the wire as my, a different contract name from mymour below; the two must
            // not be swapped.
            get
            {
                return this._quota;
            }
            set
            {
                if ((this._quota != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25672));
                    this.ValidateProperty(StringTable.StringTable.Get(25672), value);
                    this._quota = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25672));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'mymour' value.
        /// </summary>
        [DataMemberAttribute()]
        public System.Nullable<int> mymour
        {
            // Like mouymour, this member has no explicit contract name and travels as mymour.
            get
            {
                return this._mymour;
            }
            set
            {
                if ((this._mymour != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25680));
                    this.ValidateProperty(StringTable.StringTable.Get(25680), value);
                    this._mymour = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25680));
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
            // UserName carries a 200-character limit, so a 201-character value is flagged by the
            // ValidateProperty call in the setter.
            get
            {
                return this._userName;
            }
            set
            {
                if ((this._userName != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25696));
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
        public string OriginalFileName
        {
            // No StringLength attribute here, so validation applies no length limit to this value,
            // unlike FileAttachment.OriginalFileName, which is capped at 100 characters.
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
        /// Gets or sets the 'Level' value.
        /// </summary>
        [DataMemberAttribute(Name = "ze")]
        public System.Nullable<int> Level
        {
            // Carried on the wire as ze.
            get
            {
                return this._level;
            }
            set
            {
                if ((this._level != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25706));
                    this.ValidateProperty(StringTable.StringTable.Get(25706), value);
                    this._level = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25706));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Rank' value.
        /// </summary>
        [DataMemberAttribute(Name = "zl")]
        public System.Nullable<int> Rank
        {
            // Carried on the wire as zl.
            get
            {
                return this._rank;
            }
            set
            {
                if ((this._rank != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25714));
                    this.ValidateProperty(StringTable.StringTable.Get(25714), value);
                    this._rank = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25714));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Weight' value.
        /// </summary>
        [DataMemberAttribute(Name = "zr")]
        public System.Nullable<int> Weight
        {
            // Carried on the wire as zr.
            get
            {
                return this._weight;
            }
            set
            {
                if ((this._weight != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25722));
                    this.ValidateProperty(StringTable.StringTable.Get(25722), value);
                    this._weight = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25722));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Depth' value.
        /// </summary>
        [DataMemberAttribute(Name = "zs")]
        public System.Nullable<int> Depth
        {
            // Carried on the wire as zs.
            get
            {
                return this._depth;
            }
            set
            {
                if ((this._depth != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25730));
                    this.ValidateProperty(StringTable.StringTable.Get(25730), value);
                    this._depth = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25730));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Width' value.
        /// </summary>
        [DataMemberAttribute(Name = "zsh")]
        public System.Nullable<int> Width
        {
            // Carried as zsh, which shares its start with the zs used by Depth; they are separate
            // contract names and each must stay exactly as written.
            get
            {
                return this._width;
            }
            set
            {
                if ((this._width != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25738));
                    this.ValidateProperty(StringTable.StringTable.Get(25738), value);
                    this._width = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25738));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Height' value.
        /// </summary>
        [DataMemberAttribute(Name = "zw")]
        public System.Nullable<int> Height
        {
            // Carried on the wire as zw.
            get
            {
                return this._height;
            }
            set
            {
                if ((this._height != value))
                {
                    // Same order as every non-key setter: changing notice, validation, store,
                    // changed notice; moving the store ahead of the changing notice would leave
                    // the new value in the field when that notice fires.
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25748));
                    this.ValidateProperty(StringTable.StringTable.Get(25748), value);
                    this._height = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25748));
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Priority' value.
        /// </summary>
        [DataMemberAttribute(Name = "zy")]
        public System.Nullable<int> Priority
        {
            // Carried on the wire as zy.
            get
            {
                return this._priority;
            }
            set
            {
                if ((this._priority != value))
                {
                    this.RaiseDataMemberChanging(StringTable.StringTable.Get(25756));
                    // The value is checked before it replaces the stored priority.
                    this.ValidateProperty(StringTable.StringTable.Get(25756), value);
                    this._priority = value;
                    this.RaiseDataMemberChanged(StringTable.StringTable.Get(25756));
                }
            }
        }

        /// <summary>
        /// Gets the object that represents the identity of this object.
        /// </summary>
        /// <returns>The identity for this instance.</returns>
        public override object GetIdentity()
        {
            // Returns the boxed Id field, so identity and key are always the same value; a record
            // whose Id is still 0 reports 0 as its identity.
            return this._id;
        }
    }
}
