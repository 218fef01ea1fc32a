/*
 * Provides string and file encryption helpers plus a color record that is stored in a SQLite
 * table. EncryptAes and DecryptAes derive their key and IV from a password and the class-wide
 * Salt, so text encrypted by one can be read by the other only with the same password.
 * EncryptAes256 and DecryptAes256 instead cut or zero-pad a raw key to 32 bytes and an IV to 16
 * bytes. The file helpers use DES with the same key text as both key and IV. ColorRecord loads and
 * saves its fields through its base class, imports rows in bulk, fills a grid with two scaled
 * extra columns and builds queries whose SQL template depends on the licensed edition.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace App {
	internal static class CryptoHelper {
		/// <summary>
		/// Built once from the ASCII bytes of a resolved string and shared by EncryptAes and
		/// DecryptAes; both must use the same bytes, or the derived key and IV differ and
		/// decryption fails.
		/// </summary>
		private static byte[] Salt = Encoding.ASCII.GetBytes(StringTable.Resolve(64755));

		/// <summary>
		/// 計算字串的MD5雜湊值
		/// System.Security.Cryptography.MD5CryptoServiceProvider	
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		internal static string ComputeMd5Hash(string input) {
			// Hashes the UTF-8 bytes of the input, then appends each of the 16 digest bytes,
			// formatted with a resolved format string and lowercased, to build the result.
			var md5 = new MD5CryptoServiceProvider();
			byte[] bytes = Encoding.UTF8.GetBytes(input);
			bytes = md5.ComputeHash(bytes);
			var builder = new System.Text.StringBuilder();
			foreach (var value in bytes) {
				builder.Append(value.ToString(StringTable.Resolve(64685)).ToLower());
			}
			return builder.ToString();
		}

		/// <summary>
		/// 簡單的字串比較方式
		/// </summary>
		/// <param name="items"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		private static int IndexOf(string[] items, string key) {
			// Scans the array in order and returns the first index whose non-null entry equals
			// key, or -1. An empty array or a null key gives -1, because null entries are skipped
			// and Equals(null) is false.
			for (var index = 0; index < items.Length; index++) {
				if (items[index] != null) {
					if (items[index].Equals(key)) {
						return index;
					}
				}
			}
			return -1;
		}//end method

		/// <summary>
		/// Encrypt a string. Return a encrypted cipher Text
		/// </summary>
		/// <param name="plainText">string to be encrypted</param>
		/// <param name="password">secret key</param>
		/// <returns></returns>
		internal static string EncryptAes(string plainText, string password) {
			// Rejects an empty string as well as null, so an empty plaintext cannot be encrypted
			// here.
			if (string.IsNullOrEmpty(plainText)) {
				throw new ArgumentNullException(StringTable.Resolve(64690));
			}
			if (string.IsNullOrEmpty(password)) {
				throw new ArgumentNullException(StringTable.Resolve(64709));
			}
			string cipherText = null;
			RijndaelManaged rijndael = null;
			try {
				// The key bytes are taken first and the IV bytes second from the same derivation
				// stream. With the default 256-bit key and 128-bit block this is 32 bytes and then
				// 16 bytes. DecryptAes repeats this order exactly, which is what lets the same
				// password reproduce the same key and IV.
				var deriveBytes = new Rfc2898DeriveBytes(password, Salt);
				rijndael = new RijndaelManaged();
				rijndael.Key = deriveBytes.GetBytes(rijndael.KeySize / 8);
				rijndael.IV = deriveBytes.GetBytes(rijndael.BlockSize / 8);
				ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
				using (var memoryStream = new System.IO.MemoryStream()) {
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
						using (var writer = new StreamWriter(cryptoStream)) {
							writer.Write(plainText);
						}
					}
					// The buffer is read only after the writer and CryptoStream have been
					// disposed, because disposing writes the final padded block. Reading it
					// earlier would miss that block.
					cipherText = Convert.ToBase64String(memoryStream.ToArray());
				}
			} finally {
				// Clears the key material whether or not encryption succeeded. Unlike DecryptAes,
				// exceptions here are not caught and reach the caller.
				if (rijndael != null) {
					rijndael.Clear();
				}
			} //end try
			return cipherText;
		}//end method

		/// <summary>
		/// Decrypt a string. Return a DeCrypted clear string
		/// </summary>
		/// <param name="cipherText">encrypted string</param>
		/// <param name="password">secret key</param>
		/// <returns></returns>
		internal static string DecryptAes(string cipherText, string password) {
			if (string.IsNullOrEmpty(cipherText)) {
				throw new ArgumentNullException(StringTable.Resolve(64734));
			}
			if (string.IsNullOrEmpty(password)) {
				throw new ArgumentNullException(StringTable.Resolve(64709));
			}
			RijndaelManaged rijndael = null;
			string plainText = null;
			try {
				var deriveBytes = new Rfc2898DeriveBytes(password, Salt);
				rijndael = new RijndaelManaged();
				rijndael.Key = deriveBytes.GetBytes(rijndael.KeySize / 8);
				rijndael.IV = deriveBytes.GetBytes(rijndael.BlockSize / 8);
				ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
				// Invalid Base64, a wrong password or a padding mismatch throws inside this block.
				// The catch below absorbs the exception, so plainText stays null.
				using (var memoryStream = new System.IO.MemoryStream(Convert.FromBase64String(cipherText))) {
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read)) {
						using (var reader = new StreamReader(cryptoStream)) {
							plainText = reader.ReadToEnd();
						}
					}
				}
			} catch (Exception) {
				//主程式回傳空值
			} finally {
				if (rijndael != null) {
					rijndael.Clear();
				}
			} //end try
			// Null means decryption failed for any reason; callers must check for it.
			return plainText;
		}//end method

		/// <summary>
		/// 檔案加密
		/// </summary>
		/// <param name="sourcePath">原始檔案路徑</param>
		/// <param name="targetPath">加密檔案路徑</param>
		/// <param name="key">金鑰和初始化向量</param>
		internal static void EncryptFileDes(string sourcePath, string targetPath, string key) {
			//開啟原始資料檔
			var source = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
			//加密後的目標檔案
			var target = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
			// Key and IV both come from the ASCII bytes of the same key text, so DecryptFileDes
			// needs that exact text to reverse the file.
			var des = new DESCryptoServiceProvider();
			//裡面的 Key 、 IV 必須是 8 個位元組
			des.Key = Encoding.ASCII.GetBytes(key);
			des.IV = Encoding.ASCII.GetBytes(key);
			var encryptor = des.CreateEncryptor();
			var transform = encryptor;
			var cryptoStream = new CryptoStream(target, transform, CryptoStreamMode.Write);
			// The whole source file goes into one buffer and through the cipher in a single write.
			byte[] buffer = new byte[source.Length];
			source.Read(buffer, 0, buffer.Length);
			cryptoStream.Write(buffer, 0, buffer.Length);
			// The CryptoStream must be closed before the file streams so that the final padded DES
			// block reaches the target file.
			cryptoStream.Close();
			source.Close();
			target.Close();
		}

		/// <summary>
		/// 檔案解密
		/// </summary>
		/// <param name="sourcePath">原始檔案路徑(已加密檔案路徑)</param>
		/// <param name="targetPath">目標檔案路徑(解密檔案路徑)</param>
		/// <param name="key">金鑰和初始化向量</param>
		internal static void DecryptFileDes(string sourcePath, string targetPath, string key) {
			// Uses the same key-as-IV rule as EncryptFileDes. The decrypted data is read as text
			// and rewritten through a StreamWriter, not copied as raw bytes.
			var des = new System.Security.Cryptography.DESCryptoServiceProvider();
			des.Key = Encoding.ASCII.GetBytes(key);
			des.IV = Encoding.ASCII.GetBytes(key);
			System.IO.FileStream source = new FileStream(sourcePath, FileMode.Open, FileAccess.Read);
			ICryptoTransform decryptor = des.CreateDecryptor();
			CryptoStream cryptoStream = new CryptoStream(source, decryptor, CryptoStreamMode.Read);
			StreamWriter writer = new StreamWriter(targetPath);
			StreamReader reader = new StreamReader(cryptoStream);
			writer.Write(reader.ReadToEnd());
			writer.Flush();
			writer.Close();
			// Closing the reader also closes the CryptoStream and the source file below it.
			reader.Close();
		}

		#region  自定密碼參數的加/解密
		/// <summary>
		/// 自定密碼參數的解密功能。
		/// </summary>
		/// <param name="cipherText">待解密字串</param>
		/// <param name="key">加/解密金鑰</param>
		/// <param name="iv">初始向量</param>
		/// <returns>回傳解密後string，如果解密中失敗，則回傳null</returns>
		internal static string DecryptAes256(string cipherText, string key, string iv = "") {
			// Drops trailing characters until the key has at most 32 characters. This runs before
			// the checks below, so a null key throws NullReferenceException here rather than
			// ArgumentNullException.
			for (; key.Length > 32; key = key.Remove(key.Length - 1)) {} //end for
			if (string.IsNullOrEmpty(cipherText)) {
				throw new ArgumentNullException(StringTable.Resolve(64734));
			}
			if (string.IsNullOrEmpty(key)) {
				throw new ArgumentNullException(StringTable.Resolve(64709));
			}
			RijndaelManaged rijndael = null;
			string plainText = null;
			try {
				byte[] keyBytes = Encoding.UTF8.GetBytes(key);
				// Only keys shorter than 32 bytes are zero-padded, so "abc" becomes 3 bytes
				// followed by 29 zeros. After character trimming, 32 CJK characters still give 96
				// UTF-8 bytes. The Key setter rejects that length, the catch absorbs the error,
				// and the method returns null.
				if (keyBytes.Length < 32) {
					byte[] paddedKey = new byte[32];
					Buffer.BlockCopy(keyBytes, 0, paddedKey, 0, keyBytes.Length);
					keyBytes = paddedKey;
				}
				rijndael = new RijndaelManaged();
				rijndael.Mode = CipherMode.CBC;
				rijndael.Key = keyBytes;
				// The IV defaults to 16 zero bytes. A non-empty iv is copied into a zeroed 16-byte
				// array. An iv longer than 16 UTF-8 bytes makes BlockCopy throw, and the method
				// then returns null.
				rijndael.IV = new byte[16];
				if (iv != "") {
					var ivBytes = System.Text.Encoding.UTF8.GetBytes(iv);
					var paddedIv = new byte[16];
					System.Buffer.BlockCopy(ivBytes, 0, paddedIv, 0, ivBytes.Length);
					rijndael.IV = paddedIv;
				} //end if
				// EncryptAes256 does not set Padding and relies on the PKCS7 default, so both
				// sides still agree on padding.
				rijndael.Padding = PaddingMode.PKCS7;
				ICryptoTransform decryptor = rijndael.CreateDecryptor(rijndael.Key, rijndael.IV);
				using (var memoryStream = new System.IO.MemoryStream(Convert.FromBase64String(cipherText))) {
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read)) {
						using (var reader = new StreamReader(cryptoStream)) {
							plainText = reader.ReadToEnd();
						}
					}
				}
			} catch (Exception) {
				//主程式回傳空值
				System.Console.WriteLine("");
			} finally {
				if (rijndael != null) {
					rijndael.Clear();
				}
			} //end try
			// Null means any step in the try block failed.
			return plainText;
		}

		/// <summary>
		/// 自定密碼參數的加密功能。
		/// </summary>
		/// <param name="plainText">要加密字串</param>
		/// <param name="key">加/解密金鑰</param>
		/// <param name="iv">初始向量</param>
		/// <returns>回傳加密後string，如果加密中失敗，則回傳null</returns>
		internal static string EncryptAes256(string plainText, string key, string iv = "") {
			// Normalizes key and iv the same way as DecryptAes256, so the same strings produce the
			// same key and IV bytes on both sides.
			for (; key.Length > 32; key = key.Remove(key.Length - 1)) {} //end for
			if (string.IsNullOrEmpty(plainText)) {
				throw new ArgumentNullException(StringTable.Resolve(64734));
			}
			if (string.IsNullOrEmpty(key)) {
				throw new ArgumentNullException(StringTable.Resolve(64709));
			}
			RijndaelManaged rijndael = null;
			string cipherText = null;
			try {
				var keyBytes = Encoding.UTF8.GetBytes(key);
				if (keyBytes.Length < 32) {
					var paddedKey = new byte[32];
					Buffer.BlockCopy(keyBytes, 0, paddedKey, 0, keyBytes.Length);
					keyBytes = paddedKey;
				}
				rijndael = new RijndaelManaged();
				rijndael.Mode = CipherMode.CBC;
				rijndael.Key = keyBytes;
				rijndael.IV = new byte[16];
				if (iv != "") {
					var ivBytes = System.Text.Encoding.UTF8.GetBytes(iv);
					var paddedIv = new byte[16];
					System.Buffer.BlockCopy(ivBytes, 0, paddedIv, 0, ivBytes.Length);
					rijndael.IV = paddedIv;
				} //end if
				ICryptoTransform encryptor = rijndael.CreateEncryptor(rijndael.Key, rijndael.IV);
				using (var memoryStream = new System.IO.MemoryStream()) {
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write)) {
						using (var writer = new StreamWriter(cryptoStream)) {
							writer.Write(plainText);
						}
					}
					// Unlike EncryptAes, failures here are caught and the method returns null
					// instead of throwing.
					cipherText = Convert.ToBase64String(memoryStream.ToArray());
				}
			} catch (Exception) {
				//主程式回傳空值
				System.Console.WriteLine("");
			} finally {
				if (rijndael != null) {
					rijndael.Clear();
				}
			} //end try
			return cipherText;
		}
		#endregion //end 自定參數的加/解密
	}

	/// <summary>
	/// Holds one color row as four float fields plus Name2 and Code. Both constructors set Key2 to
	/// the same resolved value.
	/// </summary>
	internal class ColorRecord : RallaFen.DAO.MVC.SqliteBaseModel {
		internal float Cyan, Magenta, Yellow, Black;
		internal string Name2 = "", Code = "";

		/// <summary>
		/// 建構式
		/// </summary>
		/// <param name="dataAccess"></param>
		internal ColorRecord(SqliteDatabase dataAccess)
			: base(dataAccess) {
			Key2 = StringTable.Resolve(65223);
		}

		/// <summary>
		/// 建構式
		/// </summary>
		internal ColorRecord() {
			Key2 = StringTable.Resolve(65223);
		}

		/// <summary>
		/// Returns false only for a null row; otherwise it copies each column into its field. The
		/// column names match those in GetColumnValues, so a loaded row is written back under the
		/// same keys.
		/// </summary>
		internal override bool CanSave(DataRow row) {
			if (row == null) {
				return false;
			}
			Id2 = ToInt(row[StringTable.Resolve(2175)]);
			Name2 = ToText(row[StringTable.Resolve(3280)]);
			Cyan = ToFloat(row[StringTable.Resolve(64784)]);
			Magenta = ToFloat(row[StringTable.Resolve(64795)]);
			Yellow = ToFloat(row[StringTable.Resolve(64806)]);
			Black = ToFloat(row[StringTable.Resolve(64819)]);
			Code = ToText(row[StringTable.Resolve(3490)]);
			return true;
		}

		internal override System.Collections.Generic.Dictionary<string, object> GetColumnValues() {
			// Uses the same column names as CanSave, so a saved record reloads into the same
			// fields.
			return new System.Collections.Generic.Dictionary<string, object>() { { StringTable.Resolve(2175), Id2 }, { StringTable.Resolve(3280), Name2 }, { StringTable.Resolve(64784), Cyan }, { StringTable.Resolve(64795), Magenta }, { StringTable.Resolve(64806), Yellow }, { StringTable.Resolve(64819), Black }, { StringTable.Resolve(3490), Code } };
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataAccess"></param>
		/// <param name="source"></param>
		internal static void ImportFromTable(SqliteDatabase dataAccess, System.Data.DataTable source) {
			// Runs one resolved statement with no parameters before any rows are inserted, then
			// saves each remaining row as a new record.
			var sql = StringTable.Resolve(64832);
			dataAccess.ExecuteNonQuery2(sql, null);
			foreach (DataRow row in source.Rows) {
				//刪除狀態不插入
				if (row.RowState == DataRowState.Deleted) {
					// Deleted rows are skipped because reading the fields of a DataRow in the
					// Deleted state throws.
					continue;
				}
				var record = new ColorRecord(dataAccess) {
					Name2 = row[StringTable.Resolve(3280)].ToString()
				};
				record.Cyan = record.ToFloat(row[StringTable.Resolve(64784)]);
				record.Magenta = record.ToFloat(row[StringTable.Resolve(64795)]);
				record.Yellow = record.ToFloat(row[StringTable.Resolve(64806)]);
				record.Black = record.ToFloat(row[StringTable.Resolve(64819)]);
				// Code is trimmed and uppercased, so " ab1 " is stored as "AB1".
				record.Code = record.ToText(row[StringTable.Resolve(3490)]).Trim().ToUpper();
				record.Save();
			}//end foreach
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dataAccess"></param>
		/// <param name="gridView"></param>
		internal static void BindToGrid(DataAccessBase dataAccess, System.Windows.Forms.DataGridView gridView) {
			// Adds two columns and fills them from the first two channel columns through
			// ScaleFromSecondary.
			var table = dataAccess.Query(StringTable.Resolve(64873), null);
			var cyanColumn = table.Columns.Add(StringTable.Resolve(64918));
			var magentaColumn = table.Columns.Add(StringTable.Resolve(64939));
			foreach (DataRow row in table.Rows) {
				// If a cell does not parse, for example a null value that becomes "", double.Parse
				// throws. The catch leaves that row's new cells empty and moves on to the next
				// row.
				try {
					row[StringTable.Resolve(64918)] = VolumeUnit.ScaleFromSecondary(double.Parse(row[StringTable.Resolve(64784)].ToString()));
					row[StringTable.Resolve(64939)] = VolumeUnit.ScaleFromSecondary(double.Parse(row[StringTable.Resolve(64795)].ToString()));
				} catch (Exception) {
				}
			} //end foreach

			//呈現到GridView
			gridView.DataSource = table;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <param name="divisor"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		internal static DataTable QueryColors(double value, string divisor, string code) {
			// Converts the number with the current culture's ToString and delegates to the string
			// overload.
			return QueryColors(value.ToString(), divisor, code);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <param name="divisor"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		internal static DataTable QueryColors(string value, string divisor, string code) {
			// The code is first resolved as an alias and cleared if it is not among the sorted
			// names for Program.PrimaryFlags, then normalized.
			code = TypeNameMapper.ResolveAlias(code);
			if (false == PageRecord4.GetSortedNames(Program.PrimaryFlags).Contains(code)) {
				code = "";
			}
			double ratio = 0, divisorValue = 0;
			code = TypeNameMapper.NormalizeCode(code);
			// If both values parse, the ratio is value divided by divisor, so "30" and "4" give
			// 7.5. If only value parses, the ratio stays equal to value. If value does not parse,
			// TryParse leaves the ratio at 0.
			if (double.TryParse(value, out ratio)) {
				if (double.TryParse(divisor, out divisorValue)) {
					ratio = ratio / divisorValue;
				}
			}

			// Only the professional edition converts the ratio with ScaleToSecondary before it
			// goes into the SQL.
			if (LicenseManager.IsProfessionalEdition()) {
				ratio = VolumeUnit.ScaleToSecondary(ratio);
			}

			var sql = "";
			// The ratio is placed into the SQL text twice, using the standard/professional
			// template or the enterprise template. If no edition matches, sql stays empty and only
			// the suffix added below is sent.
			if (LicenseManager.IsStandardEdition() || LicenseManager.IsProfessionalEdition()) {
				sql = StringTable.Resolve(64960) + ratio.ToString() + StringTable.Resolve(65035) + ratio.ToString() + StringTable.Resolve(38050);
			} else if (LicenseManager.IsEnterpriseEdition()) {
				sql = StringTable.Resolve(65064) + ratio.ToString() + StringTable.Resolve(65141) + ratio.ToString() + StringTable.Resolve(38050);
			}

			sql = sql + StringTable.Resolve(65172);
			// The code is passed as a named parameter rather than concatenated into the SQL,
			// unlike the ratio.
			var parameters = new System.Collections.Generic.Dictionary<string, string>() { { StringTable.Resolve(47874), code } };

			return LocalDatabase.ExecuteQuery(sql, parameters);
		}
	}
}
