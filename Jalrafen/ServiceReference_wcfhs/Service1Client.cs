namespace Jalrafen.ServiceReference_wcfhs {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Service1Client : System.ServiceModel.ClientBase<Jalrafen.ServiceReference_wcfhs.Service1>, Jalrafen.ServiceReference_wcfhs.Service1 {
        
        private BeginOperationDelegate onBeginActionUploadDelegate;
        
        private EndOperationDelegate onEndActionUploadDelegate;
        
        private System.Threading.SendOrPostCallback onActionUploadCompletedDelegate;
        
        private BeginOperationDelegate onBeginSendDelegate;
        
        private EndOperationDelegate onEndSendDelegate;
        
        private System.Threading.SendOrPostCallback onSendCompletedDelegate;
        
        private BeginOperationDelegate onBeginFileDeleteDelegate;
        
        private EndOperationDelegate onEndFileDeleteDelegate;
        
        private System.Threading.SendOrPostCallback onFileDeleteCompletedDelegate;
        
        private BeginOperationDelegate onBeginIsFileexcistDelegate;
        
        private EndOperationDelegate onEndIsFileexcistDelegate;
        
        private System.Threading.SendOrPostCallback onIsFileexcistCompletedDelegate;
        
        private BeginOperationDelegate onBeginsqlbfDelegate;
        
        private EndOperationDelegate onEndsqlbfDelegate;
        
        private System.Threading.SendOrPostCallback onsqlbfCompletedDelegate;
        
        private BeginOperationDelegate onBeginsqlhfDelegate;
        
        private EndOperationDelegate onEndsqlhfDelegate;
        
        private System.Threading.SendOrPostCallback onsqlhfCompletedDelegate;
        
        private BeginOperationDelegate onBeginhqjqmDelegate;
        
        private EndOperationDelegate onEndhqjqmDelegate;
        
        private System.Threading.SendOrPostCallback onhqjqmCompletedDelegate;
        
        private BeginOperationDelegate onBeginhqfwqsjDelegate;
        
        private EndOperationDelegate onEndhqfwqsjDelegate;
        
        private System.Threading.SendOrPostCallback onhqfwqsjCompletedDelegate;
        
        private BeginOperationDelegate onBeginOpenDelegate;
        
        private EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private BeginOperationDelegate onBeginCloseDelegate;
        
        private EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Service1Client() {
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Service1Client(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Service1Client(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Service1Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public Service1Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpC" +
                            "ookieContainerBindingElement.");
                }
            }
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> ActionUploadCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.BeginActionUpload(string fileName, byte[] fileData, bool isAppend, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginActionUpload(fileName, fileData, isAppend, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        void Jalrafen.ServiceReference_wcfhs.Service1.EndActionUpload(System.IAsyncResult result) {
            base.Channel.EndActionUpload(result);
        }
        
        private System.IAsyncResult OnBeginActionUpload(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string fileName = ((string)(inValues[0]));
            byte[] fileData = ((byte[])(inValues[1]));
            bool isAppend = ((bool)(inValues[2]));
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).BeginActionUpload(fileName, fileData, isAppend, callback, asyncState);
        }
        
        private object[] OnEndActionUpload(System.IAsyncResult result) {
            ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).EndActionUpload(result);
            return null;
        }
        
        private void OnActionUploadCompleted(object state) {
            if ((this.ActionUploadCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ActionUploadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void ActionUploadAsync(string fileName, byte[] fileData, bool isAppend) {
            this.ActionUploadAsync(fileName, fileData, isAppend, null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void ActionUploadAsync(string fileName, byte[] fileData, bool isAppend, object userState) {
            if ((this.onBeginActionUploadDelegate == null)) {
                this.onBeginActionUploadDelegate = new BeginOperationDelegate(this.OnBeginActionUpload);
            }
            if ((this.onEndActionUploadDelegate == null)) {
                this.onEndActionUploadDelegate = new EndOperationDelegate(this.OnEndActionUpload);
            }
            if ((this.onActionUploadCompletedDelegate == null)) {
                this.onActionUploadCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnActionUploadCompleted);
            }
            base.InvokeAsync(this.onBeginActionUploadDelegate, new object[] {
                        fileName,
                        fileData,
                        isAppend}, this.onEndActionUploadDelegate, this.onActionUploadCompletedDelegate, userState);
        }
        
        public event System.EventHandler<SendCompletedEventArgs> SendCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.BeginSend(string from, string to, string subject, string body, string userName, string password, string smtpHost, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSend(from, to, subject, body, userName, password, smtpHost, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Jalrafen.ServiceReference_wcfhs.Service1.EndSend(System.IAsyncResult result) {
            return base.Channel.EndSend(result);
        }
        
        private System.IAsyncResult OnBeginSend(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string from = ((string)(inValues[0]));
            string to = ((string)(inValues[1]));
            string subject = ((string)(inValues[2]));
            string body = ((string)(inValues[3]));
            string userName = ((string)(inValues[4]));
            string password = ((string)(inValues[5]));
            string smtpHost = ((string)(inValues[6]));
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).BeginSend(from, to, subject, body, userName, password, smtpHost, callback, asyncState);
        }
        
        private object[] OnEndSend(System.IAsyncResult result) {
            bool retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).EndSend(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSendCompleted(object state) {
            if ((this.SendCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SendCompleted(this, new SendCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void SendAsync(string from, string to, string subject, string body, string userName, string password, string smtpHost) {
            this.SendAsync(from, to, subject, body, userName, password, smtpHost, null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void SendAsync(string from, string to, string subject, string body, string userName, string password, string smtpHost, object userState) {
            if ((this.onBeginSendDelegate == null)) {
                this.onBeginSendDelegate = new BeginOperationDelegate(this.OnBeginSend);
            }
            if ((this.onEndSendDelegate == null)) {
                this.onEndSendDelegate = new EndOperationDelegate(this.OnEndSend);
            }
            if ((this.onSendCompletedDelegate == null)) {
                this.onSendCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendCompleted);
            }
            base.InvokeAsync(this.onBeginSendDelegate, new object[] {
                        from,
                        to,
                        subject,
                        body,
                        userName,
                        password,
                        smtpHost}, this.onEndSendDelegate, this.onSendCompletedDelegate, userState);
        }
        
        public event System.EventHandler<FileDeleteCompletedEventArgs> FileDeleteCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.BeginFileDelete(string fileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFileDelete(fileName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Jalrafen.ServiceReference_wcfhs.Service1.EndFileDelete(System.IAsyncResult result) {
            return base.Channel.EndFileDelete(result);
        }
        
        private System.IAsyncResult OnBeginFileDelete(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string fileName = ((string)(inValues[0]));
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).BeginFileDelete(fileName, callback, asyncState);
        }
        
        private object[] OnEndFileDelete(System.IAsyncResult result) {
            string retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).EndFileDelete(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFileDeleteCompleted(object state) {
            if ((this.FileDeleteCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.FileDeleteCompleted(this, new FileDeleteCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void FileDeleteAsync(string fileName) {
            this.FileDeleteAsync(fileName, null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void FileDeleteAsync(string fileName, object userState) {
            if ((this.onBeginFileDeleteDelegate == null)) {
                this.onBeginFileDeleteDelegate = new BeginOperationDelegate(this.OnBeginFileDelete);
            }
            if ((this.onEndFileDeleteDelegate == null)) {
                this.onEndFileDeleteDelegate = new EndOperationDelegate(this.OnEndFileDelete);
            }
            if ((this.onFileDeleteCompletedDelegate == null)) {
                this.onFileDeleteCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFileDeleteCompleted);
            }
            base.InvokeAsync(this.onBeginFileDeleteDelegate, new object[] {
                        fileName}, this.onEndFileDeleteDelegate, this.onFileDeleteCompletedDelegate, userState);
        }
        
        public event System.EventHandler<IsFileexcistCompletedEventArgs> IsFileexcistCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.BeginIsFileexcist(string fileName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsFileexcist(fileName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool Jalrafen.ServiceReference_wcfhs.Service1.EndIsFileexcist(System.IAsyncResult result) {
            return base.Channel.EndIsFileexcist(result);
        }
        
        private System.IAsyncResult OnBeginIsFileexcist(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string fileName = ((string)(inValues[0]));
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).BeginIsFileexcist(fileName, callback, asyncState);
        }
        
        private object[] OnEndIsFileexcist(System.IAsyncResult result) {
            bool retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).EndIsFileexcist(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsFileexcistCompleted(object state) {
            if ((this.IsFileexcistCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsFileexcistCompleted(this, new IsFileexcistCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void IsFileexcistAsync(string fileName) {
            this.IsFileexcistAsync(fileName, null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void IsFileexcistAsync(string fileName, object userState) {
            if ((this.onBeginIsFileexcistDelegate == null)) {
                this.onBeginIsFileexcistDelegate = new BeginOperationDelegate(this.OnBeginIsFileexcist);
            }
            if ((this.onEndIsFileexcistDelegate == null)) {
                this.onEndIsFileexcistDelegate = new EndOperationDelegate(this.OnEndIsFileexcist);
            }
            if ((this.onIsFileexcistCompletedDelegate == null)) {
                this.onIsFileexcistCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsFileexcistCompleted);
            }
            base.InvokeAsync(this.onBeginIsFileexcistDelegate, new object[] {
                        fileName}, this.onEndIsFileexcistDelegate, this.onIsFileexcistCompletedDelegate, userState);
        }
        
        public event System.EventHandler<sqlbfCompletedEventArgs> sqlbfCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.Beginsqlbf(string ljzf, string xzsjk, string bflj, string wjm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginsqlbf(ljzf, xzsjk, bflj, wjm, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Jalrafen.ServiceReference_wcfhs.Service1.Endsqlbf(System.IAsyncResult result) {
            return base.Channel.Endsqlbf(result);
        }
        
        private System.IAsyncResult OnBeginsqlbf(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ljzf = ((string)(inValues[0]));
            string xzsjk = ((string)(inValues[1]));
            string bflj = ((string)(inValues[2]));
            string wjm = ((string)(inValues[3]));
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Beginsqlbf(ljzf, xzsjk, bflj, wjm, callback, asyncState);
        }
        
        private object[] OnEndsqlbf(System.IAsyncResult result) {
            string retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Endsqlbf(result);
            return new object[] {
                    retVal};
        }
        
        private void OnsqlbfCompleted(object state) {
            if ((this.sqlbfCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.sqlbfCompleted(this, new sqlbfCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void sqlbfAsync(string ljzf, string xzsjk, string bflj, string wjm) {
            this.sqlbfAsync(ljzf, xzsjk, bflj, wjm, null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void sqlbfAsync(string ljzf, string xzsjk, string bflj, string wjm, object userState) {
            if ((this.onBeginsqlbfDelegate == null)) {
                this.onBeginsqlbfDelegate = new BeginOperationDelegate(this.OnBeginsqlbf);
            }
            if ((this.onEndsqlbfDelegate == null)) {
                this.onEndsqlbfDelegate = new EndOperationDelegate(this.OnEndsqlbf);
            }
            if ((this.onsqlbfCompletedDelegate == null)) {
                this.onsqlbfCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsqlbfCompleted);
            }
            base.InvokeAsync(this.onBeginsqlbfDelegate, new object[] {
                        ljzf,
                        xzsjk,
                        bflj,
                        wjm}, this.onEndsqlbfDelegate, this.onsqlbfCompletedDelegate, userState);
        }
        
        public event System.EventHandler<sqlhfCompletedEventArgs> sqlhfCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.Beginsqlhf(string ljzf, string xzsjk, string bflj, string wjm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginsqlhf(ljzf, xzsjk, bflj, wjm, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Jalrafen.ServiceReference_wcfhs.Service1.Endsqlhf(System.IAsyncResult result) {
            return base.Channel.Endsqlhf(result);
        }
        
        private System.IAsyncResult OnBeginsqlhf(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string ljzf = ((string)(inValues[0]));
            string xzsjk = ((string)(inValues[1]));
            string bflj = ((string)(inValues[2]));
            string wjm = ((string)(inValues[3]));
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Beginsqlhf(ljzf, xzsjk, bflj, wjm, callback, asyncState);
        }
        
        private object[] OnEndsqlhf(System.IAsyncResult result) {
            string retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Endsqlhf(result);
            return new object[] {
                    retVal};
        }
        
        private void OnsqlhfCompleted(object state) {
            if ((this.sqlhfCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.sqlhfCompleted(this, new sqlhfCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RestoreDatabaseAsync(string ljzf, string xzsjk, string bflj, string wjm) {
            this.RestoreDatabaseAsync(ljzf, xzsjk, bflj, wjm, null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void RestoreDatabaseAsync(string ljzf, string xzsjk, string bflj, string wjm, object userState) {
            if ((this.onBeginsqlhfDelegate == null)) {
                this.onBeginsqlhfDelegate = new BeginOperationDelegate(this.OnBeginsqlhf);
            }
            if ((this.onEndsqlhfDelegate == null)) {
                this.onEndsqlhfDelegate = new EndOperationDelegate(this.OnEndsqlhf);
            }
            if ((this.onsqlhfCompletedDelegate == null)) {
                this.onsqlhfCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnsqlhfCompleted);
            }
            base.InvokeAsync(this.onBeginsqlhfDelegate, new object[] {
                        ljzf,
                        xzsjk,
                        bflj,
                        wjm}, this.onEndsqlhfDelegate, this.onsqlhfCompletedDelegate, userState);
        }
        
        public event System.EventHandler<hqjqmCompletedEventArgs> hqjqmCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.Beginhqjqm(System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginhqjqm(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string Jalrafen.ServiceReference_wcfhs.Service1.Endhqjqm(System.IAsyncResult result) {
            return base.Channel.Endhqjqm(result);
        }
        
        private System.IAsyncResult OnBeginhqjqm(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Beginhqjqm(callback, asyncState);
        }
        
        private object[] OnEndhqjqm(System.IAsyncResult result) {
            string retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Endhqjqm(result);
            return new object[] {
                    retVal};
        }
        
        private void OnhqjqmCompleted(object state) {
            if ((this.hqjqmCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.hqjqmCompleted(this, new hqjqmCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void GetMachineNameAsync() {
            this.GetMachineNameAsync(null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void GetMachineNameAsync(object userState) {
            if ((this.onBeginhqjqmDelegate == null)) {
                this.onBeginhqjqmDelegate = new BeginOperationDelegate(this.OnBeginhqjqm);
            }
            if ((this.onEndhqjqmDelegate == null)) {
                this.onEndhqjqmDelegate = new EndOperationDelegate(this.OnEndhqjqm);
            }
            if ((this.onhqjqmCompletedDelegate == null)) {
                this.onhqjqmCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnhqjqmCompleted);
            }
            base.InvokeAsync(this.onBeginhqjqmDelegate, null, this.onEndhqjqmDelegate, this.onhqjqmCompletedDelegate, userState);
        }
        
        public event System.EventHandler<hqfwqsjCompletedEventArgs> hqfwqsjCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult Jalrafen.ServiceReference_wcfhs.Service1.Beginhqfwqsj(System.AsyncCallback callback, object asyncState) {
            return base.Channel.Beginhqfwqsj(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.DateTime Jalrafen.ServiceReference_wcfhs.Service1.Endhqfwqsj(System.IAsyncResult result) {
            return base.Channel.Endhqfwqsj(result);
        }
        
        private System.IAsyncResult OnBeginhqfwqsj(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Beginhqfwqsj(callback, asyncState);
        }
        
        private object[] OnEndhqfwqsj(System.IAsyncResult result) {
            System.DateTime retVal = ((Jalrafen.ServiceReference_wcfhs.Service1)(this)).Endhqfwqsj(result);
            return new object[] {
                    retVal};
        }
        
        private void OnhqfwqsjCompleted(object state) {
            if ((this.hqfwqsjCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.hqfwqsjCompleted(this, new hqfwqsjCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void GetServerTimeAsync() {
            this.GetServerTimeAsync(null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void GetServerTimeAsync(object userState) {
            if ((this.onBeginhqfwqsjDelegate == null)) {
                this.onBeginhqfwqsjDelegate = new BeginOperationDelegate(this.OnBeginhqfwqsj);
            }
            if ((this.onEndhqfwqsjDelegate == null)) {
                this.onEndhqfwqsjDelegate = new EndOperationDelegate(this.OnEndhqfwqsj);
            }
            if ((this.onhqfwqsjCompletedDelegate == null)) {
                this.onhqfwqsjCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnhqfwqsjCompleted);
            }
            base.InvokeAsync(this.onBeginhqfwqsjDelegate, null, this.onEndhqfwqsjDelegate, this.onhqfwqsjCompletedDelegate, userState);
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override Jalrafen.ServiceReference_wcfhs.Service1 CreateChannel() {
            return new ServiceChannel(this);
        }
        
        private class ServiceChannel : ChannelBase<Jalrafen.ServiceReference_wcfhs.Service1>, Jalrafen.ServiceReference_wcfhs.Service1 {
            
            public ServiceChannel(System.ServiceModel.ClientBase<Jalrafen.ServiceReference_wcfhs.Service1> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginActionUpload(string fileName, byte[] fileData, bool isAppend, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = fileName;
                _args[1] = fileData;
                _args[2] = isAppend;
                System.IAsyncResult _result = base.BeginInvoke("ActionUpload", _args, callback, asyncState);
                return _result;
            }
            
            public void EndActionUpload(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("ActionUpload", _args, result);
            }
            
            public System.IAsyncResult BeginSend(string from, string to, string subject, string body, string userName, string password, string smtpHost, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = from;
                _args[1] = to;
                _args[2] = subject;
                _args[3] = body;
                _args[4] = userName;
                _args[5] = password;
                _args[6] = smtpHost;
                System.IAsyncResult _result = base.BeginInvoke("Send", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndSend(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("Send", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginFileDelete(string fileName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = fileName;
                System.IAsyncResult _result = base.BeginInvoke("FileDelete", _args, callback, asyncState);
                return _result;
            }
            
            public string EndFileDelete(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("FileDelete", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsFileexcist(string fileName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = fileName;
                System.IAsyncResult _result = base.BeginInvoke("IsFileexcist", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsFileexcist(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsFileexcist", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginsqlbf(string ljzf, string xzsjk, string bflj, string wjm, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = ljzf;
                _args[1] = xzsjk;
                _args[2] = bflj;
                _args[3] = wjm;
                System.IAsyncResult _result = base.BeginInvoke("sqlbf", _args, callback, asyncState);
                return _result;
            }
            
            public string Endsqlbf(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("sqlbf", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginsqlhf(string ljzf, string xzsjk, string bflj, string wjm, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = ljzf;
                _args[1] = xzsjk;
                _args[2] = bflj;
                _args[3] = wjm;
                System.IAsyncResult _result = base.BeginInvoke("sqlhf", _args, callback, asyncState);
                return _result;
            }
            
            public string Endsqlhf(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("sqlhf", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginhqjqm(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("hqjqm", _args, callback, asyncState);
                return _result;
            }
            
            public string Endhqjqm(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("hqjqm", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult Beginhqfwqsj(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("hqfwqsj", _args, callback, asyncState);
                return _result;
            }
            
            public System.DateTime Endhqfwqsj(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.DateTime _result = ((System.DateTime)(base.EndInvoke("hqfwqsj", _args, result)));
                return _result;
            }
        }
    }
}
