/*
 * A DataGrid column style that ignores its own bound value and, for each row, reads the entry
 * number from the "EntryNumber" column of the grid's first table style, looks up that athlete in
 * the tournament and paints their time. Both Tournament and DisplaySetting must be set before the
 * grid paints.
 */
using System.Windows.Forms;
using System.Drawing;
using TimeMeasurementMan.Model;

namespace TimeMeasurementMan.View
{
	/*---------   DataGridTimeBoxColumn class   ---------*/
	public class DataGridTimeBoxColumn : DataGridTextBoxColumn
	{
		private DisplaySetting displaySetting;
		private Tournament tournament;

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, 
			int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// The cast throws InvalidCastException if the "EntryNumber" style is not a
			// DataGridRankBoxColumn.
			DataGridRankBoxColumn rankBoxCol = 
				(DataGridRankBoxColumn)this.DataGridTableStyle.DataGrid.TableStyles[0].GridColumnStyles["EntryNumber"];
			object entryNumber = rankBoxCol.GetColValueAtRow(source, rowNum);

			// A row with no entry number is left unpainted.
			if (entryNumber != null)
			{
				// Unboxing to uint throws unless the cell holds a boxed uint.
				Athlete athlete = tournament.FindAthleteByEntryNumber((uint)entryNumber);
				string text = "";
				// An unknown entry number paints empty text, an unfinished athlete "-", and a
				// finished athlete's zero time also comes out blank.
				if (athlete != null)
				{
					if (athlete.Status == AthleteStatus.Finish)
					{
						text = displaySetting.TimeText(athlete.Time, false);
					}
					else
					{
						text = "-";
					}
				}
				base.PaintText(g, bounds, text, backBrush, foreBrush, false);
			}
		}

		#region  プロパティ
		public DisplaySetting DisplaySetting
		{
			get{ return displaySetting; }
			set{ displaySetting = value; }
		}

		public Tournament Tournament
		{
			get{ return tournament; }
			set{ tournament = value; }
		}
		#endregion
	}
}
