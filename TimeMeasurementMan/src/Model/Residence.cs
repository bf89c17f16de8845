using System;

namespace TimeMeasurementMan.Model
{
	/// <summary>
	/// Residence の概　　要:住所録を管理します。
	/// Residence の説　　明:
	/// 郵便番号・住所1・住所2を管理し、複製させます。
	/// </summary>
	public class Residence:ICloneable
	{
		/// <summary>
		/// Any of the three fields may be null, and Clone copies nulls as they are.
		/// </summary>
		private string postalCode;
		private string address1;
		private string address2;

		/// <summary>
		/// Residence の機　　能:郵便番号プロパティ
		/// Residence の説　　明:
		/// 郵便番号を設定します。
		/// </summary>
		public string PostalCode
		{
			get{return postalCode;}
			set{postalCode = value;}
		}

		/// <summary>
		/// Residence の機　　能:住所1プロパティ
		/// Residence の説　　明:
		/// 住所のうち、「～～県ｘｘ市」と「○○番地」を基点に分けた
		/// 前部分を設定します。
		/// </summary>
		public string Address1
		{
			get{return address1;}
			set{address1 = value;}
		}

		/// <summary>
		/// Residence の機　　能:住所2プロパティ
		/// Residence の説　　明:
		/// 住所のうち、「～～県ｘｘ市」と「○○番地」を基点に分けた
		/// 後部分を設定します。
		/// </summary>
		public string Address2
		{
			get{return address2;}
			set{address2 = value;}
		}

		/// <summary>
		/// Residence の機　　能:クローンを作成します。
		/// Residence の説　　明:
		/// このインスタンスと同じ値を持つ、新しいインスタンス
		/// を作成します。
		/// </summary>
		public object Clone()
		{
			// Strings are immutable, so copying the three references gives a copy that later
			// setter calls on either instance cannot affect.
			Residence residence = new Residence();
			residence.postalCode = postalCode;
			residence.address1 = address1;
			residence.address2 = address2;
			return residence;
		}
	}
}
