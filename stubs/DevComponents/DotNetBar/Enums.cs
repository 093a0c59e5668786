// Stand-in for the DotNetBar control suite (DevComponents): the enums the program's code names.
using System;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Inherit, Square, Rounded, Diagonal, Rectangular }

    public enum eDotNetBarStyle { StyleManagerControlled, Office2007 }

    public enum eButtonColor { BlueWithBackground, OrangeWithBackground, BlueOrb, Flat }

    public enum eColorSchemePart
    {
        None, PanelText, PanelBorder, PanelBackground, PanelBackground2,
        BarBackground, BarBackground2, BarDockedBorder
    }

    public enum eCheckBoxStyle { CheckBox, RadioButton }

    public enum eStyleBorderType { None, Solid }

    public enum eBorderType { None, SingleLine }

    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }

    public enum eStyleTextAlignment { Near, Center, Far }

    public enum eWatermarkBehavior { HideOnFocus, HideNonEmpty }

    public enum eSymbolSet { Awesome, Material }

    public enum eShortcut { None, AltDown, F2 }

    public enum eHotTrackingStyle { Default, Image }

    public enum eProgressBarItemColor { Normal, Paused, Error }
}
