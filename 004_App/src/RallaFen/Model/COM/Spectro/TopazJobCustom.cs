/*
 * Wraps a device Job and exposes only its name and identifier, read from the job on each access.
 */
namespace RallaFen.Model.COM.Spectro
{
    //! <summary>
    //! TopazJob Custom Wrapper class
    //! </summary>
    public class TopazJobCustom
    {
        Xrite.Device_ManagedCpp.TopazManaged.Job topazJob = null;
        /// <summary>
        /// A null job is accepted here, but reading name or identifier then throws
        /// NullReferenceException.
        /// </summary>
        public TopazJobCustom(Xrite.Device_ManagedCpp.TopazManaged.Job job)
        {
            topazJob = job;
        }
        public string name
        {
            get
            {
                return topazJob.name;
            }
        }
        public string identifier
        {
            get
            {
                return topazJob.identifier;
            }
        }
    }

}
