/*
 * Defines a fixed set of option instances, each pairing an integer with a display name looked up
 * through StringTable when the class's static fields initialize. Each constructor also records its
 * instance in a name-keyed dictionary. Parse maps text back to an instance by comparing it with
 * each instance's name, and Initialize runs one database command that takes no parameters.
 */
namespace App
{
	internal class OptionKind
	{
		private readonly string name;
		private readonly int value;
		/// <summary>
		/// Registers the new instance under its name, so a later instance with the same name
		/// replaces the earlier entry.
		/// </summary>
		private OptionKind(int value, string name)
		{
			this.name = name;
			this.value = value;
			if (instances == null) {
				instances = new System.Collections.Generic.Dictionary<string,OptionKind>();
			}
			instances[name] = this;
		}

		internal static readonly OptionKind Option1=new OptionKind(1,StringTable.Resolve(60270));

		internal static readonly OptionKind Option2=new OptionKind(2,StringTable.Resolve(60311));

		internal static readonly OptionKind Option3=new OptionKind(3,StringTable.Resolve(60358));

		internal static readonly OptionKind Option4=new OptionKind(4,StringTable.Resolve(60405));

		internal static readonly OptionKind Option5=new OptionKind(5,StringTable.Resolve(60452));

		internal static readonly OptionKind Option6=new OptionKind(7,StringTable.Resolve(60495));

		internal static readonly OptionKind Option7=new OptionKind(8,StringTable.Resolve(60554));

		internal static readonly OptionKind Option8=new OptionKind(9,StringTable.Resolve(60605));

		internal static readonly OptionKind Option9=new OptionKind(10,StringTable.Resolve(60648));

		internal static readonly OptionKind Option10=new OptionKind(11,StringTable.Resolve(60677));

		internal static readonly OptionKind Option11=new OptionKind(12,StringTable.Resolve(60704));

		internal static readonly OptionKind Option12=new OptionKind(12,StringTable.Resolve(60725));

		internal static readonly OptionKind Option13=new OptionKind(14,StringTable.Resolve(60792));

		internal static readonly OptionKind Option14=new OptionKind(15,StringTable.Resolve(60845));

		internal static readonly OptionKind Option15=new OptionKind(16,StringTable.Resolve(60914));

		internal static readonly OptionKind Option16=new OptionKind(17,StringTable.Resolve(60979));

		private static System.Collections.Generic.Dictionary<string,OptionKind> instances = new System.Collections.Generic.Dictionary<string,OptionKind>();

		[System.Runtime.CompilerServices.SpecialName]
		public static OptionKind Parse(string text)
		{
			if (text == Option1.ToString())			return Option1;
			if (text == Option2.ToString())			return Option2;
			if (text == Option3.ToString())			return Option3;
			if (text == Option4.ToString())			return Option4;
			if (text == Option5.ToString())			return Option5;
			if (text == Option6.ToString())			return Option6;
			if (text == Option7.ToString())			return Option7;
			if (text == Option8.ToString())			return Option8;
			if (text == Option9.ToString())			return Option9;
			if (text == Option10.ToString())			return Option10;
			if (text == Option11.ToString())			return Option11;
			if (text == Option13.ToString())			return Option13;
			if (text == Option14.ToString())			return Option14;
			if (text == Option12.ToString())			return Option12;
			if (text == Option15.ToString())			return Option15;
			if (text == Option16.ToString())			return Option16;
			throw new System.Exception(StringTable.Resolve(17105));
		}
		
		public override string ToString()
		{
			// Returns the name given at construction, which is the text Parse matches against.
			return name;
		}

		internal static void Initialize()
		{
			// Passes null instead of a parameter dictionary, so the command text is sent with no
			// parameters.
			SqliteDatabase2.ExecuteCommand(StringTable.Resolve(56328),(System.Collections.Generic.Dictionary<string, string>)null);
		}
	}
}
