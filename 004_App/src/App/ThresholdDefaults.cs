using AForge.Imaging.Filters;
using RallaFen.DAO.MVC;
using RallaFen.Data.Models.RecipeConfig.Spectro;
using RallaFen.Data.Models.Spectro.SpectralData;
using HtmlRenderer.WinForms;

namespace App
{
    internal class ThresholdDefaults
    {
        /// <summary>
        /// Ascending fixed values shared by callers.
        /// </summary>
        internal static int[] Thresholds = new int[] { 15, 25, 45, 75, 110 };
    }
}
