// Stand-in for the Infragistics library, written from the callers' needs.
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabCloseButtonLocation { Default, None, Tab, HeaderArea }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, Office2003, Office2007, PropertyPage, VisualStudio, VisualStudio2005, Wizard, Excel }

    /// <summary>Tab control whose tabs (UltraTab) each show an UltraTabPageControl.</summary>
    public class UltraTabControl : TabControl, ISupportInitialize
    {
        readonly UltraTabsCollection tabs;
        readonly AppearanceHolder appearance;
        UltraTabSharedControlsPage sharedPage;

        public UltraTabControl()
        {
            tabs = new UltraTabsCollection(this);
            appearance = new AppearanceHolder(ApplyAppearance);
        }

        public UltraTabsCollection Tabs { get { return tabs; } }
        /// <summary>
        /// Style is only stored in this stub and changes nothing about how the tabs are drawn,
        /// unlike Infragistics, where it selects the look of the tab strip.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }
        /// <summary>BackColor/ForeColor/background image apply to the tab pages.</summary>
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }

        /// <summary>Page for controls shared by all tabs; it is kept out of the tab strip.</summary>
        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedPage; }
            set
            {
                sharedPage = value;
                // The shared page is only taken off the tab strip here, so controls placed on it
                // show on no tab, unlike Infragistics, which shows them on every tab.
                if (value != null && TabPages.Contains(value)) TabPages.Remove(value);
            }
        }

        internal void SyncPages()
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                TabPage page = tabs[i].TabPage;
                if (page == null) continue;
                page.Text = tabs[i].Text;
                int at = TabPages.IndexOf(page);
                if (at == i) continue;
                if (at >= 0) TabPages.Remove(page);
                TabPages.Insert(System.Math.Min(i, TabPages.Count), page);
            }
            ApplyAppearance();
        }

        void ApplyAppearance()
        {
            Appearance a = appearance.Peek;
            if (a == null) return;
            foreach (TabPage p in TabPages) a.ApplyTo(p);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraTabsCollection : KeyedListBase<UltraTab>
    {
        readonly UltraTabControl owner;
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public UltraTab Add(UltraTab tab)
        {
            tab.Owner = owner;
            List.Add(tab);
            owner.SyncPages();
            return tab;
        }

        public void AddRange(UltraTab[] range)
        {
            foreach (UltraTab t in range) { t.Owner = owner; List.Add(t); }
            owner.SyncPages();
        }
    }

    /// <summary>A tab: its text and the page it shows.</summary>
    public class UltraTab : IKeyedSubObject
    {
        UltraTabPageControl page;
        string text;

        public UltraTab() { }
        public UltraTab(string key, string text) { Key = key; this.text = text; }

        internal UltraTabControl Owner;
        public string Key { get; set; }
        public int Index { get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); } }

        public string Text
        {
            get { return text ?? ""; }
            set { text = value; if (page != null) page.Text = value; }
        }

        public UltraTabPageControl TabPage
        {
            get { return page; }
            set
            {
                page = value;
                if (page != null && text != null) page.Text = text;
                if (Owner != null) Owner.SyncPages();
            }
        }

        /// <summary>True when this tab is the selected one; setting true selects it.</summary>
        public bool Selected
        {
            get { return Owner != null && page != null && Owner.SelectedTab == page; }
            set { if (value && Owner != null && page != null && Owner.TabPages.Contains(page)) Owner.SelectedTab = page; }
        }
    }

    public class UltraTabPageControl : TabPage { }

    /// <summary>Holds controls shared by all tabs (kept off the tab strip).</summary>
    public class UltraTabSharedControlsPage : UltraTabPageControl { }
}
