/*
 * Holds one canister's row for the home page: its colour, level limits, current amount,
 * calibration date and state, enabled flag, whether its details are shown, and a list of
 * ChannelInfo entries. Every member is a plain property over a private field, with no validation
 * or derived values.
 */
using System.Collections.Generic;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 首页色罐信息
    /// </summary>
    internal class HomeCanister
    {
        private int canisterid;
        private string componentcode;
        private string componenrgb;
        private double minlevel;
        private double maxlevel;
        private double currentamount;
        /// <summary>
        /// The calibration date is kept as text and never parsed here, so its format is whatever
        /// the caller supplies.
        /// </summary>
        private string calibrationdate;
        private bool calibratestate;
        private bool isenabled;
        private bool showdetaileds;
        private List<ChannelInfo> calibratedetaileds;

        public int CanisterId
        {
            get { return canisterid; }
            set { canisterid = value; }
        }
        public string ComponentCode
        {
            get { return componentcode; }
            set { componentcode = value; }
        }
        public string ComponentRGB
        {
            get { return componenrgb; }
            set { componenrgb = value; }
        }
        /// <summary>
        /// MinLevel, MaxLevel and CurrentAmount are independent values; nothing checks that min is
        /// below max or that the amount lies between them.
        /// </summary>
        public double MinLevel
        {
            get { return minlevel; }
            set { minlevel = value; }
        }
        public double MaxLevel
        {
            get { return maxlevel; }
            set { maxlevel = value; }
        }
        public double CurrentAmount
        {
            get { return currentamount; }
            set { currentamount = value; }
        }
        public string CalibrationDate
        {
            get { return calibrationdate; }
            set { calibrationdate = value; }
        }
        /// <summary>
        /// CalibratState reads and writes the field calibratestate.
        /// </summary>
        public bool CalibratState
        {
            get { return calibratestate; }
            set { calibratestate = value; }
        }
        public bool IsEnabled
        {
            get { return isenabled; }
            set { isenabled = value; }
        }
        public bool ShowDetaileds
        {
            get { return showdetaileds; }
            set { showdetaileds = value; }
        }
        /// <summary>
        /// The list starts as null because nothing creates it, and the setter stores the caller's
        /// list reference, so later edits to that list show through this property.
        /// </summary>
        public List<ChannelInfo> CalibratDetaileds
        {
            get { return calibratedetaileds; }
            set { calibratedetaileds = value; }
        }
    }
}
