/*
 * Loads every Spectral row, joined to its product's substrate category, as a list of PageRecord
 * objects through Program.PrintFlags. The left join keeps spectral rows that have no matching
 * product.
 */
using AForge.Imaging.Filters;
using RallaFen.DAO.MVC;
using RallaFen.Data.Models.Spectro.SpectralData;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App
{
    class ModelRepository
    {
        internal static List<PageRecord> GetModels()
        {
            string sql = "select Spectral.*,Product.SubstrateCategoryCD from Spectral left join Product on Spectral.ProductCD=Product.ProductCD ";
            List<PageRecord> pageRecords = SqliteBaseModel.FetchList<PageRecord>(Program.PrintFlags, sql, null);
            return pageRecords;
        }
    }
}
