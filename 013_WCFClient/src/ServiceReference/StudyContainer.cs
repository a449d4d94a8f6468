namespace WCFClient.ServiceReference {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.Serialization;
    using CommonLib.Validation.Interfaces;
    using CommonLib.Validation.Interfaces.DataSetInterfaces;
    
    /// <summary>
    /// The DataSets of one study as the service sends them: patient, visit, order, study and the
    /// scanned documents, contact log and image requests.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name="StudyContainer", Namespace="http://schemas.datacontract.org/2004/07/RisService")]
    public partial class StudyContainer : IStudyContainer {
        [DataMember()] public Patient patient { get; set; }
        [DataMember()] public Visit visit { get; set; }
        [DataMember()] public Order order { get; set; }
        [DataMember()] public Study study { get; set; }
        [DataMember()] public ScanDocument scanDocument { get; set; }
        [DataMember()] public ScanDocumentList scanDocumentList { get; set; }
        [DataMember()] public ContactLog contactLog { get; set; }
        [DataMember()] public ImageRequest imageRequest { get; set; }
        [DataMember()] public AuditEvent[] allAuditEvents { get; set; }
        [DataMember()] public ActionTypesMainAction? IntendedUIAction { get; set; }
        
        public MultiStudyContainer MultiStudyContainer { get; set; }
        
        // What the AI arbitration last found for this study, kept with the container.
        public DataSet mAIPreviousResult;
        public string mAIPreviousKeyData;
        public System.DateTimeOffset mAIConfigLastChangeDate;
        public ScanDocumentList scanDocumentListForAI;
        public List<string> mAlreadyWarnedofNonBillingCodeProcedures = new List<string>();
        
        public DataSet[] ToArray() {
            return new DataSet[] { patient, visit, order, study, scanDocument, scanDocumentList, contactLog, imageRequest }.Where(x => x != null).ToArray();
        }
        
        /// <summary>
        /// A container of the DataSets of the array, each taken as the member of its type.
        /// </summary>
        public static StudyContainer FromArray(DataSet[] aArray) {
            StudyContainer wContainer = new StudyContainer();
            wContainer.Fill(aArray);
            return wContainer;
        }
        
        IStudyContainer IStudyContainer.FromArray(DataSet[] aArray) {
            Fill(aArray);
            return this;
        }
        
        private void Fill(DataSet[] aArray) {
            foreach (DataSet wData in aArray) {
                if (wData is Patient) patient = (Patient)wData;
                else if (wData is Visit) visit = (Visit)wData;
                else if (wData is Order) order = (Order)wData;
                else if (wData is Study) study = (Study)wData;
                else if (wData is ScanDocument) scanDocument = (ScanDocument)wData;
                else if (wData is ScanDocumentList) scanDocumentList = (ScanDocumentList)wData;
                else if (wData is ContactLog) contactLog = (ContactLog)wData;
                else if (wData is ImageRequest) imageRequest = (ImageRequest)wData;
            }
            SetStudyContainerReferences(this);
        }
        
        public void SetStudyContainerReferences(IStudyContainer aContainer) {
            foreach (DataSet wData in ToArray()) {
                wData.ExtendedProperties["StudyContainer"] = aContainer;
            }
        }
        
        /// <summary>
        /// A DataSet kept under the key in the extended properties of one of the container's
        /// DataSets, or null.
        /// </summary>
        public DataSet GetExtendedPropertyDS(string aKey) {
            foreach (DataSet wData in ToArray()) {
                if (wData.ExtendedProperties[aKey] is DataSet) {
                    return (DataSet)wData.ExtendedProperties[aKey];
                }
            }
            return null;
        }
        
        [OnDeserialized()]
        private void OnDeserialized(StreamingContext aContext) {
            SetStudyContainerReferences(this);
        }
        
        string IStudyContainer.IntendedUIAction {
            get { return IntendedUIAction.HasValue ? IntendedUIAction.Value.ToString() : null; }
            set { IntendedUIAction = string.IsNullOrEmpty(value) ? (ActionTypesMainAction?)null : (ActionTypesMainAction)Enum.Parse(typeof(ActionTypesMainAction), value); }
        }
        IMultiStudyContainer IStudyContainer.MultiStudyContainer { get { return MultiStudyContainer; } set { MultiStudyContainer = (MultiStudyContainer)value; } }
        IPatientDS IStudyContainer.patient { get { return patient; } set { patient = (Patient)value; } }
        IVisitDS IStudyContainer.visit { get { return visit; } set { visit = (Visit)value; } }
        IOrderDS IStudyContainer.order { get { return order; } set { order = (Order)value; } }
        IStudyDS IStudyContainer.study { get { return study; } set { study = (Study)value; } }
        IScanDocumentDS IStudyContainer.scanDocument { get { return scanDocument; } set { scanDocument = (ScanDocument)value; } }
        IScanDocumentListDS IStudyContainer.scanDocumentList { get { return scanDocumentList; } set { scanDocumentList = (ScanDocumentList)value; } }
        IContactLogDS IStudyContainer.contactLog { get { return contactLog; } set { contactLog = (ContactLog)value; } }
        IImageRequestDS IStudyContainer.imageRequest { get { return imageRequest; } set { imageRequest = (ImageRequest)value; } }
    }
    
    /// <summary>
    /// Several study containers handled together (e.g. the studies of one order), sharing one
    /// patient.
    /// </summary>
    public partial class MultiStudyContainer : IMultiStudyContainer {
        private readonly List<StudyContainer> mContainers = new List<StudyContainer>();
        
        /// <summary>
        /// The studies of every container in one DataSet, as UpdateMergedStudyTable last built it.
        /// </summary>
        public Study MergedStudy { get; private set; }
        
        public void Add(IStudyContainer aStudyContainer, bool aAddAsIs = false) {
            StudyContainer wContainer = (StudyContainer)aStudyContainer;
            if (!aAddAsIs) {
                wContainer.MultiStudyContainer = this;
            }
            mContainers.Add(wContainer);
        }
        
        public void Add(DataSet[] aDataSets) {
            Add(StudyContainer.FromArray(aDataSets));
        }
        
        /// <summary>
        /// Every container, those of new (negative key) studies included.
        /// </summary>
        public StudyContainer[] ToFullArray() {
            return mContainers.ToArray();
        }
        
        public StudyContainer getStudyContainer(int aIndex) {
            return mContainers[aIndex];
        }
        
        /// <summary>
        /// The containers of studies already saved (a non-negative study key).
        /// </summary>
        public StudyContainer[] ToArray() {
            return mContainers.Where(x => !IsNew(x)).ToArray();
        }
        
        /// <summary>
        /// The containers of new studies (a negative study key).
        /// </summary>
        public StudyContainer[] ToNegativeArray() {
            return mContainers.Where(IsNew).ToArray();
        }
        
        public int Count() {
            return mContainers.Count;
        }
        
        public int NegativeCount() {
            return mContainers.Count(IsNew);
        }
        
        /// <summary>
        /// The patient the containers share (that of the first container), or null.
        /// </summary>
        public Patient patient() {
            return mContainers.Select(x => x.patient).FirstOrDefault(x => x != null);
        }
        
        public void SetPatient(Patient aPatient) {
            foreach (StudyContainer wContainer in mContainers) {
                wContainer.patient = aPatient;
                wContainer.SetStudyContainerReferences(wContainer);
            }
        }
        
        /// <summary>
        /// Rebuilds MergedStudy from the studies of every container.
        /// </summary>
        public void UpdateMergedStudyTable() {
            Study wMerged = new Study();
            wMerged.EnforceConstraints = false;
            foreach (StudyContainer wContainer in mContainers.Where(x => x.study != null)) {
                wMerged.Merge(wContainer.study, true, MissingSchemaAction.Ignore);
            }
            MergedStudy = wMerged;
        }
        
        private static bool IsNew(StudyContainer aContainer) {
            return aContainer.study != null && aContainer.study.PrimaryRow != null && aContainer.study.PrimaryRow.study_key < 0;
        }
        
        IStudyContainer[] IMultiStudyContainer.ToFullArray() { return ToFullArray(); }
        IStudyContainer IMultiStudyContainer.getStudyContainer(int aIndex) { return getStudyContainer(aIndex); }
        IStudyContainer[] IMultiStudyContainer.ToArray() { return ToArray(); }
    }
    
    public partial class Patient : IPatientDS {
        DataTable IPatientDS.c_patient { get { return c_patient; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
    
    public partial class Visit : IVisitDS {
        DataTable IVisitDS.c_visit { get { return c_visit; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
    
    public partial class Order : IOrderDS {
        DataTable IOrderDS.c_order { get { return c_order; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
    
    public partial class Study : IStudyDS {
        DataTable IStudyDS.c_study { get { return c_study; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
        
        /// <summary>
        /// The container's own study: the first study row that is not deleted.
        /// </summary>
        public c_studyRow PrimaryRow {
            get { return c_study.FirstOrDefault(x => x.RowState != DataRowState.Deleted && x.RowState != DataRowState.Detached); }
        }
        
        public DataRow PrimaryStudy { get { return PrimaryRow; } }
    }
    
    public partial class ScanDocument : IScanDocumentDS {
        DataTable IScanDocumentDS.c_scan_document { get { return c_scan_document; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
    
    public partial class ScanDocumentList : IScanDocumentListDS {
        DataTable IScanDocumentListDS.c_vw_scan_document_list { get { return c_vw_scan_document_list; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
    
    public partial class ContactLog : IContactLogDS {
        DataTable IContactLogDS.c_contact_log { get { return c_contact_log; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
    
    public partial class ImageRequest : IImageRequestDS {
        DataTable IImageRequestDS.c_image_request { get { return c_image_request; } set { throw new NotSupportedException(); } }
        public IStudyContainer StudyContainer { get { return ExtendedProperties["StudyContainer"] as IStudyContainer; } set { ExtendedProperties["StudyContainer"] = value; } }
    }
}
