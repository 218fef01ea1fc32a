// Stand-in for the program's hidden string table. The program reads every caption, SQL statement,
// key and path through it by number; that data is not part of this source and stays hidden, so
// every id answers an empty string.
namespace App {
	internal static class StringTable {
		internal static string Resolve(int id) {
			return string.Empty;
		}

		internal static string Get(int id) {
			return Resolve(id);
		}

		internal static string GetString(int id) {
			return Resolve(id);
		}
	}
}

// The same table for the files that reach it as global::StringTable.
internal static class StringTable {
	internal static string Resolve(int id) {
		return App.StringTable.Resolve(id);
	}

	internal static string Get(int id) {
		return App.StringTable.Get(id);
	}

	internal static string GetString(int id) {
		return App.StringTable.GetString(id);
	}
}
