namespace App
{
    /// <summary>
    /// Shared conversions of code names for List.ConvertAll.
    /// </summary>
    internal sealed class Converters
    {
        internal static readonly Converters Instance = new Converters();

        private Converters()
        {
        }

        /// <summary>
        /// The form in which the current layout shows a code (TypeNameMapper.ToDisplayCode).
        /// </summary>
        internal string ConvertPrimary(string name)
        {
            return TypeNameMapper.ToDisplayCode(name);
        }

        /// <summary>
        /// The form a typed code is compared in: trimmed and upper case.
        /// </summary>
        internal string ConvertSecondary(string name)
        {
            return name.Trim().ToUpper();
        }
    }
}
