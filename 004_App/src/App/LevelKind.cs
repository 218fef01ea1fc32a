/*
 * Three levels valued 1 to 3, so a default zero matches no member.
 */
namespace App
{
	internal enum LevelKind
	{
		LevelOne = 1,

		LevelTwo,

		LevelThree
	}
}
