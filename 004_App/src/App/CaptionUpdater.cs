/*
 * Sets the AboutForm caption to a translated string-table entry.
 */
namespace App {
	internal class CaptionUpdater {

        internal static void SetTitleText(AboutForm form)
        {
			form.Text = Localizer.LookupTranslation(StringTable.Resolve(176256), false);
        }
    }
}
