/*
 * A panel whose window takes WS_EX_TRANSPARENT (0x20) and whose background painting is left empty,
 * so controls and drawing behind it stay visible through it.
 */
namespace RallaFen.Components
{
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class TransparentPanel : Panel
    {
        public TransparentPanel()
        {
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

        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }
    }
}
