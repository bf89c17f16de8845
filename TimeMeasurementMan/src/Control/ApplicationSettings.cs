/*
 * Keeps string settings in an in-memory key table that is read once from an XML file under the
 * user's application data folder. GetInstance creates the single instance on first use and loads
 * it at that point. The indexer reads and changes only the table. SaveLicense and Close rewrite
 * the whole file from the table, with keys in ordinal order. A missing or malformed file leaves
 * the table empty instead of failing.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;

namespace TimeMeasurementMan.Control
{
	/// <summary>
	/// アプリケーション設定（ユーザーのアプリケーション データ フォルダの XML）
	/// </summary>
	public class ApplicationSettings
	{
		private const string FOLDER_NAME = "TimeMeasurementMan";
		private const string FILE_NAME = "ApplicationSettings.xml";
		private const string LICENSE_KEY = "License";

		private static ApplicationSettings instance;

		private Hashtable settings = new Hashtable();

		public static ApplicationSettings GetInstance()
		{
			if (instance == null) {
				instance = new ApplicationSettings();
				instance.Load();
			}
			return instance;
		}

		private ApplicationSettings()
		{
		}

		private static string SettingsFileName
		{
			get {
				return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FOLDER_NAME), FILE_NAME);
			}
		}

		/// <summary>
		/// 設定値（未設定なら null）
		/// </summary>
		public string this[string key]
		{
			// Hashtable returns null for an absent key, so an unset setting reads as null.
			get { return (string)settings[key]; }
			set {
				// Null removes the key, so Save writes no element for it instead of storing a null
				// value.
				if (value == null) {
					settings.Remove(key);
				} else {
					settings[key] = value;
				}
			}
		}

		/// <summary>
		/// ライセンス コードを保存する
		/// </summary>
		public void SaveLicense(string licenseText)
		{
			this[LICENSE_KEY] = licenseText;
			Save();
		}

		/// <summary>
		/// 設定をファイルに書き出す
		/// </summary>
		public void Close()
		{
			Save();
		}

		private void Load()
		{
			string fileName = SettingsFileName;
			if (!File.Exists(fileName)) {
				return;
			}
			XmlDocument document = new XmlDocument();
			// With no resolver, external entities and DTD references in the file are not fetched
			// while loading.
			document.XmlResolver = null;
			try {
				document.Load(fileName);
			} catch (XmlException) {
				// A malformed file is ignored and the table stays empty; other I/O errors still
				// propagate.
				return;
			}
			foreach (XmlNode node in document.SelectNodes("/ApplicationSettings/setting")) {
				XmlAttribute key = node.Attributes["key"];
				if (key != null) {
					// Elements without a key attribute are skipped, and a repeated key keeps the
					// last value read.
					settings[key.Value] = node.InnerText;
				}
			}
		}

		private void Save()
		{
			string fileName = SettingsFileName;
			Directory.CreateDirectory(Path.GetDirectoryName(fileName));
			ArrayList keys = new ArrayList(settings.Keys);
			// Ordinal sorting gives the same element order on every save, whatever order the
			// Hashtable holds.
			keys.Sort(StringComparer.Ordinal);
			XmlTextWriter xmlWriter = new XmlTextWriter(fileName, Encoding.UTF8);
			try {
				xmlWriter.Formatting = Formatting.Indented;
				xmlWriter.WriteStartDocument();
				xmlWriter.WriteStartElement("ApplicationSettings");
				foreach (string key in keys) {
					xmlWriter.WriteStartElement("setting");
					xmlWriter.WriteAttributeString("key", key);
					xmlWriter.WriteString((string)settings[key]);
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndDocument();
			} finally {
				// Closing in finally releases the file handle even when a write throws.
				xmlWriter.Close();
			}
		}
	}
}
