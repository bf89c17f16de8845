/*
 * Represents one award category of a tournament: rank, age and gender conditions plus a list of
 * qualifying athletes kept sorted by CompareTime. AddAthlete filters by IsMatchCondition, skips
 * Entry-status athletes and inserts the rest in order, so GetRank can walk the list and give tied
 * ranks by the tournament's comparable time. IsAward combines the conditions with that rank. Title
 * falls back to a generated Japanese description, and Clone copies the settings with a shallow
 * copy of the list.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using TimeMeasurementMan.Model.Exceptions;

namespace TimeMeasurementMan.Model
{
	public class Award : ICloneable
	{
		private const string TEMPLATE_FILE_NAME = "award.xls";

		#region Constructor

		static public string DefaultTemplateFileName {
			get {
				return Path.Combine( Path.GetDirectoryName( Application.ExecutablePath ), TEMPLATE_FILE_NAME );
			}
		}

		/// <summary>
		/// Clear sets the defaults: ranks 1 to 6 with no age or gender filter. Clear does not reset
		/// gender or the age bounds.
		/// </summary>
		public Award( Tournament tournament ) {
			this.tournament = tournament;
			this.athletes = new ArrayList();
			this.Clear();
		}

		public void Clear() {
			this.title = "";
			this.useAge = false;
			this.useGender = false;
			this.rankNegative = false;
			this.rankFrom = 1;
			this.rankTo = 6;
			this.lastRank = 0;
			this.athletes.Clear();
			this.templateFileName = Award.DefaultTemplateFileName;
		}

		#endregion

		#region Member Functions

		/// <summary>
		/// Treats a bound of 0 as open, since the fields are unsigned. Ranks 1 to 6 with a Female
		/// filter give 1位から6位まで女性, and both ranks at 0 give (順位設定不正).
		/// </summary>
		private string GetDefaultTitle() {
			string str = "";
			if ( this.rankNegative ) {
				str += "最後から";
			}
			if ( this.rankFrom > 0 && this.rankTo > 0 ) {
				str += string.Format( "{0}位から{1}位まで", this.rankFrom, this.rankTo );
			} else if ( rankFrom > 0 && rankTo < 1 ) {
				str += string.Format( "{0}位以上", this.rankFrom );
			} else if ( rankFrom < 1 && rankTo > 0 ) {
				str += string.Format( "{0}位以下", this.rankTo );
			} else {
				str += "(順位設定不正)";
			}
			if ( this.useGender && this.gender != Gender.unknown ) {
				switch ( this.gender ) {
					case Gender.Male:
						str += "男性";
						break;
					case Gender.Female:
						str += "女性";
						break;
				}
			}
			if ( this.useAge ) {
				if ( this.ageFrom != 0 || this.ageTo != 0 ) {
					if ( this.ageFrom > 0 && this.ageTo > 0 ) {
						str += string.Format( "{0}才から{1}才まで", this.ageFrom, this.ageTo );
					} else if ( this.ageFrom > 0 && this.ageTo < 1 ) {
						str += string.Format( "{0}才以上", this.ageFrom );
					} else if ( this.ageFrom < 1 && this.ageTo > 0 ) {
						str += string.Format( "{0}才以下", this.ageTo );
					}
				}
			}
			return str;
		}

		/// <summary>
		/// 該当者かどうか
		/// </summary>
		public bool IsMatchCondition( Person person ) {
			bool isAward = true;
			if ( this.useAge ) {
				if ( this.AgeFrom > 0 && this.AgeTo > 0 ) {
					isAward &= this.AgeFrom <= person.GetAge() && person.GetAge() <= this.AgeTo;
				} else if ( this.AgeFrom > 0 && this.AgeTo < 1 ) {
					isAward &= this.AgeFrom <= person.GetAge();
				} else if ( this.AgeFrom < 1 && this.AgeTo > 0 ) {
					isAward &= person.GetAge() <= this.AgeTo;
				}
			}
			if ( this.Gender != Gender.unknown )
				isAward &= this.Gender == person.Gender;
			return isAward;
		}

		/// <summary>
		/// RankTo 0 removes the upper limit. A non-finisher yields false through RetireAthlete. A
		/// matching athlete absent from the list makes GetRank throw NotExistAthleteError, which is
		/// not caught here.
		/// </summary>
		public bool IsAward( Athlete athlete ) {
			if ( this.IsMatchCondition( athlete ) ) {
				try {
					uint rank = this.GetRank( athlete );
					return ( this.RankFrom <= rank && ( this.RankTo < 1 || rank <= this.RankTo ) );
				}
				catch ( RetireAthlete ) {
					return false;
				}
			} else {
				return false;
			}
		}

		public void AddAthlete( Athlete athlete ) {
			// Removing first lets a repeated call move an athlete whose time or status has
			// changed.
			this.RemoveAthlete( athlete );
			if ( !this.IsMatchCondition( athlete ) || athlete.Status == AthleteStatus.Entry )
				return;
			// The athlete is appended if the list is empty or the athlete orders at or after the
			// last entry; otherwise a binary search finds the position.
			if ( this.athletes.Count < 1 ) {
				this.athletes.Add( athlete );
			} else {
				Athlete last = (Athlete) this.athletes[this.athletes.Count-1]; 
				if ( this.CompareTime( last, athlete ) <= 0 ) {
					this.athletes.Add( athlete );
				} else {
					bool done = false;
					int beg = 0;
					int end = this.athletes.Count - 1;
					while ( beg <= end ) {
						int mid = ( beg + end ) / 2;
						Athlete a = (Athlete)this.athletes[mid];
						if ( this.CompareTime( a, athlete ) == 0 ) {
							this.athletes.Insert( mid, athlete );
							done = true;
							break;
						} else if ( this.CompareTime( a, athlete ) < 0 ) {
							beg = mid + 1;
						} else {
							end = mid - 1;
						}
					}
					// beg ends at the first element that orders after the new athlete, which keeps
					// the list ascending.
					if ( !done )
						this.athletes.Insert( beg, athlete );
				}
			}

			// lastRank follows the most recently added finisher; a non-finisher leaves it
			// unchanged.
			try {
				this.lastRank = this.GetRank( athlete );
			} catch ( RetireAthlete ) {
			}
		}

		/// <summary>
		/// Non-finishers sort as TimeSpan.MaxValue, after every finisher. Equal times put the lower
		/// bib first, so 0:30:00 finishers with bibs 12 and 7 order 7, then 12.
		/// </summary>
		private int CompareTime( Athlete a, Athlete b ) {
			TimeSpan ta = ( a.Status == AthleteStatus.Finish ) ? ( a.Time ) : ( TimeSpan.MaxValue );
			TimeSpan tb = ( b.Status == AthleteStatus.Finish ) ? ( b.Time ) : ( TimeSpan.MaxValue );
			int cmp = ta.CompareTo( tb );
			if ( cmp != 0 )
				return cmp;
			// ゼッケンの若い方を上位に
			if ( a.Bib < b.Bib )
				return -1;
			if ( a.Bib > b.Bib )
				return 1;
			return 0;
		}

		public void RemoveAthlete( Athlete athlete ) {
			this.athletes.Remove( athlete );
		}

		public void RemoveAllAthlete() {
			this.athletes.Clear();
			this.lastRank = 0;
		}

		/// <summary>
		/// エントリー番号に対応する選手の順位
		/// </summary>
		public uint GetRank( uint entryNumber ) {
			uint rank = 1;
			TimeSpan prevTime = TimeSpan.Zero;
			for ( int idx=0; idx<this.athletes.Count; idx++ ) {
				Athlete ath = (Athlete)this.athletes[idx];
				if ( !prevTime.Equals( this.tournament.GetComparableTime( ath.Time ) ) )
					rank = (uint)( idx + 1 );
				if ( ath.EntryNumber == entryNumber ) {
					if ( ath.Status == AthleteStatus.Finish )
						return rank;
					throw new RetireAthlete();
				}
				prevTime = this.tournament.GetComparableTime( ath.Time );
			}
			throw new NotExistAthleteError();
		}

		public uint GetRank( Athlete athlete ) {
			return this.GetRank( athlete.EntryNumber );
		}

		public int CountAthletes() {
			return this.athletes.Count;
		}

		/// <summary>
		/// 条件に該当する人数
		/// </summary>
		public int CountMatchAthletes() {
			int count = 0;
			for ( int idx=0; idx<this.tournament.CountAthletes(); idx++ ) {
				Athlete ath = this.tournament.Athletes( idx );
				if ( this.IsMatchCondition( ath ) ) {
					count ++;
				}
			}
			return count;
		}

		public Athlete Athletes( int index ) {
			if ( 0 <= index && index < this.athletes.Count )
				return (Athlete)this.athletes[index];
			else
				return null;
		}

		/// <summary>
		/// 名称
		/// </summary>
		public override string ToString() {
			return this.Title;
		}

		/// <summary>
		/// Returns the internal list itself, so items added to it skip the sorted insertion of
		/// AddAthlete.
		/// </summary>
		public ArrayList AthleteArrayList() {
			return this.athletes;
		}

		#endregion

		#region Member Variables and Access Properties

		string title;
		/// <summary>
		/// 賞のタイトル
		/// </summary>
		public string Title {
			// An empty stored title yields the generated one. The setter trims its value and
			// throws on null.
			get {
				return ( this.title.Length >= 1 ) ? ( this.title ) : ( this.GetDefaultTitle() );
			}
			set {
				this.title = value.Trim();
			}
		}

		bool useAge;//年齢制限
		/// <summary>
		/// 年齢制限する
		/// </summary>
		public bool UseAge {
			get { return this.useAge; }
			set { this.useAge = value; }
		}

		ushort ageFrom;
		/// <summary>
		/// 下限年齢
		/// </summary>
		public ushort AgeFrom {
			get { return this.ageFrom; }
			set { this.ageFrom = value; }
		}

		ushort ageTo;
		/// <summary>
		/// 上限年齢
		/// </summary>
		public ushort AgeTo {
			get { return this.ageTo; }
			set { this.ageTo = value; }
		}
		
		bool useGender;//性別制限
		/// <summary>
		/// 性別制限する
		/// </summary>
		public bool UseGender {
			get { return this.useGender; }
			set { this.useGender = value; }
		}

		Gender gender;
		/// <summary>
		/// 性別
		/// </summary>
		public Gender Gender {
			// Returns unknown while UseGender is off; IsMatchCondition relies on this to skip the
			// gender check.
			get {
				if ( !this.useGender )
					return Gender.unknown;
				return this.gender;
			}
			set { this.gender = value; }
		}

		bool rankNegative = false;
		/// <summary>
		/// 逆順
		/// </summary>
		public bool RankNegative {
			get { return this.rankNegative; }
			set { this.rankNegative = value; }
		}

		uint rankFrom;
		/// <summary>
		/// 順位高
		/// </summary>
		public uint RankFrom {
			set { this.rankFrom = value; }
			get { return rankFrom; }
		}

		uint rankTo;
		/// <summary>
		/// 順位低
		/// </summary>
		public uint RankTo {
			get { return this.rankTo; }
			set { this.rankTo = value; }
		}

		private string templateFileName;
		public string TemplateFileName {
			get {
				// Null reads as an empty string; other values are trimmed on read.
				return this.templateFileName == null ? "" : this.templateFileName.Trim();
			}
			set {
				this.templateFileName = value;
			}
		}

		Tournament tournament;
		public Tournament Tournament {
			get { return this.tournament; }
		}

		ArrayList athletes;//選手
		/// <summary>
		/// Rank of the last finisher added; Clear and RemoveAllAthlete reset it to 0.
		/// </summary>
		uint lastRank;

		public uint LastRank {
			get { return this.lastRank; }
		}

		#endregion

		#region ICloneable.Clone の実装

		/// <summary>
		/// The constructor runs Clear before the fields are copied. lastRank is not copied and
		/// stays 0, and the cloned list holds the same Athlete objects.
		/// </summary>
		public object Clone() {
			Award aw = new Award( this.tournament );
			aw.title = this.title;
			aw.useAge = this.useAge;
			aw.ageFrom = this.ageFrom;
			aw.ageTo = this.ageTo;
			aw.useGender = this.useGender;
			aw.gender = this.gender;
			aw.rankNegative = this.rankNegative;
			aw.rankFrom = this.rankFrom;
			aw.rankTo = this.rankTo;
			aw.templateFileName = this.templateFileName;
			aw.athletes = (ArrayList)this.athletes.Clone();
			return aw;
		}

		#endregion
	}
}
