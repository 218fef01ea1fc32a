/*
 * Restyles a MeasureForm in place. The logo picture box is emptied and disposed, and one loaded
 * bitmap becomes the background of both the form and its root layout. Panels turn transparent so
 * that bitmap shows through, six labels share one resource color, and the measure button is reset
 * to a plain text button.
 */
using System.Windows.Forms;
using System.Drawing;

namespace App
{
    internal class IntroFormStyler
    {
        internal static void ApplyIntroStyle(MeasureForm form)
        {

            form.logoPictureBox.BackgroundImage = null;
            form.logoPictureBox.Image = null;
            // The same bitmap instance is assigned to both the form and rootLayout.
            form.BackgroundImage = form.rootLayout.BackgroundImage = ResourceCache.LoadBitmap(StringTable.Resolve(175690), false, true);
            form.logoPictureBox.Dispose();
            form.inputPanel.BackColor = Color.Transparent;
            form.mainLayout.BackColor = Color.Transparent;
            form.titleLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(175723));
            form.deviceLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(175723));
            form.instrumentLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(175723));
            form.warningLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(175723));
            form.statusLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(175723));
            form.illuminantLabel.ForeColor = ResourceCache.GetColor(StringTable.Resolve(175723));
            form.measureLabel.Visible = false;

            ButtonStyling.RestoreStandardStyle(form.measureButton);
            // These lines run after RestoreStandardStyle, so the null images and the translated
            // text set here are what the button keeps.
            form.measureButton.Image = form.measureButton.BackgroundImage = null;
            form.measureButton.Text = Localizer.LookupTranslation(StringTable.Resolve(175786), false);
        }
    }
}
