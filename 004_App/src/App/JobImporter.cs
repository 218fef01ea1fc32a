/*
 * Imports job records from XML and turns each one into local user, client, branch and estimate
 * records, and also reports estimate ids to a remote endpoint. LoadJobsFromXml fills the Jobs list
 * that ProcessJobs then walks, so it must run first. SubmitJobBatch and StartSyncThread build a
 * payload of credentials plus ids, encrypt it with CryptoHelper.EncryptAes256, URL-encode it and
 * post it through HttpPoster. SubmitJobBatch also decrypts one reply and marks the listed
 * estimates as saved. Long runs report progress through LicenseActivator.SetStatusText.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web;
using System.Windows.Forms;
using System.Data;

namespace App
{
    internal class JobImporter
    {
        /// <summary>
        /// Stays null until LoadJobsFromXml or the setter assigns it, and ProcessJobs enumerates it
        /// without a null check.
        /// </summary>
        private List<JobRecord> jobs;

        internal JobImporter()
        {
        }

        internal List<JobRecord> Jobs
        {
            get { return jobs; }
            set { jobs = value; }
        }

        internal void LoadJobsFromXml(string xml)
        {
            // Each call replaces the list, so jobs from an earlier load are dropped rather than
            // merged.
            Jobs = new List<JobRecord>();
            XmlDocument document;
            document = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities that the XML
            // refers to.
            document.XmlResolver = null;
            document.LoadXml(xml);
            // GetElementsByTagName matches at any depth in document order, and each matching
            // element becomes one JobRecord.
            foreach (XmlNode node in document.GetElementsByTagName(StringTable.Resolve(32595)))
            {
                JobRecord job;
                job = new JobRecord();
                bool loaded;
                loaded = job.LoadFromXml(node.OuterXml);
                // Titles arrive URL-encoded after parsing, so "Roof+Panel%2FA" becomes "Roof
                // Panel/A".
                job.title = HttpUtility.UrlDecode(job.title);
                Jobs.Add(job);
            }
        }

        /// <summary>
        /// Runs two passes with the same shape. The first selects ids through BuildValueList with
        /// flags (true, true) and posts them. The second uses (false, true), posts to another
        /// endpoint and acts on the decrypted reply.
        /// </summary>
        internal static void SubmitJobBatch(SqliteDatabase database, string userName, string password)
        {
            LicenseActivator.SetStatusText(StringTable.Resolve(101103));
            DataTable pendingTable;
            pendingTable = database.Query(StringTable.Resolve(101186) + SqliteDatabase.BuildValueList(StringTable.Resolve(88791), true, true) + StringTable.Resolve(42367) + SqliteDatabase.BuildValueList(StringTable.Resolve(89037), false, true), null);
            List<string> pendingIds;
            pendingIds = new List<string>();
            foreach (DataRow row in pendingTable.Rows)
            {
                string id;
                id = row[StringTable.Resolve(89010)].ToString();
                int parsedId;
                parsedId = 0;
                // Only ids that parse as an int are kept, but the original text is stored, so
                // "007" is sent as "007", while "12a" or an empty value is skipped.
                if (int.TryParse(id, out parsedId))
                pendingIds.Add(id);
            }
            // When no id qualifies, nothing is posted.
            if (pendingIds.Count > 0)
            {
                string payload;
                // The plaintext is the credentials followed by the ids joined with one separator,
                // so ids 4 and 9 become a single string. The last two StringTable values are the
                // same ones DecryptAes256 reuses later to read the reply.
                payload = CryptoHelper.EncryptAes256(StringTable.Resolve(101259) + userName + StringTable.Resolve(101278) + password + StringTable.Resolve(101299) + string.Join(StringTable.Resolve(14780), pendingIds), StringTable.Resolve(101320), StringTable.Resolve(101417));
                // URL-encoding keeps characters such as '+', '/' and '=' in the ciphertext intact
                // when it is posted.
                payload = StringTable.Resolve(101450) + HttpUtility.UrlEncode(payload);
                HttpPoster poster;
                poster = new HttpPoster();
                string response;
                // The reply of this first post is not examined. Only the second pass reads its
                // reply.
                response = poster.PostData(StringTable.Resolve(101455), true, payload);
            }
            List<string> syncIds;
            syncIds = new List<string>();
            foreach (DataRow row in database.Query(StringTable.Resolve(101186) + SqliteDatabase.BuildValueList(StringTable.Resolve(88791), false, true) + StringTable.Resolve(42367) + SqliteDatabase.BuildValueList(StringTable.Resolve(89037), false, true), null).Rows)
            {
                string id;
                id = row[StringTable.Resolve(89010)].ToString();
                int parsedId;
                parsedId = 0;
                if (int.TryParse(id, out parsedId))
                syncIds.Add(id);
            }
            if (syncIds.Count > 0)
            {
                string payload;
                payload = CryptoHelper.EncryptAes256(StringTable.Resolve(101259) + userName + StringTable.Resolve(101278) + password + StringTable.Resolve(101585) + string.Join(StringTable.Resolve(14780), syncIds), StringTable.Resolve(101320), StringTable.Resolve(101417));
                payload = StringTable.Resolve(101450) + HttpUtility.UrlEncode(payload);
                HttpPoster poster;
                poster = new HttpPoster();
                string response;
                response = poster.PostData(StringTable.Resolve(101610), true, payload);
                // The reply is decrypted only when it is non-empty and differs from the resolved
                // sentinel string.
                if (response!=StringTable.Resolve(30270) && response !="")
                {
                    // The decrypted reply is a '-'-separated list of "id:status" entries, so
                    // "12:A-15:B" yields "12:A" and "15:B".
                    foreach (string entry in CryptoHelper.DecryptAes256(response, StringTable.Resolve(101320), StringTable.Resolve(101417)).Split('-'))
                    {
                        string[] parts;
                        parts = entry.Split(':');
                        // Entries without exactly one colon, such as "12" or "12:A:B", are
                        // skipped.
                        if (parts.Length == 2)
                        {
                            Estimate estimate;
                            estimate = new Estimate(Program.SecondaryFlags);
                            // The estimate is updated only if its id matches a stored row and the
                            // status equals the resolved value. It is then flagged as saved and
                            // written back with Update.
                            if (estimate.LoadWhere(StringTable.Resolve(89010), parts[0]))
                            {
                                if (parts[1] == StringTable.Resolve(17040))
                                {
                                    estimate.IsSaved = true;
                                    int updated;
                                    updated = estimate.Update();
                                }
                            }
                        }
                    }
                }
            }
            // Set after both passes, whether or not anything was posted.
            LicenseActivator.SetStatusText(StringTable.Resolve(101744));
        }

        /// <summary>
        /// Posts on a new thread so the caller is not blocked. IsBackground is not set, so the
        /// thread is a foreground thread. It posts to the same endpoint as the first pass of
        /// SubmitJobBatch, sending LockedById, and only when Id2 is positive. Exceptions are caught
        /// inside the thread, because an unhandled exception there would end the process.
        /// </summary>
        internal static void StartSyncThread(SqliteDatabase database, string userName, string password, Estimate estimate)
        {
            new System.Threading.Thread(() =>
            {
                try
                {
                    if (estimate.Id2 > 0)
                    {
                        string payload;
                        payload = CryptoHelper.EncryptAes256(StringTable.Resolve(101259) + userName + StringTable.Resolve(101278) + password + StringTable.Resolve(101299) + estimate.LockedById.ToString(), StringTable.Resolve(101320), StringTable.Resolve(101417));
                        payload = StringTable.Resolve(101450) + HttpUtility.UrlEncode(payload);
                        HttpPoster poster;
                        poster = new HttpPoster();
                        string response;
                        response = poster.PostData(StringTable.Resolve(101455), true, payload);
                    }
                }
                catch (Exception ex)
                {
                }
            }).Start();
        }

        /// <summary>
        /// Returns false as soon as a new user, client or branch gets no Id2. Jobs handled before
        /// that point stay saved. Returns true after the whole list is walked.
        /// </summary>
        internal bool ProcessJobs(string password)
        {
            int counter;
            counter = 0;
            foreach (JobRecord job in Jobs)
            {
                // Counts every job, including skipped ones, so the status reads as a position such
                // as 3 of 10.
                counter += 1;
                DataTable existing;
                // A job is skipped when this query, built by appending job.id, returns any row.
                existing = Program.SecondaryFlags.Query(StringTable.Resolve(101817) + job.id.ToString(), null);
                if (existing.Rows.Count <= 0)
                {
                    LicenseActivator.SetStatusText(StringTable.Resolve(101894) + counter.ToString() + StringTable.Resolve(101915) + Jobs.Count.ToString() + StringTable.Resolve(101922));
                    RallaFen.Model.UserManagement.User user;
                    user = new RallaFen.Model.UserManagement.User(Program.SecondaryFlags);
                    // A missing user is created with the supplied password, enabled and verified.
                    // Its records are then copied through AccessRepository under the new id.
                    if (!user.LoadWhere(StringTable.Resolve(61048), job.username))
                    {
                        user.LoginName = job.username;
                        user.Password = password;
                        user.IsEnabled = true;
                        user.IsVerified = true;
                        int userSaved;
                        userSaved = user.Save();
                        // An Id2 of -1 after Save means no id was assigned, and the whole run
                        // stops.
                        if (user.Id2 == -1)
                        return false;
                        AccessRepository repository;
                        repository = new AccessRepository();
                        repository.CopyRecords(user.Id2);
                    }
                    RecordModel client;
                    client = new RecordModel(Program.SecondaryFlags);
                    // Clients are matched by name. A new client stores the job's email in Created.
                    if (!client.LoadWhere(StringTable.Resolve(2140), job.client_name))
                    {
                        client.Name = job.client_name;
                        client.Created = job.email;
                        client.Save();
                    }
                    ScaleJob branch;
                    branch = new ScaleJob(Program.SecondaryFlags);
                    // The branch is looked up by client id plus a fixed notes value and is created
                    // with those same values. Later jobs for the same client therefore reuse it.
                    if (!branch.LoadWhere(new string[] {StringTable.Resolve(54656), StringTable.Resolve(54679)}, new string[] {client.Id2.ToString(), StringTable.Resolve(101961)}))
                    {
                        branch.Id = client.Id2;
                        branch.Notes = StringTable.Resolve(101961);
                        int branchSaved;
                        branchSaved = branch.Save();
                    }
                    if (client.Id2 == -1 || branch.Id2 == -1)
                    return false;
                    Estimate estimate;
                    estimate = new Estimate(Program.SecondaryFlags);
                    estimate.OwnerId = user.Id2;
                    estimate.JobId = branch.Id2;
                    estimate.Name = job.title + StringTable.Resolve(45927) + job.number + StringTable.Resolve(38755);
                    estimate.Reference = DateHelper.GetUnixTimestampString();
                    estimate.type = PageStatus.Draft;
                    // LockedById holds the job id, and StartSyncThread later sends this value.
                    estimate.LockedById = job.id;
                    // Jobs already marked done are stored as saved and locked.
                    if (job.done)
                    {
                        estimate.IsSaved = true;
                        estimate.IsLocked = true;
                    }
                    int estimateSaved;
                    estimateSaved = estimate.Save();
                    PageRecord5 mixture;
                    mixture = new PageRecord5(Program.PrimaryFlags);
                    // If no mixture matches reference, panel number and mix type, a message box
                    // appears and processing continues with the unloaded mixture object.
                    if (!mixture.LoadWhere(new string[] {StringTable.Resolve(1230), StringTable.Resolve(1258), StringTable.Resolve(1334)}, new string[] {job.reference, job.panelno, job.mixtype}))
                    {
                        DialogResult result;
                        result = MessageBox.Show(StringTable.Resolve(101976) + job.panelno + StringTable.Resolve(102031));
                    }
                    double quantity;
                    quantity = job.quantity;
                    DataTable raws;
                    raws = SampleRecord2.QueryTable(Program.PrimaryFlags, job.reference, job.mixtype, job.tech);
                    VolumeUnit unit;
                    unit = VolumeUnit.FromText(job.unit);
                    // Each raw row's quantity column is overwritten with MassUnit.Convert applied
                    // to the job quantity, the row's value and the parsed unit.
                    foreach (DataRow row in raws.Rows)
                    {
                        row[StringTable.Resolve(1213)] = MassUnit.Convert(quantity, row[StringTable.Resolve(1213)].ToString(), unit);
                    }
                    estimate.Initialize(user, raws);
                    // The reference gets a fresh timestamp after Initialize, replacing the one set
                    // before the save.
                    estimate.Reference = DateHelper.GetUnixTimestampString();
                    PageRecord4 technology;
                    technology = new PageRecord4(Program.PrimaryFlags);
                    bool technologyFound;
                    technologyFound = technology.LoadWhere(new string[] {StringTable.Resolve(1230), StringTable.Resolve(3490), StringTable.Resolve(1334)}, new string[] {job.reference, job.tech, job.mixtype});
                    Formula formula;
                    // The mixture, the technology suffix and the quantity as text become one line
                    // item on the estimate.
                    formula = estimate.AddItem(PageStatus.Draft, "", mixture, technology.Suffix, job.tech, quantity.ToString(), job.mixtype, "", false);
                }
            }
            LicenseActivator.SetStatusText(StringTable.Resolve(102136));
            return true;
        }
    }
}
