/*
 * Holds two codes and reports through FilledCount how many of them are non-empty.
 */
using App;
using RallaFen.DAO.MVC;

namespace App
{
    internal class ValuePair
    {
        internal string FirstCode = "";
        internal string SecondCode = "";

        public ValuePair()
        {
        }

        /// <summary>
        /// Both codes empty gives 0, exactly one gives 1 and both gives 2; for example FirstCode
        /// "A" with SecondCode "" gives 1. A null code does not equal string.Empty, so it counts as
        /// filled.
        /// </summary>
        internal int FilledCount
        {
            get
            {
                if (SecondCode == string.Empty)
                {
                    if (FirstCode == string.Empty)
                    {
                        return 0;
                    }
                }

                if ((SecondCode != string.Empty && FirstCode == string.Empty) ||
                    (SecondCode == string.Empty && FirstCode != string.Empty))
                {
                    return 1;
                }

                if (SecondCode != string.Empty)
                {
                    if (FirstCode != string.Empty)
                    {
                        return 2;
                    }
                }

                return 0;
            }
        }
    }
}
