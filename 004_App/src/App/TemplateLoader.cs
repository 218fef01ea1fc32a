using System.Collections.Generic;

namespace App
{
    /// <summary>
    /// Reads an HTML template and fills its [Key] placeholders with the given values, the way
    /// ChartRenderer does. A missing template gives an empty string.
    /// </summary>
    internal static class TemplateLoader
    {
        internal static string LoadTemplate(string path, Dictionary<string, string> values)
        {
            return new ChartRenderer(path, values).scriptText;
        }
    }
}
