/*
 * Decides whether an athlete passes a bib condition and a name condition, each trimmed and treated
 * as no condition when empty. The bib must parse as plain digits and equal the athlete's bib. The
 * name must occur within a name or reading field, ignoring case, kana type and width.
 */
using System;
using System.Globalization;
using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.Control
{
	/// <summary>
	/// 選手の絞り込み条件（ゼッケンと、氏名またはかなの一部。空なら条件なし）
	/// </summary>
	public class FilterAthlete
	{
		private const CompareOptions NAME_COMPARE = CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;

		private string bib = "";
		private string name = "";

		/// <summary>
		/// ゼッケン（数字。空なら条件なし）
		/// </summary>
		public string Bib
		{
			get { return bib; }
			set { bib = (value == null) ? "" : value.Trim(); }
		}

		/// <summary>
		/// 氏名またはかなの一部（空なら条件なし）
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = (value == null) ? "" : value.Trim(); }
		}

		public bool IsMatch(Athlete athlete)
		{
			if (bib.Length > 0) {
				uint value;
				// NumberStyles.None rejects signs, spaces and separators, so a bib filter such as
				// "-1" or "12a" excludes every athlete.
				if (!uint.TryParse(bib, NumberStyles.None, CultureInfo.InvariantCulture, out value) || athlete.Bib != value) {
					return false;
				}
			}
			if (name.Length > 0) {
				// Half-width and full-width spaces are removed so that a typed "family given" name
				// can match the concatenated fields.
				string target = name.Replace(" ", "").Replace("　", "");
				string[] texts = new string[] {
					athlete.FamilyName, athlete.GivenName, athlete.FamilyName + athlete.GivenName,
					athlete.ReadFamilyName, athlete.ReadGivenName, athlete.ReadFamilyName + athlete.ReadGivenName
				};
				foreach (string text in texts) {
					// For example, a hiragana reading in the filter matches a katakana
					// ReadFamilyName, because IgnoreKanaType treats the two scripts as equal.
					if (text != null && CultureInfo.InvariantCulture.CompareInfo.IndexOf(text, target, NAME_COMPARE) >= 0) {
						return true;
					}
				}
				return false;
			}
			return true;
		}
	}
}
