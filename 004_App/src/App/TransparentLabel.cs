/*
 * A label that paints no background of its own: the Opaque style skips WinForms background
 * painting, double buffering is off, and the window takes WS_EX_TRANSPARENT (0x20).
 */
namespace App
{
    using System.Windows.Forms;

    internal class TransparentLabel : Label
    {
        internal TransparentLabel()
        {
            base.SetStyle(ControlStyles.Opaque, true);
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ExStyle |= 0x20;
                return createParams;
            }
        }
    }
}
