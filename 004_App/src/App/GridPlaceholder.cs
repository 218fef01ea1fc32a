/*
 * Offers a grid initialization entry point whose body changes nothing.
 */
using System.Windows.Forms;

namespace App
{
    static class GridPlaceholder
    {
        internal static void InitializeGrid(ref DataGridView grid)
        {
        }
    }
}
