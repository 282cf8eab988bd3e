/*
 * Declares the client's asynchronous view of the service. Each operation is a Begin/End pair:
 * Begin starts the call, and the matching End, given the same IAsyncResult, returns its value or
 * throws the service's fault. Each CompletedEventArgs class carries one finished call to an event
 * handler. Its constructor keeps the raw results array, and Result first calls
 * RaiseExceptionIfNecessary, then converts element 0 to the operation's return type. ActionUpload
 * has no such class because its End returns nothing.
 */
namespace Jalrafen.ServiceReference_wcfhs {
    using System;
    
    
    // The contract of the server's Jalrafen.Web.ClientBin.Service1, as Service1Client calls it.
    [System.ServiceModel.ServiceContractAttribute(Namespace="")]
    public interface Service1 {
        
        /// <summary>
        /// AsyncPattern = true makes WCF treat BeginActionUpload and EndActionUpload as one
        /// operation named ActionUpload. That name, the parameter names and the empty contract
        /// namespace must match the server's contract for messages to be dispatched.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginActionUpload(string fileName, byte[] fileData, bool isAppend, System.AsyncCallback callback, object asyncState);
        
        void EndActionUpload(System.IAsyncResult result);
        
        /// <summary>
        /// The seven strings are sent in this order; swapping two of them still compiles but sends
        /// the wrong values.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginSend(string from, string to, string subject, string body, string userName, string password, string smtpHost, System.AsyncCallback callback, object asyncState);
        
        bool EndSend(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginFileDelete(string fileName, System.AsyncCallback callback, object asyncState);
        
        string EndFileDelete(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult BeginIsFileexcist(string fileName, System.AsyncCallback callback, object asyncState);
        
        bool EndIsFileexcist(System.IAsyncResult result);
        
        /// <summary>
        /// sqlbf and sqlhf take the same four strings and return a string, so the compiler cannot
        /// tell a call to one from a call to the other.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult Beginsqlbf(string ljzf, string xzsjk, string bflj, string wjm, System.AsyncCallback callback, object asyncState);
        
        string Endsqlbf(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult Beginsqlhf(string ljzf, string xzsjk, string bflj, string wjm, System.AsyncCallback callback, object asyncState);
        
        string Endsqlhf(System.IAsyncResult result);
        
        /// <summary>
        /// Takes no arguments apart from callback and asyncState.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult Beginhqjqm(System.AsyncCallback callback, object asyncState);
        
        string Endhqjqm(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true)]
        System.IAsyncResult Beginhqfwqsj(System.AsyncCallback callback, object asyncState);
        
        System.DateTime Endhqfwqsj(System.IAsyncResult result);
    }
    
    public partial class SendCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Element 0 holds the operation's return value.
        /// </summary>
        private object[] results;
        
        public SendCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                // Throws before results is touched if the call failed, with the error as inner
                // exception, or InvalidOperationException if it was cancelled.
                base.RaiseExceptionIfNecessary();
                // An unboxing cast: an element 0 that is not a bool throws InvalidCastException.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class FileDeleteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public FileDeleteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                // A string cast, so a null element 0 gives null rather than an exception.
                return ((string)(this.results[0]));
            }
        }
    }
    
    public partial class IsFileexcistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public IsFileexcistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                base.RaiseExceptionIfNecessary();
                // As in SendCompletedEventArgs, element 0 must be a boxed bool.
                return ((bool)(this.results[0]));
            }
        }
    }
    
    public partial class sqlbfCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public sqlbfCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    public partial class sqlhfCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public sqlhfCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                // Reached only after RaiseExceptionIfNecessary has passed.
                return ((string)(this.results[0]));
            }
        }
    }
    
    public partial class hqjqmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public hqjqmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                base.RaiseExceptionIfNecessary();
                // Returns whatever string the service sent, null included.
                return ((string)(this.results[0]));
            }
        }
    }
    
    public partial class hqfwqsjCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public hqfwqsjCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.DateTime Result {
            get {
                base.RaiseExceptionIfNecessary();
                // Unboxes a DateTime; a null element 0 throws NullReferenceException here.
                return ((System.DateTime)(this.results[0]));
            }
        }
    }
}
