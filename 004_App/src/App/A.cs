/*
 * Keeps Estimate jobs in first-in, first-out order and maps a job's data row onto a plain record.
 * Jobs are added at the tail and taken from the head. ShowNextJob takes the head job, opens a
 * SessionForm for it, titles the form with the job's name and header name, and for viewer users
 * starts the run after a two-second pause. ExportReport sends every waiting job to
 * Estimate.ExportToFile without removing any. JobRecord copies a DataRow's cells into its
 * properties, using column names from StringTable.Resolve, and DeserializeXml builds an object of
 * a given type from an XML string, returning null when that fails.
 */
namespace App
{
    using Sp2Lab;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Web;
    using System.Windows;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using Ionic.Zip;
    using AForge;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Reporting.WinForms;

    internal class JobQueue
    {
        /// <summary>
        /// Index 0 is always the next job out. The list is internal, so code that adds to or
        /// removes from it directly bypasses Enqueue and Dequeue but keeps the same ordering.
        /// </summary>
        internal List<Estimate> jobs = new List<Estimate>();

        internal void Enqueue(Estimate job)
        {
            jobs.Add(job);
        }

        /// <summary>
        /// Returns null on an empty queue instead of throwing, so callers must check the result, as
        /// ShowNextJob does.
        /// </summary>
        internal Estimate Dequeue()
        {
            if (jobs.Count == 0)
            {
                return null;
            }

            // Taking the head and then removing it keeps the order. For example, with [A, B, C] it
            // returns A and leaves [B, C]. RemoveAt(0) shifts every remaining item, so its cost
            // grows with the queue's length.
            Estimate job = jobs.ElementAt(0);
            jobs.RemoveAt(0);

            return job;
        }                

        internal void Clear()
        {
            jobs.Clear();
        }

        internal bool IsEmpty()
        {
            return (jobs.Count == 0);
        }

        internal bool HasItems()
        {
            return (jobs.Count>0);
        }

        /// <summary>
        /// Writes every waiting job with its items to its export file; the queue itself is left
        /// as it is.
        /// </summary>
        internal void ExportReport()
        {
            // The list must not be changed by Enqueue, Dequeue or Clear while this loop runs, or
            // the List enumerator throws InvalidOperationException.
            foreach (Estimate job in jobs)
            {
                Estimate.ExportToFile(job, true);
            }
        }

        internal void ShowNextJob()
        {
            // Each call shows at most one job, so showing them all takes one call per queued job.
            // The job leaves the queue here, before any form exists.
            Estimate job = this.Dequeue();
            if (job == null) return;

            SessionForm spectro_ui = new SessionForm(job, new DocumentStatusView());
            // If the form already reports itself disposed right after construction, nothing is
            // shown, and the dequeued job is not put back into the queue.
            if (!spectro_ui.IsDisposed)
            {
                spectro_ui.Show();
                // The title is extended only when the job has a Name. job.Header is read without a
                // check, so it must be set whenever Name is.
                if (job != null && job.Name != null)
                {
                    spectro_ui.AppendTitle(StringTable.Resolve(2149) + job.Name + StringTable.Resolve(45927) + job.Header.Name + StringTable.Resolve(38755));
                }

                // Checked again after Show and AppendTitle, so that StartRun is never called on a
                // form that was disposed in between.
                if (!spectro_ui.IsDisposed)
                {
                    if (AppState.IsViewerUser())
                    {
                        // Thread.Sleep blocks the calling thread for two seconds; if that is the
                        // UI thread, the newly shown form cannot repaint meanwhile. StartRun is
                        // given null sender and arguments, as an event handler would be called.
                        Thread.Sleep(2000);                   
                        spectro_ui.StartRun(null, null);
                    }
                }
            }
         }
    }
}

namespace App
{
    using Sp2Lab;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net.Mail;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Threading;
    using System.Web;
    using System.Windows;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;
    using Ionic.Zip;
    using AForge;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.Reporting.WinForms;

    /// <summary>
    /// Holds one job row's values as properties over private fields. These are filled by CanSave
    /// rather than by a constructor.
    /// </summary>
    internal class JobRecord : XmlRecordModel
    {
        private int _id;

        private string _number;

        private string _title;

        private string _clientName;

        private string _email;

        private string _username;

        private string _make;

        private string _cd2;

        private string _reference;

        private string _panelno;

        private string _tech;

        private string _mixtype;

        private bool _done;

        private double _quantity;

        private string _unit;

        private string _modificationDate;

        private string _creationDate;

        internal int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        internal string number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        internal string title
        {
            get
            {
                return this._title;
            }
            set
            {
                this._title = value;
            }
        }

        internal string client_name
        {
            get
            {
                return this._clientName;
            }
            set
            {
                this._clientName = value;
            }
        }

        internal string email
        {
            get
            {
                return this._email;
            }
            set
            {
                this._email = value;
            }
        }

        internal string username
        {
            get
            {
                return this._username;
            }
            set
            {
                this._username = value;
            }
        }

        internal string make
        {
            get
            {
                return this._make;
            }
            set
            {
                this._make = value;
            }
        }

        internal string cd2
        {
            get
            {
                return this._cd2;
            }
            set
            {
                this._cd2 = value;
            }
        }

        internal string reference
        {
            get
            {
                return this._reference;
            }
            set
            {
                this._reference = value;
            }
        }

        internal string panelno
        {
            get
            {
                return this._panelno;
            }
            set
            {
                this._panelno = value;
            }
        }

        internal string tech
        {
            get
            {
                return this._tech;
            }
            set
            {
                this._tech = value;
            }
        }

        internal string mixtype
        {
            get
            {
                return this._mixtype;
            }
            set
            {
                this._mixtype = value;
            }
        }

        internal bool done
        {
            get
            {
                return this._done;
            }
            set
            {
                this._done = value;
            }
        }

        internal double quantity
        {
            get
            {
                return this._quantity;
            }
            set
            {
                this._quantity = value;
            }
        }

        internal string unit
        {
            get
            {
                return this._unit;
            }
            set
            {
                this._unit = value;
            }
        }

        internal string modification_date
        {
            get
            {
                return this._modificationDate;
            }
            set
            {
                this._modificationDate = value;
            }
        }

        internal string creation_date
        {
            get
            {
                return this._creationDate;
            }
            set
            {
                this._creationDate = value;
            }
        }

        /// <summary>
        /// Returns false only for a null row. Otherwise it overwrites every mapped property from
        /// the row and returns true. The email property is not read from the row, so it keeps
        /// whatever value it held before. The DataRow indexer throws ArgumentException if any
        /// resolved column name is missing from the row's table.
        /// </summary>
        internal override bool CanSave(DataRow row)
        {
            if (row == null)
                return false;

            this.id = ToInt(row[StringTable.Resolve(2175)]);
            this.number = ToText(row[StringTable.Resolve(46697)]);
            this.title = ToText(row[StringTable.Resolve(3384)]);
            this.client_name = ToText(row[StringTable.Resolve(101009)]);
            this.username = ToText(row[StringTable.Resolve(61048)]);
            this.make = ToText(row[StringTable.Resolve(1249)]);
            this.cd2 = ToText(row[StringTable.Resolve(51326)]);
            this.reference = ToText(row[StringTable.Resolve(1230)]);
            this.panelno = ToText(row[StringTable.Resolve(1258)]);
            this.quantity = ToDouble(row[StringTable.Resolve(1213)]);
            this.tech = ToText(row[StringTable.Resolve(3490)]);
            this.mixtype = ToText(row[StringTable.Resolve(1334)]);
            this.unit = ToText(row[StringTable.Resolve(98279)]);
            this.done = IsTrueValue(row[StringTable.Resolve(101032)]);
            this.modification_date = ToText(row[StringTable.Resolve(101041)]);
            this.creation_date = ToText(row[StringTable.Resolve(101076)]);

            return true;
        }

        /// <summary>
        /// The caller must cast the result to the requested type. A null return means the input
        /// could not be read as that type.
        /// </summary>
        internal static object DeserializeXml(string xml, System.Type type)
        {
            StringReader xmlSR = null;
            XmlTextReader xmlTextReader = null;
            object created = null;

            try
            {
                xmlSR = new StringReader(xml);
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                xmlTextReader = new XmlTextReader(xmlSR);
                // With DTDs prohibited, any document containing a DOCTYPE throws XmlException, and
                // a null resolver keeps external resources from being fetched. Either way the
                // catch below turns the failure into a null result.
                xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlTextReader.XmlResolver = null;
                // Malformed XML, a root element that does not match the type, or a null xml string
                // all throw. For example, a null string makes the StringReader constructor throw
                // ArgumentNullException, so created stays null.
                created = xmlSerializer.Deserialize(xmlTextReader);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether or not deserialization succeeded. It closes the XML reader first
                // and then the StringReader it wraps, skipping any that was never created.
                if (xmlTextReader != null)
                {
                    xmlTextReader.Close();
                }
                if (xmlSR != null)
                {
                    xmlSR.Close();
                }
            }

            // Callers get null for every failure, with no exception and no reason, so they cannot
            // tell bad XML from a type mismatch.
            return created;
        }
    }
}
