namespace WCFClient.ServiceReference {
    using System;
    using System.Runtime.Serialization;
    
    // The data contracts of IStudyService, in the service's namespace.
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ActionTypesMainAction", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public enum ActionTypesMainAction {
        [EnumMember()] view,
        [EnumMember()] AutoSave,
        [EnumMember()] OpenOrder,
        [EnumMember()] OpenCurrentStudy,
        [EnumMember()] CloseAndCreateNewOrder,
        [EnumMember()] DiscontinueStudy,
        [EnumMember()] GenerateNotesFromAUCOverrides,
        [EnumMember()] RetrieveStudy,
        [EnumMember()] SetVisitIVTAndPreCertRequired,
        [EnumMember()] StudyCenterRetrieveOrder,
        [EnumMember()] UI_PatientArrived,
        [EnumMember()] UI_PatientCheckingIn,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="GridWSColumnFilter", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class GridWSColumnFilter {
        [DataMember()] public string ColumnName { get; set; }
        [DataMember()] public Operation Operation { get; set; }
        [DataMember()] public bool OperationSpecified { get; set; }
        [DataMember()] public object[] Values { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ActionTypesDBAction", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public enum ActionTypesDBAction {
        [EnumMember()] Any,
        [EnumMember()] PatientModified,
        [EnumMember()] ScanDocAssociated,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="StatusTypesStatus", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public enum StatusTypesStatus {
        [EnumMember()] Queued,
        [EnumMember()] ARRIVED,
        [EnumMember()] CheckedIn,
        [EnumMember()] STARTED,
        [EnumMember()] COMPLETED,
        [EnumMember()] complete,
        [EnumMember()] Downloaded,
        [EnumMember()] SIGN,
        [EnumMember()] SEND,
        [EnumMember()] REPRINT,
        [EnumMember()] BILLED,
        [EnumMember()] NOCHARGE,
        [EnumMember()] NOSHOW,
        [EnumMember()] EARLYCAN,
        [EnumMember()] FORCANCEL,
        [EnumMember()] CANCELLED,
        [EnumMember()] Cancelled,
        [EnumMember()] cancelled,
        [EnumMember()] Canceled,
        [EnumMember()] Discontinued,
        [EnumMember()] discontinued,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="CodingStatusTypesCodingStatus", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public enum CodingStatusTypesCodingStatus {
        [EnumMember()] Tentative,
        [EnumMember()] Submitted,
        [EnumMember()] Final,
        [EnumMember()] NotSufficient,
        [EnumMember()] NotUnderstood,
        [EnumMember()] NotRemitting,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="FillBy", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public enum FillBy {
        [EnumMember()] Order,
        [EnumMember()] OrderKey,
        [EnumMember()] StudyKey,
        [EnumMember()] VisitKey,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="Operation", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public enum Operation {
        [EnumMember()] Equal,
        [EnumMember()] GreaterThanOrEqual,
        [EnumMember()] LessThanOrEqual,
    }
    
    /// <summary>
    /// A DataSet sent by the service; it arrives as a plain DataSet and is read into the typed
    /// DataSet of its name.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="DataContainer", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class DataContainer {
        [DataMember()] public System.Data.DataSet Data { get; set; }
        
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext aContext) {
            this.Data = WCFClient.DataStoreBase.ToTypedDataSet(this.Data);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ColumnDetail", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class ColumnDetail {
        [DataMember()] public string Name { get; set; }
        [DataMember()] public string Value { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="TraceInfo", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class TraceInfo {
        [DataMember()] public string Description { get; set; }
        [DataMember()] public string Notes { get; set; }
        [DataMember()] public WCFClient.ServiceReference.DateTimeOffset StartDate { get; set; }
        [DataMember()] public WCFClient.ServiceReference.DateTimeOffset EndDate { get; set; }
        [DataMember()] public string SourceDescription { get; set; }
        [DataMember()] public string UserID { get; set; }
        [DataMember()] public string MetaData { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="AuditEvent", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class AuditEvent {
        [DataMember()] public string Message { get; set; }
        [DataMember()] public string Notes { get; set; }
        [DataMember()] public WCFClient.ServiceReference.DateTimeOffset TimeOfAuditEvent { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="ChairOccupancy", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class ChairOccupancy {
        [DataMember()] public int ChairKey { get; set; }
        public bool ChairKeySpecified { get; set; }
        [DataMember()] public System.DateTime ExpirationDate { get; set; }
        public bool ExpirationDateSpecified { get; set; }
        [DataMember()] public string OccupantUserID { get; set; }
        [DataMember()] public bool PrimaryChairFlag { get; set; }
        public bool PrimaryChairFlagSpecified { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="PatientAlertInfo", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class PatientAlertInfo {
        [DataMember()] public string FlagCode { get; set; }
        [DataMember()] public int OrderKey { get; set; }
        [DataMember()] public string Note { get; set; }
        [DataMember()] public string LastUpdatedBy { get; set; }
        [DataMember()] public WCFClient.ServiceReference.DateTimeOffset LastUpdatedDate { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="AUCTooltipData", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class AUCTooltipData {
        [DataMember()] public string ProcedureCode { get; set; }
        [DataMember()] public string HardshipCode { get; set; }
        [DataMember()] public string[] AdherenceCodes { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="UMTooltipData", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class UMTooltipData {
        [DataMember()] public bool IsExamStat { get; set; }
        [DataMember()] public string UMAuthorizationNumber { get; set; }
        [DataMember()] public string UMPriority { get; set; }
        [DataMember()] public OrderItemData[] OrderItems { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="OrderItemData", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class OrderItemData {
        [DataMember()] public bool HasUMFlag { get; set; }
        [DataMember()] public bool IsUMConfirmationRequired { get; set; }
        [DataMember()] public bool WasUMConfirmationReceived { get; set; }
        [DataMember()] public string ProcedureCode { get; set; }
        [DataMember()] public string ProcedureDescription { get; set; }
        [DataMember()] public string LateralityCode { get; set; }
        [DataMember()] public string UMStatusCode { get; set; }
        [DataMember()] public string UMResolutionCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="AppointmentConflictTooltipData", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class AppointmentConflictTooltipData {
        [DataMember()] public bool IsSchedulingConflictApproved { get; set; }
        [DataMember()] public StudyItemConflict[] StudyItemConflicts { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="StudyItemConflict", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class StudyItemConflict {
        [DataMember()] public string ConflictDescription { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="LinkedStudyTooltipData", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class LinkedStudyTooltipData {
        [DataMember()] public bool IsPrimary { get; set; }
        [DataMember()] public string ProcedureCode { get; set; }
        [DataMember()] public string AccessionNumber { get; set; }
        [DataMember()] public string StatusCode { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="KeyValuePairOfintint", Namespace="http://schemas.datacontract.org/2004/07/System.Collections.Generic")]
    public partial struct KeyValuePairOfintint {
        [DataMember()] public int key { get; set; }
        [DataMember()] public int value { get; set; }
    }
    
    /// <summary>
    /// A study container in its wire form: each DataSet's name and its XML (schema and diffgram),
    /// ready to be cached as bytes.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="StudyContainerDTO", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class StudyContainerDTO {
        [DataMember()] public string[] DataSetNames { get; set; }
        [DataMember()] public byte[][] DataSetBytes { get; set; }
    }
}
