/*
 * Parses a license code of the form date-check and decides whether it is valid and near expiry.
 * SetLicenseCode resets every field and then fills wellFormed, expiresEnd, checkMatched and
 * expiresForever in that order, stopping early when the format is wrong. IsValid and
 * IsNearExpiresEnd compare that state with today's date. GetInstance returns a new object on each
 * call, so no state is shared between instances.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace TimeMeasurementMan.Control
{
	/// <summary>
	/// ライセンス コード (yyyyMMdd-チェック値16桁) の検査
	/// </summary>
	public class License
	{
		private const string PRODUCT_NAME = "TimeMeasurementMan";
		private const string FOREVER_DATE = "99991231";// 期限なしの印
		private const string DATE_FORMAT = "yyyyMMdd";
		private const int CHECK_LENGTH = 16;
		private const int NEAR_EXPIRES_DAYS = 30;

		private string licenseText;
		private bool wellFormed;
		private bool checkMatched;
		private bool expiresForever;
		private DateTime expiresEnd;

		public static License GetInstance()
		{
			return new License();
		}

		private License()
		{
			SetLicenseCode("");
		}

		public void SetLicenseCode(string code)
		{
			licenseText = (code == null) ? "" : code.Trim();
			wellFormed = false;
			checkMatched = false;
			expiresForever = false;
			expiresEnd = DateTime.MinValue;

			string[] parts = licenseText.Split('-');
			// Splitting on '-' must give exactly two parts of 8 and 16 characters; a code with
			// extra hyphens is rejected here.
			if (parts.Length != 2 || parts[0].Length != DATE_FORMAT.Length || parts[1].Length != CHECK_LENGTH) {
				return;
			}
			DateTime date;
			// An exact parse rejects impossible calendar dates, such as a month of 13, even when
			// the length is right.
			if (!DateTime.TryParseExact(parts[0], DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) {
				return;
			}
			foreach (char c in parts[1]) {
				if (Uri.IsHexDigit(c) == false) {
					return;
				}
			}
			wellFormed = true;
			// expiresEnd is set before the check value is compared, so ExpiresEnd can show a date
			// even for a code whose check does not match.
			expiresEnd = date;
			checkMatched = string.Equals(parts[1], ComputeCheck(parts[0]), StringComparison.OrdinalIgnoreCase);
			// The no-expiry marker counts only when the check value also matches.
			expiresForever = checkMatched && FOREVER_DATE.Equals(parts[0]);
		}

		private static string ComputeCheck(string date)
		{
			byte[] hash;
			using (SHA256 sha = SHA256.Create()) {
				// The check value is the first 8 bytes of SHA-256 over the UTF-8 product name, a
				// colon and the date text, written as 16 uppercase hex digits and compared
				// ignoring case.
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(PRODUCT_NAME + ":" + date));
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < CHECK_LENGTH / 2; i++) {
				sb.Append(hash[i].ToString("X2"));
			}
			return sb.ToString();
		}

		/// <summary>
		/// 正しい形式・チェック値で、期限内
		/// </summary>
		public bool IsValid()
		{
			// The comparison is <=, so the code is still valid on its expiry day itself.
			return wellFormed && checkMatched && (expiresForever || DateTime.Today <= expiresEnd.Date);
		}

		/// <summary>
		/// 有効で、期限の最後の30日に入っている
		/// </summary>
		public bool IsNearExpiresEnd()
		{
			// With expiry day E, this is true once today is later than E minus 30 days, which
			// covers the last 30 days up to and including E.
			return IsValid() && !expiresForever && DateTime.Today > expiresEnd.Date.AddDays(-NEAR_EXPIRES_DAYS);
		}

		public string LicenseText
		{
			get { return licenseText; }
		}

		public bool NoLicense
		{
			get { return licenseText.Length == 0; }
		}

		public bool IsExpiresForever
		{
			get { return expiresForever; }
		}

		public DateTime ExpiresEnd
		{
			get { return expiresEnd; }
		}
	}
}
