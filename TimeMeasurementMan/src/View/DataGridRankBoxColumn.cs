/*
 * Grid column whose cell holds an entry number but shows that athlete's rank in the assigned
 * Award. Retired athletes show a retire mark. Rows with no award set, a null cell or an athlete
 * missing from the award show blank. Editing does nothing, so the number underneath is never
 * displayed.
 */
using System.Windows.Forms;
using System.Drawing;
using TimeMeasurementMan.Model;
using TimeMeasurementMan.Model.Exceptions;

namespace TimeMeasurementMan.View
{
	/*---------   DataGridRankBoxColumn class   ---------*/
	public class DataGridRankBoxColumn : DataGridTextBoxColumn
	{
		private Award award;

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, 
			int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// The cell value must be a boxed uint, because the cast below unboxes it to uint.
			object entryNumber = this.GetColValueAtRow(source, rowNum);

			string text = "";
			if (entryNumber != null && award != null)
			{
				try
				{
					// GetRank reports a retired or absent athlete by throwing, and the catches
					// below turn these into display text.
					text = award.GetRank((uint)entryNumber).ToString();
				}
				catch (RetireAthlete)
				{
					text = "ﾘﾀｲｱ";
				}
				catch (NotExistAthleteError)
				{
					text = "";
				}
			}
			base.PaintText(g, bounds, text, backBrush, foreBrush, alignToRight);
		}

		/// <summary>
		/// 編集用のテキストボックスは出さない (出すとエントリー番号が見えるため)。
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds,
			bool readOnly, string displayText, bool cellIsVisible)
		{
		}

		/// <summary>
		/// This public wrapper exposes the protected GetColumnValueAtRow to callers outside the
		/// column.
		/// </summary>
		public object GetColValueAtRow(CurrencyManager source, int rowNum)
		{
			return base.GetColumnValueAtRow(source, rowNum);
		}

		#region  プロパティ
		public Award Award
		{
			get{ return award; }
			set{ award = value; }
		}
		#endregion
	}
}
