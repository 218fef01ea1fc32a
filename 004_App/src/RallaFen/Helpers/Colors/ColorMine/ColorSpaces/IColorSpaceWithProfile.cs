/*
 * Pairs a colour-space value with a profile identified by a Uri.
 */
using System;
namespace RallaFen.Helpers.Colors.ColorMine.ColorSpaces
{
  public  interface IColorSpaceWithProfile
    {
      IColorSpace Color { get; set; }
      Uri Profile { get; set; }
    }
}
