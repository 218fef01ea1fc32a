using System.Drawing;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// Carries a swatch image and its grid cell across to the UI thread.
    /// </summary>
    internal class ImageCellBinder
    {
        internal DataGridViewImageCell Cell;
        internal Bitmap Image;

        internal void ApplyImage()
        {
            Cell.Value = Image;
        }
    }
}
