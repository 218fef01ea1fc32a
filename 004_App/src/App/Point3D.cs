using System;

namespace App
{
    /// <summary>
    /// Structure to store three coordinates
    /// </summary>
    internal struct Point3D
    {
        /// <summary>
        /// This is never assigned, so it holds the default value (0, 0, 0).
        /// </summary>
        internal static readonly Point3D Origin;
        /// <summary>
        /// First coordinate
        /// </summary>
        private double x;
        /// <summary>
        /// Second coordinate
        /// </summary>
        private double y;
        /// <summary>
        /// Third coordinate
        /// </summary>
        private double z;

        /// <summary>
        /// Constructor to set Values
        /// </summary>
        /// <param name="x">First coordinate</param>
        /// <param name="y">Second coordinate</param>
        /// <param name="z">Third coordinate</param>
        internal Point3D(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Equality comparison
        /// </summary>
        /// <param name="left">Object</param>
        /// <param name="right">Object</param>
        /// <returns>True when all coordinates are equal</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static bool IsEqual(Point3D left, Point3D right)
        {
            if (left.X == right.X)
            {
                if (left.Y == right.Y)
                {
                    return left.Z == right.Z;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Inequality comparison
        /// </summary>
        /// <param name="left">Object</param>
        /// <param name="right">Object</param>
        /// <returns>True when any coordinate differs</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static bool IsNotEqual(Point3D left, Point3D right)
        {
            if (left.X == right.X)
            {
                if (left.Y == right.Y)
                {
                    return !(left.Z == right.Z);
                }

                return true;
            }

            return true;
        }

        /// <summary>
        /// First coordinate
        /// </summary>
        internal double X
        {
            get
            {
                return x;
            }

            set
            {
                x = value;
            }
        }

        /// <summary>
        /// Second coordinate
        /// </summary>
        internal double Y
        {
            get
            {
                return y;
            }

            set
            {
                y = value;
            }
        }

        /// <summary>
        /// Third coordinate
        /// </summary>
        internal double Z
        {
            get
            {
                return z;
            }

            set
            {
                z = value;
            }
        }

        /// <summary>
        /// Override of Equals method
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            // An exact type match is required, so a boxed value of any other type compares unequal
            // instead of throwing on the cast.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return IsEqual(this, (Point3D)obj);
        }

        /// <summary>
        /// Override of GetHashCode Method
        /// </summary>
        /// <returns>Integer</returns>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        }
    }
}
