/*
 * Builds a PostalCodes collection from a UTF-8 CSV file next to the executable, one code and
 * address per line. A missing file yields an empty collection. Each line is split at its first
 * comma and both sides are trimmed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.Control
{
	/// <summary>
	/// 郵便番号データ (実行ファイルと同じフォルダの PostalCodes.csv、UTF-8、「郵便番号,住所」、郵便番号順) を読む
	/// </summary>
	public class PostalDataLoader
	{
		private const string DATA_FILE_NAME = "PostalCodes.csv";

		public static PostalCodes Load()
		{
			PostalCodes postalCodes = new PostalCodes();
			string fileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DATA_FILE_NAME);
			if (!File.Exists(fileName)) {
				return postalCodes;
			}
			using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8)) {
				string line;
				while ((line = reader.ReadLine()) != null) {
					int comma = line.IndexOf(',');
					// A line with no comma, or one that begins with a comma, has no code and is
					// skipped.
					if (comma < 1) {
						continue;
					}
					string postalCode = line.Substring(0, comma).Trim();
					// Everything after the first comma is the address, so an address that contains
					// commas stays whole.
					string address = line.Substring(comma + 1).Trim();
					if (postalCode.Length > 0 && address.Length > 0) {
						postalCodes.Add(postalCode, address);
					}
				}
			}
			return postalCodes;
		}
	}
}
