/*
 * Defines a fixed set of four page statuses as singleton instances, each pairing an integer with a
 * name resolved from StringTable. Parse turns free text into one of these instances by comparing
 * normalized forms of their ToString output. IsClosed classifies an instance by reference, which
 * works because the constructor is private and only the four static fields create instances.
 */
namespace App
{
    internal sealed class PageStatus
    {
        private readonly string name;
        private readonly int value;
        private PageStatus(int value, string name)
        {
            this.name = name;
            this.value = value;
            // Static fields initialize in textual order, and instances is declared after the four
            // statuses, so it is still null while they are built and this check creates it.
            if (instances == null)
            {
                instances = new System.Collections.Generic.Dictionary<string, PageStatus>();
            }
            instances[name] = this;
        }

        internal static readonly PageStatus Draft = new PageStatus(1, StringTable.Resolve(7809));

        internal static readonly PageStatus Published = new PageStatus(2, StringTable.Resolve(7309));

        internal static readonly PageStatus Archived = new PageStatus(3, StringTable.Resolve(73620));

        internal static readonly PageStatus Deleted = new PageStatus(4, StringTable.Resolve(73639));

        private static System.Collections.Generic.Dictionary<string, PageStatus> instances = new System.Collections.Generic.Dictionary<string, PageStatus>();

        /// <summary>
        /// Removes every occurrence of one resolved string from the input, then compares the
        /// lower-cased result against each status in the order Draft, Published, Archived, Deleted.
        /// The first match wins, unmatched text yields Draft, and a null text throws
        /// NullReferenceException.
        /// </summary>
        public static PageStatus Parse(string text)
        {
            text = text.Replace(StringTable.Resolve(2110), "");
            if (text.ToLower() == Draft.ToString().ToLower().Replace(StringTable.Resolve(2110), ""))
            {
                return Draft;
            }
            if (text.ToLower() == Published.ToString().ToLower().Replace(StringTable.Resolve(2110), ""))
            {
                return Published;
            }
            if (text.ToLower() == Archived.ToString().ToLower().Replace(StringTable.Resolve(2110), ""))
            {
                return Archived;
            }
            if (text.ToLower() == Deleted.ToString().ToLower().Replace(StringTable.Resolve(2110), ""))
            {
                return Deleted;
            }
            return Draft;
        }

        /// <summary>
        /// Replaces each occurrence of one resolved string in the stored name with another, and
        /// Parse compares input against this form.
        /// </summary>
        public override string ToString()
        {
            return name.Replace(StringTable.Resolve(2110), StringTable.Resolve(2149));
        }

        /// <summary>
        /// Returns true only for Archived and Deleted, and false for Draft and Published.
        /// </summary>
        internal bool IsClosed()
        {
            if (this == Archived
                || this == Deleted)
                return true;
            return false;
        }
    }
}
