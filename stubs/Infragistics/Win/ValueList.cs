// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>A data value with the text shown for it.</summary>
    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue) : this(dataValue, null) { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }

        public object DataValue { get; set; }
        string displayText;
        /// <summary>The text shown; falls back to the data value's text.</summary>
        public string DisplayText
        {
            get { return displayText ?? (DataValue == null ? "" : Convert.ToString(DataValue)); }
            set { displayText = value; }
        }
        public object Tag { get; set; }
        public int Index { get; internal set; } = -1;

        public override string ToString() { return DisplayText; }
    }

    /// <summary>Ordered list of value list items; raises Changed whenever the contents change.</summary>
    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        readonly List<ValueListItem> items = new List<ValueListItem>();
        internal event EventHandler Changed;

        public int Count { get { return items.Count; } }
        public ValueListItem this[int index] { get { return items[index]; } }

        public ValueListItem Add(ValueListItem item)
        {
            item.Index = items.Count;
            items.Add(item);
            OnChanged();
            return item;
        }
        public ValueListItem Add(object dataValue) { return Add(dataValue as ValueListItem ?? new ValueListItem(dataValue)); }
        public ValueListItem Add(object dataValue, string displayText) { return Add(new ValueListItem(dataValue, displayText)); }

        public void AddRange(ValueListItem[] range)
        {
            foreach (var i in range) { i.Index = items.Count; items.Add(i); }
            OnChanged();
        }

        public void Remove(ValueListItem item) { if (items.Remove(item)) { Reindex(); OnChanged(); } }
        public void RemoveAt(int index) { items.RemoveAt(index); Reindex(); OnChanged(); }
        public void Clear() { items.Clear(); OnChanged(); }
        public int IndexOf(ValueListItem item) { return items.IndexOf(item); }

        /// <summary>The first item whose DataValue equals the value (compared by value or by text), or null.</summary>
        internal ValueListItem FindByDataValue(object value)
        {
            foreach (var i in items) if (Equals(i.DataValue, value)) return i;
            if (value == null) return null;
            string s = Convert.ToString(value);
            foreach (var i in items) if (i.DataValue != null && Convert.ToString(i.DataValue) == s) return i;
            return null;
        }

        void Reindex() { for (int i = 0; i < items.Count; i++) items[i].Index = i; }
        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public IEnumerator<ValueListItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    /// <summary>A list of data value / display text pairs (used by combo tools and grid columns).</summary>
    public class ValueList
    {
        readonly ValueListItemsCollection items = new ValueListItemsCollection();

        public ValueList() { }
        public ValueList(string key) { Key = key; }

        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get { return items; } }
        public object Tag { get; set; }
    }
}
