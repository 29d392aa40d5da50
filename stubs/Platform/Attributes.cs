// Stand-in for the terminal's column attributes (BRITEREX.BizControlWF.GridControls,
// BRITEREX.Menu.Ins.Common): plain attributes; the tree, grid and detail stand-ins read the few that
// decide what a cell shows (browsable, number format, custom image, detail caption).
using System;
using BRITEREX.Common;

namespace BRITEREX.BizControlWF.GridControls
{
    /// <summary>Base of the attributes that only give the real control a styling hint.</summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ColumnHintAttribute : Attribute
    {
        public ColumnHintAttribute(params object[] args) { }
    }

    public class TreeColumnWidthAttribute : ColumnHintAttribute { public TreeColumnWidthAttribute(params object[] args) { } }
    public class TreeColumnFontAttribute : ColumnHintAttribute { public TreeColumnFontAttribute(params object[] args) { } }
    public class TreeColumnColorAttribute : ColumnHintAttribute { public TreeColumnColorAttribute(params object[] args) { } }
    public class TreeColumnShowSupportComboFloorAttribute : ColumnHintAttribute { public TreeColumnShowSupportComboFloorAttribute(params object[] args) { } }
    public class TreeEntrustDirectionCellColorAttribute : ColumnHintAttribute { public TreeEntrustDirectionCellColorAttribute(params object[] args) { } }
    public class TreeColumnShowPriorityColumnAttribute : ColumnHintAttribute { public TreeColumnShowPriorityColumnAttribute(params object[] args) { } }
    public class TreeColumnProgressBarAttribute : ColumnHintAttribute { public TreeColumnProgressBarAttribute(params object[] args) { } }
    public class ColumnWidthAttribute : ColumnHintAttribute { public ColumnWidthAttribute(params object[] args) { } }
    public class ColumnFontAttribute : ColumnHintAttribute { public ColumnFontAttribute(params object[] args) { } }
    public class ColumnColorAttribute : ColumnHintAttribute { public ColumnColorAttribute(params object[] args) { } }
    public class ColumnShowSupportComboFloorAttribute : ColumnHintAttribute { public ColumnShowSupportComboFloorAttribute(params object[] args) { } }
    public class ColumnProgressBarAttribute : ColumnHintAttribute { public ColumnProgressBarAttribute(params object[] args) { } }
    public class EntrustDirectionCellColorAttribute : ColumnHintAttribute { public EntrustDirectionCellColorAttribute(params object[] args) { } }
    public class CellDictionaryAttribute : ColumnHintAttribute { public CellDictionaryAttribute(params object[] args) { } }

    [AttributeUsage(AttributeTargets.Property)]
    public class TreeBrowsableAttribute : Attribute
    {
        public TreeBrowsableAttribute(bool browsable)
        {
            Browsable = browsable;
        }

        public bool Browsable { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TreeCellCustomImageAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class TreeCellNumberDisplayFormatAttribute : Attribute
    {
        public TreeCellNumberDisplayFormatAttribute(NumberDisplayFormat displayFormat, string format)
        {
            Format = format;
        }

        public string Format { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CellNumberDisplayFormatAttribute : Attribute
    {
        public CellNumberDisplayFormatAttribute() { }

        public CellNumberDisplayFormatAttribute(NumberDisplayFormat displayFormat, string format)
        {
            DisplayFormat = displayFormat;
            DisplayFormatString = format;
        }

        public NumberDisplayFormat DisplayFormat { get; set; }
        public string DisplayFormatString { get; set; }
        public RoundMode RoundMode { get; set; }
    }
}

namespace BRITEREX.Menu.Ins.Common
{
    /// <summary>An item of the instruction detail panel: its caption, format and whether it is shown.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class InsDetailAttribute : Attribute
    {
        public InsDetailAttribute(bool visible, string caption) : this(visible, caption, true) { }

        public InsDetailAttribute(bool visible, string caption, bool visibleWithCombi)
        {
            Visible = visible;
            Caption = caption;
        }

        public InsDetailAttribute(string caption, bool visible, int dictionaryNo)
        {
            Visible = visible;
            Caption = caption;
        }

        public InsDetailAttribute(string caption, string format, bool visible, bool isNumber)
        {
            Visible = visible;
            Caption = caption;
            Format = format;
        }

        public bool Visible { get; }
        public string Caption { get; }
        public string Format { get; }
    }
}
