using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.Control
{
	/// <summary>
	/// CSV ファイル (UTF-8、1行1選手) から選手を取り込む。
	/// 列: ゼッケン,姓,名,姓かな,名かな,性別(男/女),生年月日(yyyy/MM/dd),郵便番号,住所1,住所2,電話番号,備考
	/// ゼッケン・姓・生年月日は必須、後ろの列は省略可。
	/// </summary>
	public class ImportAthlete
	{
		private const int COLUMN_COUNT = 12;

		/// <summary>
		/// Skipped lines are those that fail to parse and those whose bib already exists. This
		/// includes a bib repeated earlier in the same file, since earlier lines are added first.
		/// </summary>
		public static void ImportFromCsvFile(string fileName, Tournament tournament)
		{
			ArrayList skippedLines = new ArrayList();
			using (StreamReader reader = new StreamReader(fileName, Encoding.UTF8)) {
				string line;
				int lineNumber = 0;
				while ((line = reader.ReadLine()) != null) {
					// Counted before the blank-line check, so reported numbers match the file's
					// own line numbers.
					lineNumber++;
					if (line.Trim().Length == 0) {
						continue;
					}
					Athlete athlete = ParseAthlete(line);
					if (athlete == null || tournament.FindAthleteByBib(athlete.Bib) != null) {
						skippedLines.Add(lineNumber.ToString());
						continue;
					}
					tournament.AddAthlete(athlete);
				}
			}
			if (skippedLines.Count > 0) {
				MessageBox.Show(
					string.Format("次の行は読み込めないか、ゼッケンが登録済みのため取り込みませんでした。\n{0} 行目",
						string.Join(", ", (string[])skippedLines.ToArray(typeof(string)))),
					"CSVファイル取込", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		// 読めない行は null
		private static Athlete ParseAthlete(string line)
		{
			string[] fields = SplitCsvLine(line);
			// A line needs 2 to 12 fields. Missing trailing columns are filled with "".
			if (fields == null || fields.Length < 2 || fields.Length > COLUMN_COUNT) {
				return null;
			}
			string[] columns = new string[COLUMN_COUNT];
			for (int i = 0; i < COLUMN_COUNT; i++) {
				columns[i] = (i < fields.Length) ? fields[i].Trim() : "";
			}

			uint bib;
			// The bib must be plain digits and not 0.
			if (!uint.TryParse(columns[0], NumberStyles.None, CultureInfo.InvariantCulture, out bib) || bib == 0) {
				return null;
			}
			if (columns[1].Length == 0) {
				return null;
			}

			Athlete athlete = new Athlete();
			athlete.Bib = bib;
			athlete.FamilyName = columns[1];
			athlete.GivenName = columns[2];
			athlete.ReadFamilyName = columns[3];
			athlete.ReadGivenName = columns[4];

			// An empty gender column means unknown. Any text other than 男 or 女 rejects the whole
			// line.
			if (columns[5].Length == 0) {
				athlete.Gender = Gender.unknown;
			} else if (columns[5] == "男") {
				athlete.Gender = Gender.Male;
			} else if (columns[5] == "女") {
				athlete.Gender = Gender.Female;
			} else {
				return null;
			}

			DateTime birthDate;
			// "yyyy/M/d" accepts both "1980/1/5" and "1980/01/05". An empty date rejects the line,
			// so a birth date is required.
			if (!DateTime.TryParseExact(columns[6], "yyyy/M/d", CultureInfo.InvariantCulture, DateTimeStyles.None, out birthDate)) {
				return null;
			}
			athlete.BirthDate = birthDate;

			athlete.Domicile.PostalCode = columns[7];
			athlete.Domicile.Address1 = columns[8];
			athlete.Domicile.Address2 = columns[9];
			athlete.Phone = columns[10];
			athlete.Note = columns[11];
			return athlete;
		}

		// 1行を列に分ける ("…" で囲めば , や "" を含められる)。閉じていない " があれば null
		private static string[] SplitCsvLine(string line)
		{
			ArrayList fields = new ArrayList();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			// A quote may open anywhere in a field and text around it is kept. For example,
			// a"b,c"d gives the single field ab,cd.
			for (int i = 0; i < line.Length; i++) {
				char c = line[i];
				if (quoted) {
					if (c == '"') {
						// Inside quotes, "" gives one literal ".
						if (i + 1 < line.Length && line[i + 1] == '"') {
							field.Append('"');
							i++;
						} else {
							quoted = false;
						}
					} else {
						field.Append(c);
					}
				} else if (c == '"') {
					quoted = true;
				} else if (c == ',') {
					fields.Add(field.ToString());
					field.Length = 0;
				} else {
					field.Append(c);
				}
			}
			// Records cannot span lines, since ReadLine has already split them. An unclosed quote
			// rejects the line.
			if (quoted) {
				return null;
			}
			// The last field is always added, so n commas give n+1 fields; "1,山田," gives three.
			fields.Add(field.ToString());
			return (string[])fields.ToArray(typeof(string));
		}
	}
}
