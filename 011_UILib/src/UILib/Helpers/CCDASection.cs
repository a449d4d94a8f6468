/*
 * Plain data holder for one section: title, display name, structure and text tables, the service
 * data container, and a string dictionary called wProblem.
 */
using System.Collections.Generic;
using System.Data;
using CommonLib;

namespace UILib.Helpers
{
    public class CCDASection
    {
        public string Title { get; set; }
        public string DisplayName { get; set; }
        public DataTable StructureData { get; set; }
        public WCFClient.ServiceReference.DataContainer SectionData { get; set; }
        public DataTable TexteData { get; set; }
        public Dictionary<string, string> wProblem { get; set; }
    }
}
