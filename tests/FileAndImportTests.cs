/*
 * Round-trips a raced tournament through TournamentFileIO, imports athletes from a CSV file,
 * filters athletes by bib and name, and looks up postal codes. Tests that touch the file system
 * write to temp files and delete them in finally blocks. The CSV import's summary message box is
 * captured with Dialogs.Messages.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using TimeMeasurementMan.Control;
using TimeMeasurementMan.Model;
using TimeMeasurementMan.View;
using VBReport.XlsReportCtrl;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	public class FileAndImportTests
	{
		[Fact]
		public void RacedFileLoadsBackWithTimesStatusesAwardsAndLayout() {
			Tournament t = new Tournament();
			t.Title = "保存大会";
			t.AddAthlete(Entrants.Runner(41, "女一", "", Gender.Female));
			t.AddAthlete(Entrants.Runner(42, "男一", "", Gender.Male));
			t.AddAthlete(Entrants.Runner(43, "女二", "", Gender.Female));
			t.Awards.Add(new Award(t) { Title = "女子の部", UseGender = true, Gender = Gender.Female });
			// Only 42 and 41 race. Bib 43 has no time, so after loading it comes last in both
			// awards.
			Entrants.Race(t, 42, 41);
			t.End();
			DisplaySetting display = new DisplaySetting();
			display.FormatType = DisplayFormatType.HourMinuteSecondCentisecond1;
			AwardLayoutSetting layout = new AwardLayoutSetting();
			// Every property is set away from its default, so losing any one of them in saving or
			// loading fails an assertion below.
			layout.Items.Add(new AwardLayoutItem { PrintItemType = PrintItemType.FullName, Left = 12.5, FontStyle = xlFontStyle.xlFontStyleBold, Color = System.Drawing.Color.Red, Condition = PrintItemCondition.Award1Exists });
			layout.Items.Add(new AwardLayoutItem { Text = "賞状" });
			string file = Path.GetTempFileName();
			try {
				TournamentFileIO.SaveToFile(file, t, display, layout);
				Tournament back = new Tournament();
				AwardLayoutSetting backLayout = new AwardLayoutSetting();
				// Loading into fresh objects means nothing can carry over from t in memory.
				TournamentFileIO.LoadFromFile(file, back, new DisplaySetting(), backLayout);

				Assert.Equal("保存大会", back.Title);
				Assert.True(back.Finished);
				foreach (uint bib in new uint[] { 41, 42, 43 }) {
					Assert.Equal(t.FindAthleteByBib(bib).Time, back.FindAthleteByBib(bib).Time);
					Assert.Equal(t.FindAthleteByBib(bib).Status, back.FindAthleteByBib(bib).Status);
					Assert.Equal(t.FindAthleteByBib(bib).EntryNumber, back.FindAthleteByBib(bib).EntryNumber);
				}
				// One lap time for each of the two finishers.
				Assert.Equal(2, back.CountLapTimes());
				Assert.Equal(TimeCompareLevel.Centiseconds, back.TimeCompareLevel);
				// "総合" is the award the tournament holds by itself. It is saved and loaded ahead
				// of the added "女子の部".
				Assert.Equal(new[] { "総合", "女子の部" }, back.Awards.Cast<Award>().Select(a => a.Title));
				Assert.Equal(new uint[] { 42, 41, 43 }, Entrants.Bibs(back.Awards[0]));
				Assert.Equal(new uint[] { 41, 43 }, Entrants.Bibs(back.Awards[1]));

				Assert.Equal(2, backLayout.Items.Count);
				AwardLayoutItem item = (AwardLayoutItem)backLayout.Items[0];
				Assert.Equal(PrintItemType.FullName, item.PrintItemType);
				Assert.Equal(12.5, item.Left);
				Assert.Equal(xlFontStyle.xlFontStyleBold, item.FontStyle);
				Assert.Equal(System.Drawing.Color.Red, item.Color);
				Assert.Equal(PrintItemCondition.Award1Exists, item.Condition);
				Assert.Equal("賞状", ((AwardLayoutItem)backLayout.Items[1]).Text);
			} finally {
				File.Delete(file);
			}
		}

		[Fact]
		public void CsvImportAddsGoodRowsAndReportsBadRowsAndTakenBibs() {
			Tournament t = new Tournament();
			t.AddAthlete(Entrants.Runner(5, "既存"));
			string file = Path.GetTempFileName();
			// The rows are: a full valid row; gender "X"; bib 5, which is already taken; a blank
			// line; a quoted family name holding a comma; and a non-numeric bib. The message below
			// names rows 2, 3 and 6, so the blank row is skipped without being reported.
			File.WriteAllLines(file, new[] {
				"10,山田,太郎,やまだ,たろう,男,1980/4/1,1000001,東京都千代田区千代田,,03-0000-0000,",
				"11,佐藤,花子,,,X",
				"5,鈴木,,,,,1970/1/1",
				"",
				"12,\"田中,\",一郎,,,,1990/1/1",
				"abc,伊藤",
			}, Encoding.UTF8);
			try {
				// Single asserts that the import shows exactly one message box.
				string message = Dialogs.Messages(() => ImportAthlete.ImportFromCsvFile(file, t)).Single();

				Assert.Equal(3, t.CountAthletes());
				Athlete yamada = t.FindAthleteByBib(10);
				// The existing athlete holds entry number 1. Refused rows use up no number, so bib
				// 12 gets 3.
				Assert.Equal(2u, yamada.EntryNumber);
				Assert.Equal(Gender.Male, yamada.Gender);
				Assert.Equal(new DateTime(1980, 4, 1), yamada.BirthDate);
				Assert.Equal("東京都千代田区千代田", yamada.Domicile.Address1);
				Assert.Equal("田中,", t.FindAthleteByBib(12).FamilyName);
				Assert.Equal(3u, t.FindAthleteByBib(12).EntryNumber);
				Assert.Null(t.FindAthleteByBib(11));
				Assert.Equal("既存", t.FindAthleteByBib(5).FamilyName);
				Assert.Contains("2, 3, 6 行目", message);
			} finally {
				File.Delete(file);
			}
		}

		[Fact]
		public void FilterMatchesBibAndPartOfNameOrKana() {
			Tournament t = new Tournament();
			Athlete yamada = Entrants.Runner(10, "山田", "太郎");
			yamada.ReadFamilyName = "やまだ";
			yamada.ReadGivenName = "たろう";
			t.AddAthlete(yamada);
			t.AddAthlete(Entrants.Runner(12, "田中", "一郎"));
			t.AddAthlete(Entrants.Runner(13, "佐藤", "花子"));
			Func<FilterAthlete, uint[]> matches = filter =>
				t.AthleteArrayList().Cast<Athlete>().Where(a => filter.IsMatch(a)).Select(a => a.Bib).ToArray();

			Assert.Equal(new uint[] { 12 }, matches(new FilterAthlete { Bib = "12" }));
			// "田" matches inside both 山田 and 田中. "ダタロ" in katakana matches across the hiragana
			// readings やまだ and たろう. "山田 太" matches family and given name joined by a space.
			Assert.Equal(new uint[] { 10, 12 }, matches(new FilterAthlete { Name = "田" }));
			Assert.Equal(new uint[] { 10 }, matches(new FilterAthlete { Name = "ダタロ" }));
			Assert.Equal(new uint[] { 10 }, matches(new FilterAthlete { Name = "山田 太" }));
			// When both fields are set, an athlete must match both.
			Assert.Empty(matches(new FilterAthlete { Bib = "12", Name = "山田" }));
			Assert.Empty(matches(new FilterAthlete { Bib = "x" }));
			Assert.Equal(3, matches(new FilterAthlete()).Length);
		}

		[Fact]
		public void PostalLookupFindsFullCodesPrefixesAndTwinAddresses() {
			PostalCodes codes = PostalDataLoader.Load();
			Func<string, string[]> find = code => codes.Find(code).Cast<PostalCodeItem>().Select(i => i.Address).ToArray();
			// The expected addresses come from the template CSV itself. Substring(8) drops the
			// seven-digit code and its comma.
			string[] lines = File.ReadAllLines(Spool.Template("PostalCodes.csv"), Encoding.UTF8);

			Assert.Equal(new[] { "東京都千代田区千代田" }, find("1000001"));
			Assert.Equal(lines.Where(l => l.StartsWith("0110951,")).Select(l => l.Substring(8)), find("0110951"));
			// A three-digit prefix returns every row whose code starts with it.
			Assert.Equal(lines.Where(l => l.StartsWith("101")).Select(l => l.Substring(8)), find("101"));
			Assert.Equal(2, find("0110951").Length);
			Assert.Empty(find("1234567"));
			Assert.Empty(find("9999999"));
		}
	}
}
