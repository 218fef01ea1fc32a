/*
 * Maps each colorant mark to its remaining amount from the ExportFlags GetColorant rows. If
 * settings fail to load, it returns an empty map.
 */
using System.Collections.Generic;
using System.Data;

namespace App
{
    class RateLoader
    {
        internal static Dictionary<string, double> LoadRates()
        {
            Dictionary<string, double> strLogForAsk = new Dictionary<string, double>();

            bool prOk = SettingsLoader.TryLoadSettings();

            if (prOk)
            {
                foreach (DataRow dr in Program.ExportFlags.Query("GetColorant", null).Rows)
                {
                    // Only the exact string "1" counts as a color. Any other value, including
                    // "True", is treated as not a color.
                    bool isCor = dr["IsColor"].ToString() == "1";

                    string cor = dr["MarkColorant"].ToString();
                    double value_cor;


                    // Rows whose Remaind does not parse are dropped. For a repeated mark, only the
                    // first parsable row is kept.
                    if (double.TryParse(dr["Remaind"].ToString(), out value_cor))
                    {
                        if (!strLogForAsk.ContainsKey(cor))
                        {
                            if (!isCor)
                            {
                                // Non-color entries are scaled, so Remaind 2.5 with a factor of
                                // 1000 is stored as 2500.
                                value_cor *= (double)VolumeUnit.PrimaryFactor;
                            }

                            strLogForAsk.Add(cor, value_cor);
                        }
                    }
                }
            }

            return strLogForAsk;
        }
    }
}
