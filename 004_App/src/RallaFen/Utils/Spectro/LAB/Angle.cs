/*
 * Holds one measurement angle: its number, L, a and b, their deltas, a gray-point value and a raw
 * value list. It serializes through ISerializable under fixed short keys, so the constructor and
 * GetObjectData must use the same key set. The public parameterless constructor is kept for
 * XmlSerializer, which LABData uses for its XML form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RallaFen.Utils.Spectro.LAB
{
    [Serializable]
    public class Angle : ISerializable
    {
        public int angle = 0;
        //L, a и b
        public double Lightness = 0.0;
        public double ChromaticityA = 0.0;
        public double ChromaticityB = 0.0;
        public double GrayPointIndex  = 0.0;
        
        public double delta_h         = 0.0;
        public double delta_c         = 0.0;
        public double delta_e         = 0.0;

        public double delta_l         = 0.0;
        public double delta_a         = 0.0;
        public double delta_b         = 0.0;

        /// <summary>
        /// Raw values for this angle. ReferenceExporter reads indexes 0 to 2 from this list.
        /// </summary>
        public List<double> values    = new List<double>();

        public Angle() {
        }

        // Реализация специального конструктора.
        public Angle(SerializationInfo info,
          StreamingContext ctxt)
        {// Get the values from info and assign them to the fields.
            // GetValue throws SerializationException for a key the stream does not hold, so
            // renaming a key here or in GetObjectData alone breaks reading.
            values = (List<double>)info.GetValue("values", typeof(List<double>));
            angle = (Int32)info.GetValue("angle", typeof(Int32));
            Lightness = (Double)info.GetValue("l", typeof(Double));
            ChromaticityA = (Double)info.GetValue("a", typeof(Double));
            ChromaticityB = (Double)info.GetValue("b", typeof(Double));
            delta_l = (Double)info.GetValue("delta_l", typeof(Double));
            delta_a = (Double)info.GetValue("delta_a", typeof(Double));
            delta_b = (Double)info.GetValue("delta_b", typeof(Double));
            delta_h = (Double)info.GetValue("delta_h", typeof(Double));
            delta_c = (Double)info.GetValue("delta_c", typeof(Double));
            delta_e = (Double)info.GetValue("delta_e", typeof(Double));
            GrayPointIndex = (Double)info.GetValue("gpi", typeof(Double));
        }

        // Implement this method to serialize data. The method is called
        // on serialization.
        public void GetObjectData(SerializationInfo info,
          StreamingContext ctxt)
        {// Use the AddValue method to specify serialized values.
            info.AddValue("values", values);
            info.AddValue("angle", angle);
            // L, a and b are stored under the single letters "l", "a" and "b", and the gray-point
            // value under "gpi". These names, not the field names, define the stream format.
            info.AddValue("l", Lightness);
            info.AddValue("a", ChromaticityA);
            info.AddValue("b", ChromaticityB);
            info.AddValue("delta_l", delta_l);
            info.AddValue("delta_a", delta_a);
            info.AddValue("delta_b", delta_b);
            info.AddValue("delta_h", delta_h);
            info.AddValue("delta_c", delta_c);
            info.AddValue("delta_e", delta_e);
            info.AddValue("gpi", GrayPointIndex);
        }
        public void ToFeatures () { }
    }

}
