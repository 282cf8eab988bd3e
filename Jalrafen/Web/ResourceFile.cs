/*
 * Defines a client-side RIA Services entity for a shared resource file, which the Silverlight
 * client exchanges with the server under the data contract name PublicResource. Each public
 * property wraps one private field. Its setter does nothing when the new value equals the stored
 * one. Otherwise it raises the changing notification, validates, stores and raises the changed
 * notification, in that order. The DataMember names, not the property names, decide how each value
 * is serialized, and several differ from their property. ID is the key, and GetIdentity returns
 * it, so the entity's identity rests on that one field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel.DomainServices.Client;
using System.Runtime.Serialization;

namespace Silverlight.Web
{
    /// <summary>
    /// The contract name and namespace must match the server's PublicResource contract, or
    /// serialized instances will not map onto this type. The class is sealed, so the property set
    /// here is the complete wire shape.
    /// </summary>
    [DataContract(Name="PublicResource", Namespace="http://schemas.datacontract.org/2004/07/Silverlight.Web")]
    public sealed class ResourceFile : Entity
    {

        private string _fileName;

        private string _fileurl;

        private string _remark;

        /// <summary>
        /// Backing store for the key. It starts at zero until the server or the caller assigns it,
        /// since the column is marked as database-generated identity.
        /// </summary>
        private long _iD;

        /// <summary>
        /// The nullable fields let a missing value from the server stay null instead of collapsing
        /// to zero or false.
        /// </summary>
        private System.Nullable<int> _categoryId;

        private System.Nullable<int> _reviewStatus;

        private System.Nullable<int> _reviewScore;

        private System.Nullable<int> _reviewerId;

        private System.Nullable<int> _reviewLevel;

        private System.Nullable<bool> _isReviewed;

        private string _reviewerName;

        private System.Nullable<System.DateTime> _uploadTime;

        private string _applicantDepartment;

        private string _applicantName;

        private System.Nullable<int> _fileSize;

        private System.Nullable<int> _downloadCount;

        private string _originalFileName;

        private string _resourceClass;

        /// <summary>
        /// An empty constructor leaves every field at its default: null for strings and nullables,
        /// and zero for the ID.
        /// </summary>
        public ResourceFile()
        {
        }

        /// <summary>
        /// Serialized as PublishedBy, so a payload that uses the name FileName will not fill this
        /// property.
        /// </summary>
        [DataMember(Name="PublishedBy")]
        [StringLength(200)]
        public string FileName
        {
            get
            {
                return this._fileName;
            }
            set
            {
                // Strings compare by value here, so assigning an equal string raises no
                // notifications and marks nothing as changed.
                if ((this._fileName != value))
                {
                    // Changing is raised before validation and storage, so the base entity can
                    // record the old state before the field moves.
                    this.RaiseDataMemberChanging("FileName");
                    // Validation runs against the attributes on this property, so a string longer
                    // than 200 characters fails here. Because the check comes before the
                    // assignment, a value that fails by throwing never reaches the field.
                    this.ValidateProperty("FileName", value);
                    this._fileName = value;
                    // Changed is raised only after the field holds the new value, so handlers that
                    // read the property see the update.
                    this.RaiseDataMemberChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Without a Name argument, the member is serialized under the property name fileurl
        /// itself, with its lowercase spelling.
        /// </summary>
        [DataMember()]
        public string fileurl
        {
            get
            {
                return this._fileurl;
            }
            set
            {
                if ((this._fileurl != value))
                {
                    this.RaiseDataMemberChanging("fileurl");
                    this.ValidateProperty("fileurl", value);
                    this._fileurl = value;
                    this.RaiseDataMemberChanged("fileurl");
                }
            }
        }

        /// <summary>
        /// Remark is sent as Summary, the name the server's PublicResource gives this member; each
        /// entity's wire names must stay matched to its own server type.
        /// </summary>
        [DataMember(Name="Summary")]
        [StringLength(300)]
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
        /// The key is editable only for its initial value, and RoundtripOriginal sends its original
        /// value back with updates, so the server can find the row even after local edits.
        /// </summary>
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [Key()]
        [RoundtripOriginal()]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ID
        {
            get
            {
                return this._iD;
            }
            set
            {
                // This setter skips the data-member changing and changed calls that every other
                // property makes, and raises only a plain property-changed notification.
                if ((this._iD != value))
                {
                    // Validation still runs first, so the Editable rule can reject a change to an
                    // ID that is already set before the field is overwritten.
                    this.ValidateProperty("ID", value);
                    this._iD = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [DataMember(Name="CategoryId")]
        public System.Nullable<int> CategoryId
        {
            get
            {
                return this._categoryId;
            }
            set
            {
                // For nullable values, != is lifted: null to null counts as equal and does
                // nothing, while null to 3 or 3 to null counts as a change.
                if ((this._categoryId != value))
                {
                    this.RaiseDataMemberChanging("CategoryId");
                    this.ValidateProperty("CategoryId", value);
                    this._categoryId = value;
                    this.RaiseDataMemberChanged("CategoryId");
                }
            }
        }

        /// <summary>
        /// The status value travels under the member name Uploader, so server code must read and
        /// write it by that name.
        /// </summary>
        [DataMember(Name="Uploader")]
        public System.Nullable<int> ReviewStatus
        {
            get
            {
                return this._reviewStatus;
            }
            set
            {
                if ((this._reviewStatus != value))
                {
                    this.RaiseDataMemberChanging("ReviewStatus");
                    this.ValidateProperty("ReviewStatus", value);
                    this._reviewStatus = value;
                    this.RaiseDataMemberChanged("ReviewStatus");
                }
            }
        }

        /// <summary>
        /// ReviewScore is exchanged under UploadPoints.
        /// </summary>
        [DataMember(Name="UploadPoints")]
        public System.Nullable<int> ReviewScore
        {
            get
            {
                return this._reviewScore;
            }
            set
            {
                if ((this._reviewScore != value))
                {
                    this.RaiseDataMemberChanging("ReviewScore");
                    this.ValidateProperty("ReviewScore", value);
                    this._reviewScore = value;
                    this.RaiseDataMemberChanged("ReviewScore");
                }
            }
        }

        /// <summary>
        /// ReviewerId is exchanged under UploadDate while staying a nullable int on this side.
        /// </summary>
        [DataMember(Name="UploadDate")]
        public System.Nullable<int> ReviewerId
        {
            get
            {
                return this._reviewerId;
            }
            set
            {
                if ((this._reviewerId != value))
                {
                    this.RaiseDataMemberChanging("ReviewerId");
                    this.ValidateProperty("ReviewerId", value);
                    this._reviewerId = value;
                    this.RaiseDataMemberChanged("ReviewerId");
                }
            }
        }

        /// <summary>
        /// ReviewLevel is exchanged under UploadTimes.
        /// </summary>
        [DataMember(Name="UploadTimes")]
        public System.Nullable<int> ReviewLevel
        {
            get
            {
                return this._reviewLevel;
            }
            set
            {
                if ((this._reviewLevel != value))
                {
                    this.RaiseDataMemberChanging("ReviewLevel");
                    this.ValidateProperty("ReviewLevel", value);
                    this._reviewLevel = value;
                    this.RaiseDataMemberChanged("ReviewLevel");
                }
            }
        }

        /// <summary>
        /// A nullable bool separates three states: true, false and null for a value the server did
        /// not send.
        /// </summary>
        [DataMember(Name="IsReviewed")]
        public System.Nullable<bool> IsReviewed
        {
            get
            {
                return this._isReviewed;
            }
            set
            {
                // Same lifted comparison as the int properties: null to false counts as a change,
                // false to false does not.
                if ((this._isReviewed != value))
                {
                    this.RaiseDataMemberChanging("IsReviewed");
                    this.ValidateProperty("IsReviewed", value);
                    this._isReviewed = value;
                    this.RaiseDataMemberChanged("IsReviewed");
                }
            }
        }

        /// <summary>
        /// The 200-character limit is checked by ValidateProperty in the setter before the new name
        /// is stored.
        /// </summary>
        [DataMember(Name="ReviewerName")]
        [StringLength(200)]
        public string ReviewerName
        {
            get
            {
                return this._reviewerName;
            }
            set
            {
                if ((this._reviewerName != value))
                {
                    this.RaiseDataMemberChanging("ReviewerName");
                    this.ValidateProperty("ReviewerName", value);
                    this._reviewerName = value;
                    this.RaiseDataMemberChanged("ReviewerName");
                }
            }
        }

        /// <summary>
        /// UploadTime goes out as SubmitTime, and a null value means no time was given.
        /// </summary>
        [DataMember(Name="SubmitTime")]
        public System.Nullable<System.DateTime> UploadTime
        {
            get
            {
                return this._uploadTime;
            }
            set
            {
                // Nullable DateTime comparison matches both Ticks and Kind, so two values with
                // equal Ticks but a different Kind count as a change and raise notifications.
                if ((this._uploadTime != value))
                {
                    this.RaiseDataMemberChanging("UploadTime");
                    this.ValidateProperty("UploadTime", value);
                    this._uploadTime = value;
                    this.RaiseDataMemberChanged("UploadTime");
                }
            }
        }

        /// <summary>
        /// ApplicantDepartment carries no length attribute, so validation has no size limit to
        /// enforce for it.
        /// </summary>
        [DataMember(Name="ApplicantDepartment")]
        public string ApplicantDepartment
        {
            get
            {
                return this._applicantDepartment;
            }
            set
            {
                if ((this._applicantDepartment != value))
                {
                    this.RaiseDataMemberChanging("ApplicantDepartment");
                    this.ValidateProperty("ApplicantDepartment", value);
                    this._applicantDepartment = value;
                    this.RaiseDataMemberChanged("ApplicantDepartment");
                }
            }
        }

        /// <summary>
        /// ApplicantName is exchanged under ApplicantUser.
        /// </summary>
        [DataMember(Name="ApplicantUser")]
        public string ApplicantName
        {
            get
            {
                return this._applicantName;
            }
            set
            {
                if ((this._applicantName != value))
                {
                    this.RaiseDataMemberChanging("ApplicantName");
                    this.ValidateProperty("ApplicantName", value);
                    this._applicantName = value;
                    this.RaiseDataMemberChanged("ApplicantName");
                }
            }
        }

        /// <summary>
        /// FileSize is exchanged under FileFormat, as a nullable int.
        /// </summary>
        [DataMember(Name="FileFormat")]
        public System.Nullable<int> FileSize
        {
            get
            {
                return this._fileSize;
            }
            set
            {
                if ((this._fileSize != value))
                {
                    this.RaiseDataMemberChanging("FileSize");
                    this.ValidateProperty("FileSize", value);
                    this._fileSize = value;
                    this.RaiseDataMemberChanged("FileSize");
                }
            }
        }

        /// <summary>
        /// DownloadCount is exchanged under DownloadPoints.
        /// </summary>
        [DataMember(Name="DownloadPoints")]
        public System.Nullable<int> DownloadCount
        {
            get
            {
                return this._downloadCount;
            }
            set
            {
                if ((this._downloadCount != value))
                {
                    this.RaiseDataMemberChanging("DownloadCount");
                    this.ValidateProperty("DownloadCount", value);
                    this._downloadCount = value;
                    this.RaiseDataMemberChanged("DownloadCount");
                }
            }
        }

        /// <summary>
        /// OriginalFileName keeps the same name on the wire as on the property, with no length
        /// limit.
        /// </summary>
        [DataMember(Name="OriginalFileName")]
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
                    this.RaiseDataMemberChanging("OriginalFileName");
                    this.ValidateProperty("OriginalFileName", value);
                    this._originalFileName = value;
                    this.RaiseDataMemberChanged("OriginalFileName");
                }
            }
        }

        /// <summary>
        /// Serialized as ResourceCategory with a 100-character limit, so a 101-character value
        /// fails validation in the setter.
        /// </summary>
        [DataMember(Name="ResourceCategory")]
        [StringLength(100)]
        public string ResourceClass
        {
            get
            {
                return this._resourceClass;
            }
            set
            {
                if ((this._resourceClass != value))
                {
                    this.RaiseDataMemberChanging("ResourceClass");
                    this.ValidateProperty("ResourceClass", value);
                    this._resourceClass = value;
                    this.RaiseDataMemberChanged("ResourceClass");
                }
            }
        }

        /// <summary>
        /// The base entity uses this value to tell instances apart. Two ResourceFile objects that
        /// both hold ID 5 give equal identities, while new entities that still hold the default
        /// zero all share one identity.
        /// </summary>
        public override object GetIdentity()
        {
            // Returning the field rather than the property gives the same value, but it boxes the
            // long into an object on each call.
            return this._iD;
        }
    }
}
