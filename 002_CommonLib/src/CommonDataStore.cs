using System;
using System.Collections.Generic;
using System.Data;

namespace CommonLib
{
    public class CommonDataStore
    {
        public static event Action<int, string[], List<DataSet>> GetStudyDataByVisitKeyEvent;

        /// <summary>
        /// Gets the requested data from the handler of GetStudyDataByVisitKeyEvent
        /// </summary>
        /// <param name="aVisitKey">the visit key for the study</param>
        /// <param name="aDataTables">the data tables to return</param>
        /// <returns>the data sets filled by the handler</returns>
        public static DataSet[] GetDataSetsByVisitKey(
            int aVisitKey,
            string[] aDataTables)
        {
            List<DataSet> wRet = new List<DataSet>();

            // Raising the event with no subscriber throws NullReferenceException.
            GetStudyDataByVisitKeyEvent(aVisitKey, aDataTables, wRet);

            return wRet.ToArray();            
        }
    }
}
