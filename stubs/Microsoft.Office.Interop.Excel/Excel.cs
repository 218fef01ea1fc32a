// Stand-in for the host program Excel (Microsoft.Office.Interop.Excel), which is not installed here. A workbook is a
// plain in-memory object: cell values are kept, formatting is only recorded, and SaveAs throws the COMException that
// a missing Excel gives (class not registered), so nothing is written.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFormControl { xlCheckBox = 1 }
    public enum XlBordersIndex { xlEdgeTop = 8, xlEdgeBottom = 9 }
    public enum XlBorderWeight { xlThin = 2 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131 }
    public enum XlVAlign { xlVAlignTop = -4160 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; }

        public void Quit()
        {
            // No Excel process runs behind the stand-in, so there is nothing to end.
        }
    }

    public class Workbooks
    {
        public Workbook Add(object Template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public object ActiveSheet { get; } = new Worksheet();

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution,
            object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            throw new COMException("Excel is not installed: the workbook cannot be saved to " + Filename + ".",
                unchecked((int)0x80040154));
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // An in-memory workbook holds nothing outside itself to release.
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> Values = new Dictionary<(int, int), object>();

        public Worksheet()
        {
            Cells = new Range(this);
        }

        public Range Cells { get; }
        public Shapes Shapes { get; } = new Shapes();

        public Range get_Range(object Cell1, object Cell2)
        {
            // Both cells are ignored, unlike Excel, which returns the block of cells between them.
            return new Range(this);
        }
    }

    // A range records its formatting only; values written through Cells[row, column] are kept on the sheet.
    public class Range
    {
        readonly Worksheet sheet;

        internal Range(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public object HorizontalAlignment { get; set; }
        public object VerticalAlignment { get; set; }
        public object WrapText { get; set; }
        public Font Font { get; } = new Font();
        public Borders Borders { get; } = new Borders();

        public object this[object RowIndex, object ColumnIndex]
        {
            // Reading gives a new Range that ignores both indices and carries no cell value,
            // unlike Excel, where it is the single cell at that row and column.
            get { return new Range(sheet); }
            set { sheet.Values[(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex))] = value; }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            return new Range(sheet);
        }

        /// <summary>
        /// Nothing is merged here, unlike Excel.
        /// </summary>
        public void Merge(object Across) { }
    }

    public class Font
    {
        public object Bold { get; set; }
        public object Color { get; set; }
        public object Size { get; set; }
    }

    public class Border
    {
        public object Weight { get; set; }
        public object LineStyle { get; set; }
    }

    public class Borders : Border
    {
        readonly Dictionary<XlBordersIndex, Border> edges = new Dictionary<XlBordersIndex, Border>();

        public object Color { get; set; }

        public Border this[XlBordersIndex Index]
        {
            get
            {
                if (!edges.TryGetValue(Index, out Border edge))
                    edges[Index] = edge = new Border();
                return edge;
            }
        }
    }

    public class Shapes
    {
        public Shape AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument,
            float Left, float Top, float Width, float Height)
        {
            return new Shape();
        }

        public Shape AddFormControl(XlFormControl Type, int Left, int Top, int Width, int Height)
        {
            return new Shape();
        }
    }

    public class Shape
    {
        public ControlFormat ControlFormat { get; } = new ControlFormat();
        public TextFrame TextFrame { get; } = new TextFrame();
    }

    public class ControlFormat
    {
        public int Value { get; set; }
    }

    public class TextFrame
    {
        readonly Characters characters = new Characters();

        public Characters Characters()
        {
            return characters;
        }
    }

    public class Characters
    {
        public string Text { get; set; }
    }
}
