/*
 * Maps each site group type key to its label text, for example RadWLGroup to Radiologist Worklist
 * Group; the dictionary is public, static and changeable at run time.
 */
using System.Collections.Generic;

namespace CommonLib
{
    public static class SiteGroupTypes
    {
        public static Dictionary<string, string> SiteGroupTypesStrings = new Dictionary<string, string>()
		{
			{ "KBIReporting", "KBI Reporting" },
			{ "PatientPortal", "Patient Portal" },
			{ "RadReadingGroup", "Rad Reading Group" },
			{ "RISScheduler", "RIS Schedule" },
			{ "WLGroup", "Worklist Group" },
			{ "RadWLGroup", "Radiologist Worklist Group" },
			{ "DEXAExamGroup", "DEXA Exam Group" },
			{ "RadPeerReview", "Rad Peer Review" },
			{ "CriticalResult", "Critical Result" }
		};        
    }
}
