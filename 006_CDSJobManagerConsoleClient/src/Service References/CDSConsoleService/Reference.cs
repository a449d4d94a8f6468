namespace CDSJobManagerConsoleClient.CDSConsoleService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RetrieveState", Namespace="http://schemas.datacontract.org/2004/07/CDSConsoleService")]
    [System.SerializableAttribute()]
    public partial class RetrieveState : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool OfflineWorkflowEnabledField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastPollField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OfflineWorkflowEnabled {
            get {
                return this.OfflineWorkflowEnabledField;
            }
            set {
                this.OfflineWorkflowEnabledField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime LastPoll {
            get {
                return this.LastPollField;
            }
            set {
                this.LastPollField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobThreadState", Namespace="http://schemas.datacontract.org/2004/07/CDSConsoleService")]
    [System.SerializableAttribute()]
    public partial class JobThreadState : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRunningField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRunning {
            get {
                return this.IsRunningField;
            }
            set {
                this.IsRunningField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="JobQueue", Namespace="http://schemas.datacontract.org/2004/07/CDSConsoleService")]
    [System.SerializableAttribute()]
    public partial class JobQueue : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ItemsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CDSState", Namespace="http://schemas.datacontract.org/2004/07/CDSConsoleService")]
    [System.SerializableAttribute()]
    public partial class CDSState : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CDSJobManagerConsoleClient.CDSConsoleService.JobThreadState[] ThreadsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CDSJobManagerConsoleClient.CDSConsoleService.JobQueue[] QueuesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] BypassedJobsField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CDSJobManagerConsoleClient.CDSConsoleService.JobThreadState[] Threads {
            get {
                return this.ThreadsField;
            }
            set {
                this.ThreadsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CDSJobManagerConsoleClient.CDSConsoleService.JobQueue[] Queues {
            get {
                return this.QueuesField;
            }
            set {
                this.QueuesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] BypassedJobs {
            get {
                return this.BypassedJobsField;
            }
            set {
                this.BypassedJobsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CDSConsoleService.ICDSService")]
    public interface ICDSService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/BypassCDSForJobs", ReplyAction="http://tempuri.org/ICDSService/BypassCDSForJobsResponse")]
        void BypassCDSForJobs(bool aDummyValue, string[] aJobs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/EnableOfflineWorkflow", ReplyAction="http://tempuri.org/ICDSService/EnableOfflineWorkflowResponse")]
        void EnableOfflineWorkflow(bool aEnableOnlineWorkflow);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/ForcePoll", ReplyAction="http://tempuri.org/ICDSService/ForcePollResponse")]
        void ForcePoll(bool aForcePoll);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/GetRetrieveState", ReplyAction="http://tempuri.org/ICDSService/GetRetrieveStateResponse")]
        CDSJobManagerConsoleClient.CDSConsoleService.RetrieveState GetRetrieveState();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/GetStatus", ReplyAction="http://tempuri.org/ICDSService/GetStatusResponse")]
        CDSJobManagerConsoleClient.CDSConsoleService.CDSState GetStatus(bool getDictatedItems, bool getDefinedItems, bool getScheduledItems, bool getProcessedItems, bool getTranscribedItems, bool getReviewedItems, bool getFailedItems);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/ResetQueues", ReplyAction="http://tempuri.org/ICDSService/ResetQueuesResponse")]
        void ResetQueues();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartAll", ReplyAction="http://tempuri.org/ICDSService/StartAllResponse")]
        void StartAll();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartDictationSubmitter", ReplyAction="http://tempuri.org/ICDSService/StartDictationSubmitterResponse")]
        void StartDictationSubmitter();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartDispatcher", ReplyAction="http://tempuri.org/ICDSService/StartDispatcherResponse")]
        void StartDispatcher();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartDocumentSubmitter", ReplyAction="http://tempuri.org/ICDSService/StartDocumentSubmitterResponse")]
        void StartDocumentSubmitter();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartErrorHandler", ReplyAction="http://tempuri.org/ICDSService/StartErrorHandlerResponse")]
        void StartErrorHandler();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartFinalizer", ReplyAction="http://tempuri.org/ICDSService/StartFinalizerResponse")]
        void StartFinalizer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartMonitor", ReplyAction="http://tempuri.org/ICDSService/StartMonitorResponse")]
        void StartMonitor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartSaveDocumentThread", ReplyAction="http://tempuri.org/ICDSService/StartSaveDocumentThreadResponse")]
        void StartSaveDocumentThread();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartSaveMacroThread", ReplyAction="http://tempuri.org/ICDSService/StartSaveMacroThreadResponse")]
        void StartSaveMacroThread();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StartScheduler", ReplyAction="http://tempuri.org/ICDSService/StartSchedulerResponse")]
        void StartScheduler();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopAll", ReplyAction="http://tempuri.org/ICDSService/StopAllResponse")]
        void StopAll();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopDictationSubmitter", ReplyAction="http://tempuri.org/ICDSService/StopDictationSubmitterResponse")]
        void StopDictationSubmitter();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopDispatcher", ReplyAction="http://tempuri.org/ICDSService/StopDispatcherResponse")]
        void StopDispatcher();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopDocumentSubmitter", ReplyAction="http://tempuri.org/ICDSService/StopDocumentSubmitterResponse")]
        void StopDocumentSubmitter();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopErrorHandler", ReplyAction="http://tempuri.org/ICDSService/StopErrorHandlerResponse")]
        void StopErrorHandler();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopFinalizer", ReplyAction="http://tempuri.org/ICDSService/StopFinalizerResponse")]
        void StopFinalizer();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopMonitor", ReplyAction="http://tempuri.org/ICDSService/StopMonitorResponse")]
        void StopMonitor();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICDSService/StopScheduler", ReplyAction="http://tempuri.org/ICDSService/StopSchedulerResponse")]
        void StopScheduler();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ICDSServiceChannel : CDSJobManagerConsoleClient.CDSConsoleService.ICDSService, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CDSServiceClient : System.ServiceModel.ClientBase<CDSJobManagerConsoleClient.CDSConsoleService.ICDSService>, CDSJobManagerConsoleClient.CDSConsoleService.ICDSService {
        
        public CDSServiceClient() {
        }
        
        public CDSServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CDSServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CDSServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CDSServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void BypassCDSForJobs(bool aDummyValue, string[] aJobs) {
            base.Channel.BypassCDSForJobs(aDummyValue, aJobs);
        }
        
        public void EnableOfflineWorkflow(bool aEnableOnlineWorkflow) {
            base.Channel.EnableOfflineWorkflow(aEnableOnlineWorkflow);
        }
        
        public void ForcePoll(bool aForcePoll) {
            base.Channel.ForcePoll(aForcePoll);
        }
        
        public CDSJobManagerConsoleClient.CDSConsoleService.RetrieveState GetRetrieveState() {
            return base.Channel.GetRetrieveState();
        }
        
        public CDSJobManagerConsoleClient.CDSConsoleService.CDSState GetStatus(bool getDictatedItems, bool getDefinedItems, bool getScheduledItems, bool getProcessedItems, bool getTranscribedItems, bool getReviewedItems, bool getFailedItems) {
            return base.Channel.GetStatus(getDictatedItems, getDefinedItems, getScheduledItems, getProcessedItems, getTranscribedItems, getReviewedItems, getFailedItems);
        }
        
        public void ResetQueues() {
            base.Channel.ResetQueues();
        }
        
        public void StartAll() {
            base.Channel.StartAll();
        }
        
        public void StartDictationSubmitter() {
            base.Channel.StartDictationSubmitter();
        }
        
        public void StartDispatcher() {
            base.Channel.StartDispatcher();
        }
        
        public void StartDocumentSubmitter() {
            base.Channel.StartDocumentSubmitter();
        }
        
        public void StartErrorHandler() {
            base.Channel.StartErrorHandler();
        }
        
        public void StartFinalizer() {
            base.Channel.StartFinalizer();
        }
        
        public void StartMonitor() {
            base.Channel.StartMonitor();
        }
        
        public void StartSaveDocumentThread() {
            base.Channel.StartSaveDocumentThread();
        }
        
        public void StartSaveMacroThread() {
            base.Channel.StartSaveMacroThread();
        }
        
        public void StartScheduler() {
            base.Channel.StartScheduler();
        }
        
        public void StopAll() {
            base.Channel.StopAll();
        }
        
        public void StopDictationSubmitter() {
            base.Channel.StopDictationSubmitter();
        }
        
        public void StopDispatcher() {
            base.Channel.StopDispatcher();
        }
        
        public void StopDocumentSubmitter() {
            base.Channel.StopDocumentSubmitter();
        }
        
        public void StopErrorHandler() {
            base.Channel.StopErrorHandler();
        }
        
        public void StopFinalizer() {
            base.Channel.StopFinalizer();
        }
        
        public void StopMonitor() {
            base.Channel.StopMonitor();
        }
        
        public void StopScheduler() {
            base.Channel.StopScheduler();
        }
    }
}
