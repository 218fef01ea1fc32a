using System;
using SollaTra.ColorExpert.Driver.Model;

namespace SollaTra.ColorExpert.Service.ServiceUI
{
    /// <summary>
    /// 罐桶信息UI
    /// </summary>
    internal class CanBarInfo : ICloneable
    {
        /// <summary>
        /// Plain fields behind the properties; nothing here validates barrel number, height or the
        /// code and size strings.
        /// </summary>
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
        /// <summary>
        /// The colorant and canister shown on the barrel's button; its Canister is null when none is bound.
        /// </summary>
        public ColorantInfo CanisterInfo { get; set; }
        public CanisterBindState BindInfo { get; set; }
        /// <summary>
        /// The entry of the barrel's button that this state was taken from.
        /// </summary>
        public CanBarInfo Parent { get; set; }
        public bool Opened { get; set; }
        public bool AlarmExcretaBucket { get; set; }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the CanisterInfo, BindInfo and Parent
        /// objects with the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Two states are equal when they show the same barrel, canister, lid and excreta-bucket alarm.
        /// </summary>
        public override bool Equals(object obj)
        {
            CanBarInfo other = obj as CanBarInfo;
            // ColorantCode, ColorantBrush, BarrelSize, BarrelHeight, BindInfo and Parent are not
            // compared, so states that differ only there count as equal.
            return other != null && other.BarrelNumber == BarrelNumber && other.CanisterInfo == CanisterInfo
                && other.Opened == Opened && other.AlarmExcretaBucket == AlarmExcretaBucket;
        }

        public override int GetHashCode()
        {
            // Only BarrelNumber is hashed, and Equals also requires it to match, so equal states
            // always share a hash.
            return BarrelNumber;
        }
    }
}
