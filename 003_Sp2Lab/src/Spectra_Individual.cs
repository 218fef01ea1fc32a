/*
 * Declares two enums: named illuminants, and two observers whose Description attributes hold
 * degree labels.
 */
using System.ComponentModel;

namespace Sp2Lab
{
    public enum Illuminants { A, C, D50, D55, D65, D75, CWF_2, DLF_7, NBF_11, SPL_Hor, SPL_D65, SPL_D75, TL83, TL84, TL85, U30, UD1, UD2, UD3, UD4 }
    public enum Observers { [Description("2°")] Degree2, [Description("10°")] Degree10 }
}
