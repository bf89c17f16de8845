/*
 * Holds a race's athletes, awards and timing state, and turns stopwatch laps into results. Start
 * and End drive the stopwatch, AddLapTime records a time for each crossing, and AddFinish later
 * gives the earliest unclaimed lap to an athlete identified by bib. lapTimes keeps this order: its
 * first CountFinishAthletes() entries are times held by finished athletes, and the rest wait for a
 * bib. UpdateAwards rebuilds every award from athletes sorted by ResultComparer. awards[0] is the
 * general award that the row-based operations use.
 */
using System;
using System.Collections;
using TimeMeasurementMan.Model.Exceptions;

namespace TimeMeasurementMan.Model
{
	/// <summary>
	/// 大会（選手・賞・計時）
	/// </summary>
	public class Tournament
	{
		private const string GENERAL_AWARD_TITLE = "総合";

		#region Constructor

		/// <summary>
		/// The lists must exist before Clear, because Clear and ClearResult iterate over them.
		/// </summary>
		public Tournament() {
			this.athletes = new ArrayList();
			this.awards = new ArrayList();
			this.lapTimes = new ArrayList();
			this.stopwatch = new Stopwatch();
			this.timeCompareLevel = TimeCompareLevel.Seconds;
			this.Clear();
		}

		/// <summary>
		/// すべて消去し、総合の賞だけを作る
		/// </summary>
		public void Clear() {
			this.ClearResult();
			this.athletes.Clear();
			this.awards.Clear();
			// Adding the general award first keeps it at index 0, where GetAthleteByGeneralAward
			// and SwapLapTime look for it.
			Award general = new Award( this );
			general.Title = GENERAL_AWARD_TITLE;
			this.awards.Add( general );
			this.title = "";
		}

		/// <summary>
		/// 選手と賞を残して競技結果を消去する
		/// </summary>
		public void ClearResult() {
			this.stopwatch.Reset();
			this.started = false;
			this.finished = false;
			this.lapTimes.Clear();
			this.printRanking = 0;
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				ath.Time = TimeSpan.Zero;
				ath.Status = AthleteStatus.Entry;
				ath.Printed = false;
			}
			for ( int idx=0; idx<this.awards.Count; idx++ ) {
				( (Award)this.awards[idx] ).RemoveAllAthlete();
			}
		}

		#endregion

		#region Member Functions (計時)

		/// <summary>
		/// 比較単位で切り捨てた時間
		/// </summary>
		public TimeSpan GetComparableTime( TimeSpan time ) {
			long unit;
			switch ( this.timeCompareLevel ) {
				case TimeCompareLevel.Minutes:
					unit = TimeSpan.TicksPerMinute;
					break;
				case TimeCompareLevel.Centiseconds:
					unit = TimeSpan.TicksPerMillisecond * 10;
					break;
				default:
					unit = TimeSpan.TicksPerSecond;
					break;
			}
			// The time is truncated, not rounded: at Seconds level 83.47 s becomes 83 s, and at
			// Centiseconds level it stays 83.47 s.
			return new TimeSpan( time.Ticks - time.Ticks % unit );
		}

		/// <summary>
		/// 競技開始（終了した競技は結果を消去するまで開始しない）
		/// </summary>
		public void Start() {
			// A finished race needs ClearResult before it can start again.
			if ( this.started || this.finished )
				return;
			this.stopwatch.Reset();
			this.stopwatch.Start();
			this.started = true;
		}

		/// <summary>
		/// 競技終了：結果のない選手はリタイア
		/// </summary>
		public void End() {
			if ( !this.started )
				return;
			this.stopwatch.Stop();
			this.started = false;
			this.finished = true;
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				// Athletes still in Entry when the race ends become Retire with zero time;
				// finishers keep their times.
				if ( ath.Status == AthleteStatus.Entry ) {
					ath.Time = TimeSpan.Zero;
					ath.Status = AthleteStatus.Retire;
				}
			}
			// The rebuild places the new retirees after all finishers.
			this.UpdateAwards();
		}

		public TimeSpan GetNowLapTime() {
			return this.stopwatch.GetLapTime();
		}

		/// <summary>
		/// ゴールした時間を記録する
		/// </summary>
		public void AddLapTime() {
			if ( !this.started )
				return;
			this.lapTimes.Add( this.stopwatch.GetLapTime() );
		}

		/// <summary>
		/// ゼッケン待ちの最も早いラップタイムを選手に与える
		/// </summary>
		public void AddFinish( Athlete athlete ) {
			if ( athlete.Status == AthleteStatus.Finish )
				throw new AlreadyEntryBibNumberError();
			// The finished count is also the index of the next waiting lap: with 3 finished and 5
			// laps, the athlete gets lapTimes[3].
			int count = this.CountFinishAthletes();
			if ( count >= this.lapTimes.Count )
				throw new NotExistLapTimeError();

			athlete.Time = (TimeSpan)this.lapTimes[count];
			athlete.Status = AthleteStatus.Finish;

			// 取り消しで空いた早いタイムなら作り直す (LastRank を最後の順位に保つ)
			bool latest = true;
			// If a finished athlete already has a later time, the time assigned here was freed by
			// an earlier cancel. Appending it would put it out of order, so all awards are rebuilt
			// instead.
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				if ( ath.Status == AthleteStatus.Finish && ath.Time > athlete.Time )
					latest = false;
			}
			if ( latest ) {
				for ( int idx=0; idx<this.awards.Count; idx++ ) {
					( (Award)this.awards[idx] ).AddAthlete( athlete );
				}
			} else {
				this.UpdateAwards();
			}
		}

		/// <summary>
		/// ゼッケン待ちの最後のラップタイムを取り消す
		/// </summary>
		public void CancelLapTime() {
			// Only a waiting lap can be removed: with 3 finished and 3 laps nothing happens.
			if ( this.lapTimes.Count > this.CountFinishAthletes() )
				this.lapTimes.RemoveAt( this.lapTimes.Count - 1 );
		}

		/// <summary>
		/// 総合の row 行目の選手のゴールを取り消し、そのタイムを次のゼッケンに回す
		/// </summary>
		public void CancelLapTime( int row ) {
			Athlete athlete = this.GetAthleteByGeneralAward( row );
			if ( athlete == null || athlete.Status != AthleteStatus.Finish )
				return;
			int count = this.CountFinishAthletes();
			// The time is removed from the assigned part and reinserted at count - 1, which
			// becomes the first waiting slot once this athlete is back in Entry. The next
			// AddFinish therefore receives it. IndexOfLapTime throws if the time is not among the
			// assigned laps.
			int index = this.IndexOfLapTime( athlete.Time, count );
			this.lapTimes.RemoveAt( index );
			this.lapTimes.Insert( count - 1, athlete.Time );

			athlete.Time = TimeSpan.Zero;
			athlete.Status = AthleteStatus.Entry;
			athlete.Printed = false;
			this.UpdateAwards();
		}

		/// <summary>
		/// 順位を一つ上げる（新しい行を返す）
		/// </summary>
		public int RankUp( int row ) {
			// The returned row is unchanged when either athlete is missing or has not finished.
			return this.SwapLapTime( row, row - 1 );
		}

		/// <summary>
		/// 順位を一つ下げる（新しい行を返す）
		/// </summary>
		public int RankDown( int row ) {
			return this.SwapLapTime( row, row + 1 );
		}

		private int SwapLapTime( int row, int other ) {
			Athlete a = this.GetAthleteByGeneralAward( row );
			Athlete b = this.GetAthleteByGeneralAward( other );
			if ( a == null || b == null || a.Status != AthleteStatus.Finish || b.Status != AthleteStatus.Finish )
				return row;
			// Only the times are swapped, so lapTimes still holds the same set of values;
			// UpdateAwards then reorders the rows.
			TimeSpan time = a.Time;
			a.Time = b.Time;
			b.Time = time;
			this.UpdateAwards();
			// The new row is the athlete's position in the rebuilt general award.
			return ( (Award)this.awards[0] ).AthleteArrayList().IndexOf( a );
		}

		private int IndexOfLapTime( TimeSpan time, int count ) {
			// Only the first count entries, the assigned times, are searched; with equal times the
			// first match is returned.
			for ( int idx=0; idx<count; idx++ ) {
				if ( time.Equals( this.lapTimes[idx] ) )
					return idx;
			}
			throw new NotExistLapTimeError();
		}

		/// <summary>
		/// 記録したラップタイムの数（ゴールした人数）
		/// </summary>
		public int GoalAthletes() {
			return this.lapTimes.Count;
		}

		/// <summary>
		/// まだコース上にいる人数
		/// </summary>
		public int RemainAthletes() {
			int remain = 0;
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				if ( ( (Athlete)this.athletes[idx] ).Status == AthleteStatus.Entry )
					remain++;
			}
			// Waiting laps are athletes who crossed the line without a bib yet. For example, 10 in
			// Entry with 5 laps and 2 finished gives 10 - 3 = 7 remaining. The result is clamped
			// at zero.
			remain -= this.lapTimes.Count - this.CountFinishAthletes();
			return ( remain > 0 ) ? ( remain ) : ( 0 );
		}

		public int CountLapTimes() {
			return this.lapTimes.Count;
		}

		/// <summary>
		/// ラップタイム（先頭 CountFinishAthletes() 個はゴール登録済み、残りはゼッケン待ちで早い順）
		/// </summary>
		public TimeSpan LapTimes( int index ) {
			return (TimeSpan)this.lapTimes[index];
		}

		public int CountFinishAthletes() {
			int count = 0;
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				if ( ( (Athlete)this.athletes[idx] ).Status == AthleteStatus.Finish )
					count++;
			}
			return count;
		}

		public Athlete GetAthleteByGeneralAward( int index ) {
			if ( this.awards.Count < 1 )
				return null;
			return ( (Award)this.awards[0] ).Athletes( index );
		}

		/// <summary>
		/// すべての賞を作り直す：ゴール順、その後にリタイア
		/// </summary>
		public void UpdateAwards() {
			ArrayList results = new ArrayList();
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				// Both finishers and retirees go into the awards; athletes still in Entry are left
				// out.
				if ( ath.Status != AthleteStatus.Entry )
					results.Add( ath );
			}
			results.Sort( new ResultComparer() );
			for ( int i=0; i<this.awards.Count; i++ ) {
				Award award = (Award)this.awards[i];
				award.RemoveAllAthlete();
				for ( int idx=0; idx<results.Count; idx++ ) {
					award.AddAthlete( (Athlete)results[idx] );
				}
			}
		}

		/// <summary>
		/// ファイル読込後、ゴールした選手のタイムからラップタイムを作り直す
		/// </summary>
		public void SortFinishes() {
			// Only times held by finished athletes are kept, sorted earliest first, so any waiting
			// laps are discarded.
			this.lapTimes.Clear();
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				if ( ath.Status == AthleteStatus.Finish )
					this.lapTimes.Add( ath.Time );
			}
			this.lapTimes.Sort();
		}

		private class ResultComparer : IComparer
		{
			public int Compare( object x, object y ) {
				Athlete a = (Athlete)x;
				Athlete b = (Athlete)y;
				// Finishers sort before everyone else and are ordered by time. Ties and
				// non-finishers fall back to bib, then entry number.
				bool fa = a.Status == AthleteStatus.Finish;
				bool fb = b.Status == AthleteStatus.Finish;
				if ( fa != fb )
					return fa ? -1 : 1;
				if ( fa ) {
					int cmp = a.Time.CompareTo( b.Time );
					if ( cmp != 0 )
						return cmp;
				}
				int bib = a.Bib.CompareTo( b.Bib );
				if ( bib != 0 )
					return bib;
				return a.EntryNumber.CompareTo( b.EntryNumber );
			}
		}

		#endregion

		#region Member Functions (選手)

		/// <summary>
		/// 選手を加える（エントリー番号がなければ次の番号を付ける）
		/// </summary>
		public void AddAthlete( Athlete athlete ) {
			// An entry number of 0 means none; the new number is one above the current maximum, so
			// entries 1, 2 and 5 give 6.
			if ( athlete.EntryNumber == 0 ) {
				uint max = 0;
				for ( int idx=0; idx<this.athletes.Count; idx++ ) {
					Athlete ath = (Athlete)this.athletes[idx];
					if ( ath.EntryNumber > max )
						max = ath.EntryNumber;
				}
				athlete.EntryNumber = max + 1;
			}
			this.athletes.Add( athlete );
		}

		public void RemoveAthlete( Athlete athlete ) {
			if ( !this.athletes.Contains( athlete ) )
				return;
			if ( athlete.Status == AthleteStatus.Finish )
				this.lapTimes.RemoveAt( this.IndexOfLapTime( athlete.Time, this.CountFinishAthletes() ) );
			this.athletes.Remove( athlete );
			// Athletes still in Entry are in no award, so no rebuild is needed for them.
			if ( athlete.Status != AthleteStatus.Entry )
				this.UpdateAwards();
		}

		public Athlete FindAthleteByBib( uint bib ) {
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				if ( ath.Bib == bib )
					return ath;
			}
			return null;
		}

		public Athlete FindAthleteByEntryNumber( uint entryNumber ) {
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				if ( ath.EntryNumber == entryNumber )
					return ath;
			}
			return null;
		}

		public ArrayList AthleteArrayList() {
			// This returns the internal list itself, so changes made through it bypass
			// AddAthlete's entry numbering.
			return this.athletes;
		}

		public Athlete Athletes( int index ) {
			// An out-of-range index returns null instead of throwing.
			if ( 0 <= index && index < this.athletes.Count )
				return (Athlete)this.athletes[index];
			else
				return null;
		}

		public int CountAthletes() {
			return this.athletes.Count;
		}

		#endregion

		#region Member Variables and Access Properties

		string title;
		/// <summary>
		/// 大会名
		/// </summary>
		public string Title {
			get { return this.title; }
			// A null title is stored as an empty string.
			set { this.title = ( value == null ) ? ( "" ) : ( value ); }
		}

		TimeCompareLevel timeCompareLevel;
		/// <summary>
		/// 時間の比較単位
		/// </summary>
		public TimeCompareLevel TimeCompareLevel {
			get { return this.timeCompareLevel; }
			set { this.timeCompareLevel = value; }
		}

		int printRanking;
		/// <summary>
		/// 順位表を印刷済みの行数
		/// </summary>
		public int PrintRanking {
			get { return this.printRanking; }
			set { this.printRanking = value; }
		}

		bool started;
		/// <summary>
		/// 計時中
		/// </summary>
		public bool Started {
			get { return this.started; }
		}

		bool finished;
		/// <summary>
		/// 競技終了済み
		/// </summary>
		public bool Finished {
			get { return this.finished; }
			set { this.finished = value; }
		}

		ArrayList awards;
		/// <summary>
		/// 賞（[0] は総合）
		/// </summary>
		public ArrayList Awards {
			get { return this.awards; }
		}

		ArrayList athletes;//選手
		ArrayList lapTimes;//ラップタイム (TimeSpan)
		Stopwatch stopwatch;

		#endregion
	}
}
