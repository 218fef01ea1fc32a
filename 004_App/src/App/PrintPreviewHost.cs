/*
 * Shows a modal print preview of a bitmap and calls back when it closes. The constructor builds
 * the document, the print dialog and the preview, and prepares the document before showing it. It
 * then blocks in ShowDialog until the preview closes, and FormClosed calls the callback with 1.
 */
namespace App {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	internal class PrintPreviewHost {
		private PrintPreviewDialog previewDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private PrintDialog printDialog;
		private Func<int, int> onPreviewClosed;
		private Bitmap bitmap;

		internal PrintPreviewHost(Func<int, int> onPreviewClosed, Bitmap bitmap) {
			this.bitmap = bitmap;
			this.onPreviewClosed = onPreviewClosed;
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.previewDialog = new PrintPreviewDialog();
			this.printDialog = new PrintDialog();

			this.previewDialog.FormClosed += this.PreviewDialog_FormClosed;
			this.PrepareDocument();

			// Show
			DialogResult result = this.previewDialog.ShowDialog();
		}

		private void PreviewDialog_FormClosed(object sender, FormClosedEventArgs e) {
			int closedResult = this.onPreviewClosed(1);
		}

		internal void PrepareDocument() {
			ScaledPrintDocument document = new ScaledPrintDocument(this.bitmap, this.printDialog, true);
			// The bitmap field is replaced by the resized copy. SetBitmap then hands that copy to
			// the document, which was built with the unresized one.
			document.layout.FitBitmapToPage(ref this.bitmap);
			// Set the preview
			document.SetBitmap(this.bitmap);
			this.previewDialog.Document = document;
			// The paper size takes the A4 size in hundredths of an inch, 827×1169.
			document.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4", (int)Math.Round(21 / 2.54 * 100), (int)Math.Round(29.7 / 2.54 * 100));
		}
	}
}
