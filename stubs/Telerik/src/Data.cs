// Stands in for Telerik UI for WinForms: filter and sort descriptors (Telerik.WinControls.Data).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;

namespace Telerik.WinControls.Data
{
    public enum FilterOperator
    {
        None, IsLike, IsNotLike, IsLessThan, IsLessThanOrEqualTo, IsEqualTo, IsNotEqualTo, IsGreaterThanOrEqualTo, IsGreaterThan,
        StartsWith, EndsWith, Contains, NotContains, IsNull, IsNotNull, IsContainedIn, IsNotContainedIn
    }
    public enum FilterLogicalOperator { And, Or }

    /// <summary>One condition on a property; Expression gives it as a DataView filter.</summary>
    public class FilterDescriptor : INotifyPropertyChanged
    {
        public FilterDescriptor() { }
        public FilterDescriptor(string aPropertyName, FilterOperator aFilterOperator, object aValue) { PropertyName = aPropertyName; Operator = aFilterOperator; Value = aValue; }
        public string PropertyName { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        /// <summary>
        /// Setting PropertyName, Operator or Value never raises PropertyChanged in this stub,
        /// unlike Telerik, whose descriptors notify on each change so that bound views refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string aName) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(aName)); }
        static string Quote(object aV)
        {
            if (aV == null || aV is DBNull) return "NULL";
            if (aV is string wS) return "'" + wS.Replace("'", "''") + "'";
            if (aV is DateTime wD) return "#" + wD.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (aV is bool wB) return wB ? "true" : "false";
            return Convert.ToString(aV, CultureInfo.InvariantCulture);
        }
        static string Like(object aV) { return (aV?.ToString() ?? "").Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]"); }
        public virtual string Expression
        {
            get
            {
                if (string.IsNullOrEmpty(PropertyName)) return "";
                var wF = "[" + PropertyName + "]";
                switch (Operator)
                {
                    case FilterOperator.IsEqualTo: return wF + " = " + Quote(Value);
                    case FilterOperator.IsNotEqualTo: return wF + " <> " + Quote(Value);
                    case FilterOperator.IsLessThan: return wF + " < " + Quote(Value);
                    case FilterOperator.IsLessThanOrEqualTo: return wF + " <= " + Quote(Value);
                    case FilterOperator.IsGreaterThan: return wF + " > " + Quote(Value);
                    case FilterOperator.IsGreaterThanOrEqualTo: return wF + " >= " + Quote(Value);
                    case FilterOperator.StartsWith: return wF + " LIKE '" + Like(Value) + "%'";
                    case FilterOperator.EndsWith: return wF + " LIKE '%" + Like(Value) + "'";
                    case FilterOperator.Contains: return wF + " LIKE '%" + Like(Value) + "%'";
                    case FilterOperator.NotContains: return wF + " NOT LIKE '%" + Like(Value) + "%'";
                    case FilterOperator.IsLike: return wF + " LIKE " + Quote(Value);
                    case FilterOperator.IsNotLike: return wF + " NOT LIKE " + Quote(Value);
                    case FilterOperator.IsNull: return wF + " IS NULL";
                    case FilterOperator.IsNotNull: return wF + " IS NOT NULL";
                    default: return "";
                }
            }
        }
        public override string ToString() { return Expression; }
    }

    public class CompositeFilterDescriptor : FilterDescriptor
    {
        public FilterDescriptorCollection FilterDescriptors { get; } = new FilterDescriptorCollection();
        public FilterLogicalOperator LogicalOperator { get; set; }
        public override string Expression { get { return FilterDescriptors.ExpressionWith(LogicalOperator); } }
    }

    public class FilterDescriptorCollection : ObservableCollection<FilterDescriptor>
    {
        public FilterLogicalOperator LogicalOperator { get; set; }
        /// <summary>
        /// The setter ignores the text it is given, so assigning an expression adds no descriptors
        /// here. Telerik instead parses the expression into filter descriptors.
        /// </summary>
        public string Expression { get { return ExpressionWith(LogicalOperator); } set { } }
        internal string ExpressionWith(FilterLogicalOperator aOp)
        {
            var wParts = new System.Collections.Generic.List<string>();
            foreach (var wD in this) { var wExpression = wD.Expression; if (!string.IsNullOrEmpty(wExpression)) wParts.Add("(" + wExpression + ")"); }
            return string.Join(aOp == FilterLogicalOperator.And ? " AND " : " OR ", wParts);
        }
        public bool Contains(string aPropertyName) { foreach (var wD in this) if (wD.PropertyName == aPropertyName) return true; return false; }
        public void Remove(string aPropertyName) { for (int i = Count - 1; i >= 0; i--) if (this[i].PropertyName == aPropertyName) RemoveAt(i); }
        public int IndexOf(string aPropertyName) { for (int i = 0; i < Count; i++) if (this[i].PropertyName == aPropertyName) return i; return -1; }
        public void Add(string aPropertyName, FilterOperator aOp, object aValue) { Add(new FilterDescriptor(aPropertyName, aOp, aValue)); }
    }

    public class SortDescriptor : INotifyPropertyChanged
    {
        public SortDescriptor() { }
        public SortDescriptor(string aPropertyName, ListSortDirection aDirection) { PropertyName = aPropertyName; Direction = aDirection; }
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
        /// <summary>
        /// PropertyChanged is never raised when PropertyName or Direction is set in this stub,
        /// unlike Telerik's sort descriptor, which notifies on change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
    public class SortDescriptorCollection : ObservableCollection<SortDescriptor>
    {
        public void Add(string aPropertyName, ListSortDirection aDirection) { Add(new SortDescriptor(aPropertyName, aDirection)); }
        public bool Contains(string aPropertyName) { foreach (var wD in this) if (wD.PropertyName == aPropertyName) return true; return false; }
        public void Remove(string aPropertyName) { for (int i = Count - 1; i >= 0; i--) if (this[i].PropertyName == aPropertyName) RemoveAt(i); }
        public string Expression
        {
            get
            {
                var wParts = new System.Collections.Generic.List<string>();
                foreach (var wD in this) wParts.Add("[" + wD.PropertyName + "]" + (wD.Direction == ListSortDirection.Descending ? " DESC" : " ASC"));
                return string.Join(", ", wParts);
            }
        }
    }

}
