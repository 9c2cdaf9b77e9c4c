// Stand-in for the Infragistics library, written from the callers' needs.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }

    /// <summary>Cell editor styles; names are parsed from designer XML, so the list is generous.</summary>
    public enum ColumnStyle
    {
        Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, Button,
        DropDownCalendar, Date, DateWithoutDropDown, DateWithSpin, DateTime, DateTimeWithoutDropDown, DateTimeWithSpin,
        Time, TimeWithSpin, TimeZone, Color, Font, Image, ImageWithShadow, URL, FormattedText, FormattedTextEditor,
        Currency, CurrencyNonNegative, CurrencyPositive, CurrencyWithSpin, CurrencyNonNegativeWithSpin, CurrencyPositiveWithSpin,
        Double, DoubleNonNegative, DoublePositive, DoubleWithSpin, DoubleNonNegativeWithSpin, DoublePositiveWithSpin,
        Integer, IntegerNonNegative, IntegerPositive, IntegerWithSpin, IntegerNonNegativeWithSpin, IntegerPositiveWithSpin,
        TrackBar
    }

    public enum RowSizing { Default, Fixed, Free, Synchronized, AutoFixed, AutoFree, AutoSizeFixed }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowColSizing { Default, None, Free, Synchronized }
    public enum CellClickAction { Default, Edit, EditAndSelectText, RowSelect, CellSelect, ActivateOnly }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Deferred, Immediate }

    /// <summary>Type is the kind of object whose selection changed: UltraGridCell, UltraGridRow or ColumnHeader.</summary>
    public class AfterSelectChangeEventArgs : EventArgs
    {
        public AfterSelectChangeEventArgs(Type type) { Type = type; }
        public Type Type { get; private set; }
    }
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

    public class CellEventArgs : EventArgs
    {
        public CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public delegate void CellEventHandler(object sender, CellEventArgs e);

    /// <summary>Holder of the grid's customizable UI strings.</summary>
    public static class Resources
    {
        static readonly ResourceCustomizer customizer = new ResourceCustomizer();
        public static ResourceCustomizer Customizer { get { return customizer; } }
    }
}

// No member of these namespaces is used; the internal markers only keep the namespaces present
// so that the callers' using directives compile.
namespace Infragistics.Win.UltraWinGrid.ExcelExport { internal static class NamespaceMarker { } }
namespace Infragistics.Excel { internal static class NamespaceMarker { } }
