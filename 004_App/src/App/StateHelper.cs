namespace App
{
    internal static class StateHelper
    {
        /// <summary>
        /// The project codes last chosen in the formula search, joined with commas.
        /// </summary>
        internal static string SelectedProjects { get; set; } = "";
    }
}
