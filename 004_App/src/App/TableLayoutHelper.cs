/*
 * Resizes TableLayoutPanel rows and columns and swaps the controls and styles of two cells,
 * columns or rows. SwapColumns and SwapRows move cells pair by pair through SwapCellPositions,
 * then exchange the matching size styles. These methods take the row before the column, while the
 * panel's own API takes the column first.
 */
using System;
using System.Windows.Forms;

namespace App
{
    internal class TableLayoutHelper
    {
        public TableLayoutHelper()
        {
        }

        internal static void SetRowHeight(int row, TableLayoutPanel panel, float height)
        {
            // Height is read in the units of the row's SizeType, pixels for Absolute and percent
            // for Percent. A style must already exist at that index.
            panel.RowStyles[row].Height = height;
        }

        internal static void SetColumnWidth(int column, TableLayoutPanel panel, float width)
        {
            panel.ColumnStyles[column].Width = width;
        }

        internal static void ColumnWidthUnsupported(int column, TableLayoutPanel panel)
        {
            // Both of these methods throw on every call, whatever the arguments.
            throw new Exception(StringTable.Resolve(207141));
        }

        internal static void RowHeightUnsupported(int row, TableLayoutPanel panel)
        {
            throw new Exception(StringTable.Resolve(207141));
        }

        internal static void SwapCellPositions(int firstRow, int firstColumn, int secondRow, int secondColumn, TableLayoutPanel panel)
        {
            var firstControl = panel.GetControlFromPosition(firstColumn, firstRow);
            var secondControl = panel.GetControlFromPosition(secondColumn, secondRow);
            // If either cell is empty, nothing moves, so a control beside an empty cell stays
            // where it is.
            if (firstControl == null || secondControl == null)
            {
                return;
            }

            // The first position is saved before it is overwritten, so the second control can be
            // given it.
            var firstPosition = panel.GetCellPosition(firstControl);
            panel.SetCellPosition(firstControl, panel.GetCellPosition(secondControl));
            panel.SetCellPosition(secondControl, firstPosition);
        }

        internal static void SwapColumns(int firstColumn, int secondColumn, TableLayoutPanel panel)
        {
            int index = 0;
            while (index < panel.RowCount)
            {
                SwapCellPositions(index, firstColumn, index, secondColumn, panel);
                index++;
            }
            // Styles are swapped even where some cell pairs stayed in place. For example, swapping
            // columns 0 and 2 in a 3-row panel makes three cell swaps, then exchanges the two
            // ColumnStyles by building new copies of their SizeType and Width.
            var firstStyle = panel.ColumnStyles[firstColumn];
            panel.ColumnStyles[firstColumn] = new ColumnStyle(panel.ColumnStyles[secondColumn].SizeType, panel.ColumnStyles[secondColumn].Width);
            panel.ColumnStyles[secondColumn] = new ColumnStyle(firstStyle.SizeType, firstStyle.Width);
        }

        internal static void SwapRows(int firstRow, int secondRow, TableLayoutPanel panel)
        {
            int index = 0;
            while (index < panel.ColumnCount)
            {
                SwapCellPositions(firstRow, index, secondRow, index, panel);
                index++;
            }
            // Like the column case, the row styles are exchanged through fresh copies after all
            // cell pairs are processed, so a RowStyle index must exist for both rows.
            var firstStyle = panel.RowStyles[firstRow];
            panel.RowStyles[firstRow] = new RowStyle(panel.RowStyles[secondRow].SizeType, panel.RowStyles[secondRow].Height);
            panel.RowStyles[secondRow] = new RowStyle(firstStyle.SizeType, firstStyle.Height);
        }
    }
}
