// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Layout of a grid: bands with their column settings, appearances and behaviour overrides.
    /// Belongs to a grid (UltraGrid.DisplayLayout) or stands alone as a plain holder of settings.
    /// </summary>
    public class UltraGridLayout
    {
        internal readonly UltraGrid Grid;
        internal readonly BandsCollection BandsInternal;
        readonly AppearanceHolder appearance;
        readonly UltraGridOverride over;
        readonly GroupByBox groupByBox = new GroupByBox();
        readonly BandsSerializer bandsSerializer;

        public UltraGridLayout()
        {
            BandsInternal = new BandsCollection(this);
            bandsSerializer = new BandsSerializer(this);
            appearance = new AppearanceHolder(Changed);
            over = new UltraGridOverride(Changed);
        }

        internal UltraGridLayout(UltraGrid grid) : this() { Grid = grid; }

        /// <summary>The bands; for a bound grid, band 0 is the bound table and the others follow its child relations.</summary>
        public BandsCollection Bands
        {
            get
            {
                if (Grid != null) Grid.SyncBands();
                return BandsInternal;
            }
        }

        /// <summary>Designer entry point that adds predefined bands.</summary>
        public BandsSerializer BandsSerializer { get { return bandsSerializer; } }

        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
        internal Appearance AppearancePeek { get { return appearance.Peek; } }
        public UltraGridOverride Override { get { return over; } }
        public GroupByBox GroupByBox { get { return groupByBox; } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }

        void Changed() { if (Grid != null) Grid.ApplyLayout(); }

        /// <summary>
        /// Writes the column settings of every band:
        /// &lt;UltraGridLayout&gt;&lt;Band Key Index CardView&gt;&lt;Column Key Hidden Width Caption OriginX Format CellActivation/&gt;...
        /// </summary>
        public void SaveAsXml(string filename)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("UltraGridLayout");
            doc.AppendChild(root);
            var inv = CultureInfo.InvariantCulture;
            foreach (UltraGridBand band in Bands)
            {
                XmlElement b = doc.CreateElement("Band");
                b.SetAttribute("Key", band.Key ?? "");
                b.SetAttribute("Index", band.Index.ToString(inv));
                b.SetAttribute("CardView", band.CardView.ToString());
                root.AppendChild(b);
                foreach (UltraGridColumn col in band.Columns)
                {
                    XmlElement c = doc.CreateElement("Column");
                    c.SetAttribute("Key", col.Key ?? "");
                    c.SetAttribute("Hidden", col.Hidden.ToString());
                    c.SetAttribute("Width", col.Width.ToString(inv));
                    c.SetAttribute("Caption", col.Header.Caption ?? "");
                    c.SetAttribute("OriginX", col.RowLayoutColumnInfo.OriginX.ToString(inv));
                    c.SetAttribute("Format", col.Format ?? "");
                    c.SetAttribute("CellActivation", col.CellActivation.ToString());
                    b.AppendChild(c);
                }
            }
            doc.Save(filename);
        }

        /// <summary>
        /// Reads a file written by SaveAsXml. Bands are matched by key, then by position; columns by key.
        /// Bands or columns the layout lacks are created, so the settings wait for data bound later
        /// (a bound grid drops those that do not match its data on the next refresh).
        /// </summary>
        public void LoadFromXml(string filename)
        {
            var doc = new XmlDocument();
            doc.Load(filename);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "UltraGridLayout") return;
            var inv = CultureInfo.InvariantCulture;
            BandsCollection bands = Bands;
            int bandPos = 0;
            foreach (XmlNode bn in doc.DocumentElement.SelectNodes("Band"))
            {
                var be = (XmlElement)bn;
                string key = be.GetAttribute("Key");
                UltraGridBand band = bands.Find(key);
                if (band == null && bandPos < bands.Count && !HasBandElement(doc, bands[bandPos].Key))
                    band = bands[bandPos];
                if (band == null)
                {
                    band = new UltraGridBand(key, -1);
                    bands.AddInternal(band);
                }
                bandPos++;
                bool b;
                if (bool.TryParse(be.GetAttribute("CardView"), out b)) band.CardView = b;
                foreach (XmlNode cn in be.SelectNodes("Column"))
                {
                    var ce = (XmlElement)cn;
                    string ckey = ce.GetAttribute("Key");
                    UltraGridColumn col = band.Columns.Find(ckey) ?? band.Columns.AddInternal(new UltraGridColumn(ckey));
                    if (bool.TryParse(ce.GetAttribute("Hidden"), out b)) col.HiddenInternal = b;
                    int n;
                    if (int.TryParse(ce.GetAttribute("Width"), NumberStyles.Integer, inv, out n)) col.WidthInternal = n;
                    if (ce.HasAttribute("Caption")) col.Header.CaptionInternal = ce.GetAttribute("Caption");
                    if (int.TryParse(ce.GetAttribute("OriginX"), NumberStyles.Integer, inv, out n)) col.RowLayoutColumnInfo.OriginXInternal = n;
                    if (ce.HasAttribute("Format")) col.FormatInternal = ce.GetAttribute("Format").Length == 0 ? null : ce.GetAttribute("Format");
                    Activation act;
                    if (Enum.TryParse(ce.GetAttribute("CellActivation"), true, out act)) col.CellActivationInternal = act;
                }
            }
            if (Grid != null) Grid.ApplyAll();
        }

        /// <summary>A standalone copy of the band and column settings (the SaveAsXml round trip).</summary>
        public UltraGridLayout Clone()
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                SaveAsXml(file);
                var copy = new UltraGridLayout();
                copy.LoadFromXml(file);
                return copy;
            }
            finally { System.IO.File.Delete(file); }
        }

        static bool HasBandElement(XmlDocument doc, string key)
        {
            foreach (XmlNode bn in doc.DocumentElement.SelectNodes("Band"))
                if (string.Equals(((XmlElement)bn).GetAttribute("Key"), key, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
    }

    /// <summary>Behaviour and appearance defaults for the whole grid.</summary>
    public class UltraGridOverride
    {
        readonly Action changed;
        readonly AppearanceHolder activeCell, activeRow, cardArea, cell, groupByRow, header, row, templateAddRow;
        RowSizing rowSizing;
        HeaderClickAction headerClickAction;
        AllowColMoving allowColMoving;
        AllowColSizing allowColSizing;
        CellClickAction cellClickAction;
        DefaultableBoolean rowSelectors;
        int cellPadding = -1;

        internal UltraGridOverride(Action changed)
        {
            this.changed = changed;
            activeCell = new AppearanceHolder(changed);
            activeRow = new AppearanceHolder(changed);
            cardArea = new AppearanceHolder(changed);
            cell = new AppearanceHolder(changed);
            groupByRow = new AppearanceHolder(changed);
            header = new AppearanceHolder(changed);
            row = new AppearanceHolder(changed);
            templateAddRow = new AppearanceHolder(changed);
        }

        void Set<T>(ref T field, T value) { field = value; changed(); }

        public RowSizing RowSizing { get { return rowSizing; } set { Set(ref rowSizing, value); } }
        public HeaderClickAction HeaderClickAction { get { return headerClickAction; } set { Set(ref headerClickAction, value); } }
        public AllowColMoving AllowColMoving { get { return allowColMoving; } set { Set(ref allowColMoving, value); } }
        public AllowColSizing AllowColSizing { get { return allowColSizing; } set { Set(ref allowColSizing, value); } }
        public CellClickAction CellClickAction { get { return cellClickAction; } set { Set(ref cellClickAction, value); } }
        public DefaultableBoolean RowSelectors { get { return rowSelectors; } set { Set(ref rowSelectors, value); } }
        /// <summary>Padding inside cells in pixels; -1 means the default.</summary>
        public int CellPadding { get { return cellPadding; } set { Set(ref cellPadding, value); } }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public HeaderStyle HeaderStyle { get; set; }

        public Appearance ActiveCellAppearance { get { return activeCell.Get(); } set { activeCell.Set(value); } }
        public Appearance ActiveRowAppearance { get { return activeRow.Get(); } set { activeRow.Set(value); } }
        public Appearance CardAreaAppearance { get { return cardArea.Get(); } set { cardArea.Set(value); } }
        public Appearance CellAppearance { get { return cell.Get(); } set { cell.Set(value); } }
        public Appearance GroupByRowAppearance { get { return groupByRow.Get(); } set { groupByRow.Set(value); } }
        public Appearance HeaderAppearance { get { return header.Get(); } set { header.Set(value); } }
        public Appearance RowAppearance { get { return row.Get(); } set { row.Set(value); } }
        public Appearance TemplateAddRowAppearance { get { return templateAddRow.Get(); } set { templateAddRow.Set(value); } }

        internal Appearance ActiveRowPeek { get { return activeRow.Peek; } }
        internal Appearance CellPeek { get { return cell.Peek; } }
        internal Appearance HeaderPeek { get { return header.Peek; } }
        internal Appearance RowPeek { get { return row.Peek; } }
    }

    /// <summary>Settings of the group-by area (kept only; the stand-in has no group-by area).</summary>
    public class GroupByBox
    {
        readonly AppearanceHolder appearance = new AppearanceHolder(null), bandLabel = new AppearanceHolder(null), prompt = new AppearanceHolder(null);
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
        public Appearance BandLabelAppearance { get { return bandLabel.Get(); } set { bandLabel.Set(value); } }
        public Appearance PromptAppearance { get { return prompt.Get(); } set { prompt.Set(value); } }
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    public class BandsCollection : KeyedListBase<UltraGridBand>
    {
        readonly UltraGridLayout layout;
        internal BandsCollection(UltraGridLayout layout) { this.layout = layout; }

        internal void AddInternal(UltraGridBand band)
        {
            band.Layout = layout;
            List.Add(band);
        }
    }

    /// <summary>Adds bands defined in the designer to the layout.</summary>
    public class BandsSerializer
    {
        readonly UltraGridLayout layout;
        internal BandsSerializer(UltraGridLayout layout) { this.layout = layout; }
        public void Add(UltraGridBand band) { layout.BandsInternal.AddInternal(band); }
    }

    /// <summary>One level of the bound data: a table (band 0) or a child relation.</summary>
    public class UltraGridBand : IKeyedSubObject
    {
        readonly ColumnsCollection columns;
        readonly CardSettings cardSettings = new CardSettings();
        readonly ColumnFiltersCollection columnFilters = new ColumnFiltersCollection();

        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            ParentIndex = parentIndex;
            columns = new ColumnsCollection(this);
        }

        public string Key { get; set; }
        internal int ParentIndex;
        internal UltraGridLayout Layout;
        public int Index { get { return Layout == null ? -1 : Layout.BandsInternal.IndexOf(this); } }
        public ColumnsCollection Columns { get { return columns; } }
        /// <summary>Kept as a setting; the stand-in always shows rows as a table.</summary>
        public bool CardView { get; set; }
        public CardSettings CardSettings { get { return cardSettings; } }
        public ColumnFiltersCollection ColumnFilters { get { return columnFilters; } }

        /// <summary>The grid showing this band's columns (only band 0 is shown), or null.</summary>
        internal UltraGrid ShownIn { get { return Layout != null && Layout.Grid != null && Index == 0 ? Layout.Grid : null; } }

        /// <summary>Adds a new row to the bound list of band 0 and makes it the current row; commit it with UltraGridRow.Update().</summary>
        public UltraGridRow AddNew()
        {
            UltraGrid grid = ShownIn;
            if (grid == null) throw new NotSupportedException("AddNew is only supported on band 0 of a bound grid.");
            return grid.AddNewRow(this);
        }
    }

    /// <summary>Card view settings (kept only).</summary>
    public class CardSettings
    {
        public CardSettings() { Reset(); }
        public bool ShowCaption { get; set; }
        public int LabelWidth { get; set; }
        public int Width { get; set; }
        public void Reset() { ShowCaption = true; LabelWidth = 0; Width = 0; }
    }

    /// <summary>Column filters of a band; the stand-in never filters, so there is never anything to clear.</summary>
    public class ColumnFiltersCollection
    {
        public int Count { get { return 0; } }
        public void ClearAllFilters() { }
    }

    public class ColumnsCollection : KeyedListBase<UltraGridColumn>
    {
        readonly UltraGridBand band;
        internal ColumnsCollection(UltraGridBand band) { this.band = band; }

        public UltraGridBand Band { get { return band; } }

        /// <summary>All columns; the array's runtime type is UltraGridColumn[] (so it converts to IKeyedSubObject[]).</summary>
        public object[] All { get { return List.ToArray(); } }

        internal UltraGridColumn AddInternal(UltraGridColumn col)
        {
            int max = -2;
            foreach (UltraGridColumn c in List) max = Math.Max(max, c.RowLayoutColumnInfo.OriginXInternal);
            col.Band = band;
            col.RowLayoutColumnInfo.OriginXInternal = max + 2;
            List.Add(col);
            return col;
        }
    }

    /// <summary>Settings of one column; for band 0 of a grid they are applied to the matching DataGridView column.</summary>
    public class UltraGridColumn : IKeyedSubObject
    {
        readonly ColumnHeader header;
        readonly RowLayoutColumnInfo rowLayout;
        readonly AppearanceHolder cellAppearance;
        bool hidden;
        int width = 100;
        internal bool WidthSet;
        string format;
        Activation activation;
        ValueList valueList;
        ColumnStyle style;

        public UltraGridColumn(string key)
        {
            Key = key;
            header = new ColumnHeader(this);
            rowLayout = new RowLayoutColumnInfo(this);
            cellAppearance = new AppearanceHolder(Apply);
        }

        public string Key { get; set; }
        public UltraGridBand Band { get; internal set; }
        public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }
        public ColumnHeader Header { get { return header; } }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get { return rowLayout; } }
        public Type DataType { get; internal set; } = typeof(string);
        internal string DefaultCaption;

        public bool Hidden { get { return hidden; } set { HiddenInternal = value; Apply(); } }
        internal bool HiddenInternal { set { hidden = value; } }

        /// <summary>Width in pixels; reads the shown column's current width.</summary>
        public int Width
        {
            get
            {
                DataGridViewColumn c = GridColumn;
                return c != null ? c.Width : width;
            }
            set { WidthInternal = value; Apply(); }
        }
        internal int WidthInternal { get { return width; } set { width = value; WidthSet = true; } }

        public string Format { get { return format; } set { FormatInternal = value; Apply(); } }
        internal string FormatInternal { set { format = value; } }
        public Activation CellActivation { get { return activation; } set { CellActivationInternal = value; Apply(); } }
        internal Activation CellActivationInternal { set { activation = value; } }
        public Appearance CellAppearance { get { return cellAppearance.Get(); } set { cellAppearance.Set(value); } }
        internal Appearance CellAppearancePeek { get { return cellAppearance.Peek; } }
        /// <summary>Editor control for the cells (kept only).</summary>
        public object EditorComponent { get; set; }
        /// <summary>Cells show the DisplayText of the item whose DataValue matches the cell value.</summary>
        public ValueList ValueList { get { return valueList; } set { valueList = value; Apply(); } }
        /// <summary>CheckBox/TriStateCheckBox show and toggle a check box; other styles use the plain text cell.</summary>
        public ColumnStyle Style { get { return style; } set { style = value; Apply(); } }

        /// <summary>Sizes the column to fit its caption and the text of the first <paramref name="rowsToCheck"/> rows.</summary>
        public void PerformAutoResize(int rowsToCheck)
        {
            UltraGrid grid = Band == null ? null : Band.ShownIn;
            Font font = grid != null ? grid.Font : Control.DefaultFont;
            int w = TextRenderer.MeasureText(header.Caption ?? "", font).Width;
            if (grid != null)
            {
                RowsCollection rows = grid.Rows;
                int n = Math.Min(rows.Count, rowsToCheck < 0 ? int.MaxValue : rowsToCheck);
                for (int i = 0; i < n; i++)
                    w = Math.Max(w, TextRenderer.MeasureText(rows[i].Cells[this].Text, font).Width);
            }
            Width = w + 12;
        }

        internal bool IsCheckBox { get { return style == ColumnStyle.CheckBox || style == ColumnStyle.TriStateCheckBox; } }
        internal DataGridViewColumn GridColumn { get { UltraGrid g = Band == null ? null : Band.ShownIn; return g == null ? null : g.FindGridColumn(this); } }
        internal void Apply() { UltraGrid g = Band == null ? null : Band.ShownIn; if (g != null) g.ApplyColumn(this); }
    }

    /// <summary>Header of a column. Selected is toggled by clicking the header when HeaderClickAction is Default or Select.</summary>
    public class ColumnHeader
    {
        readonly UltraGridColumn column;
        readonly AppearanceHolder appearance;
        string caption;

        internal ColumnHeader(UltraGridColumn column)
        {
            this.column = column;
            appearance = new AppearanceHolder(() => column.Apply());
        }

        public UltraGridColumn Column { get { return column; } }
        public string Caption { get { return caption ?? column.DefaultCaption ?? column.Key; } set { CaptionInternal = value; column.Apply(); } }
        internal string CaptionInternal { set { caption = value; } }
        public bool Selected { get; set; }
        public Appearance Appearance { get { return appearance.Get(); } set { appearance.Set(value); } }
        internal Appearance AppearancePeek { get { return appearance.Peek; } }
    }

    /// <summary>Column position: columns are shown in ascending OriginX order (ties keep column order).</summary>
    public class RowLayoutColumnInfo
    {
        readonly UltraGridColumn column;
        internal int OriginXInternal;
        internal RowLayoutColumnInfo(UltraGridColumn column) { this.column = column; }

        public int OriginX
        {
            get { return OriginXInternal; }
            set
            {
                OriginXInternal = value;
                UltraGrid g = column.Band == null ? null : column.Band.ShownIn;
                if (g != null) g.ApplyOrder();
            }
        }
    }
}
