/*
 * Plain holder that pairs a text label, empty by default, with a Color tint.
 */
using System.Windows.Forms;
using AForge.Imaging.Filters;
using RallaFen.DAO.MVC;
using RallaFen.Data.Models.Spectro.SpectralData;
using System.Drawing;

namespace App
{
    class ColorEntry
    {
        internal string Label = "";
        internal Color Tint;
    }
}
