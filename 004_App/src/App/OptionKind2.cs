/*
 * Defines a closed set of five option kinds, each an instance from a private constructor that
 * pairs a number with a resolved text. FromText maps text back to an instance and falls back to
 * Wide, and IsAllowed decides for each kind whether it may be used.
 */
using System;
using System.Collections.Generic;

namespace App
{
    internal sealed class OptionKind2
    {
        private readonly string value;
        private readonly int iVal;

        private OptionKind2(int label, string value)
        {
            this.value = value;
            this.iVal = label;
            // Static fields initialize in textual order, and mVale is declared below the
            // instances, so it is still null while they are built; without this check the first
            // constructor would throw.
            if( mVale==null)
            {
                mVale = new Dictionary<string, OptionKind2>();
            }
            mVale[value] = this;
        }

  
        internal static readonly OptionKind2 Normal = new OptionKind2(1, StringTable.Resolve(128539));
        
        internal static readonly OptionKind2 Compact = new OptionKind2(1, StringTable.Resolve(128556));
        
        internal static readonly OptionKind2 Wide = new OptionKind2(2, StringTable.Resolve(128565));

        internal static readonly OptionKind2 Full = new OptionKind2(3, StringTable.Resolve(128576));
        internal static readonly OptionKind2 Custom = new OptionKind2(4, StringTable.Resolve(128587));

        static Dictionary<string, OptionKind2> mVale = new Dictionary<string, OptionKind2>();
        
         /// <summary>
         /// Comparisons are exact except for Custom, which ignores case, and Wide also accepts the
         /// resolved text 128530. Any other text, including Normal's text in a different case,
         /// returns Wide.
         /// </summary>
         public static OptionKind2 FromText(string str)
        {

            if (str == OptionKind2.Normal.ToString())
            {
                return OptionKind2.Normal;
            }
            if (str == OptionKind2.Compact.ToString())
            {
                return OptionKind2.Compact;
            }
            if (str == OptionKind2.Wide.ToString() || str == StringTable.Resolve(128530))
            {
                return OptionKind2.Wide;
            }
            if (str == OptionKind2.Full.ToString())
            {
                return OptionKind2.Full;
            }
            if (str.ToLower() == OptionKind2.Custom.ToString().ToLower())
            {
                return OptionKind2.Custom;
            }

            return OptionKind2.Wide;

        }

        public static bool IsAllowed(OptionKind2 eT)
        {
            // Reference comparison works because only the private constructor can create
            // instances. Custom is always allowed; any other kind is allowed only in hardware
            // mode.
            if (eT == OptionKind2.Custom || MeasurementController.IsHardwareMode())
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            // FromText compares input against this text.
            return this.value;
        }
    }
}
