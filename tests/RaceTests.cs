/*
 * Tests drive a Tournament the way the main form does: Start, one AddLapTime per runner crossing
 * the line, then AddFinish, which pairs each typed bib with the oldest lap time no bib has taken
 * yet. Entrants builds athletes and tournaments and replays races. The tests check counts, times
 * and the first award's order after cancels, rank swaps, End, ClearResult and Clear. One test
 * reaches into the main form by reflection to press stop. The short sleeps keep successive lap
 * times distinct.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using TimeMeasurementMan.Model;
using TimeMeasurementMan.Model.Exceptions;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	// athletes and races for the program's tests
	static class Entrants
	{
		/// <summary>
		/// Sets bib, names, gender, a fixed domicile and a birth date of today minus age years, so
		/// the default age of 30 on any day gives that same day 30 years earlier.
		/// </summary>
		public static Athlete Runner(uint bib, string familyName = "選手", string givenName = "", Gender gender = Gender.unknown, int age = 30) {
			Athlete athlete = new Athlete();
			athlete.Bib = bib;
			athlete.FamilyName = familyName;
			athlete.GivenName = givenName;
			athlete.Gender = gender;
			athlete.BirthDate = DateTime.Today.AddYears(-age);
			athlete.Domicile.PostalCode = "1000001";
			athlete.Domicile.Address1 = "東京都千代田区千代田";
			athlete.Domicile.Address2 = "";
			return athlete;
		}

		/// <summary>
		/// Adds one runner per bib in the order given; each family name is the shared prefix plus
		/// the bib, so bib 12 gets the prefix followed by 12 and names stay distinct.
		/// </summary>
		public static Tournament Entered(string title, params uint[] bibs) {
			Tournament tournament = new Tournament();
			tournament.Title = title;
			foreach (uint bib in bibs) tournament.AddAthlete(Runner(bib, "選手" + bib));
			return tournament;
		}

		// as the main form: Space once per runner, then the bibs typed in finishing order
		public static void Race(Tournament tournament, params uint[] bibs) {
			tournament.Start();
			foreach (uint bib in bibs) {
				// Sleeping before each lap makes consecutive lap times differ by at least the
				// sleep, so a test can tell which LapTimes slot a bib took.
				Thread.Sleep(15);
				tournament.AddLapTime();
			}
			// Bibs are typed only after every lap is recorded, so the nth bib given claims the nth
			// lap time.
			foreach (uint bib in bibs) tournament.AddFinish(tournament.FindAthleteByBib(bib));
		}

		// results as a loaded file has them
		public static void Result(Tournament tournament, uint bib, TimeSpan time) {
			// Writes status and time straight onto the athlete without touching lap times, so no
			// lap slot is claimed.
			Athlete athlete = tournament.FindAthleteByBib(bib);
			athlete.Status = AthleteStatus.Finish;
			athlete.Time = time;
		}

		public static uint[] Bibs(object award) {
			// Takes object so callers can pass Awards[i] uncast; the cast throws if the item is
			// not an Award. Returns bibs in the order the award lists them.
			return ((Award)award).AthleteArrayList().Cast<Athlete>().Select(a => a.Bib).ToArray();
		}
	}

	public class RaceTests
	{
		[Fact]
		public void BibsClaimWaitingTimesInOrderAndEndRetiresTheRest() {
			Tournament t = Entrants.Entered("計時大会", 11, 12, 13);
			t.Start();
			Assert.True(t.Started);
			// Two crossings with no bib typed yet: GoalAthletes already counts 2 before anyone is
			// named.
			t.AddLapTime();
			Thread.Sleep(15);
			t.AddLapTime();
			Assert.Equal(2, t.GoalAthletes());

			t.AddFinish(t.FindAthleteByBib(12));
			Assert.Equal(1, t.CountFinishAthletes());
			Assert.Equal(1, t.RemainAthletes()); // 11 and 13 on the course, one time waits for a bib
			t.AddFinish(t.FindAthleteByBib(11));
			// Bib 12 was typed first, so it takes the earlier lap time even though bib 11 entered
			// first.
			Assert.Equal(t.LapTimes(0), t.FindAthleteByBib(12).Time);
			Assert.Equal(t.LapTimes(1), t.FindAthleteByBib(11).Time);

			// End retires every runner still on the course (13 here), who then follows the
			// finishers in the award and shows the retire text instead of a rank.
			t.End();
			Athlete retired = t.FindAthleteByBib(13);
			Assert.False(t.Started);
			Assert.True(t.Finished);
			Assert.Equal(AthleteStatus.Retire, retired.Status);
			Assert.Equal(0, t.RemainAthletes());
			Assert.Equal(new uint[] { 12, 11, 13 }, Entrants.Bibs(t.Awards[0]));
			Assert.Equal("ﾘﾀｲｱ", new AwardResult((Award)t.Awards[0], retired).RankText);
		}

		[Fact]
		public void UnknownRepeatedAndEarlyBibsAreRefused() {
			Tournament t = Entrants.Entered("誤入力大会", 11, 12);
			t.Start();
			// With no waiting lap time a bib cannot be entered, and the call throws instead of
			// recording a time.
			Assert.Throws<NotExistLapTimeError>(() => t.AddFinish(t.FindAthleteByBib(11)));
			t.AddLapTime();
			// An unknown bib yields null rather than throwing.
			Assert.Null(t.FindAthleteByBib(99));
			Athlete first = t.FindAthleteByBib(11);
			t.AddFinish(first);
			TimeSpan time = first.Time;
			Thread.Sleep(15);
			t.AddLapTime();

			// Entering the same bib again throws and leaves its first time as it was; the newer
			// lap time stays free for bib 12.
			Assert.Throws<AlreadyEntryBibNumberError>(() => t.AddFinish(first));
			Assert.Equal(time, first.Time);
			Assert.Equal(1, t.CountFinishAthletes());
			t.AddFinish(t.FindAthleteByBib(12));
			Assert.Equal(t.LapTimes(1), t.FindAthleteByBib(12).Time);
		}

		[Fact]
		public void CancelLapTimeDropsOnlyTheLastWaitingTime() {
			Tournament t = Entrants.Entered("取消大会", 11, 12, 13);
			Entrants.Race(t, 11);
			t.AddLapTime();
			Thread.Sleep(15);
			t.AddLapTime();
			TimeSpan second = t.LapTimes(1);

			// Only the newest unclaimed lap time is dropped, so three laps (one held by 11) become
			// two.
			t.CancelLapTime();
			Assert.Equal(2, t.CountLapTimes());
			t.AddFinish(t.FindAthleteByBib(12));
			// Bib 12 takes the second time, the oldest one left free after 11's.
			Assert.Equal(second, t.FindAthleteByBib(12).Time);
			t.CancelLapTime(); // every time is held by a bib
			Assert.Equal(2, t.CountLapTimes());
		}

		[Fact]
		public void CancelOfARowFreesItsTimeForTheNextBib() {
			Tournament t = Entrants.Entered("行取消大会", 11, 12, 13);
			Entrants.Race(t, 11, 12);
			TimeSpan first = t.LapTimes(0);

			// Cancelling row 0 returns bib 11 to Entry with a zero time but keeps the lap time
			// itself, so the crossing count stays 2.
			t.CancelLapTime(0);
			t.UpdateAwards(); // as the main form
			Athlete cancelled = t.FindAthleteByBib(11);
			Assert.Equal(AthleteStatus.Entry, cancelled.Status);
			Assert.Equal(TimeSpan.Zero, cancelled.Time);
			Assert.Equal(2, t.GoalAthletes());
			Assert.Equal(new uint[] { 12 }, Entrants.Bibs(t.Awards[0]));

			// The freed first time goes to the next bib typed, so 13 now ranks ahead of 12.
			t.AddFinish(t.FindAthleteByBib(13));
			Assert.Equal(first, t.FindAthleteByBib(13).Time);
			Assert.Equal(new uint[] { 13, 12 }, Entrants.Bibs(t.Awards[0]));
		}

		[Fact]
		public void RankUpAndDownSwapTimesWithTheNeighbour() {
			Tournament t = Entrants.Entered("順位修正大会", 11, 12, 13);
			Entrants.Race(t, 11, 12, 13);
			TimeSpan second = t.LapTimes(1), third = t.LapTimes(2);

			// RankUp(2) swaps the runner at index 2 with the one above and returns the new index
			// 1; at the edges, RankUp(0) and RankDown(2) return their own index.
			Assert.Equal(1, t.RankUp(2));
			Assert.Equal(new uint[] { 11, 13, 12 }, Entrants.Bibs(t.Awards[0]));
			// Times move with the swap: 13 now holds the second lap time and 12 the third.
			Assert.Equal(second, t.FindAthleteByBib(13).Time);
			Assert.Equal(third, t.FindAthleteByBib(12).Time);
			Assert.Equal(2, t.RankDown(1));
			Assert.Equal(new uint[] { 11, 12, 13 }, Entrants.Bibs(t.Awards[0]));
			Assert.Equal(0, t.RankUp(0));
			Assert.Equal(2, t.RankDown(2));
		}

		[Fact]
		public void EndedRaceStaysEndedUntilResultsAreCleared() {
			Tournament t = Entrants.Entered("再計時大会", 11, 12);
			// A second award is added so the test can show that ClearResult keeps awards.
			t.Awards.Add(new Award(t));
			Entrants.Race(t, 11);
			t.End();
			// After End, Start changes nothing and AddLapTime adds nothing, leaving only the
			// race's one lap.
			t.Start();
			Assert.False(t.Started);
			t.AddLapTime();
			Assert.Equal(1, t.CountLapTimes());
			t.FindAthleteByBib(11).Printed = true;
			t.PrintRanking = 1;

			// ClearResult resets lap times, PrintRanking, and each athlete's status, time and
			// Printed flag. It keeps both athletes and both awards, with the first award emptied.
			t.ClearResult();
			Assert.False(t.Finished);
			Assert.Equal(0, t.CountLapTimes());
			Assert.Equal(0, t.PrintRanking);
			Assert.Equal(2, t.CountAthletes());
			Assert.Equal(2, t.Awards.Count);
			Assert.Equal(0, ((Award)t.Awards[0]).CountAthletes());
			Assert.All(t.AthleteArrayList().Cast<Athlete>(), a => {
				Assert.Equal(AthleteStatus.Entry, a.Status);
				Assert.Equal(TimeSpan.Zero, a.Time);
				Assert.False(a.Printed);
			});
			t.Start();
			Assert.True(t.Started);
		}

		[Fact]
		public void ClearLeavesOnlyTheOverallAward() {
			Tournament t = Entrants.Entered("消去大会", 11, 12);
			t.Awards.Add(new Award(t));
			Entrants.Race(t, 11);

			// Clear drops the title, athletes, lap times and the extra award, leaving a single
			// award with the overall title.
			t.Clear();
			Assert.Equal("", t.Title);
			Assert.False(t.Started);
			Assert.Equal(0, t.CountAthletes());
			Assert.Equal(0, t.CountLapTimes());
			Assert.Equal("総合", ((Award)Assert.Single(t.Awards)).Title);
		}

		[Fact]
		public void StopAnsweredNoKeepsTheRaceRunningAndPrintsNoRanking() {
			// The main form is built but not shown. Its private tournament and applicationMode
			// fields are reached by reflection, so the stop handler runs as in tournament mode.
			using (var main = new global::TimeMeasurementMan.TimeMeasurementMan()) {
				Type form = main.GetType();
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				Tournament t = (Tournament)form.GetField("tournament", flags).GetValue(main);
				FieldInfo mode = form.GetField("applicationMode", flags);
				mode.SetValue(main, Enum.Parse(mode.FieldType, "Tournament"));
				t.AddAthlete(Entrants.Runner(11));
				t.AddAthlete(Entrants.Runner(12));
				Entrants.Race(t, 11);

				// Dialogs.Messages runs the handler and returns the message texts, which must be
				// just the stop confirmation; with the answer no, the race stays started.
				var messages = Dialogs.Messages(() => form.GetMethod("stopMenuItem_Click", flags).Invoke(main, new object[] { null, EventArgs.Empty }));
				Thread.Sleep(1000); // a ranking print would take its rows on its own thread
				Assert.Equal(new[] { "競技をストップします (再開できません)。よろしいですか?" }, messages);
				Assert.True(t.Started);
				// PrintRanking stays 0, so no ranking print began.
				Assert.Equal(0, t.PrintRanking);
			}
		}
	}
}
