/*
 * Checks that license codes which are empty, malformed or carry a wrong check are refused, and
 * that an ApplicationSettings value written and closed is read back after a restart. A restart is
 * emulated by creating the singleton in a new AppDomain. HOME and XDG_CONFIG_HOME point at a
 * temporary directory, so the settings file lands there and is deleted afterwards.
 */
using System;
using System.IO;
using TimeMeasurementMan.Control;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	public class LicenseAndSettingsTests
	{
		[Fact]
		public void LicenceRefusesEmptyMalformedAndWrongCheckCodes() {
			License license = License.GetInstance();
			// GetInstance returns a new object on each call.
			Assert.NotSame(license, License.GetInstance());
			// An empty code sets NoLicense. Each non-empty code below clears it, even when the
			// code is invalid.
			license.SetLicenseCode("");
			Assert.True(license.NoLicense);
			Assert.False(license.IsValid());

			// malformed: no parts, short date, no such date; well-formed but a wrong check, also on the no-expiry date
			foreach (string code in new[] { "abc", "2099123-0123456789ABCDEF", "20991340-0123456789ABCDEF",
					"20991231-0123456789ABCDEF", "99991231-0000000000000000" }) {
				license.SetLicenseCode(code);
				Assert.False(license.NoLicense);
				Assert.False(license.IsValid(), code);
				Assert.False(license.IsNearExpiresEnd(), code);
				Assert.False(license.IsExpiresForever, code);
			}
		}

		[Fact]
		public void SettingsClosedAreReadBackAfterARestart() {
			string home = Path.Combine(Path.GetTempPath(), "tmm-settings-" + Guid.NewGuid().ToString("N"));
			string oldHome = Environment.GetEnvironmentVariable("HOME");
			string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			Environment.SetEnvironmentVariable("HOME", home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, ".config"));
			try {
				// Confirms that ApplicationData resolves under the temporary home before anything
				// is written.
				Assert.StartsWith(home, Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
				Restarted(p => p.Write("Application.LastFileName", "/tmp/大会.tmm"));
				Assert.True(File.Exists(Path.Combine(home, ".config", "TimeMeasurementMan", "ApplicationSettings.xml")));
				Assert.Equal("/tmp/大会.tmm", Restarted(p => p.Read("Application.LastFileName")));
				// A key that was never written reads back as null.
				Assert.Null(Restarted(p => p.Read("ListRankingPrinter")));
			} finally {
				Environment.SetEnvironmentVariable("HOME", oldHome);
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
				if (Directory.Exists(home)) Directory.Delete(home, true);
			}
		}

		// a fresh ApplicationSettings singleton: the program's start in its own AppDomain
		static string Restarted(Func<SettingsProbe, string> use) {
			// Reuses the current setup so the probe's assembly loads in the new domain. Unloading
			// the domain discards that domain's singleton.
			AppDomain domain = AppDomain.CreateDomain("restart", null, AppDomain.CurrentDomain.SetupInformation);
			try {
				SettingsProbe probe = (SettingsProbe)domain.CreateInstanceAndUnwrap(typeof(SettingsProbe).Assembly.FullName, typeof(SettingsProbe).FullName);
				return use(probe);
			} finally {
				AppDomain.Unload(domain);
			}
		}

		/// <summary>
		/// Derives from MarshalByRefObject, so calls run inside the new domain and only strings
		/// cross back.
		/// </summary>
		public class SettingsProbe : MarshalByRefObject
		{
			public string Write(string key, string value) {
				ApplicationSettings settings = ApplicationSettings.GetInstance();
				settings[key] = value;
				// Close writes the file that the next domain reads. Returning null lets Write fit
				// Func<SettingsProbe, string>.
				settings.Close();
				return null;
			}

			public string Read(string key) {
				return ApplicationSettings.GetInstance()[key];
			}
		}
	}
}
