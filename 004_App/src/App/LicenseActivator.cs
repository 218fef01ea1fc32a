// Stand-in for the online activation and sign-in service. That server is not part of this
// program and cannot be reached here, so every activation is refused and the status texts the
// job import reports on its way go nowhere.
namespace App
{
    internal class LicenseActivator
    {
        /// <summary>
        /// The service is not reachable, so the text is not sent.
        /// </summary>
        internal static void SetStatusText(string text)
        {
        }

        /// <summary>
        /// Always refuses: no account can be activated without the service.
        /// </summary>
        internal bool Activate(string userName, string password)
        {
            return false;
        }
    }
}
