/*
 * Declares the business-rule exception types; each subclass signals its condition only through its
 * type.
 */
using System;

namespace TimeMeasurementMan.Model.Exceptions
{
	/// <summary>
	/// ビジネスルールに関する例外
	/// </summary>
	public class BusinessRuleError : Exception
	{
		public BusinessRuleError() : base() {
		}

		public BusinessRuleError( string msg ) : base( msg ) {
		}
	}

	public class AlreadyEntryBibNumberError : BusinessRuleError
	{
		public AlreadyEntryBibNumberError() : base() {
		}
	}

	public class AlreadyExistBibError : BusinessRuleError
	{
		public AlreadyExistBibError() : base() {
		}
	}

	/// <summary>
	/// Award.GetRank throws this when no listed athlete has the requested entry number.
	/// </summary>
	public class NotExistAthleteError : BusinessRuleError
	{
		public NotExistAthleteError() : base() {
		}
	}

	public class NotExistLapTimeError : BusinessRuleError
	{
		public NotExistLapTimeError() : base() {
		}
	}

	/// <summary>
	/// Award.GetRank throws this for a listed athlete whose status is not Finish, and Award catches
	/// it to treat that athlete as unranked.
	/// </summary>
	public class RetireAthlete : BusinessRuleError
	{
		public RetireAthlete() : base() {
		}
	}
}
