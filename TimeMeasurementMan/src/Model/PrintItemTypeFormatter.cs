/*
 * Supplies Japanese display labels for PrintItemType and PrintItemCondition values when passed as
 * the provider to string.Format and similar calls. GetFormat returns this object as the
 * ICustomFormatter. Format then maps each listed enum member to its label, shows a dash for
 * members without a case, and falls back to ToString for other argument types.
 */
using System;
using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.Model
{
	public class PrintItemTypeFormatter : IFormatProvider, ICustomFormatter
	{
		/// <summary>
		/// Only requests for ICustomFormatter are answered; any other type gets null.
		/// </summary>
		public object GetFormat ( Type formatType )
		{
			if ( formatType == typeof( ICustomFormatter ) )
			{
				return this;
			}
			return null;
		}

		/// <summary>
		/// The format string is ignored and the exact runtime type picks the branch. A null arg
		/// throws when GetType is called.
		/// </summary>
		public string Format( string format, object arg, IFormatProvider formatProvider )
		{
			if ( arg.GetType () == typeof ( PrintItemType ) )
			{
				switch ( (PrintItemType) arg )
				{
					case PrintItemType.Text:
						return "テキスト値";
					case PrintItemType.Title:
						return "競技タイトル";
					case PrintItemType.Rank:
						return "順位";
					case PrintItemType.Time:
						return "タイム";
					case PrintItemType.Members:
						return "参加人数";
					case PrintItemType.AwardTitle1:
						return "賞1 タイトル";
					case PrintItemType.AwardTitle2:
						return "賞2 タイトル";
					case PrintItemType.AwardTitle3:
						return "賞3 タイトル";
					case PrintItemType.AwardTitle4:
						return "賞4 タイトル";
					case PrintItemType.AwardTitle5:
						return "賞5 タイトル";
					case PrintItemType.AwardRank1:
						return "賞1 順位";
					case PrintItemType.AwardRank2:
						return "賞2 順位";
					case PrintItemType.AwardRank3:
						return "賞3 順位";
					case PrintItemType.AwardRank4:
						return "賞4 順位";
					case PrintItemType.AwardRank5:
						return "賞5 順位";
					case PrintItemType.AwardMembers1:
						return "賞1 人数";
					case PrintItemType.AwardMembers2:
						return "賞2 人数";
					case PrintItemType.AwardMembers3:
						return "賞3 人数";
					case PrintItemType.AwardMembers4:
						return "賞4 人数";
					case PrintItemType.AwardMembers5:
						return "賞5 人数";
					case PrintItemType.FamilyName:
						return "氏";
					case PrintItemType.GivenName:
						return "名";
					case PrintItemType.FullName:
						return "氏名";
					case PrintItemType.FullNameWithHonorific:
						return "敬称つき氏名";
					case PrintItemType.ReadFamilyName:
						return "氏(かな)";
					case PrintItemType.ReadGivenName:
						return "名(かな)";
					case PrintItemType.ReadFullName:
						return "氏名(かな)";
					case PrintItemType.Gender:
						return "性別";
					case PrintItemType.BloodType:
						return "血液型";
					case PrintItemType.Age:
						return "年齢";
					case PrintItemType.AgeWithBracket:
						return "年齢括弧つき";
					case PrintItemType.PostalCode:
						return "郵便番号";
					case PrintItemType.Address1:
						return "住所1";
					case PrintItemType.Address2:
						return "住所2";
					case PrintItemType.Phone:
						return "電話番号";
					case PrintItemType.Bib:
						return "ゼッケン番号";
					case PrintItemType.Rectangle:
						return "四角形";
					// Enum values without a case, including numbers cast to the enum, show a dash.
					default:
						return "-";
				}
			}
			else if ( arg.GetType () == typeof ( PrintItemCondition ) )
			{
				switch ( (PrintItemCondition) arg )
				{
					case PrintItemCondition.Ever:
						return "常に印刷";
					case PrintItemCondition.Award1Exists:
						return "賞1 が有るとき";
					case PrintItemCondition.Award2Exists:
						return "賞2 が有るとき";
					case PrintItemCondition.Award3Exists:
						return "賞3 が有るとき";
					case PrintItemCondition.Award4Exists:
						return "賞4 が有るとき";
					case PrintItemCondition.Award5Exists:
						return "賞5 が有るとき";
					default:
						return "-";
				}
			}
			else
			{
				// The format string is dropped here too, so {0:N2} on a double prints the plain
				// ToString output.
				return arg.ToString();
			}
		}
	}
}
