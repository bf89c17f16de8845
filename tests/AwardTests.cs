/*
 * Checks how awards pick and rank athletes: gender and age filters, ties that depend on the
 * tournament's time compare level, finishers placed ahead of retired athletes under an open-ended
 * rank range, and a cloned award that does not share its list. Each test builds a Tournament
 * through the Entrants helpers, records results, and then reads award membership back through
 * Entrants.Bibs or GetRank.
 */
using System;
using System.Linq;
using TimeMeasurementMan.Model;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	public class AwardTests
	{
		[Fact]
		public void AwardsForWomenAndAnAgeRangeTakeOnlyMatchingAthletes() {
			Tournament t = new Tournament();
			// The last argument is the age. The values 25, 45 and 55 straddle the 40 to 49 range,
			// so only bibs 23 and 24 fall in the forties award.
			t.AddAthlete(Entrants.Runner(21, "若女", "", Gender.Female, 25));
			t.AddAthlete(Entrants.Runner(22, "若男", "", Gender.Male, 25));
			t.AddAthlete(Entrants.Runner(23, "中女", "", Gender.Female, 45));
			t.AddAthlete(Entrants.Runner(24, "中男", "", Gender.Male, 45));
			t.AddAthlete(Entrants.Runner(25, "熟女", "", Gender.Female, 55));
			Award women = new Award(t) { Title = "女子の部", UseGender = true, Gender = Gender.Female };
			Award forties = new Award(t) { Title = "40代の部", UseAge = true, AgeFrom = 40, AgeTo = 49 };
			t.Awards.Add(women);
			t.Awards.Add(forties);

			Entrants.Race(t, 25, 24, 23, 22);
			t.End();
			// Bib 21 never races but still belongs to the women's award. It is listed after the
			// finishers 25 and 23.
			Assert.Equal(new uint[] { 25, 23, 21 }, Entrants.Bibs(women));
			// Bib 24 comes before 23 because it was placed ahead of it in the Race call.
			Assert.Equal(new uint[] { 24, 23 }, Entrants.Bibs(forties));
		}

		[Fact]
		public void TiesShareARankAtTheCompareLevelAndSplitBelowIt() {
			Tournament t = Entrants.Entered("同着大会", 31, 32, 33, 34);
			Entrants.Result(t, 31, TimeSpan.FromMilliseconds(60100));
			Entrants.Result(t, 32, TimeSpan.FromMilliseconds(60400));
			Entrants.Result(t, 33, TimeSpan.FromSeconds(61));
			Entrants.Result(t, 34, TimeSpan.FromSeconds(125));
			t.UpdateAwards();
			// No award is added here, so the tournament built by Entered already holds one at
			// index 0.
			Award general = (Award)t.Awards[0];
			Func<uint[]> ranks = () => new uint[] { 31, 32, 33, 34 }.Select(b => general.GetRank(t.FindAthleteByBib(b))).ToArray();

			Assert.Equal(TimeCompareLevel.Seconds, t.TimeCompareLevel);
			// At Seconds, 60.1 s and 60.4 s both count as 60 and share rank 1, so the next athlete
			// gets rank 3. At Minutes, 60.1, 60.4 and 61 s all count as 1 minute, while 125 s
			// counts as 2, giving 1, 1, 1, 4.
			Assert.Equal(new uint[] { 1, 1, 3, 4 }, ranks());
			// Ranks are read again without another UpdateAwards call, so GetRank follows the new
			// level at once.
			t.TimeCompareLevel = TimeCompareLevel.Centiseconds;
			Assert.Equal(new uint[] { 1, 2, 3, 4 }, ranks());
			t.TimeCompareLevel = TimeCompareLevel.Minutes;
			Assert.Equal(new uint[] { 1, 1, 1, 4 }, ranks());
		}

		[Fact]
		public void FinishersStandAheadOfTheRetiredAndNoUpperRankAwardsTheRest() {
			Tournament t = Entrants.Entered("順位上限なし大会", 41, 42, 43);
			// RankTo 0 leaves the range without an upper rank. Because Title is not set, the award
			// makes its own title, "2位以上".
			Award award = new Award(t) { RankFrom = 2, RankTo = 0 };
			Athlete retired = t.FindAthleteByBib(41);
			retired.Status = AthleteStatus.Retire;
			Entrants.Result(t, 42, TimeSpan.FromMinutes(40));
			Entrants.Result(t, 43, TimeSpan.FromMinutes(50));
			// Athletes are added retired first, then 43, then 42, yet the list comes back as 42,
			// 43, 41. AddAthlete therefore orders the list itself.
			award.AddAthlete(retired);
			award.AddAthlete(t.FindAthleteByBib(43));
			award.AddAthlete(t.FindAthleteByBib(42));

			Assert.Equal(new uint[] { 42, 43, 41 }, Entrants.Bibs(award));
			Assert.Equal("2位以上", award.Title);
			Assert.False(award.IsAward(t.FindAthleteByBib(42)));
			Assert.True(award.IsAward(t.FindAthleteByBib(43)));
			Assert.False(award.IsAward(retired));
		}

		[Fact]
		public void ClonedAwardKeepsItsOwnAthletes() {
			Tournament t = Entrants.Entered("複製大会", 51, 52);
			Entrants.Race(t, 51, 52);
			Award general = (Award)t.Awards[0];
			Award copy = (Award)general.Clone();
			// Emptying the copy must leave the original's athletes intact.
			copy.RemoveAllAthlete();
			Assert.Equal(new uint[] { 51, 52 }, Entrants.Bibs(general));
		}
	}
}
