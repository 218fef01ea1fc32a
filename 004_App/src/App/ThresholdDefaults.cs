/*
 * Shared array of five ascending integer thresholds, from 15 to 110.
 */
using AForge.Imaging.Filters;
using RallaFen.DAO.MVC;
using RallaFen.Data.Models.Spectro.SpectralData;

namespace App
{
    internal class ThresholdDefaults
    {
        internal static int[] Thresholds = new int[] { 15, 25, 45, 75, 110 };
    }
}
