namespace App
{
	/// <summary>
	/// CMY (cyan, magenta, yellow)
	/// </summary>
	internal interface ICmyColorSpace : RallaFen.Helpers.Colors.ColorMine.ColorSpaces.IColorSpace
	{
		/// <summary>
		/// Cyan
		/// </summary>
		double C { get; set; }

		/// <summary>
		/// Magenta
		/// </summary>
		double M { get; set; }

		/// <summary>
		/// Yellow
		/// </summary>
		double Y { get; set; }
	}
}
