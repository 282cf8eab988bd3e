/*
 * Defines three Entity Framework entity classes, each deriving from EntityObject and mapped by
 * EdmEntityType to a type in welvabexModel, with an entity key plus nullable scalar columns. Every
 * property setter follows the same sequence: ReportPropertyChanging, then the store through
 * StructuralObject.SetValidValue, then ReportPropertyChanged, which keeps the ObjectContext change
 * tracker and PropertyChanged listeners in step with each edit. Each static Create method builds
 * an instance with only its key set. DataContract and DataMember let instances be serialized by
 * DataContractSerializer, and Serializable allows binary serialization; the three classes share no
 * state and hold no references to one another.
 */
namespace Silverlight.Web {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;

    /// <summary>
    /// Entity mapped to the wn_gyzyfb type of welvabexModel. IsReference=true makes DataContract
    /// serialization keep object identity, so an instance reached twice in one graph is written
    /// once and referenced after that.
    /// </summary>
    [DataContract(IsReference=true)][Serializable()][EdmEntityType(NamespaceName="welvabexModel", Name="wn_gyzyfb")]public class PublicResource : EntityObject {

        /// <summary>
        /// Backing fields for the mapped columns. The key is a 64-bit long here, while the other
        /// two entities use int keys, and every other field is nullable and starts as null.
        /// </summary>
        private long id;
        private Nullable<int> categoryId;
        private string resourceCategory;
        private string summary;
        private string publishedBy;
        private string fileUrl;
        private string applicantUser;
        private Nullable<System.DateTime> submitTime;
        private Nullable<bool> isReviewed;
        private string reviewerName;
        private Nullable<int> uploadPoints;
        private Nullable<int> downloadPoints;
        private Nullable<int> uploadDate;
        private Nullable<int> uploader;
        private Nullable<int> uploadTimes;
        private Nullable<int> fileFormat;
        private string applicantDepartment;
        private string originalFileName;
        /// <summary>
        /// Sets only the key through the ID setter and leaves every other column null, which
        /// matches IsNullable=true on those properties. For example, Createwn_gyzyfb(5) gives ID 5;
        /// Createwn_gyzyfb(0) sends no change reports at all, because a new instance already holds
        /// 0 and the guard in the ID setter sees no difference.
        /// </summary>
        public static PublicResource Createwn_gyzyfb(long id) {
            PublicResource publicResource = new PublicResource();
            publicResource.ID = id;
            return publicResource;
        }

        /// <summary>
        /// Entity key property; IsNullable=false matches the non-nullable long type.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]public long ID {
            get {
                return id;
            }
            set {
                // Reports a change only when the value actually differs. Entity Framework rejects
                // changes to a key property of an entity it is tracking, so this guard lets code
                // assign the same key again without raising that error.
                if ((id != value)) {
                    this.ReportPropertyChanging("ID");
                    // For a non-nullable value type, SetValidValue returns the value unchanged.
                    id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Unlike ID, the non-key setters have no equality check, so every assignment is reported
        /// to the change tracker, including one that writes the same value back.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> CategoryId {
            get {
                return categoryId;
            }
            set {
                this.ReportPropertyChanging("CategoryId");
                categoryId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CategoryId");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string ResourceCategory {
            get {
                return resourceCategory;
            }
            set {
                this.ReportPropertyChanging("ResourceCategory");
                // Passing true for isNullable lets a null string be stored; with false,
                // SetValidValue would throw on null.
                resourceCategory = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ResourceCategory");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string Summary {
            get {
                return summary;
            }
            set {
                this.ReportPropertyChanging("Summary");
                summary = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Summary");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string PublishedBy {
            get {
                return publishedBy;
            }
            set {
                this.ReportPropertyChanging("PublishedBy");
                publishedBy = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("PublishedBy");
            }
        }

        /// <summary>
        /// The strings passed to ReportPropertyChanging and ReportPropertyChanged must match the
        /// mapped property name exactly, here the lowercase fileurl. Renaming the property
        /// therefore means updating both strings and the model mapping together.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string fileurl {
            get {
                return fileUrl;
            }
            set {
                this.ReportPropertyChanging("fileurl");
                fileUrl = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("fileurl");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string ApplicantUser {
            get {
                return applicantUser;
            }
            set {
                this.ReportPropertyChanging("ApplicantUser");
                applicantUser = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ApplicantUser");
            }
        }

        /// <summary>
        /// SetValidValue on a Nullable&lt;DateTime&gt; passes the value through, null included.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<System.DateTime> SubmitTime {
            get {
                return submitTime;
            }
            set {
                this.ReportPropertyChanging("SubmitTime");
                submitTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("SubmitTime");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<bool> IsReviewed {
            get {
                return isReviewed;
            }
            set {
                this.ReportPropertyChanging("IsReviewed");
                isReviewed = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsReviewed");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string ReviewerName {
            get {
                return reviewerName;
            }
            set {
                this.ReportPropertyChanging("ReviewerName");
                reviewerName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ReviewerName");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> UploadPoints {
            get {
                return uploadPoints;
            }
            set {
                this.ReportPropertyChanging("UploadPoints");
                uploadPoints = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UploadPoints");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> DownloadPoints {
            get {
                return downloadPoints;
            }
            set {
                this.ReportPropertyChanging("DownloadPoints");
                downloadPoints = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DownloadPoints");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> UploadDate {
            get {
                return uploadDate;
            }
            set {
                this.ReportPropertyChanging("UploadDate");
                uploadDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UploadDate");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> Uploader {
            get {
                return uploader;
            }
            set {
                this.ReportPropertyChanging("Uploader");
                uploader = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Uploader");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> UploadTimes {
            get {
                return uploadTimes;
            }
            set {
                this.ReportPropertyChanging("UploadTimes");
                uploadTimes = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UploadTimes");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> FileFormat {
            get {
                return fileFormat;
            }
            set {
                this.ReportPropertyChanging("FileFormat");
                fileFormat = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FileFormat");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string ApplicantDepartment {
            get {
                return applicantDepartment;
            }
            set {
                this.ReportPropertyChanging("ApplicantDepartment");
                applicantDepartment = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ApplicantDepartment");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string OriginalFileName {
            get {
                return originalFileName;
            }
            set {
                this.ReportPropertyChanging("OriginalFileName");
                originalFileName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("OriginalFileName");
            }
        }
    }

    /// <summary>
    /// Entity mapped to the wn_jfsz type of welvabexModel, with an int key and two nullable int
    /// columns. It uses the same change-reporting pattern and serialization attributes as
    /// PublicResource.
    /// </summary>
    [DataContract(IsReference=true)][Serializable()][EdmEntityType(NamespaceName="welvabexModel", Name="wn_jfsz")]public class PointRule : EntityObject {

        private int id;
        private Nullable<int> uploadScore;
        private Nullable<int> downloadScore;
        /// <summary>
        /// Sets only the key; UploadScore and DownloadScore remain null until they are assigned.
        /// </summary>
        public static PointRule Createwn_jfsz(int id) {
            PointRule pointRule = new PointRule();
            pointRule.ID = id;
            return pointRule;
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]public int ID {
            get {
                return id;
            }
            set {
                // Skipping the reports when the key is unchanged avoids touching the key of a
                // tracked entity. As a result, Createwn_jfsz(0) reports nothing.
                if ((id != value)) {
                    this.ReportPropertyChanging("ID");
                    id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// A null score is stored as-is; this setter applies no default and no range check.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> UploadScore {
            get {
                return uploadScore;
            }
            set {
                this.ReportPropertyChanging("UploadScore");
                uploadScore = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UploadScore");
            }
        }

        /// <summary>
        /// Every assignment is reported, even one that writes the same value back.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public Nullable<int> DownloadScore {
            get {
                return downloadScore;
            }
            set {
                this.ReportPropertyChanging("DownloadScore");
                downloadScore = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DownloadScore");
            }
        }
    }

    /// <summary>
    /// Entity mapped to the wn_rjzc type of welvabexModel, with an int key and two nullable string
    /// columns, following the same pattern as the two classes above.
    /// </summary>
    [DataContract(IsReference=true)][Serializable()][EdmEntityType(NamespaceName="welvabexModel", Name="wn_rjzc")]public class DailyRecord : EntityObject {

        private int id;
        private string title;
        private string note;
        /// <summary>
        /// Sets only the key; Title and Note start as null.
        /// </summary>
        public static DailyRecord Createwn_rjzc(int id) {
            DailyRecord dailyRecord = new DailyRecord();
            dailyRecord.ID = id;
            return dailyRecord;
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]public int ID {
            get {
                return id;
            }
            set {
                // The same key guard as the other entities, so reassigning an equal ID leaves the
                // change tracker untouched.
                if ((id != value)) {
                    this.ReportPropertyChanging("ID");
                    id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Strings are stored with isNullable true, so null is accepted and no length or content
        /// check happens here.
        /// </summary>
        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string Title {
            get {
                return title;
            }
            set {
                this.ReportPropertyChanging("Title");
                title = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Title");
            }
        }

        [DataMember][EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]public string Note {
            get {
                return note;
            }
            set {
                this.ReportPropertyChanging("Note");
                // The ReportPropertyChanging call must come before the field is written, and
                // ReportPropertyChanged must come after it. This order lets the tracker see the
                // old and new values in turn.
                note = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Note");
            }
        }
    }
}
