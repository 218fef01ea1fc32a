/*
 * Builds caption labels for an intro screen. CreateInfoLabels returns five new Label controls in a
 * fixed order, each with upper-cased translated text, fixed pixel bounds and one shared font
 * family. The fourth label's text depends on Program.SkipIntro, and the second label's bounds and
 * font size depend on the active language. The labels are not attached to any form here, so the
 * caller must add them to a container and hook up any clicks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
namespace App
{
    internal static class IntroLabelFactory
    {
        /// <summary>
        /// The body is empty, so calling this has no effect.
        /// </summary>
        internal static void Initialize(RallaFen.View.Intro.IntroBaseForm form)
        {
        }
        internal static List<Label> CreateInfoLabels(RallaFen.View.Intro.IntroBaseForm form)
        {
            // Callers receive the labels in the order they are added below.
            List<Label> lstRetVal = new List<Label>();
            
            Label lblFloorLamps = new Label();
            
            lblFloorLamps.Text = Localizer.LookupTranslation(StringTable.Resolve(175813), false).ToUpper();
            // SetBounds takes x, y, width and height. The left column uses x=54 and the right
            // column x=246, with rows at y=296 and y=361.
            lblFloorLamps.SetBounds(54, 296, 176, 34);
            lblFloorLamps.Font = new System.Drawing.Font(StringTable.Resolve(335), 10f);
            lstRetVal.Add(lblFloorLamps);
 
            Label lblWallLights = new Label();
            lblWallLights.Text = Localizer.LookupTranslation(StringTable.Resolve(175834), false).ToUpper();
            // Language two is tested first, so it wins if both checks are true. Both language
            // branches use a 40-pixel height and 9-point font instead of 34 and 10.
            if (Localizer.IsLanguageTwo())
            {
                lblWallLights.SetBounds(246, 297, 176, 40);
                lblWallLights.Font = new System.Drawing.Font(StringTable.Resolve(335), 9f);
            }
            else if (Localizer.IsLanguageOne())
            {
                lblWallLights.SetBounds(246, 291, 176, 40);
                lblWallLights.Font = new System.Drawing.Font(StringTable.Resolve(335), 9f);
            }
            else
            {
                lblWallLights.SetBounds(246, 296, 176, 34);
                lblWallLights.Font = new System.Drawing.Font(StringTable.Resolve(335), 10f);
            }
            // This is the only label whose AutoSize is set explicitly.
            lblWallLights.AutoSize = false;
            lstRetVal.Add(lblWallLights);

            Label lblCeilingLights = new Label();
            lblCeilingLights.Text = Localizer.LookupTranslation(StringTable.Resolve(175861), false).ToUpper();
            lblCeilingLights.SetBounds(54, 361, 176, 34);
            lblCeilingLights.Font = new System.Drawing.Font(StringTable.Resolve(335), 10f);
            lstRetVal.Add(lblCeilingLights);
 
            Label label = new Label();
            if (Program.SkipIntro)
                label.Text = Localizer.LookupTranslation(StringTable.Resolve(175890), false).ToUpper();
            else
                label.Text = Localizer.LookupTranslation(StringTable.Resolve(175923), false).ToUpper();
            label.SetBounds(246, 361, 176, 34);
            label.Font = new System.Drawing.Font(StringTable.Resolve(335), 10f);
            lstRetVal.Add(label);

            Label lblTablesAndDesks = new Label();
            lblTablesAndDesks.Text = Localizer.LookupTranslation(StringTable.Resolve(175950), false).ToUpper();
            // This label is 200 wide, so it spans x=128 to 328 on a third row.
            lblTablesAndDesks.SetBounds(128, 420, 200, 34);
            lblTablesAndDesks.Font = new System.Drawing.Font(StringTable.Resolve(335), 10f);

            lstRetVal.Add(lblTablesAndDesks);

            foreach (var lbl in lstRetVal)
            {
                // With a 30-pixel left and 8-pixel top padding, a 176×34 label leaves 146×26
                // pixels for its text.
                lbl.Padding = new Padding(30, 8, 0, 0);
                lbl.Cursor = Cursors.Hand;
                lbl.ForeColor = Color.White;
            }
            return lstRetVal;
        }

 
    }
}
