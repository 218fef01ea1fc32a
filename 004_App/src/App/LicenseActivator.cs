// Stand-in for the online activation and sign-in service. That server is not part of this
// program and cannot be reached here, so every activation is refused; the status texts the job
// import reports on its way are kept.
namespace App
{
    internal class LicenseActivator
    {
        /// <summary>
        /// The last status text reported to the service.
        /// </summary>
        internal static string StatusText { get; private set; } = "";

        internal static void SetStatusText(string text)
        {
            StatusText = text ?? "";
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
