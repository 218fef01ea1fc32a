/*
 * Carries a dispenser's code, its status text and whether it is selected, as mutable properties
 * with no checks; nothing here keeps IsSelect true on only one instance.
 */
namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 机头信息
    /// </summary>
    internal class DispenserInfo
    {
        private string dispensercode;
        private string dispenserstatus;
        private bool isselect;

        public string DispenserCode
        {
            get { return dispensercode; }
            set { dispensercode = value; }
        }
        public string Status
        {
            get { return dispenserstatus; }
            set { dispenserstatus = value; }
        }
        public bool IsSelect
        {
            get { return isselect; }
            set { isselect = value; }
        }
    }
}
