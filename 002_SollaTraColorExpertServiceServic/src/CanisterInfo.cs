/*
 * Holds one canister's id, component code and name, colour string, density and enabled flag as
 * plain get/set properties that do no checks, so null strings, zero density and any id are stored
 * as given.
 */
namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 色罐信息
    /// </summary>
    internal class CanisterInfo
    {
        private int canisterid;
        private string componentcode;
        private string componentname;
        private string componenrgb;
        private double componentdensity;
        private bool isenabled;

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
        public string ComponentName
        {
            get { return componentname; }
            set { componentname = value; }
        }
        /// <summary>
        /// ComponentRGB reads and writes the field componenrgb, whose name is spelled differently
        /// from the property.
        /// </summary>
        public string ComponentRGB
        {
            get { return componenrgb; }
            set { componenrgb = value; }
        }
        public double ComponentDensity
        {
            get { return componentdensity; }
            set { componentdensity = value; }
        }
        public bool IsEnabled
        {
            get { return isenabled; }
            set { isenabled = value; }
        }
    }
}
