/*
 * Extends Person with race data: entry number, time, status, bib, entry count and a printed flag.
 * AssignTo copies the Person part through the base method and then these fields, and Clone builds
 * a new Athlete from it.
 */
using System;

namespace TimeMeasurementMan.Model
{
	public class Athlete : Person, ICloneable
	{
		#region Constructor
		public Athlete() {
		}
		#endregion
		#region Member Functions

		/// <summary>
		/// Fills an existing instance. The base AssignTo copies the Person part and passes the
		/// residence through Residence.Clone.
		/// </summary>
		public void AssignTo( Athlete dest ) {
			base.AssignTo( dest );
			dest.entryNumber = this.entryNumber;
			dest.time = this.time;
			dest.status = this.status;
			dest.bib = this.bib;
			dest.entryCount = this.entryCount;
			dest.printed = this.printed;
		}

		#endregion

		#region Member Variables and Access Properties

		uint entryNumber;//エントリー番号

		public uint EntryNumber {
			get { return this.entryNumber; }
			set { this.entryNumber = value; }
		}

		/// <summary>
		/// Award uses this as the result time of athletes whose status is Finish.
		/// </summary>
		TimeSpan time;//自己申告ベストタイム

		public TimeSpan Time {
			get { return this.time; }
			set { this.time = value; }
		}

		AthleteStatus status;//ステータス

		public AthleteStatus Status {
			get { return this.status; }
			set { this.status = value; }
		}

		uint bib;//ゼッケン

		public uint Bib {
			get { return this.bib; }
			set { this.bib = value; }
		}

		uint entryCount;//競技回数

		public uint EntryCount {
			get { return this.entryCount; }
			set { this.entryCount = value; }
		}

		bool printed;//印刷履歴
		
		public bool Printed {
			get { return this.printed; }
			set { this.printed = value; }
		}
		/// <summary>
		/// Display form of Printed: a circle when printed, a dash otherwise.
		/// </summary>
		public string PrintedText {
			get { return this.printed ? "○" : "－"; }
		}


		#endregion

		#region ICloneable

		/// <summary>
		/// Hides Person.Clone, so calling Clone through a Person reference returns a Person without
		/// these athlete fields.
		/// </summary>
		public new object Clone() {

			var ath = new Athlete();
			this.AssignTo( ath );

			ath.entryNumber = this.entryNumber;
			ath.time = this.time;
			ath.status = this.status;
			ath.bib = this.bib;
			ath.entryCount = this.entryCount;
			ath.printed = this.printed;

			return ath;
		}

		#endregion
	}
}
