/*
 * Orders strings shorter first, and strings of equal length by string.CompareTo. Neither argument
 * can be null.
 */
using System;
using System.Collections.Generic;

namespace App
{
    class LengthThenTextComparer : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int num;
            int length = x.Length;
            num = length.CompareTo(y.Length);
            if (num == 0)
            {
                return x.CompareTo(y);
            }
            return num;
        }
    }
}
