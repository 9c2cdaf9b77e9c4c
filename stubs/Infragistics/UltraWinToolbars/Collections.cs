// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Tools keyed case-insensitively. The manager's Tools holds root tools; every other
    /// collection holds instances (a tool already placed elsewhere is added as a new instance).
    /// </summary>
    public class ToolsCollection : IEnumerable<ToolBase>
    {
        readonly List<ToolBase> list = new List<ToolBase>();
        internal readonly bool isRoot;
        readonly Func<UltraToolbarsManager> manager;

        internal ToolsCollection(bool isRoot, Func<UltraToolbarsManager> manager) { this.isRoot = isRoot; this.manager = manager; }

        internal UltraToolbarsManager Manager { get { return manager(); } }
        internal List<ToolBase> Items { get { return list; } }

        void SyncRoots() { if (isRoot) Manager?.Sync(); }
        void Changed() { Manager?.StructureChanged(); }

        public int Count { get { SyncRoots(); return list.Count; } }
        public ToolBase this[int index] { get { SyncRoots(); return list[index]; } }
        public ToolBase this[string key]
        {
            get
            {
                SyncRoots();
                var t = Find(key);
                if (t == null) throw new ArgumentException("Key not found: '" + key + "'", "key");
                return t;
            }
        }
        public bool Exists(string key) { SyncRoots(); return Find(key) != null; }

        internal ToolBase Find(string key)
        {
            if (key == null) return null;
            foreach (var t in list) if (string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)) return t;
            return null;
        }

        public ToolBase Add(ToolBase tool) { return Insert(list.Count, tool); }
        public void AddRange(ToolBase[] tools) { foreach (var t in tools) Add(t); }

        /// <summary>Adds an instance of the manager's root tool with this key.</summary>
        public ToolBase AddTool(string key) { return InsertTool(list.Count, key); }
        public ToolBase InsertTool(int index, string key)
        {
            var m = Manager;
            if (m == null) throw new InvalidOperationException("The collection does not belong to a toolbars manager yet.");
            return Insert(index, m.Tools[key]);
        }

        internal ToolBase Insert(int index, ToolBase tool)
        {
            if (tool == null) throw new ArgumentNullException("tool");
            if (tool.owner == this) return tool;
            if (tool.owner != null) tool = tool.NewInstance();
            index = Math.Max(0, Math.Min(index, list.Count));
            if (isRoot)
            {
                var old = Find(tool.Key);
                if (old != null)
                {
                    if (!old.autoRoot) throw new ArgumentException("Key already exists: '" + tool.Key + "'", "tool");
                    index = list.IndexOf(old);
                    list.RemoveAt(index);
                    old.owner = null;
                }
                tool.autoRoot = false;
            }
            list.Insert(index, tool);
            tool.owner = this;
            tool.Link();
            Changed();
            return tool;
        }

        /// <summary>Removes the tool, or (outside the manager's Tools) the instance with the same key.</summary>
        public void Remove(ToolBase tool)
        {
            if (tool == null) return;
            int i = list.IndexOf(tool);
            if (i < 0 && !isRoot) i = list.FindIndex(t => string.Equals(t.Key, tool.Key, StringComparison.OrdinalIgnoreCase));
            if (i >= 0) RemoveAt(i);
        }

        /// <summary>Removing a root tool also removes its instances everywhere.</summary>
        public void RemoveAt(int index)
        {
            var m = Manager;
            var t = list[index];
            list.RemoveAt(index);
            t.owner = null;
            if (isRoot && m != null) m.RemoveInstances(t.Key);
            Changed();
        }

        public void Clear()
        {
            if (isRoot) { for (int i = list.Count - 1; i >= 0; i--) RemoveAt(i); return; }
            foreach (var t in list) t.owner = null;
            list.Clear();
            Changed();
        }

        internal void RemoveKey(string key)
        {
            foreach (var t in list.FindAll(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase))) { list.Remove(t); t.owner = null; }
        }

        public IEnumerator<ToolBase> GetEnumerator() { SyncRoots(); return ((IEnumerable<ToolBase>)list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Keyed collection that tells its owner when items come and go.</summary>
    public abstract class OwnedKeyedCollection<T> : KeyedListBase<T> where T : class, IKeyedSubObject
    {
        internal abstract void Attach(T item, bool add);

        public T Add(T item)
        {
            if (item == null) throw new ArgumentNullException("item");
            if (!string.IsNullOrEmpty(item.Key) && Find(item.Key) != null) throw new ArgumentException("Key already exists: '" + item.Key + "'", "item");
            List.Add(item);
            Attach(item, true);
            return item;
        }
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        public void Remove(T item) { if (List.Remove(item)) Attach(item, false); }
        public void RemoveAt(int index) { Remove(List[index]); }
        public void Clear() { foreach (var i in List.ToArray()) Remove(i); }
    }

    public class RibbonTabsCollection : OwnedKeyedCollection<RibbonTab>
    {
        readonly Ribbon ribbon;
        internal RibbonTabsCollection(Ribbon ribbon) { this.ribbon = ribbon; }
        internal override void Attach(RibbonTab item, bool add) { item.ribbon = add ? ribbon : null; ribbon.Manager.StructureChanged(); }
    }

    public class RibbonGroupsCollection : OwnedKeyedCollection<RibbonGroup>
    {
        readonly RibbonTab tab;
        internal RibbonGroupsCollection(RibbonTab tab) { this.tab = tab; }
        internal override void Attach(RibbonGroup item, bool add) { item.tab = add ? tab : null; tab.Manager?.StructureChanged(); }
    }

    public class ToolbarsCollection : OwnedKeyedCollection<UltraToolbar>
    {
        readonly UltraToolbarsManager manager;
        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }
        internal override void Attach(UltraToolbar item, bool add) { item.manager = add ? manager : null; manager.StructureChanged(); }
    }
}
