/*
 * Converts a page size in centimeters to pixels at a given resolution. It also scales a bitmap to
 * fit an A4 page at that resolution while keeping its aspect ratio.
 */
namespace App {
	internal class PageLayout {
		internal int Dpi = 96; // Resolution

		internal PageLayout() {
		}

		// Convert Centimeter to Inch
		internal double CentimetersToInches(double centimeters) {
			const double centimetersPerInch = 2.54;
			return centimeters / centimetersPerInch;
		}

		// Set Page size according centimeters with resolution
		internal double[] ComputePixelSize(double width, double height, int Dpi) {
			this.Dpi = Dpi;

			// Dividing Dpi by 2.54 gives pixels per centimeter; at 96 dpi, A4 comes to about 793.7
			// by 1122.5 pixels.
			return new double[]
			{ width * CentimetersToInches(this.Dpi), height * CentimetersToInches(this.Dpi) };
		}

		internal void FitBitmapToPage(ref System.Drawing.Bitmap bitmap) {
			double width = bitmap.Width;
			double height = bitmap.Height;
			double[] pageSize = ComputePixelSize(21, 29.7, this.Dpi);
			double widthRatio = width / pageSize[0];
			double heightRatio = height / pageSize[1];
			// A relatively taller image is fitted to the height. For example, 1000×2000 gives
			// ratios 1.26 and 1.78, so it becomes about 561×1122.
			if (widthRatio < heightRatio) {
				width = width * pageSize[1] / height;
				height = pageSize[1];
			} else {
				height = height * pageSize[0] / width;
				width = pageSize[0];
			}
			bitmap = ImageEffects.Resize(bitmap, width, height);
		}
	}
}
