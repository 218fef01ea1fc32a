/*
 * Holds two strings: a database value and a display value. Each lowercase public property reads
 * and writes the private field of the same name with a capital letter.
 */
namespace RallaFen.Model.Auto.FormulaM
{
    public struct GroupLanguage
    {
        public string database
        {
            get
            {
                return this.Database;
            }
            set
            {
                this.Database = value;
            }
        }

        public string display
        {
            get
            {
                return this.Display;
            }
            set
            {
                this.Display = value;
            }
        }

        /// <summary>
        /// Both fields are null in a default instance.
        /// </summary>
        private string Database;

        private string Display;
    }
}
