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
        [DataMember()] public string IntendedUIAction { get; set; }
        
        public MultiStudyContainer MultiStudyContainer { get; set; }
        
        // What the AI arbitration last found for this study, kept with the container.
        public DataSet mAIPreviousResult;
        public string mAIPreviousKeyData;
        public System.DateTimeOffset mAIConfigLastChangeDate;
        public ScanDocumentList scanDocumentListForAI;
        
        public DataSet[] ToArray() {
            return new DataSet[] { patient, visit, order, study, scanDocument, scanDocumentList, contactLog, imageRequest }.Where(x => x != null).ToArray();
        }
        
        /// <summary>
        /// Takes each DataSet of the array as the member of its type and points it back at this
        /// container.
        /// </summary>
        public IStudyContainer FromArray(DataSet[] aArray) {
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
            return this;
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
    /// Several study containers handled together (e.g. the studies of one order).
    /// </summary>
    public partial class MultiStudyContainer : IMultiStudyContainer {
        private readonly List<StudyContainer> mContainers = new List<StudyContainer>();
        
        public void Add(IStudyContainer aStudyContainer, bool aAddAsIs = false) {
            StudyContainer wContainer = (StudyContainer)aStudyContainer;
            if (!aAddAsIs) {
                wContainer.MultiStudyContainer = this;
            }
            mContainers.Add(wContainer);
        }
        
        public void Add(DataSet[] aDataSets) {
            Add(new StudyContainer().FromArray(aDataSets));
        }
        
        /// <summary>
        /// Every container, those of new (negative key) studies included.
        /// </summary>
        public IStudyContainer[] ToFullArray() {
            return mContainers.ToArray();
        }
        
        public IStudyContainer getStudyContainer(int aIndex) {
            return mContainers[aIndex];
        }
        
        /// <summary>
        /// The containers of studies already saved (a non-negative study key).
        /// </summary>
        public IStudyContainer[] ToArray() {
            return mContainers.Where(x => !IsNew(x)).ToArray();
        }
        
        public int Count() {
            return mContainers.Count;
        }
        
        public int NegativeCount() {
            return mContainers.Count(IsNew);
        }
        
        private static bool IsNew(StudyContainer aContainer) {
            return aContainer.study != null && aContainer.study.PrimaryRow != null && aContainer.study.PrimaryRow.study_key < 0;
        }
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
