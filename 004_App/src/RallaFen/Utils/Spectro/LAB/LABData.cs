using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RallaFen.Utils.Spectro.LAB
{
    [Serializable]
    public class LABData : ISerializable
    {
        public List<Angle> angles = new List<Angle>();
        public LABData() { }
        public LABData(SerializationInfo info, StreamingContext ctxt)
        {// Get the values from info and assign them to the fields.
            angles = (List<Angle>)info.GetValue("angles", typeof(List<Angle>));
        }
        /// <summary>
        /// Pairs angles with data by position. It stops at the first angle that has no data row,
        /// and extra rows beyond the angles are ignored.
        /// </summary>
        public LABData(List<List<double>> data, List<int> angles) { int i = 0; foreach (int angle in angles) { Angle l = new Angle(); l.angle = angle; if (i >= data.Count) return; foreach (double value in data[i]) l.values.Add(value); ++i; this.angles.Add(l); } }
        /// <summary>
        /// The raw values list stays empty here, so an angle added this way cannot be used by the
        /// exporter, which reads values[0..2].
        /// </summary>
        internal void AddAngle(String angleNumber, double lightness, double chromaticityA, double chromaticityB, double deltaH, double deltaC, double deltaE, double deltaL, double deltaA, double deltaB, double grayPointIndex)
        //Метод принимает все необходимые параметры измерения	
        {
            Angle angle = new Angle();
            angle.Lightness = lightness;
            angle.ChromaticityA = chromaticityA;
            angle.ChromaticityB = chromaticityB;
            angle.delta_l = deltaL;
            angle.delta_a = deltaA;
            angle.delta_b = deltaB;
            angle.delta_h = deltaH;
            angle.delta_c = deltaC;
            angle.delta_e = deltaE;
            angle.GrayPointIndex = grayPointIndex;
            // Throws if angleNumber is not an integer.
            angle.angle = int.Parse(angleNumber);
            angles.Add(angle);
        }
        internal List<int> GetAngleNumbers()
        {//Метод возвращающий список углов
            List<int> li = new List<int>(); foreach (Angle a in angles)li.Add(a.angle);
            return li;
        }

        // Implement this method to serialize data. The method is called
        // on serialization.
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {// Use the AddValue method to specify serialized values.
            info.AddValue("angles", angles);
        }
        /// <summary>
        /// Преобразует экземпляр класса в строку.
        /// </summary>
        /// <param name="data">переменная, значение которой необходимо преобразовать в строку.</param>
        /// <returns>XML-строка</returns>
        internal static String ToXml(LABData data)
        {//Метод сериализации LABData в строку XML
            XmlSerializer serializer = new XmlSerializer(data.GetType());
            StringWriter sw = new StringWriter();
            serializer.Serialize(sw, data);
            return sw.ToString();
        }
        /// <summary>
        /// Throws on malformed XML. Fields missing from the XML keep their default values.
        /// </summary>
        internal static LABData FromXml(String xml)
        {//Метод десериализации LABData из строки XML
            XmlSerializer serializer = new XmlSerializer(typeof(LABData));
            StringReader sw = new StringReader(xml);
            LABData result = (LABData)serializer.Deserialize(sw);
            sw.Close();
            return result;
        }
    }
}
