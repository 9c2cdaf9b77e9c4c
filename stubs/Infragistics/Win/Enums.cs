// Stand-in for the Infragistics library, written from the callers' needs.
namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Inset, Raised, InsetSoft, RaisedSoft, Etched, Rounded1, Rounded4, TwoColor, WindowsVista, BlueOrnate5 }
    public enum UIElementButtonStyle { Default, Button, Flat, Borderless, Office2007RibbonButton, VistaButton, WindowsVista, Windows7 }
    public enum GradientStyle { Default, None, Vertical, Horizontal, ForwardDiagonal, BackwardDiagonal, Elliptical, Rectangular, Circular, VerticalBump, HorizontalBump, GlassTop50 }
    public enum GradientAlignment { Default, Element, Client, Container, Form }
    public enum TextTrimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand, XPThemed, WindowsVista }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum ImageBackgroundStyle { Default, Centered, Stretched, Tiled }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, WindowsVista }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum ConditionOperator { Equals, NotEquals, LessThan, LessThanOrEqualTo, GreaterThan, GreaterThanOrEqualTo, Like, NotLike, Match, DoesNotMatch, StartsWith, EndsWith, Contains, DoesNotContain }
    public enum LogicalOperator { And, Or }
}
