// The service client's shared state: the user's right level, the pumps by position, the service's tables, and the
// calibration-scheme editor that the scheme window drives.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ColorExpertService.CommClient;
using SollaTra.ColorExpert.Driver.Config;
using SollaTra.Common.Language;
using SollaTra.Common.Utility;

namespace ColorExpertService.Parameters
{
    /// <summary>The dispenser's advanced parameters.</summary>
    public class AdvParms
    {
        /// <summary>The dispenser's number.</summary>
        public int Number { get; set; }
        /// <summary>The fill offset of the dispensing position; its sign gives the turning direction.</summary>
        public int DCP { get; set; }
        /// <summary>The nominal fill offset of one position.</summary>
        public int DispenserPosAverage { get; set; }
    }

    public class LoginUserInfo
    {
        /// <summary>The right level counted from 1 (1 Developer … 4 Operator); the scheme window lets 1 edit points only, 3 and 4 only view.</summary>
        public int userLevel { get; set; }
    }

    /// <summary>The texts of the service's error codes, by code name.</summary>
    public class ErrorCodeConverter
    {
        public LanguageTexts errorcodedict { get; } = new LanguageTexts(LanguageTranslate.Translate);
    }

    /// <summary>Edits a pump type's calibration schemes point by point; a saved scheme replaces the one of the same id.</summary>
    public class AutoCalibrator
    {
        public void addSchemePoint(PumpTypeConfig pumptype, CorrectionScheme scheme, CalibratorPoint point)
        {
            if (!scheme.points.Contains(point))
                scheme.points.Add(point);
        }

        public void deleteSchemePoint(PumpTypeConfig pumptype, CorrectionScheme scheme, CalibratorPoint point)
        {
            scheme.points.Remove(point);
        }

        public void modifySchemePoint(PumpTypeConfig pumptype, CorrectionScheme scheme, CalibratorPoint oldpoint, CalibratorPoint newpoint)
        {
            oldpoint.model = newpoint.model;
            oldpoint.amount = newpoint.amount;
            oldpoint.check = newpoint.check;
            oldpoint.offset = newpoint.offset;
            oldpoint.variability = newpoint.variability;
            oldpoint.measuremodel = newpoint.measuremodel;
        }

        /// <summary>A new scheme (id 0) takes the next id of the pump type's schemes, so that it replaces none of them.</summary>
        public void saveScheme(PumpTypeConfig pumptype, CorrectionScheme scheme)
        {
            if (scheme.id == 0)
                scheme.id = pumptype.PumpModels.SelectMany(m => m.CorrectionScheme).Select(s => s.id).DefaultIfEmpty(0).Max() + 1;
            foreach (PumpModel model in pumptype.PumpModels)
            {
                for (int i = 0; i < model.CorrectionScheme.Count; i++)
                {
                    if (model.CorrectionScheme[i].id == scheme.id)
                        model.CorrectionScheme[i] = scheme;
                }
            }
        }
    }

    /// <summary>What the service must reload.</summary>
    public class ServiceManage
    {
        /// <summary>The pump types whose schemes changed.</summary>
        public HashSet<int> ChangedSchemes { get; } = new HashSet<int>();

        public void SetChangedSchems(PumpTypeConfig pumptype)
        {
            ChangedSchemes.Add(pumptype.pumptype);
        }
    }

    public static class Container
    {
        public const string TablesFileName = "AllTableData.xml";
        private static DataSet alltabledata;

        /// <summary>The user the pages work for, at the right level they check (IndexConstValues.UserRight, 0–3), counted from 1.</summary>
        public static LoginUserInfo CurrentLoginUser => new LoginUserInfo { userLevel = IndexConstValues.UserRight + 1 };

        public static Dictionary<int, PositionPump> pumpconfigdict => DCPCache.GetDriverConfig.Pumps.ToDictionary(p => p.Position);

        /// <summary>
        /// The service's tables, read once from AllTableData.xml in the configuration folder. DriverTypes (a row per
        /// calibrated pump type) is always there.
        /// </summary>
        public static DataSet AllTableData
        {
            get
            {
                if (alltabledata == null)
                {
                    var tables = new DataSet("AllTableData");
                    tables.Tables.Add("DriverTypes").Columns.Add("pumptype", typeof(int));
                    string path = Path.Combine(ConfigurationManager.Folder, TablesFileName);
                    if (File.Exists(path))
                        tables.ReadXml(path);
                    alltabledata = tables;
                }
                return alltabledata;
            }
        }

        public static AutoCalibrator autocalibrator { get; } = new AutoCalibrator();
        public static ErrorCodeConverter errorcodeconverter { get; } = new ErrorCodeConverter();
        public static ServiceManage ServiceManage { get; } = new ServiceManage();

        /// <summary>The measure models of the last coarse-calibrated scheme's points, in check order.</summary>
        public static List<int> PointTypeList { get; private set; } = new List<int>();

        public static void SetPointTypeList(CorrectionScheme scheme)
        {
            PointTypeList = scheme.points.OrderBy(p => p.check).Select(p => p.measuremodel).ToList();
        }
    }
}
