/*
 * Defines a client-side entity for a user account record that a Silverlight client exchanges with
 * a domain service. Each property is serialized through the data contract, and each setter feeds
 * the base Entity's change tracking and validation. Most setters follow one order: skip when the
 * value is unchanged, announce the coming change, validate, store the field, then announce the
 * completed change. ID breaks this pattern: it raises only a plain property-changed event. It is
 * also the value GetIdentity returns, so entities are matched by that key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;


namespace Silverlight.Web
{
    /// <summary>
    /// The serializer writes and reads the contract name and namespace given here, not the class
    /// name. They must match the contract on the service side, and renaming the class leaves the
    /// wire format unchanged.
    /// </summary>
    [DataContract(Name="User", Namespace = "http://schemas.datacontract.org/2004/07/Silverlight.Web")]
    public sealed class UserAccount : Entity
    {
        /// <summary>
        /// Backing fields hold the current values and are meant to be written only through the
        /// setters, so every change passes through notification and validation. The Nullable fields
        /// let the record carry an absent value as null instead of a default such as 0 or false.
        /// </summary>
        private string _code;
        private Nullable<Int32> _loginCount;
        private string _address;
        private string _email;
        private long _id;
        private string _orgCode;
        private string _orgName;
        private string _password;
        private string _role;
        private Nullable<DateTime> _lastLoginTime;
        private Nullable<Int32> _provinceCode;
        private Nullable<Int32> _cityCode;
        private Nullable<Int32> _createdDay;
        private Nullable<Int32> _statusCode;
        private Nullable<Int32> _districtCode;
        private Nullable<Boolean> _isEnabled;
        private Nullable<DateTime> _auditTime;
        private string _auditUser;
        private string _mobile;
        private string _remark;
        private Nullable<Int32> _fileCount;
        private string _infoCode;
        private Nullable<Int32> _visitCount;
        private Nullable<Int32> _points;
        private string _userName;
        private Nullable<DateTime> _lastModifiedTime;
        private string _photo;
        private string _realName;

        /// <summary>
        /// The Name argument sets the serialized member name apart from the property name. Renaming
        /// the property does not alter the wire format, but the Name value must stay in step with
        /// the other side of the contract.
        /// </summary>
        [DataMember(Name = "bm")]
        [StringLength(50)]
        public string Code
        {
            get
            {
                return this._code;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string raises no
                // events and skips validation. Null and the empty string count as different
                // values, so switching between them does raise events.
                if ((this._code != value))
                {
                    // This is raised before validation and storage so that change tracking can
                    // record the entity's state ahead of the edit.
                    this.RaiseDataMemberChanging("Code");
                    // The value is checked against this property's attributes, here the
                    // 50-character StringLength limit, before the field is touched.
                    this.ValidateProperty("Code", value);
                    this._code = value;
                    // This is raised only after the field holds the new value, so handlers that
                    // read Code see the updated text.
                    this.RaiseDataMemberChanged("Code");
                }
            }
        }

        [DataMember()]
        
        public Nullable<Int32> LoginCount
        {
            get
            {
                return this._loginCount;
            }
            set
            {
                // For nullable ints the lifted != treats two nulls as equal, and null versus any
                // number as different. For example, going from 5 to null counts as a change, while
                // null to null does not.
                if ((this._loginCount != value))
                {
                    this.RaiseDataMemberChanging("LoginCount");
                    this.ValidateProperty("LoginCount", value);
                    this._loginCount = value;
                    this.RaiseDataMemberChanged("LoginCount");
                }
            }
        }
        
        /// <summary>
        /// No StringLength is declared on Address, so its validation has no length limit to apply.
        /// </summary>
        [DataMember()]
        
        public string Address
        {
            get
            {
                return this._address;
            }
            set
            {
                if ((this._address != value))
                {
                    this.RaiseDataMemberChanging("Address");
                    this.ValidateProperty("Address", value);
                    this._address = value;
                    this.RaiseDataMemberChanged("Address");
                }
            }
        }
        
        [DataMember()]
        [StringLength(50)]
        public string email
        {
            get
            {
                return this._email;
            }
            set
            {
                if ((this._email != value))
                {
                    // The string passed to the notification and validation calls is spelled email
                    // in lower case, exactly like the property. These strings must match the
                    // property name for handlers and attribute lookup to find it.
                    this.RaiseDataMemberChanging("email");
                    this.ValidateProperty("email", value);
                    this._email = value;
                    this.RaiseDataMemberChanged("email");
                }
            }
        }
        
        /// <summary>
        /// ID is the entity key. Key marks it as the identity, and DatabaseGenerated Identity says
        /// the store assigns it. Editable(false, AllowInitialValue = true) permits setting it only
        /// from its initial value. RoundtripOriginal keeps its original value so it travels back
        /// with updates.
        /// </summary>
        [Editable(false, AllowInitialValue = true)]
        [Key()]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [RoundtripOriginal()	]
        [DataMember()]
        
        public long ID
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    // Validation runs before the write, so the Editable rule is checked before the
                    // field changes. Unlike the other setters, no changing notification comes
                    // first. Only a property-changed event follows the write.
                    this.ValidateProperty("ID", value);
                    this._id = value;
                    // RaisePropertyChanged is used here instead of RaiseDataMemberChanged, so this
                    // setter skips the data-member change steps the other properties go through.
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// OrgCode and OrgName are plain strings without length limits, so only their equality
        /// check gates the events.
        /// </summary>
        [DataMember()]
        
        public string OrgCode
        {
            get
            {
                return this._orgCode;
            }
            set
            {
                if ((this._orgCode != value))
                {
                    this.RaiseDataMemberChanging("OrgCode");
                    this.ValidateProperty("OrgCode", value);
                    this._orgCode = value;
                    this.RaiseDataMemberChanged("OrgCode");
                }
            }
        }
        
        [DataMember()]
        
        public string OrgName
        {
            get
            {
                return this._orgName;
            }
            set
            {
                if ((this._orgName != value))
                {
                    this.RaiseDataMemberChanging("OrgName");
                    this.ValidateProperty("OrgName", value);
                    this._orgName = value;
                    this.RaiseDataMemberChanged("OrgName");
                }
            }
        }
        
        /// <summary>
        /// The 100-character limit is enforced by ValidateProperty each time the value changes. The
        /// serialized member name comes from the Name argument, not from Password.
        /// </summary>
        [DataMember(Name = "mm")]
        [StringLength(100)]
        public string Password
        {
            get
            {
                return this._password;
            }
            set
            {
                if ((this._password != value))
                {
                    this.RaiseDataMemberChanging("Password");
                    this.ValidateProperty("Password", value);
                    this._password = value;
                    this.RaiseDataMemberChanged("Password");
                }
            }
        }
        
        /// <summary>
        /// Role is limited to 50 characters and, like Code, is serialized under the name given in
        /// the DataMember attribute.
        /// </summary>
        [DataMember(Name = "qx")]
        [StringLength(50)]
        public string Role
        {
            get
            {
                return this._role;
            }
            set
            {
                if ((this._role != value))
                {
                    this.RaiseDataMemberChanging("Role");
                    this.ValidateProperty("Role", value);
                    this._role = value;
                    this.RaiseDataMemberChanged("Role");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<DateTime> LastLoginTime
        {
            get
            {
                return this._lastLoginTime;
            }
            set
            {
                // Nullable DateTime comparison is lifted as well. Two nulls are equal, and two
                // values are compared by their ticks, so assigning the same instant again raises
                // nothing.
                if ((this._lastLoginTime != value))
                {
                    this.RaiseDataMemberChanging("LastLoginTime");
                    this.ValidateProperty("LastLoginTime", value);
                    this._lastLoginTime = value;
                    this.RaiseDataMemberChanged("LastLoginTime");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<Int32> ProvinceCode
        {
            get
            {
                return this._provinceCode;
            }
            set
            {
                if ((this._provinceCode != value))
                {
                    this.RaiseDataMemberChanging("ProvinceCode");
                    this.ValidateProperty("ProvinceCode", value);
                    this._provinceCode = value;
                    this.RaiseDataMemberChanged("ProvinceCode");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<Int32> CityCode
        {
            get
            {
                return this._cityCode;
            }
            set
            {
                if ((this._cityCode != value))
                {
                    this.RaiseDataMemberChanging("CityCode");
                    this.ValidateProperty("CityCode", value);
                    this._cityCode = value;
                    this.RaiseDataMemberChanged("CityCode");
                }
            }
        }
        
        /// <summary>
        /// CreatedDay is stored as a nullable int, not as a date. Any conversion to a calendar
        /// value happens outside this class.
        /// </summary>
        [DataMember()]
        
        public Nullable<Int32> CreatedDay
        {
            get
            {
                return this._createdDay;
            }
            set
            {
                if ((this._createdDay != value))
                {
                    this.RaiseDataMemberChanging("CreatedDay");
                    this.ValidateProperty("CreatedDay", value);
                    this._createdDay = value;
                    this.RaiseDataMemberChanged("CreatedDay");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<Int32> StatusCode
        {
            get
            {
                return this._statusCode;
            }
            set
            {
                if ((this._statusCode != value))
                {
                    this.RaiseDataMemberChanging("StatusCode");
                    this.ValidateProperty("StatusCode", value);
                    this._statusCode = value;
                    this.RaiseDataMemberChanged("StatusCode");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<Int32> DistrictCode
        {
            get
            {
                return this._districtCode;
            }
            set
            {
                if ((this._districtCode != value))
                {
                    this.RaiseDataMemberChanging("DistrictCode");
                    this.ValidateProperty("DistrictCode", value);
                    this._districtCode = value;
                    this.RaiseDataMemberChanged("DistrictCode");
                }
            }
        }
        
        /// <summary>
        /// IsEnabled has three states: true, false or null. The setter treats null and false as
        /// different, so moving between them raises both events and runs validation.
        /// </summary>
        [DataMember(Name = "sfxk")]
        
        public Nullable<Boolean> IsEnabled
        {
            get
            {
                return this._isEnabled;
            }
            set
            {
                if ((this._isEnabled != value))
                {
                    this.RaiseDataMemberChanging("IsEnabled");
                    this.ValidateProperty("IsEnabled", value);
                    this._isEnabled = value;
                    this.RaiseDataMemberChanged("IsEnabled");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<DateTime> AuditTime
        {
            get
            {
                return this._auditTime;
            }
            set
            {
                if ((this._auditTime != value))
                {
                    this.RaiseDataMemberChanging("AuditTime");
                    this.ValidateProperty("AuditTime", value);
                    this._auditTime = value;
                    this.RaiseDataMemberChanged("AuditTime");
                }
            }
        }
        
        /// <summary>
        /// AuditUser and Mobile below share the 50-character limit, checked by ValidateProperty
        /// before the field is written.
        /// </summary>
        [DataMember()]
        [StringLength(50)]
        public string AuditUser
        {
            get
            {
                return this._auditUser;
            }
            set
            {
                if ((this._auditUser != value))
                {
                    this.RaiseDataMemberChanging("AuditUser");
                    this.ValidateProperty("AuditUser", value);
                    this._auditUser = value;
                    this.RaiseDataMemberChanged("AuditUser");
                }
            }
        }
        
        [DataMember()]
        [StringLength(50)]
        public string Mobile
        {
            get
            {
                return this._mobile;
            }
            set
            {
                if ((this._mobile != value))
                {
                    this.RaiseDataMemberChanging("Mobile");
                    this.ValidateProperty("Mobile", value);
                    this._mobile = value;
                    this.RaiseDataMemberChanged("Mobile");
                }
            }
        }
        
        /// <summary>
        /// Remark carries no StringLength attribute, so text of any length passes the length check.
        /// </summary>
        [DataMember()]
        
        public string Remark
        {
            get
            {
                return this._remark;
            }
            set
            {
                if ((this._remark != value))
                {
                    this.RaiseDataMemberChanging("Remark");
                    this.ValidateProperty("Remark", value);
                    this._remark = value;
                    this.RaiseDataMemberChanged("Remark");
                }
            }
        }
        
        /// <summary>
        /// FileCount, VisitCount and Points are nullable counters. Null stays distinct from 0, so
        /// setting 0 on a null field raises events.
        /// </summary>
        [DataMember()]
        
        public Nullable<Int32> FileCount
        {
            get
            {
                return this._fileCount;
            }
            set
            {
                if ((this._fileCount != value))
                {
                    this.RaiseDataMemberChanging("FileCount");
                    this.ValidateProperty("FileCount", value);
                    this._fileCount = value;
                    this.RaiseDataMemberChanged("FileCount");
                }
            }
        }
        
        [DataMember()]
        
        public string InfoCode
        {
            get
            {
                return this._infoCode;
            }
            set
            {
                if ((this._infoCode != value))
                {
                    this.RaiseDataMemberChanging("InfoCode");
                    this.ValidateProperty("InfoCode", value);
                    this._infoCode = value;
                    this.RaiseDataMemberChanged("InfoCode");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<Int32> VisitCount
        {
            get
            {
                return this._visitCount;
            }
            set
            {
                if ((this._visitCount != value))
                {
                    this.RaiseDataMemberChanging("VisitCount");
                    this.ValidateProperty("VisitCount", value);
                    this._visitCount = value;
                    this.RaiseDataMemberChanged("VisitCount");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<Int32> Points
        {
            get
            {
                return this._points;
            }
            set
            {
                if ((this._points != value))
                {
                    this.RaiseDataMemberChanging("Points");
                    this.ValidateProperty("Points", value);
                    this._points = value;
                    this.RaiseDataMemberChanged("Points");
                }
            }
        }
        
        /// <summary>
        /// UserName allows up to 200 characters, the largest limit declared in this entity.
        /// </summary>
        [DataMember(Name = "yhm")]
        [StringLength(200)]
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
                    this.RaiseDataMemberChanging("UserName");
                    this.ValidateProperty("UserName", value);
                    this._userName = value;
                    this.RaiseDataMemberChanged("UserName");
                }
            }
        }
        
        [DataMember()]
        
        public Nullable<DateTime> LastModifiedTime
        {
            get
            {
                return this._lastModifiedTime;
            }
            set
            {
                if ((this._lastModifiedTime != value))
                {
                    this.RaiseDataMemberChanging("LastModifiedTime");
                    this.ValidateProperty("LastModifiedTime", value);
                    this._lastModifiedTime = value;
                    this.RaiseDataMemberChanged("LastModifiedTime");
                }
            }
        }
        
        /// <summary>
        /// Photo is limited to 100 characters, so any reference stored here must fit within that
        /// length to pass validation.
        /// </summary>
        [DataMember()]
        [StringLength(100)]
        public string Photo
        {
            get
            {
                return this._photo;
            }
            set
            {
                if ((this._photo != value))
                {
                    this.RaiseDataMemberChanging("Photo");
                    this.ValidateProperty("Photo", value);
                    this._photo = value;
                    this.RaiseDataMemberChanged("Photo");
                }
            }
        }
        
        /// <summary>
        /// RealName allows 50 characters and is serialized under the name set in the attribute.
        /// </summary>
        [DataMember(Name = "zsxm")]
        [StringLength(50)]
        public string RealName
        {
            get
            {
                return this._realName;
            }
            set
            {
                if ((this._realName != value))
                {
                    this.RaiseDataMemberChanging("RealName");
                    this.ValidateProperty("RealName", value);
                    this._realName = value;
                    this.RaiseDataMemberChanged("RealName");
                }
            }
        }
        
        /// <summary>
        /// Returns the boxed key value that the client entity infrastructure uses to tell instances
        /// apart. It must read the same field that the Key property ID writes, so two instances
        /// with equal ID values share one identity.
        /// </summary>
        public  override object GetIdentity()
        {
            return this._id;
        }
    }
}
