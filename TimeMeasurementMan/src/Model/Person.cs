/*
 * Holds a person's names and their readings, address, phone, birth date, gender, blood type and
 * note, and derives age, full name, an address line and gender text from them. The residence
 * passes through Residence.Clone on assignment, in AssignTo and in Clone. Age is recomputed from
 * the current date on every read.
 */
using System;

namespace TimeMeasurementMan.Model
{
	public class Person : ICloneable
	{
		#region Constructor
		/// <summary>
		/// Starts with an empty Residence, so Address, AssignTo and Clone have an object to read.
		/// Gender and blood type start as unknown.
		/// </summary>
		public Person() {
			this.domicile = new Residence();
			this.gender = Gender.unknown;
			this.bloodType = BloodType.unknown;
		}
		#endregion

		#region Member Functions

		/// <summary>
		/// Compares month*100+day as one number to tell whether the birthday has passed this year.
		/// Today 3/2 gives 302 and a 4/15 birthday gives 415, so one year is subtracted. A 2/29
		/// birthday counts from 3/1 in non-leap years, and birth dates after today give 0.
		/// </summary>
		public static int ComputeAge( DateTime today, DateTime birthDate ) {
			bool isTodayHaveBirth = ( today.Month*100 + today.Day ) >= ( birthDate.Month*100 + birthDate.Day );
			int age = today.Year - birthDate.Year - ( isTodayHaveBirth ? (0) : (1) );
			if ( age < 0 )
				age = 0;

			return age;
		}

		public int GetAge( DateTime today ) {
			return ComputeAge( today, this.BirthDate );
		}

		/// <summary>
		/// Uses DateTime.Today, so the result changes with the system date; Age reads through here.
		/// </summary>
		public int GetAge() {
			return this.GetAge( DateTime.Today );
		}

		protected void AssignTo( Person dest ) {
			dest.givenName = this.givenName;
			dest.familyName = this.familyName;
			dest.readGivenName = this.ReadGivenName;
			dest.readFamilyName = this.ReadFamilyName;
			dest.domicile = (Residence)this.domicile.Clone();
			dest.phone = this.phone;
			dest.birthDate = this.BirthDate;
			dest.gender = this.gender;
			dest.bloodType = this.bloodType;
			dest.note = this.note;
		}

		/// <summary>
		/// Family name comes first. Trim drops the joining space when either part is empty or null.
		/// </summary>
		public string GetFullName() {
			return (FamilyName + " " + GivenName).Trim();
		}

		#endregion

		#region Member Variables and Access Properties

		string givenName;//名
		string familyName;//姓
		string readGivenName;//名のかな
		string readFamilyName;//姓のかな

		public string GivenName {
			get { return this.givenName; }
			set { this.givenName = value; }
		}
		public string FamilyName {
			get { return this.familyName; }
			set { this.familyName = value; }
		}
		public string ReadGivenName {
			get { return this.readGivenName; }
			set { this.readGivenName = value; }
		}
		public string FullName {
			get { return this.GetFullName(); }
		}
		public string ReadFamilyName {
			get { return this.readFamilyName; }
			set { this.readFamilyName = value; }
		}

		Residence domicile;//選手の住所

		public Residence Domicile {
			get { return this.domicile; }
			// Stores a clone of the value, while the getter returns the stored instance itself.
			set { this.domicile = (Residence) value.Clone(); }
		}
		/// <summary>
		/// Trim only touches the ends, so an empty middle part leaves a double space inside.
		/// </summary>
		public string Address {
			get { return string.Format( "{0} {1} {2}", this.domicile.PostalCode, this.domicile.Address1, this.domicile.Address2 ).Trim(); }
		}

		String phone;//電話番号
		public String Phone {
			get { return this.phone; }
			set { this.phone = value; }
		}

		DateTime birthDate;//生年月日

		public DateTime BirthDate {
			get { return this.birthDate; }
			set { this.birthDate = value; }
		}
		public int Age {
			get { return this.GetAge(); }
		}

		Gender gender;//性別

		public Gender Gender {
			get { return this.gender; }
			set { this.gender = value; }
		}
		public string GenderText {
			get { 
				switch ( this.gender )
				{
					case Gender.Male:
						return "男";
					case Gender.Female:
						return "女";
					default:
						return "";
				}
			}
		}

		BloodType bloodType;//血液型

		public BloodType BloodType {
			get { return this.bloodType; }
			set { this.bloodType = value; }
		}

		string note;//本人備考

		public string Note {
			get { return this.note; }
			set { this.note = value; }
		}
		#endregion

		#region ICloneable

		/// <summary>
		/// Builds a plain Person; Athlete hides this method with its own Clone.
		/// </summary>
		public object Clone() {

			var per = new Person();

			per.givenName = this.givenName;
			per.familyName = this.familyName;
			per.readGivenName = this.readGivenName;
			per.readFamilyName = this.readFamilyName;
			per.domicile = (Residence)this.domicile.Clone();
			per.phone = this.phone;
			per.birthDate = this.birthDate;
			per.gender = this.gender;
			per.bloodType = this.bloodType;
			per.note = this.note;

			return per;
		}

		#endregion
	}
}
