namespace App
{
    /// <summary>
    /// Links the formula search form to the result list it opened, so a result chosen in that list
    /// becomes the form's current record.
    /// </summary>
    internal class DetailContext
    {
        internal MainForm5 Form;
        internal ResultForm Source;

        /// <summary>
        /// Called by ResultForm when a row is chosen. Nothing changes while ResultForm holds no
        /// chosen record.
        /// </summary>
        internal void Bind()
        {
            if (Source == null || Source.SelectedRecord == null)
            {
                return;
            }
            Form.CurrentRecord = Source.SelectedRecord;
            Source.Close();
            Form.ShowDetailPanels();
        }
    }
}
