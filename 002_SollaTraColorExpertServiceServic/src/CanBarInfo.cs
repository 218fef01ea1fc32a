namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 罐桶信息UI
    /// </summary>
    internal class CanBarInfo
    {
        private int barrelnumber;
        private string colorantcode;
        private string colorantbrush;
        private string barrelsize;
        private int barrelheight;

        public int BarrelNumber
        {
            get { return barrelnumber; }
            set { barrelnumber = value; }
        }
        public string ColorantCode
        {
            set { colorantcode = value; }
            get { return colorantcode; }
        }
        public string ColorantBrush
        {
            get { return colorantbrush; }
            set { colorantbrush = value; }
        }
        public string BarrelSize
        {
            get { return barrelsize; }
            set { barrelsize = value; }
        }
        public int BarrelHeight
        {
            get { return barrelheight; }
            set { barrelheight = value; }
        }
    }
}
