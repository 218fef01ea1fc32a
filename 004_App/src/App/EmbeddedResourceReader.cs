// Stand-in for the reader of the program's hidden embedded resources: the key argument is not
// applied, and the stream's bytes are returned as they stand.
namespace App {
	using System.IO;

	internal static class EmbeddedResourceReader {
		internal static byte[] ReadBytes(long key, Stream stream) {
			using (MemoryStream buffer = new MemoryStream()) {
				stream.CopyTo(buffer);
				return buffer.ToArray();
			}
		}
	}
}
