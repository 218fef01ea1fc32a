/*
 * Switches buttons between a borderless flat look and the standard look, and clears their
 * background images. The array methods do the work, and the single-button overloads wrap their
 * button in a one-element array and pass it on.
 */
using System.Windows.Forms;

namespace App
{
    static class ButtonStyling
    {
        internal static void ResetBackgroundImages(Button[] buttons)
        {
            foreach (Button button in buttons)
            {
                button.BackgroundImage = null;
            }
        }

        internal static void ApplyFlatStyle(Button[] buttons, bool clearText = false)
        {
            foreach (Button button in buttons)
            {
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                if (clearText)
                {
                    button.Text = "";
                }
                // Making the hover color equal to the back color stops the button from changing
                // color under the mouse. The handler below keeps the two equal when BackColor
                // changes later, and each call adds one more handler.
                button.FlatAppearance.MouseOverBackColor = button.BackColor;
                button.BackColorChanged += delegate
                {
                    button.FlatAppearance.MouseOverBackColor = button.BackColor;
                };
            }
        }

        internal static void ApplyFlatStyle(Button button, bool clearText = false)
        {
            ApplyFlatStyle(new Button[1] { button }, clearText);
        }

        internal static void RestoreStandardStyle(Button button)
        {
            RestoreStandardStyle(new Button[1] { button });
        }

        internal static void RestoreStandardStyle(Button[] buttons)
        {
            // Only FlatStyle is reset, so border size and the hover-color handler stay as
            // ApplyFlatStyle left them.
            foreach (Button cb in buttons)
                cb.FlatStyle = FlatStyle.Standard;
        }
    }
}
