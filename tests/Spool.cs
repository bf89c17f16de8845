using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace TimeMeasurementMan.Tests
{
	// Reads the print spool that the XlsView stand-in writes (XLSREPORT_SPOOL).
	static class Spool
	{
		/// <summary>
		/// XLSREPORT_SPOOL overrides the default XlsReport folder under the temp path
		/// </summary>
		public static string Folder {
			get { return Environment.GetEnvironmentVariable("XLSREPORT_SPOOL") ?? Path.Combine(Path.GetTempPath(), "XlsReport"); }
		}

		// the newest document of that name, waiting up to 20 s for a print thread; null if none
		public static string Read(string documentName) {
			// 200 tries of 100 ms give the 20 s wait
			for (int i = 0; i < 200; i++) {
				if (Directory.Exists(Folder)) {
					// names end in a space and the document name; the last by name counts as
					// newest
					string file = Directory.GetFiles(Folder, "*.txt").Where(f => f.EndsWith(" " + documentName + ".txt")).OrderBy(f => f).LastOrDefault();
					if (file != null) return File.ReadAllText(file);
				}
				Thread.Sleep(100);
			}
			return null;
		}

		public static string Template(string name) {
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
		}
	}
}
