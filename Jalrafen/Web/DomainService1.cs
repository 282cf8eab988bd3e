using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Client.ApplicationServices;

namespace Silverlight.Web
{
    /// <summary>
    /// Client-side context for the server operations declared in IDomainService1Contract. Entities
    /// loaded through its queries are tracked in one shared container and sent back together in a
    /// single SubmitChanges batch.
    /// </summary>
    public sealed class DomainService1 : DomainContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DomainService1"/> class at the service's
        /// address, relative to the folder the application's .xap is served from.
        /// </summary>
        public DomainService1() : 
                this(new WebDomainClient<IDomainService1Contract>(new Uri("Silverlight-Web-DomainService1.svc", UriKind.Relative)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainService1"/> class.
        /// </summary>
        public DomainService1(DomainClient domainClient) : 
                base(domainClient)
        {
        }

        /// <summary>
        /// Gets a collection of <see cref="Contact"/> entities.
        /// </summary>
        public EntitySet<Contact> wn_bms
        {
            get
            {
                // Returns the set registered in WnEntityContainer. The same set object comes back
                // on every call, so loaded entities and pending edits persist between reads.
                // Asking for a type that is not registered there throws, so this type must stay in
                // the constructor list below.
                return this.EntityContainer.GetEntitySet<Contact>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="Attachment"/> entities.
        /// </summary>
        public EntitySet<Attachment> wn_dwxsls
        {
            get
            {
                // This is the same container lookup as for Contact. Attachment must remain
                // registered in WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<Attachment>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="FileRecord"/> entities.
        /// </summary>
        public EntitySet<FileRecord> wn_grswtxes
        {
            get
            {
                // This is the same container lookup. FileRecord must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<FileRecord>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="FileAttachment"/> entities.
        /// </summary>
        public EntitySet<FileAttachment> wn_grxsls
        {
            get
            {
                // This is the same container lookup. FileAttachment must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<FileAttachment>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="ResourceCategory"/> entities.
        /// </summary>
        public EntitySet<ResourceCategory> wn_gyfls
        {
            get
            {
                // This is the same container lookup. ResourceCategory must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<ResourceCategory>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="ResourceFile"/> entities.
        /// </summary>
        public EntitySet<ResourceFile> wn_gyzyfbs
        {
            get
            {
                // This is the same container lookup. ResourceFile must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<ResourceFile>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="ScoreRange"/> entities.
        /// </summary>
        public EntitySet<ScoreRange> wn_jfszs
        {
            get
            {
                // This is the same container lookup. ScoreRange must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<ScoreRange>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="NoteRecord"/> entities.
        /// </summary>
        public EntitySet<NoteRecord> wn_rjzcs
        {
            get
            {
                // This is the same container lookup. NoteRecord must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<NoteRecord>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="Notice"/> entities.
        /// </summary>
        public EntitySet<Notice> wn_xtggs
        {
            get
            {
                // This is the same container lookup. Notice must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<Notice>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="UserAccount"/> entities.
        /// </summary>
        public EntitySet<UserAccount> wn_yhs
        {
            get
            {
                // This is the same container lookup. UserAccount must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<UserAccount>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="UserMessage"/> entities.
        /// </summary>
        public EntitySet<UserMessage> wn_yhlies
        {
            get
            {
                // This is the same container lookup. UserMessage must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<UserMessage>();
            }
        }

        /// <summary>
        /// Gets a collection of <see cref="Permission"/> entities.
        /// </summary>
        public EntitySet<Permission> wn_yhqxes
        {
            get
            {
                // This is the same container lookup. Permission must remain registered in
                // WnEntityContainer, or this getter throws.
                return this.EntityContainer.GetEntitySet<Permission>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="Contact"/>.
        /// </summary>
        public EntityQuery<Contact> GetWn_bmQuery()
        {
            // Validates the call against this method's declared parameters before the query is
            // built. Null means the operation takes no arguments. If the server method gains
            // parameters, both this name and the argument list must change together.
            this.ValidateMethod("GetWn_bmQuery", null);
            // The string must match the server query operation name exactly. False marks the query
            // as free of side effects, which allows it to go out as a GET and matches the WebGet
            // attribute in the contract. True lets callers add Where, OrderBy, Skip or Take before
            // loading, so filtering and paging can run on the server.
            return this.CreateQuery<Contact>("GetWn_bm", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="Attachment"/>.
        /// </summary>
        public EntityQuery<Attachment> GetWn_dwxslQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_dwxslQuery", null);
            // The operation name must match GetWn_dwxsl in the contract. The query has no side
            // effects and is composable, the same as the Contact query.
            return this.CreateQuery<Attachment>("GetWn_dwxsl", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="FileRecord"/>.
        /// </summary>
        public EntityQuery<FileRecord> GetWn_grswtxQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_grswtxQuery", null);
            // The operation name must match GetWn_grswtx in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<FileRecord>("GetWn_grswtx", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="FileAttachment"/>.
        /// </summary>
        public EntityQuery<FileAttachment> GetWn_grxslQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_grxslQuery", null);
            // The operation name must match GetWn_grxsl in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<FileAttachment>("GetWn_grxsl", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="ResourceCategory"/>.
        /// </summary>
        public EntityQuery<ResourceCategory> GetWn_gyflQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_gyflQuery", null);
            // The operation name must match GetWn_gyfl in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<ResourceCategory>("GetWn_gyfl", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="ResourceFile"/>.
        /// </summary>
        public EntityQuery<ResourceFile> GetWn_gyzyfbQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_gyzyfbQuery", null);
            // The operation name must match GetWn_gyzyfb in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<ResourceFile>("GetWn_gyzyfb", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="ScoreRange"/>.
        /// </summary>
        public EntityQuery<ScoreRange> GetWn_jfszQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_jfszQuery", null);
            // The operation name must match GetWn_jfsz in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<ScoreRange>("GetWn_jfsz", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="NoteRecord"/>.
        /// </summary>
        public EntityQuery<NoteRecord> GetWn_rjzcQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_rjzcQuery", null);
            // The operation name must match GetWn_rjzc in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<NoteRecord>("GetWn_rjzc", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="Notice"/>.
        /// </summary>
        public EntityQuery<Notice> GetWn_xtggQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_xtggQuery", null);
            // The operation name must match GetWn_xtgg in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<Notice>("GetWn_xtgg", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="UserAccount"/>.
        /// </summary>
        public EntityQuery<UserAccount> GetWn_yhQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_yhQuery", null);
            // The operation name must match GetWn_yh in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<UserAccount>("GetWn_yh", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="UserMessage"/>.
        /// </summary>
        public EntityQuery<UserMessage> GetWn_yhlyQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_yhlyQuery", null);
            // The operation name must match GetWn_yhly in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<UserMessage>("GetWn_yhly", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> instance to query for <see cref="Permission"/>.
        /// </summary>
        public EntityQuery<Permission> GetWn_yhqxQuery()
        {
            // Takes no parameters, so null is passed. The method name given here must match this
            // method's own name for validation to find it.
            this.ValidateMethod("GetWn_yhqxQuery", null);
            // The operation name must match GetWn_yhqx in the contract. The query has no side
            // effects and is composable.
            return this.CreateQuery<Permission>("GetWn_yhqx", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityContainer"/> instance.
        /// </summary>
        protected override EntityContainer CreateEntityContainer()
        {
            // The base class calls this to build the single container that every entity set
            // property above reads from, so all sets share one change tracker.
            return new WnEntityContainer();
        }

        /// <summary>
        /// Represents the DomainService EntityContainer.
        /// </summary>
        internal sealed class WnEntityContainer : EntityContainer
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="WnEntityContainer"/> class.
            /// </summary>
            public WnEntityContainer()
            {
                // Only types registered here can be loaded, tracked or submitted. All permits
                // adding, editing and removing Contact entities, and an operation outside a set's
                // allowed list throws on the client.
                this.CreateEntitySet<Contact>(EntitySetOperations.All);
                // Attachment entities may be added, edited and removed on the client.
                this.CreateEntitySet<Attachment>(EntitySetOperations.All);
                // FileRecord entities may be added, edited and removed on the client.
                this.CreateEntitySet<FileRecord>(EntitySetOperations.All);
                // FileAttachment entities may be added, edited and removed on the client.
                this.CreateEntitySet<FileAttachment>(EntitySetOperations.All);
                // ResourceCategory entities may be added, edited and removed on the client.
                this.CreateEntitySet<ResourceCategory>(EntitySetOperations.All);
                // ResourceFile entities may be added, edited and removed on the client.
                this.CreateEntitySet<ResourceFile>(EntitySetOperations.All);
                // ScoreRange entities may be added, edited and removed on the client.
                this.CreateEntitySet<ScoreRange>(EntitySetOperations.All);
                // NoteRecord entities may be added, edited and removed on the client.
                this.CreateEntitySet<NoteRecord>(EntitySetOperations.All);
                // Notice entities may be added, edited and removed on the client.
                this.CreateEntitySet<Notice>(EntitySetOperations.All);
                // UserAccount entities may be added, edited and removed on the client.
                this.CreateEntitySet<UserAccount>(EntitySetOperations.All);
                // UserMessage entities may be added, edited and removed on the client.
                this.CreateEntitySet<UserMessage>(EntitySetOperations.All);
                // Permission entities may be added, edited and removed on the client. Every set
                // property above has a matching registration here, and the two lists must stay in
                // step.
                this.CreateEntitySet<Permission>(EntitySetOperations.All);
            }
        }
        #region Invoke Definitions

        /// <summary>
        /// Contract for invoking operations in the Domain Service.
        /// </summary>
        [System.ServiceModel.ServiceContractAttribute()]
        public interface IDomainService1Contract
        {
            /// <summary>
            /// Asynchronously invokes the 'GetWn_bm' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_bm", ReplyAction="http://tempuri.org/DomainService1/GetWn_bmResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_bmDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_bm(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_bm' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<Contact> EndGetWn_bm(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_dwxsl' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_dwxsl", ReplyAction="http://tempuri.org/DomainService1/GetWn_dwxslResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_dwxslDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_dwxsl(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_dwxsl' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<Attachment> EndGetWn_dwxsl(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_grswtx' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_grswtx", ReplyAction="http://tempuri.org/DomainService1/GetWn_grswtxResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_grswtxDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_grswtx(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_grswtx' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<FileRecord> EndGetWn_grswtx(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_grxsl' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_grxsl", ReplyAction="http://tempuri.org/DomainService1/GetWn_grxslResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_grxslDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_grxsl(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_grxsl' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<FileAttachment> EndGetWn_grxsl(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_gyfl' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_gyfl", ReplyAction="http://tempuri.org/DomainService1/GetWn_gyflResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_gyflDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_gyfl(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_gyfl' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<ResourceCategory> EndGetWn_gyfl(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_gyzyfb' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_gyzyfb", ReplyAction="http://tempuri.org/DomainService1/GetWn_gyzyfbResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_gyzyfbDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_gyzyfb(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_gyzyfb' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<ResourceFile> EndGetWn_gyzyfb(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_jfsz' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_jfsz", ReplyAction="http://tempuri.org/DomainService1/GetWn_jfszResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_jfszDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_jfsz(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_jfsz' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<ScoreRange> EndGetWn_jfsz(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_rjzc' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_rjzc", ReplyAction="http://tempuri.org/DomainService1/GetWn_rjzcResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_rjzcDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_rjzc(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_rjzc' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<NoteRecord> EndGetWn_rjzc(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_xtgg' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_xtgg", ReplyAction="http://tempuri.org/DomainService1/GetWn_xtggResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_xtggDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_xtgg(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_xtgg' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<Notice> EndGetWn_xtgg(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_yh' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_yh", ReplyAction="http://tempuri.org/DomainService1/GetWn_yhResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_yhDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_yh(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_yh' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<UserAccount> EndGetWn_yh(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_yhly' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_yhly", ReplyAction="http://tempuri.org/DomainService1/GetWn_yhlyResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_yhlyDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_yhly(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_yhly' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<UserMessage> EndGetWn_yhly(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'GetWn_yhqx' operation.
            /// </summary>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/GetWn_yhqx", ReplyAction="http://tempuri.org/DomainService1/GetWn_yhqxResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/GetWn_yhqxDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices"), System.ServiceModel.Web.WebGetAttribute()]
            System.IAsyncResult BeginGetWn_yhqx(System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'GetWn_yhqx' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            QueryResult<Permission> EndGetWn_yhqx(System.IAsyncResult result);

            /// <summary>
            /// Asynchronously invokes the 'SubmitChanges' operation.
            /// </summary>
            /// <param name="changeSet">The set of changes that will make up the batch.</param>
            /// <param name="callback">Callback to invoke on completion.</param>
            /// <param name="asyncState">Optional state used to track asynchronous operation.</param>
            [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/DomainService1/SubmitChanges", ReplyAction="http://tempuri.org/DomainService1/SubmitChangesResponse"), System.ServiceModel.FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/DomainService1/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            /// <summary>
            /// Ends an asynchronous operation to invoke the 'SubmitChanges' operation.
            /// </summary>
            /// <param name="result">Result of the asynchronous operation.</param>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        #endregion
    }
}
