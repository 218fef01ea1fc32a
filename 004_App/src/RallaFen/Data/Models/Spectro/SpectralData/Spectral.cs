/*
 * Holds a spectrum as a list of Wave rows, each a list of doubles, and converts it to and from XML
 * text with XmlSerializer. The nested-list constructor copies each inner list into a new Wave. A
 * SerializationInfo constructor and GetObjectData store the list under the key "waves", and
 * ToString prints one line per wave.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using App;

namespace RallaFen.Data.Models.Spectro.SpectralData
{
    public class Spectral
    {
        public List<Wave> waves = new List<Wave>();

        public Spectral(List<List<double>> values)
        {
            // A null argument leaves an empty spectrum; values are copied, so later changes to the
            // caller's lists do not reach the waves.
            if (values != null)
            {
                foreach (List<double> l in values)
                {
                    Wave wave = new Wave();
                    foreach (double d in l)
                    {
                        wave.vals.Add(d);
                    }

                    waves.Add(wave);
                }
            }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild the object in
        /// Deserialize.
        /// </summary>
        public Spectral()
        {
        }

        /// Constructor used for serialization
        /// <param name="info">SerializationInfo</param>
        /// <param name="ctxt">StreamingContext</param>

        public Spectral(SerializationInfo info, StreamingContext ctxt) : this()
        {
            // The key must match the one GetObjectData writes, or GetValue finds no entry.
            this.waves = (List<Wave>)info.GetValue("waves", typeof(List<Wave>));
        }

        /// Method called during serialization of an object
        /// <param name="info">SerializationInfo</param>
        /// <param name="ctxt">StreamingContext</param>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("waves", this.waves);
        }

        public static string Serialize(Spectral data)
        {
            // The serializer is built from the runtime type of data, so a null argument throws
            // here.
            XmlSerializer ser = new XmlSerializer(data.GetType());
            StringWriter strmWriter = new StringWriter();
            ser.Serialize(strmWriter, data);
            return strmWriter.ToString();
        }

        public static Spectral Deserialize(string data)
        {
            XmlSerializer ser = new XmlSerializer(typeof(Spectral));
            StringReader strmReader = new StringReader(data);
            // The XML must have been written for Spectral, or Deserialize throws instead of
            // returning.
            Spectral spectral = (Spectral)ser.Deserialize(strmReader);
            strmReader.Close();
            return spectral;
        }

        /// <summary>
        /// Declared without override, so it runs only when called through a Spectral-typed
        /// reference; two waves give two lines, each ending in "\n".
        /// </summary>
        public string ToString()
        {
            string sResult = "";

            foreach (Wave r in waves)
            {
                sResult += r.ToString() + "\n";
            }

            return sResult;
        }
    }
}
