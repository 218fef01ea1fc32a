/*
 * A print document that draws one bitmap with zero margins and inserts a print dialog between
 * preview and printing. Its first BeginPrint, for the preview, proceeds and sets previewShown. The
 * next one, from printing inside the preview, is cancelled and asks for a printer. On OK it starts
 * a fresh Print, which proceeds because the flag was reset.
 */
namespace App {
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;

	internal class ScaledPrintDocument : PrintDocument {
		protected Bitmap bitmap;
		private bool isPrinting;
		private PrintDialog printDialog;
		private bool previewShown;
		private RectangleF printArea = RectangleF.Empty;
		internal PageLayout layout = new PageLayout();

		internal ScaledPrintDocument(Bitmap bitmap, PrintDialog printDialog, bool preview) {
			this.printDialog = printDialog;
			this.bitmap = bitmap;
			Font font = new Font("Times New Roman", 30);
			this.PrinterSettings = this.printDialog.PrinterSettings;
			this.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			this.PrintPage += this.ScaledPrintDocument_PrintPage;
		}

		private void ScaledPrintDocument_PrintPage(object sender, PrintPageEventArgs e) {
			e.Graphics.DrawImage(this.bitmap, 0, 0);
		}

		internal bool IsPrinting {
			get { return this.isPrinting; }
		}

		protected override void OnBeginPrint(PrintEventArgs e) {
			if (this.previewShown) {
				e.Cancel = true;
				this.previewShown = false;
				if (this.printDialog.ShowDialog() == DialogResult.OK) {
					this.PrinterSettings = this.printDialog.PrinterSettings;
					this.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
					this.OriginAtMargins = true;
					this.Print();
				}
			}

			base.OnBeginPrint(e);
			this.previewShown = true;
			this.isPrinting = true;
		}

		protected override void OnEndPrint(PrintEventArgs e) {
			base.OnEndPrint(e);
			this.isPrinting = false;
		}

		protected override void OnPrintPage(PrintPageEventArgs e) {
			// Removing the handler before base raises PrintPage keeps only the drawing below on
			// the page. Removing an absent handler again does nothing.
			this.PrintPage -= this.ScaledPrintDocument_PrintPage;
			base.OnPrintPage(e);
			Bitmap page = this.bitmap;
			// SetResolution changes the bitmap object itself, not a copy.
			page.SetResolution(this.layout.Dpi, this.layout.Dpi);
			e.Graphics.DrawImage(page, 0, 0, page.Width, page.Height);
		}

		internal void SetBitmap(Bitmap bitmap) {
			this.bitmap = bitmap;
		}
	}
}
