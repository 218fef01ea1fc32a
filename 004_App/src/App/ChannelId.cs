/*
 * Four channel identifiers, First through Fourth, valued 0 to 3 by default numbering.
 */
namespace App
{
	internal enum ChannelId
	{
		First,

		Second,

		Third,

		Fourth
	}
}
