/*
 * Holds one report row as four strings for the report form's binding source to use. The two
 * numeric values are turned into text once, when the row is constructed, so the report binds to
 * text that is ready to show.
 */
#region


#endregion

namespace RallaFen.Reports
{
    public class Raws
    {
        private string code;
        private string description;
        private string weights;
        private string cumul;

        /// <summary>
        /// Only this constructor applies FormatValue to weights and cumul. Values assigned later
        /// through the Weights and Cumul setters are stored exactly as given.
        /// </summary>
        internal Raws(string code,
            string description, double weights,
            double cumul)
        {
            this.code = code;
            this.description = description;
            this.weights = App.NumberFormatting.FormatValue(weights);
            this.cumul =
                App.NumberFormatting.FormatValue(cumul);
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string Weights
        {
            get { return weights; }
            set { weights = value; }
        }

        public string Cumul
        {
            get { return cumul; }
            set { cumul = value; }
        }
    }
}
