
namespace App
{
	/// <summary>
	/// HSL (Hue, Saturation, Lightness)
	/// </summary>
	internal interface IHslColorSpace: RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
	{
		/// <summary>
		/// Hue
		/// </summary>
		double H { get; set; }

		/// <summary>
		/// Saturation
		/// </summary>
		double S { get; set; }

		/// <summary>
		/// Lightness
		/// </summary>
		double L { get; set; }
	}
}
