/*
 * Defines a fixed set of named export fields as a class-based enumeration. Each static field
 * builds one instance from an integer and a name resolved through StringTable, and the constructor
 * records it in a shared dictionary keyed by name. Parse turns text back into one of these
 * instances by comparing it with each instance's name, and ToString returns that name.
 */
namespace App {
    internal sealed class ExportFormat {
        private readonly string name;

        private readonly int value;

        private ExportFormat(int value,
            string name) {
            this.name = name;
            this.value = value;
            // Static fields initialize in textual order, so the instances below run this
            // constructor before the dictionary initializer has run. The null check creates the
            // dictionary here, and a later instance with the same name overwrites the earlier
            // entry.
            if (instances == null) {
                instances = new System.Collections.Generic.Dictionary<string, ExportFormat>();
            }
            instances[name] = this;
        }

        internal static readonly ExportFormat Title = new ExportFormat(1, StringTable.Resolve(17838));
        internal static readonly ExportFormat Author = new ExportFormat(2, StringTable.Resolve(17719));
        internal static readonly ExportFormat Publisher = new ExportFormat(3, StringTable.Resolve(52422));
        internal static readonly ExportFormat Language = new ExportFormat(4, StringTable.Resolve(103856));
        internal static readonly ExportFormat Format = new ExportFormat(5, StringTable.Resolve(17833));
        internal static readonly ExportFormat Edition = new ExportFormat(6, StringTable.Resolve(17828));
        internal static readonly ExportFormat Pages = new ExportFormat(7, StringTable.Resolve(52606));
        internal static readonly ExportFormat Genre = new ExportFormat(8, StringTable.Resolve(103867));
        internal static readonly ExportFormat Series = new ExportFormat(9, StringTable.Resolve(17843));
        internal static readonly ExportFormat Rating = new ExportFormat(10, StringTable.Resolve(17714));
        internal static readonly ExportFormat Price = new ExportFormat(11, StringTable.Resolve(17724));
        internal static readonly ExportFormat Code = new ExportFormat(11, StringTable.Resolve(52433));

        /// <summary>
        /// The null-coalescing keeps the dictionary already filled by the constructor calls above;
        /// a plain new dictionary here would discard every registered instance.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ExportFormat> instances =
            instances ?? new System.Collections.Generic.Dictionary<string, ExportFormat>();

        /// <summary>
        /// Checks run in a fixed order and the first match wins. The first six checks and the last
        /// one (Code) need an exact match, the five in between ignore case by lowering both sides,
        /// and text that matches nothing returns null.
        /// </summary>
        public static ExportFormat Parse(string text) {
            if (text == Title.ToString())
                return Title;
            if (text == Author.ToString())
                return Author;
            if (text == Rating.ToString())
                return Rating;
            if (text == Publisher.ToString())
                return Publisher;
            if (text == Language.ToString())
                return Language;
            if (text == Genre.ToString())
                return Genre;

            // A null text passes the exact comparisons above and then throws here on ToLower.
            if (text.ToLower() == Format.ToString().ToLower())
                return Format;
            if (text.ToLower() == Pages.ToString().ToLower())
                return Pages;
            if (text.ToLower() == Edition.ToString().ToLower())
                return Edition;
            if (text.ToLower() == Series.ToString().ToLower())
                return Series;
            if (text.ToLower() == Price.ToString().ToLower())
                return Price;
            if (text == Code.ToString())
                return Code;

            return null;
        }
        public override string ToString() {
            return name;
        }
    }
}
