/*
 * A list item that carries one search parameter's settings: column name, prefix, input type and
 * size, code and description columns, lookup rows and a data view. Copy builds a new item with the
 * same settings.
 */
using System.Collections.Generic;
using System.Data;
using Telerik.WinControls.UI;

namespace UILib.Helpers.Extentions
{
    public class SearchParamRadListDataItem : RadListDataItem
    {
        public string mPrefex;
        public InputType mType;
        public DataView mDataViewForMultiType;

        public IEnumerable<DataRow> LookupValues { get; set; }
        
        public string mColumnName;
        public string DescColumn { get; set; }
        public string CodeColumn { get; set; }
        public enum InputSize { Small = 0, Med = 1, Large = 2 };
        public InputSize mSize { get; set; } 

        public enum InputType { TextBox = 0, ComboBox = 1, MultiSelect = 2, DateSelection = 3, NA = 4 }

        /// <summary>
        /// References are shared, not cloned, so the copy and the source use the same lookup rows
        /// and data view. A null data view, data-bound item or value is skipped, which leaves the
        /// new item's defaults in place.
        /// </summary>
        public SearchParamRadListDataItem Copy()
        {
            SearchParamRadListDataItem verNew = new SearchParamRadListDataItem();
            
            verNew.Text = this.Text;
            verNew.CodeColumn = this.CodeColumn;
            verNew.DescColumn = this.DescColumn;
            verNew.LookupValues = this.LookupValues;
            verNew.mColumnName = this.mColumnName;
            verNew.mPrefex = this.mPrefex;
            verNew.mSize = this.mSize;
            verNew.mType = this.mType;
           
            if (this.mDataViewForMultiType != null)
                verNew.mDataViewForMultiType = this.mDataViewForMultiType;

            if (this.DataBoundItem != null)
                verNew.DataBoundItem = this.DataBoundItem;
            
            if (Value != null)
                verNew.Value = Value;

            return verNew;
        }
    }
}
