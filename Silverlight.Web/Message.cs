/*
 * Defines an Entity Framework entity for the model type named in its attribute, with a 64-bit key
 * and nullable text, date and flag columns. Every property wraps a private field, and each setter
 * runs the same steps in order: a partial changing hook, ReportPropertyChanging, storing the value
 * through SetValidValue, ReportPropertyChanged, then a partial changed hook. That order lets the
 * change tracker record original values and lets listeners see both events. The DataContract and
 * DataMember attributes let the object be serialized, and IsReference keeps shared references
 * intact.
 */
using System;
using System.Data.Objects.DataClasses;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Silverlight.Web
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="welvabexModel", Name="wn_yhly")]
    public partial class Message : EntityObject
    {
        #region Factory Method
        
        /// <summary>
        /// Create a new Message object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static Message Createwn_yhly(global::System.Int64 id)
        {
            // Uses the parameterless constructor, so every property other than ID keeps its
            // default: null for the strings and for the nullable date and flag values.
            Message message = new Message();
            // Assigning through the property rather than the field runs the full setter. On a new
            // object ID starts at 0, so any nonzero id passes the equality check and is reported,
            // while an id of 0 is stored without any events.
            message.ID = id;
            return message;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only a real change reaches the tracker: with ID at 5, assigning 5 again does
                // nothing, while assigning 6 runs the hooks and reports. For an entity that is
                // already tracked, Entity Framework throws when a key property reports a change,
                // so this guard keeps same-value assignments harmless.
                if (_ID != value)
                {
                    // The hook sees the incoming value while _ID still holds the old one. It is a
                    // partial method, so the call has no effect unless another part of this class
                    // implements it.
                    OnIDChanging(value);
                    // Must come before the field is written so the tracker can capture the current
                    // value as the original. It also raises PropertyChanging for listeners.
                    ReportPropertyChanging("ID");
                    // For a non-nullable value type, SetValidValue returns the value unchanged.
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // After the field holds the new value, this marks the property modified on a
                    // tracked entity and raises PropertyChanged.
                    ReportPropertyChanged("ID");
                    // Runs last, so an implementation can read the stored new value.
                    OnIDChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key, accessed only through ID.
        /// </summary>
        private global::System.Int64 _ID;
        partial void OnIDChanging(global::System.Int64 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Author
        {
            get
            {
                return _Author;
            }
            set
            {
                // Unlike ID, this setter has no equality check. Assigning the value the property
                // already has still runs both hooks and reports a change, so a tracked entity is
                // marked modified even when nothing differs.
                OnAuthorChanging(value);
                // The name passed here is the one change tracking uses for this column, so it must
                // stay in step with the model's member name, which is the C# property name.
                ReportPropertyChanging("Author");
                // The true argument declares the column nullable, so null is accepted and stored.
                // With false, SetValidValue would throw a ConstraintException on null.
                _Author = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Author");
                OnAuthorChanged();
            }
        }
        private global::System.String _Author;
        partial void OnAuthorChanging(global::System.String value);
        partial void OnAuthorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                OnTitleChanging(value);
                ReportPropertyChanging("Title");
                // Follows the same sequence as Author: hook, report, store, report, hook. The
                // string passed to both report calls must stay equal to the property name.
                _Title = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Title");
                OnTitleChanged();
            }
        }
        private global::System.String _Title;
        partial void OnTitleChanging(global::System.String value);
        partial void OnTitleChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                // Hooks and reports run in the same order as for the other string properties. This
                // setter checks neither length nor content.
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> PostedTime
        {
            get
            {
                return _PostedTime;
            }
            set
            {
                OnPostedTimeChanging(value);
                ReportPropertyChanging("PostedTime");
                // For a nullable date, null passes through as a missing value. No conversion or
                // range check is applied here.
                _PostedTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PostedTime");
                OnPostedTimeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _PostedTime;
        partial void OnPostedTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnPostedTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AttachmentUrl
        {
            get
            {
                return _AttachmentUrl;
            }
            set
            {
                OnAttachmentUrlChanging(value);
                ReportPropertyChanging("AttachmentUrl");
                // The stored text is not checked for being a well-formed address. Any string,
                // including an empty string or null, is kept as given.
                _AttachmentUrl = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AttachmentUrl");
                OnAttachmentUrlChanged();
            }
        }
        private global::System.String _AttachmentUrl;
        partial void OnAttachmentUrlChanging(global::System.String value);
        partial void OnAttachmentUrlChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Recipient
        {
            get
            {
                return _Recipient;
            }
            set
            {
                OnRecipientChanging(value);
                ReportPropertyChanging("Recipient");
                // Null is allowed here as for the other string columns, so code that reads
                // Recipient must handle a missing value.
                _Recipient = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Recipient");
                OnRecipientChanged();
            }
        }
        private global::System.String _Recipient;
        partial void OnRecipientChanging(global::System.String value);
        partial void OnRecipientChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String blybm
        {
            get
            {
                return _blybm;
            }
            set
            {
                OnblybmChanging(value);
                // The name passed to the tracker matches the property name exactly, including
                // case.
                ReportPropertyChanging("blybm");
                _blybm = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("blybm");
                OnblybmChanged();
            }
        }
        private global::System.String _blybm;
        partial void OnblybmChanging(global::System.String value);
        partial void OnblybmChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> IsRead
        {
            get
            {
                return _IsRead;
            }
            set
            {
                OnIsReadChanging(value);
                ReportPropertyChanging("IsRead");
                // Being nullable, the flag has three states: true, false, and null when no value
                // was stored. A fresh object from the factory starts at null.
                _IsRead = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsRead");
                OnIsReadChanged();
            }
        }
        private global::System.Nullable<global::System.Boolean> _IsRead;
        partial void OnIsReadChanging(global::System.Nullable<global::System.Boolean> value);
        partial void OnIsReadChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ReadTime
        {
            get
            {
                return _ReadTime;
            }
            set
            {
                OnReadTimeChanging(value);
                ReportPropertyChanging("ReadTime");
                // ReadTime is set independently of IsRead. Nothing in either setter keeps the two
                // consistent, so setting one does not change the other.
                _ReadTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadTime");
                OnReadTimeChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _ReadTime;
        partial void OnReadTimeChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnReadTimeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String OriginalFileName
        {
            get
            {
                return _OriginalFileName;
            }
            set
            {
                OnOriginalFileNameChanging(value);
                ReportPropertyChanging("OriginalFileName");
                // Stored as given, with null allowed. As in every setter here except ID's, change
                // events fire even when the value is unchanged.
                _OriginalFileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("OriginalFileName");
                OnOriginalFileNameChanged();
            }
        }
        private global::System.String _OriginalFileName;
        partial void OnOriginalFileNameChanging(global::System.String value);
        partial void OnOriginalFileNameChanged();

        #endregion

    }
}
