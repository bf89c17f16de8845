/*
 * Prints entry lists, award lists, rankings and certificates, then checks the spooled text that
 * Spool.Read returns under each document's name. The last flag of PrintAwardList.Print stamps
 * SAMPLE, as the final test shows. The ranking and certificate tests also check that a second run
 * prints only what was not printed before.
 */
using System;
using TimeMeasurementMan.Control;
using TimeMeasurementMan.Model;
using TimeMeasurementMan.View;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	public class PrintTests
	{
		[Fact]
		public void EntriesListPrintsFortyAthletesAPage() {
			Tournament t = new Tournament();
			t.Title = "参加者印刷大会";
			// Bibs 101 to 141 make 41 athletes: 40 on page 1 and the 41st alone on page 2.
			for (uint bib = 101; bib <= 141; bib++) t.AddAthlete(Entrants.Runner(bib, "走者", bib.ToString(), Gender.Female, 33));

			new PrintEntries().Print(t, false);
			string text = Spool.Read("参加者一覧");
			Assert.Contains("参加者印刷大会", text);
			// Tab-separated fields: entry number, bib, name, age and gender.
			Assert.Contains("1\t101\t走者 101\t33\t女", text);
			Assert.Contains("--- page 2 (Format) ---\n参加者印刷大会", text);
			Assert.Contains("41\t141\t走者 141", text);
			Assert.DoesNotContain("--- page 3", text);
			Assert.DoesNotContain("SAMPLE", text);
		}

		[Fact]
		public void AwardListShowsRanksTimesAndTheRetired() {
			Tournament t = Entrants.Entered("一覧印刷大会", 51, 52, 53);
			Award award = new Award(t) { Title = "一覧賞" };
			t.Awards.Add(award);
			Entrants.Result(t, 52, new TimeSpan(0, 1, 2, 3));
			Entrants.Result(t, 51, new TimeSpan(0, 1, 5, 0));
			t.FindAthleteByBib(53).Status = AthleteStatus.Retire;
			t.UpdateAwards();

			new PrintAwardList().Print(t, award, new DisplaySetting(), false);
			string text = Spool.Read("一覧賞一覧");
			Assert.Contains("一覧印刷大会", text);
			Assert.Contains("1\t001:02:03\t52\t選手52", text);
			Assert.Contains("2\t001:05:00\t51\t選手51", text);
			// A retired athlete shows ﾘﾀｲｱ in place of a rank and "-" in place of a time.
			Assert.Contains("ﾘﾀｲｱ\t-\t53\t選手53", text);
		}

		[Fact]
		public void RankingPrintsTheRemainsOnceAndAllOnRequest() {
			Tournament t = Entrants.Entered("順位表印刷大会", 61, 62, 63);
			Entrants.Result(t, 61, new TimeSpan(0, 40, 0));
			Entrants.Result(t, 62, new TimeSpan(0, 41, 0));
			t.UpdateAwards();
			DisplaySetting display = new DisplaySetting();

			// Remains prints only ranks not yet printed. After ranks 1 and 2, t.PrintRanking
			// becomes 2, and the spool name carries the printed range.
			PrintRanking.Print(PrintRanking.PrintMode.Remains, display, t, false);
			string first = Spool.Read("順位表 1-2");
			Assert.Contains("順位表印刷大会", first);
			Assert.Contains("1\t61\t選手61\t0:40:00\t東京都", first);
			Assert.Equal(2, t.PrintRanking);

			Entrants.Result(t, 63, new TimeSpan(0, 42, 0));
			t.UpdateAwards();
			// Once 63 finishes, Remains prints rank 3 alone and advances the counter to 3.
			PrintRanking.Print(PrintRanking.PrintMode.Remains, display, t, false);
			string next = Spool.Read("順位表 3");
			Assert.Contains("3\t63\t選手63", next);
			Assert.DoesNotContain("選手61", next);
			Assert.Equal(3, t.PrintRanking);

			// All prints every rank again, whatever has already been printed.
			PrintRanking.Print(PrintRanking.PrintMode.All, display, t, false);
			string all = Spool.Read("順位表 1-3");
			Assert.Contains("選手61", all);
			Assert.Contains("選手63", all);
		}

		[Fact]
		public void CertificatesFollowTheLayoutAndSkipThosePrinted() {
			Tournament t = Entrants.Entered("表彰印刷大会", 71, 72, 73);
			Entrants.Result(t, 71, new TimeSpan(1, 0, 0));
			Entrants.Result(t, 72, new TimeSpan(1, 5, 0));
			t.UpdateAwards();
			AwardLayoutSetting layout = new AwardLayoutSetting();
			layout.Items.Add(new AwardLayoutItem { PrintItemType = PrintItemType.FullName, Left = 10, Top = 10 });
			layout.Items.Add(new AwardLayoutItem { PrintItemType = PrintItemType.Rank, Left = 10, Top = 40 });
			layout.Items.Add(new AwardLayoutItem { PrintItemType = PrintItemType.Time, Left = 10, Top = 70 });
			DisplaySetting display = new DisplaySetting();

			// Bib 73 has no result yet, so only ranks 1 and 2 get certificates.
			PrintAward.Print(display, t, layout, false, false, null);
			string both = Spool.Read("表彰状 1-2");
			Assert.Contains("text: 選手71", both);
			Assert.Contains("text: 001:05:00", both);
			Assert.Contains("text: 2", both);
			Assert.DoesNotContain("SAMPLE", both);

			Entrants.Result(t, 73, new TimeSpan(1, 10, 0));
			t.UpdateAwards();
			// With both flags true, this run skips the certificates already printed and stamps
			// SAMPLE on the new one.
			PrintAward.Print(display, t, layout, true, true, null);
			string latest = Spool.Read("表彰状 3");
			Assert.Contains("text: 選手73", latest);
			Assert.DoesNotContain("選手71", latest);
			Assert.Contains("text: SAMPLE", latest);
		}

		[Fact]
		public void EvaluationModeStampsSampleOnLists() {
			Tournament t = Entrants.Entered("評価版大会", 81);
			Award award = new Award(t) { Title = "評価賞" };
			t.Awards.Add(award);
			new PrintAwardList().Print(t, award, new DisplaySetting(), true);
			Assert.Contains("text: SAMPLE", Spool.Read("評価賞一覧"));
		}
	}
}
