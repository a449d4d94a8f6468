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
        public FilterDescriptor(string propertyName, FilterOperator filterOperator, object value) { PropertyName = propertyName; Operator = filterOperator; Value = value; }
        public string PropertyName { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }
        static string Quote(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is string s) return "'" + s.Replace("'", "''") + "'";
            if (v is DateTime d) return "#" + d.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (v is bool b) return b ? "true" : "false";
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
        static string Like(object v) { return (v?.ToString() ?? "").Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]"); }
        public virtual string Expression
        {
            get
            {
                if (string.IsNullOrEmpty(PropertyName)) return "";
                var f = "[" + PropertyName + "]";
                switch (Operator)
                {
                    case FilterOperator.IsEqualTo: return f + " = " + Quote(Value);
                    case FilterOperator.IsNotEqualTo: return f + " <> " + Quote(Value);
                    case FilterOperator.IsLessThan: return f + " < " + Quote(Value);
                    case FilterOperator.IsLessThanOrEqualTo: return f + " <= " + Quote(Value);
                    case FilterOperator.IsGreaterThan: return f + " > " + Quote(Value);
                    case FilterOperator.IsGreaterThanOrEqualTo: return f + " >= " + Quote(Value);
                    case FilterOperator.StartsWith: return f + " LIKE '" + Like(Value) + "%'";
                    case FilterOperator.EndsWith: return f + " LIKE '%" + Like(Value) + "'";
                    case FilterOperator.Contains: return f + " LIKE '%" + Like(Value) + "%'";
                    case FilterOperator.NotContains: return f + " NOT LIKE '%" + Like(Value) + "%'";
                    case FilterOperator.IsLike: return f + " LIKE " + Quote(Value);
                    case FilterOperator.IsNotLike: return f + " NOT LIKE " + Quote(Value);
                    case FilterOperator.IsNull: return f + " IS NULL";
                    case FilterOperator.IsNotNull: return f + " IS NOT NULL";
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
        public string Expression { get { return ExpressionWith(LogicalOperator); } set { } }
        internal string ExpressionWith(FilterLogicalOperator op)
        {
            var parts = new System.Collections.Generic.List<string>();
            foreach (var d in this) { var e = d.Expression; if (!string.IsNullOrEmpty(e)) parts.Add("(" + e + ")"); }
            return string.Join(op == FilterLogicalOperator.And ? " AND " : " OR ", parts);
        }
        public bool Contains(string propertyName) { foreach (var d in this) if (d.PropertyName == propertyName) return true; return false; }
        public void Remove(string propertyName) { for (int i = Count - 1; i >= 0; i--) if (this[i].PropertyName == propertyName) RemoveAt(i); }
        public int IndexOf(string propertyName) { for (int i = 0; i < Count; i++) if (this[i].PropertyName == propertyName) return i; return -1; }
        public void Add(string propertyName, FilterOperator op, object value) { Add(new FilterDescriptor(propertyName, op, value)); }
    }

    public class SortDescriptor : INotifyPropertyChanged
    {
        public SortDescriptor() { }
        public SortDescriptor(string propertyName, ListSortDirection direction) { PropertyName = propertyName; Direction = direction; }
        public string PropertyName { get; set; }
        public ListSortDirection Direction { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;
    }
    public class SortDescriptorCollection : ObservableCollection<SortDescriptor>
    {
        public void Add(string propertyName, ListSortDirection direction) { Add(new SortDescriptor(propertyName, direction)); }
        public bool Contains(string propertyName) { foreach (var d in this) if (d.PropertyName == propertyName) return true; return false; }
        public void Remove(string propertyName) { for (int i = Count - 1; i >= 0; i--) if (this[i].PropertyName == propertyName) RemoveAt(i); }
        public string Expression
        {
            get
            {
                var parts = new System.Collections.Generic.List<string>();
                foreach (var d in this) parts.Add("[" + d.PropertyName + "]" + (d.Direction == ListSortDirection.Descending ? " DESC" : " ASC"));
                return string.Join(", ", parts);
            }
        }
    }

}
