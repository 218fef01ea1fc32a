/*
 * Holds one row of spectral values, stores it under the key "vals" through ISerializable, and
 * formats it as text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using App;

namespace RallaFen.Data.Models.Spectro.SpectralData
{
    [Serializable]
    public class Wave : ISerializable
    {
        public List<double> vals = new List<double>();

        public Wave()
        {
        }

        /// Constructor used for serialization
        /// <param name="info">SerializationInfo</param>
        /// <param name="ctxt">StreamingContext</param>

        public Wave(SerializationInfo info, StreamingContext ctxt) : this()
        {
            // The key must match the one GetObjectData writes, or GetValue finds no entry.
            this.vals = (List<double>)info.GetValue("vals", typeof(List<double>));
        }

        /// Method called during serialization of an object

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("vals", this.vals);
        }

        /// <summary>
        /// Declared without override, so it runs only when called through a Wave-typed reference.
        /// </summary>
        public string ToString()
        {
            string sResult = "";
            foreach (double d in vals)
            {
                // Each value gets a leading space and three decimals in the current culture; 1.5
                // and 2 give " 1.500 2.000", and an empty list gives "".
                sResult += " " + d.ToString("0.000");
            }

            return sResult;
        }
    }
}
