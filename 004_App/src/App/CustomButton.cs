/*
 * A Windows Forms button that carries two extra object references.
 */
namespace App
{
    using System.Windows.Forms;

    internal class CustomButton : Button
    {
        internal PageRecord4 State;
        internal MainForm5 Style;
    }
}
