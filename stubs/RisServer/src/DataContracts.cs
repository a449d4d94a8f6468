// Stand-in for the application server's data contracts, matching WCFClient's by name and
// namespace.
using System;
using System.Data;
using System.Runtime.Serialization;

namespace RisServer
{
    /// <summary>
    /// A DateTimeOffset in the service's wire form: local time and offset in minutes.
    /// </summary>
    [DataContract(Name = "DateTimeOffset", Namespace = "http://schemas.datacontract.org/2004/07/System")]
    public struct DateTimeOffsetValue
    {
        /// <summary>
        /// The DateTime member holds the clock time at the offset, as From writes it, while .NET's
        /// own serializer for a DateTimeOffset writes the UTC time under this member name: 12:00 at
        /// offset +60 travels here as 12:00 with 60, not as 11:00Z with 60.
        /// </summary>
        [DataMember(IsRequired = true)] public DateTime DateTime { get; set; }
        [DataMember(IsRequired = true)] public short OffsetMinutes { get; set; }

        public static DateTimeOffsetValue From(DateTimeOffset aValue)
        {
            return new DateTimeOffsetValue() { DateTime = aValue.DateTime, OffsetMinutes = (short)aValue.Offset.TotalMinutes };
        }

        /// <summary>
        /// The DateTime member is read as clock time at the offset whatever its Kind, so a UTC time
        /// written by .NET's serializer is not converted as .NET would convert it. SpecifyKind also
        /// keeps the DateTimeOffset constructor from throwing when the Kind is Utc, or Local, and
        /// the offset differs from that Kind's.
        /// </summary>
        public DateTimeOffset ToDateTimeOffset()
        {
            return new DateTimeOffset(DateTime.SpecifyKind(DateTime, DateTimeKind.Unspecified), TimeSpan.FromMinutes(OffsetMinutes));
        }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class DataContainer
    {
        [DataMember] public DataSet Data { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class ColumnDetail
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Value { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class TraceInfo
    {
        [DataMember] public string Description { get; set; }
        [DataMember] public string Notes { get; set; }
        [DataMember] public DateTimeOffsetValue StartDate { get; set; }
        [DataMember] public DateTimeOffsetValue EndDate { get; set; }
        [DataMember] public string SourceDescription { get; set; }
        [DataMember] public string UserID { get; set; }
        [DataMember] public string MetaData { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class AuditEvent
    {
        [DataMember] public string Message { get; set; }
        [DataMember] public string Notes { get; set; }
        [DataMember] public DateTimeOffsetValue TimeOfAuditEvent { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class ChairOccupancy
    {
        [DataMember] public int ChairKey { get; set; }
        [DataMember] public DateTime ExpirationDate { get; set; }
        [DataMember] public string OccupantUserID { get; set; }
        [DataMember] public bool PrimaryChairFlag { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class PatientAlertInfo
    {
        [DataMember] public string FlagCode { get; set; }
        [DataMember] public int OrderKey { get; set; }
        [DataMember] public string Note { get; set; }
        [DataMember] public string LastUpdatedBy { get; set; }
        [DataMember] public DateTimeOffsetValue LastUpdatedDate { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class AUCTooltipData
    {
        [DataMember] public string ProcedureCode { get; set; }
        [DataMember] public string HardshipCode { get; set; }
        [DataMember] public string[] AdherenceCodes { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class UMTooltipData
    {
        [DataMember] public bool IsExamStat { get; set; }
        [DataMember] public string UMAuthorizationNumber { get; set; }
        [DataMember] public string UMPriority { get; set; }
        [DataMember] public OrderItemData[] OrderItems { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class OrderItemData
    {
        [DataMember] public bool HasUMFlag { get; set; }
        [DataMember] public bool IsUMConfirmationRequired { get; set; }
        [DataMember] public bool WasUMConfirmationReceived { get; set; }
        [DataMember] public string ProcedureCode { get; set; }
        [DataMember] public string ProcedureDescription { get; set; }
        [DataMember] public string LateralityCode { get; set; }
        [DataMember] public string UMStatusCode { get; set; }
        [DataMember] public string UMResolutionCode { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class AppointmentConflictTooltipData
    {
        [DataMember] public bool IsSchedulingConflictApproved { get; set; }
        [DataMember] public StudyItemConflict[] StudyItemConflicts { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class StudyItemConflict
    {
        [DataMember] public string ConflictDescription { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class LinkedStudyTooltipData
    {
        [DataMember] public bool IsPrimary { get; set; }
        [DataMember] public string ProcedureCode { get; set; }
        [DataMember] public string AccessionNumber { get; set; }
        [DataMember] public string StatusCode { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/System.Collections.Generic")]
    public struct KeyValuePairOfintint
    {
        [DataMember] public int key { get; set; }
        [DataMember] public int value { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class StudyContainerDTO
    {
        [DataMember] public string[] DataSetNames { get; set; }
        [DataMember] public byte[][] DataSetBytes { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/RisService")]
    public class StudyContainer
    {
        [DataMember] public DataSet patient { get; set; }
        [DataMember] public DataSet visit { get; set; }
        [DataMember] public DataSet order { get; set; }
        [DataMember] public DataSet study { get; set; }
        [DataMember] public DataSet scanDocument { get; set; }
        [DataMember] public DataSet scanDocumentList { get; set; }
        [DataMember] public DataSet contactLog { get; set; }
        [DataMember] public DataSet imageRequest { get; set; }
        [DataMember] public AuditEvent[] allAuditEvents { get; set; }
        [DataMember] public string IntendedUIAction { get; set; }
    }
}
