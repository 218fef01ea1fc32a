/*
 * Repositions SessionForm controls: ValueLabel lines up with CurrentLabel at y 100, CurrentLabel
 * gets a 30-point font, and both buttons move to y 200, keeping their X.
 */
using System.Drawing;

namespace App {
    internal class LabelLayout {
       internal static void PositionLabels( SessionForm form) {
			form.ValueLabel.Location = new Point(form.CurrentLabel.Location.X,100);
			var font = new Font(form.CurrentLabel.Font.FontFamily, 30);
			form.CurrentLabel.Font = font;
			form.HoldButton.Location = new Point(form.HoldButton.Location.X, 200);
			form.NextButton.Location = new Point(form.NextButton.Location.X, 200);
		}
		}
}
