using System;
using System.Collections;
using System.Drawing.Printing;

namespace TimeMeasurementMan.Model
{
	/// <summary>
	/// AwardLayoutSetting の概　　要:賞状の設定を管理するクラスです。
	/// AwardLayoutSetting の説　　明:
	/// 賞状の表示内容や、項目ごとの設定を管理するクラスです。賞状は         
	/// A4の用紙に印刷出力します。余白や用紙の向きを自由に変えることがで
	/// きます。また、表示すべき内容は項目別 (AwardLayoutItem) で設定しま  
	/// す。                                                                
	/// </summary>
	public class AwardLayoutSetting
	{
		private string printerName;
		private bool colorMode;
		private Duplex duplex;
		private PrinterResolutionKind printerResolutionKind;
		private int printerResolutionX;
		private int printerResolutionY;
		private string paperSource;
		private PaperSize paperSize;
		private short copies;
		private bool paperLandscape;				// true: Landscape false: Portrate
		private int marginLeft;
		private int marginRight;
		private int marginTop;
		private int marginBottom;
		private ArrayList items;

		/// <summary>
		/// AwardLayoutSetting の機　　能:コンストラクタです。
		/// AwardLayoutSetting の説　　明:
		/// このクラスのインスタンス生成時に呼び出されます。デフォルト
		/// の設定内容を用意、初期化します。
		/// </summary>
		public AwardLayoutSetting()
		{
			// The list must exist before Clear runs, because Clear empties it.
			items = new ArrayList();
			Clear();
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:初期化します。
		/// AwardLayoutSetting の説　　明:
		/// 現在の設定内容を規定値に戻します。
		/// </summary>
		public void Clear()
		{
			using(PrintDocument p = new PrintDocument())
			{
				try
				{
					// Reading the default printer name can throw SecurityException. The name then
					// falls back to "", which the PrinterName setter itself would never store.
					// Only this read is guarded; failures in the reads below propagate.
					printerName = p.PrinterSettings.PrinterName;			
				}
				catch (System.Security.SecurityException)
				{
					printerName = "";
				}
				colorMode = p.PrinterSettings.DefaultPageSettings.Color;
				duplex = p.PrinterSettings.DefaultPageSettings.PrinterSettings.Duplex;
				printerResolutionKind = p.PrinterSettings.DefaultPageSettings.PrinterResolution.Kind;
				printerResolutionX = p.PrinterSettings.DefaultPageSettings.PrinterResolution.X;
				printerResolutionY = p.PrinterSettings.DefaultPageSettings.PrinterResolution.Y;
				paperSource = p.PrinterSettings.DefaultPageSettings.PaperSource.SourceName;
				copies = p.PrinterSettings.DefaultPageSettings.PrinterSettings.Copies;
				// Paper size, orientation and margins always reset to A4 portrait with zero
				// margins, whatever the default printer reports.
				paperSize = PaperSize.A4;
				paperLandscape = false;
				marginLeft = 0;
				marginRight = 0;
				marginTop = 0;
				marginBottom = 0;
			}
			// The same list instance is emptied rather than replaced, so references obtained from
			// Items stay valid.
			items.Clear();
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:プリンタの設定情報を取得します。
		/// AwardLayoutSetting の説　　明:
		/// アプリケーションが動作しているPCにインストールされているプリンタ
		/// の情報を取得します。これによって賞状を印刷出力するプリンタの情報
		/// を入手できます。
		/// </summary>
		/// <param name="xlsReportCtrl">印刷に使用するVBReportのコンポーネント</param>
		public void SetPrinterSettings(VBReport.XlsReportCtrl.XlsReportCtrl xlsReportCtrl)
		{
			// Only printer-side values are copied; paper size, orientation, margins and items stay
			// as they are. Fields are written directly, so the checks in the PrinterName and
			// Copies setters are bypassed.
			printerName = xlsReportCtrl.Printer.Name;
			colorMode = xlsReportCtrl.Printer.ColorMode;
			duplex = xlsReportCtrl.Printer.Duplex;
			printerResolutionKind = xlsReportCtrl.Printer.PrinterResolution.Kind;
			printerResolutionX = xlsReportCtrl.Printer.PrinterResolution.X;
			printerResolutionY = xlsReportCtrl.Printer.PrinterResolution.Y;
			paperSource = xlsReportCtrl.Printer.PaperSource.SourceName;
			copies = xlsReportCtrl.Printer.Copies;
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:プリンタを設定します。
		/// AwardLayoutSetting の説　　明:
		/// 実際に賞状を印刷出力するプリンタを設定します。プリンタの設定ダイ
		/// アログは開かずに、このインスタンスに設定されているプリンタ情報を
		/// そのまま使って、プリンタの設定を行います。
		/// </summary>
		/// <param name="xlsReportCtrl">xlsReportCtrl</param>

		public void SetupPrinter(VBReport.XlsReportCtrl.XlsReportCtrl xlsReportCtrl)
		{
			xlsReportCtrl.Option.ExcelMode = false;
			// When the printer cannot be selected, color, duplex, paper source and resolution stay
			// as the control has them. Copies are still applied below.
			if(xlsReportCtrl.Option.SetPrinter(false, PrinterName))
			{
				xlsReportCtrl.Printer.ColorMode = ColorMode;
				xlsReportCtrl.Printer.Duplex = Duplex;

				// A separate PrintDocument, pointed at the stored printer, lists that printer's
				// own sources and resolutions. The control is given one of those objects, not a
				// name or numbers.
				PrintDocument p = new PrintDocument();
				p.PrinterSettings.PrinterName = printerName;
				for(int i = 0; i < p.PrinterSettings.PaperSources.Count; i++)
				{
					// The paper source is matched by name. If none matches, the control keeps its
					// current source.
					if(p.PrinterSettings.PaperSources[i].SourceName.Equals(PaperSource))
					{
						xlsReportCtrl.Printer.PaperSource = p.PrinterSettings.PaperSources[i];
						break;
					}
				}
				for(int i = 0; i < p.PrinterSettings.PrinterResolutions.Count; i++)
				{
					// A resolution matches only when kind, X and Y all agree; otherwise the
					// current one stays.
					if(p.PrinterSettings.PrinterResolutions[i].Kind == PrinterResolutionKind
						&&	p.PrinterSettings.PrinterResolutions[i].X == PrinterResolutionX
						&& p.PrinterSettings.PrinterResolutions[i].Y == PrinterResolutionY)
					{
						xlsReportCtrl.Printer.PrinterResolution = p.PrinterSettings.PrinterResolutions[i];
						break;
					}
				}
				p.Dispose();
			}
			xlsReportCtrl.Printer.Copies = Copies;

		}

		private void SetupPaperSize(VBReport.XlsReportCtrl.XlsReportCtrl xlsReportCtrl)
		{
			VBReport.XlsReportCtrl.xlOrientation o = PaperLandscape ? VBReport.XlsReportCtrl.xlOrientation.xlLandscape
				: VBReport.XlsReportCtrl.xlOrientation.xlPortrait;

			// Only B5 selects B5; every other PaperSize value prints on A4.
			PaperKind pk = (PaperSize == PaperSize.B5) ? PaperKind.B5 : PaperKind.A4;

			xlsReportCtrl.Page.Attr.Size(o, 100, pk);
			xlsReportCtrl.Page.Attr.Margin(MarginLeft, MarginRight, MarginTop, MarginBottom, 0, 0);
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:賞状を印刷出力します。
		/// AwardLayoutSetting の説　　明:
		/// プリンタに賞状を印刷します。		
		/// </summary>
		/// <param name="xlsReportCtrl">印刷に使用するVBReportのコンポーネント</param>
		/// <param name="athlete">選手情報</param>
		/// <param name="title">競技種別</param>
		/// <param name="time">タイム</param>
		/// <param name="totalRank">総合順位</param>
		/// <param name="awardResults">タイムに値する賞のリスト</param>
		/// <param name="sampleMode">印刷サンプルモードかどうか</param>
		public void Execute(VBReport.XlsReportCtrl.XlsReportCtrl xlsReportCtrl, Athlete athlete, string title, string time, AwardResult totalRank, ArrayList awardResults, bool sampleMode)
		{
			// The page must be begun before its size and margins are applied, and every drawing
			// call must come before Page.End.
			xlsReportCtrl.Page.Begin("Sheet1", "1");
			SetupPaperSize(xlsReportCtrl);
			VBReport.XlsReportCtrl.XlsCell xlsCell = xlsReportCtrl.Pos(0, 0);

			// Items are drawn in list order, all on the same canvas anchored at cell (0, 0).
			for(int i = 0; i < items.Count; i++)
			{
				AwardLayoutItem item = (AwardLayoutItem)items[i];
				// Items whose condition fails are skipped entirely, including Rectangle items.
				if(IsMatchCondition(awardResults, item))
				{
					string text;
					switch(item.PrintItemType)
					{
						case PrintItemType.Text:
							text = item.Text;
							break;
						case PrintItemType.Title:
							text = title;
							break;
						case PrintItemType.Rank:
							// With no result given, fixed placeholder text stands in for the rank
							// and the member count, so a layout can still be printed.
							text = (totalRank == null) ? "1" : totalRank.RankText;
							break;
						case PrintItemType.Time:
							text = time;
							break;
						case PrintItemType.Members:
							text = (totalRank != null) ? totalRank.TotalAthletes.ToString() : "129";
							break;
						case PrintItemType.AwardTitle1:
							text = GetAwardTitle(awardResults, 0);
							break;
						case PrintItemType.AwardTitle2:
							text = GetAwardTitle(awardResults, 1);
							break;
						case PrintItemType.AwardTitle3:
							text = GetAwardTitle(awardResults, 2);
							break;
						case PrintItemType.AwardTitle4:
							text = GetAwardTitle(awardResults, 3);
							break;
						case PrintItemType.AwardTitle5:
							text = GetAwardTitle(awardResults, 4);
							break;
						case PrintItemType.AwardRank1:
							text = GetAwardRank(awardResults, 0);
							break;
						case PrintItemType.AwardRank2:
							text = GetAwardRank(awardResults, 1);
							break;
						case PrintItemType.AwardRank3:
							text = GetAwardRank(awardResults, 2);
							break;
						case PrintItemType.AwardRank4:
							text = GetAwardRank(awardResults, 3);
							break;
						case PrintItemType.AwardRank5:
							text = GetAwardRank(awardResults, 4);
							break;
						case PrintItemType.AwardMembers1:
							text = GetAwardMembers(awardResults, 0);
							break;
						case PrintItemType.AwardMembers2:
							text = GetAwardMembers(awardResults, 1);
							break;
						case PrintItemType.AwardMembers3:
							text = GetAwardMembers(awardResults, 2);
							break;
						case PrintItemType.AwardMembers4:
							text = GetAwardMembers(awardResults, 3);
							break;
						case PrintItemType.AwardMembers5:
							text = GetAwardMembers(awardResults, 4);
							break;
						case PrintItemType.FamilyName:
							text = athlete.FamilyName;
							break;
						case PrintItemType.GivenName:
							text = athlete.GivenName;
							break;
						case PrintItemType.FullName:
							text = athlete.FullName;
							break;
						case PrintItemType.FullNameWithHonorific:
							// The honorific follows the full name after one space.
							text = athlete.FullName + " 殿";
							break;
						case PrintItemType.ReadFamilyName:
							text = athlete.ReadFamilyName;
							break;
						case PrintItemType.ReadGivenName:
							text = athlete.ReadGivenName;
							break;
						case PrintItemType.ReadFullName:
							text = athlete.ReadFamilyName + " " + athlete.ReadGivenName;
							break;
						case PrintItemType.Gender:
							text = string.Format(new PersonFormatter(), "{0}", athlete.Gender);
							break;
						case PrintItemType.BloodType:
							text = string.Format(new PersonFormatter(), "{0}", athlete.BloodType);
							break;
						case PrintItemType.Age:
							text = athlete.GetAge().ToString();
							break;
						case PrintItemType.AgeWithBracket:
							text = "(" + athlete.GetAge().ToString() + ")";
							break;
						case PrintItemType.PostalCode:
							text = athlete.Domicile.PostalCode;
							break;
						case PrintItemType.Address1:
							text = athlete.Domicile.Address1;
							break;
						case PrintItemType.Address2:
							text = athlete.Domicile.Address2;
							break;
						case PrintItemType.Phone:
							text = athlete.Phone;
							break;
						case PrintItemType.Bib:
							text = athlete.Bib.ToString();
							break;
						// Rectangle and any unlisted type get empty text; Rectangle is drawn
						// separately below.
						default:
							text = "";
							break;
					}
					// A Rectangle item ignores its text and font settings and draws a solid black
					// outline, clockwise from the top-left corner and back to it. A zero width or
					// height collapses the outline to a line or a point.
					if (item.PrintItemType == PrintItemType.Rectangle) {
						double left = item.Left;
						double top = item.Top;
						double right = item.Left + item.Width;
						double bottom = item.Top + item.Height;
						xlsCell.Canvas.MoveTo(left, top);
						xlsCell.Canvas.LineTo(right, top,
							VBReport.XlsReportCtrl.xlASLineStyle.xlASSolid, 1.0,
							System.Drawing.Color.Black, System.Drawing.Color.White);
						xlsCell.Canvas.LineTo(right, bottom,
							VBReport.XlsReportCtrl.xlASLineStyle.xlASSolid, 1.0,
							System.Drawing.Color.Black, System.Drawing.Color.White);
						xlsCell.Canvas.LineTo(left, bottom,
							VBReport.XlsReportCtrl.xlASLineStyle.xlASSolid, 1.0,
							System.Drawing.Color.Black, System.Drawing.Color.White);
						xlsCell.Canvas.LineTo(left, top,
							VBReport.XlsReportCtrl.xlASLineStyle.xlASSolid, 1.0,
							System.Drawing.Color.Black, System.Drawing.Color.White);
					}
					else if (text != null && !"".Equals(text.Trim()))
					{
						// With zero width or height the text is drawn from the top-left point
						// only, and HorzAlign, VertAlign, Orientation and Fit have no effect.
						if (item.Width <= 0 || item.Height <= 0)
						{
							xlsCell.Canvas.TextOut(item.Left, item.Top, text,
								item.FontName, item.FontPoint, item.FontStyle,
								item.UnderLine, item.Color);
						}
						else
						{
							// TextOut2 takes no position, so placement, alignment, orientation and
							// fit come from the rectangle set just before it. The rectangle is set
							// again with the same arguments afterwards, so keep both calls
							// identical when changing either one.
							xlsCell.Canvas.TextRect(item.Left, item.Top, item.Width, item.Height,
								item.HorzAlign, item.VertAlign, (int)item.Orientation, item.Fit);
							xlsCell.Canvas.TextOut2(text,
								item.FontName, item.FontPoint, item.FontStyle,
								item.UnderLine, item.Color);
							xlsCell.Canvas.TextRect(item.Left, item.Top, item.Width, item.Height,
								item.HorzAlign, item.VertAlign, (int)item.Orientation, item.Fit);
						}
					}
				}
			}

			// Sample output is drawn after all items and before Page.End, so it lands on the same
			// page.
			if(sampleMode)
			{
				Control.PrintSample.Execute(xlsReportCtrl);
			}

			xlsReportCtrl.Page.End();
		}

		private bool IsMatchCondition(ArrayList awardResults, AwardLayoutItem item)
		{
			switch(item.Condition)
			{
				case PrintItemCondition.Ever:
					return true;
				case PrintItemCondition.Award1Exists:
					return IsExistsAward(awardResults, 0);
				case PrintItemCondition.Award2Exists:
					return IsExistsAward(awardResults, 1);
				case PrintItemCondition.Award3Exists:
					return IsExistsAward(awardResults, 2);
				case PrintItemCondition.Award4Exists:
					return IsExistsAward(awardResults, 3);
				case PrintItemCondition.Award5Exists:
					return IsExistsAward(awardResults, 4);
			}
			return true;
		}

		private bool IsExistsAward(ArrayList awardResults, int index)
		{
			// A null list stands for "no results": every award slot counts as present, so all
			// conditional items print and the getters below return placeholders.
			if(awardResults == null) return true;
			// The index is zero-based, so Award1Exists checks index 0. Slot n exists only when the
			// list has at least n entries.
			return index < awardResults.Count;
		}

		private string GetAwardTitle(ArrayList awardResults, int index)
		{
			// The placeholder is numbered from 1. For example, index 2 gives "○×△賞3".
			if(awardResults == null)
				return string.Format("○×△賞{0}", index + 1);
			if(IsExistsAward(awardResults, index))
			{
				// Elements must be AwardResult; any other type makes the cast throw
				// InvalidCastException.
				AwardResult ar = (AwardResult)awardResults[index];
				return ar.Award.Title;
			}
			return "";
		}

		private string GetAwardRank(ArrayList awardResults, int index)
		{
			// The placeholder rank is index + 1. For example, index 2 gives "3".
			if(awardResults == null)
				return string.Format("{0}", index + 1);
			if(IsExistsAward(awardResults, index))
			{
				AwardResult ar = (AwardResult)awardResults[index];
				return ar.RankText;
			}
			return "";
		}

		private string GetAwardMembers(ArrayList awardResults, int index)
		{
			// Without results the member count is a placeholder of (index + 1) × 100. For example,
			// index 2 gives "300".
			if(awardResults == null)
				return string.Format("{0}", (index + 1) * 100);
			if(IsExistsAward(awardResults, index))
			{
				AwardResult ar = (AwardResult)awardResults[index];
				return ar.TotalAthletes.ToString();
			}
			return "";
		}
		/// <summary>
		/// AwardLayoutSetting の機　　能:プリンタ名を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 賞状の印刷時にどのプリンタで出力するのかを取得、または設定します。
		/// </summary>
		public string PrinterName
		{
			get{
				return printerName;
			}
			set{
				// Null or empty names are ignored, and the previous printer stays selected.
				if(!(value == null || "".Equals(value)))
				{
					printerName = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:カラーモードを取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// このプロパティを true に設定すると、カラーで賞状が印刷されます。
		/// </summary>
		public bool ColorMode
		{
			get{
				return colorMode;
			}
			set{
				colorMode = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:デュプレックス印刷のモードを取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// デュプレックス印刷では、紙の両面に同時に印刷を行います。
		/// </summary>
		public Duplex Duplex
		{
			get{
				return duplex;
			}
			set{
				duplex = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:出力解像度の設定種類を設定します。
		/// AwardLayoutSetting の説　　明:
		/// プリンタの印刷時の解像度の区分けを取得／設定します。
		/// </summary>
		public PrinterResolutionKind PrinterResolutionKind
		{
			get{
				return printerResolutionKind;
			}
			set{
				printerResolutionKind = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:出力解像度のＸ解像度を設定します。
		/// AwardLayoutSetting の説　　明:
		/// プリンタの印刷時の解像度のＸ解像度を取得、または設定します。
		/// </summary>
		public int PrinterResolutionX
		{
			get{
				return printerResolutionX;
			}
			set{
				printerResolutionX = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:出力解像度のＹ解像度を設定します。
		/// AwardLayoutSetting の説　　明:
		/// プリンタの印刷時の解像度のＹ解像度を取得、または設定します。
		/// </summary>
		public int PrinterResolutionY
		{
			get{
				return printerResolutionY;
			}
			set{
				printerResolutionY = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:給紙トレイを取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// プリンタの給紙トレイを取得、または設定します。
		/// </summary>
		public string PaperSource
		{
			get{
				return paperSource;
			}
			set{
				paperSource = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:用紙サイズを取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 賞状を印刷する用紙のサイズを取得、または設定します。
		/// </summary>
		public PaperSize PaperSize
		{
			get{
				return paperSize;
			}
			set{
				paperSize = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:印刷出力部数を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 賞状の印刷出力部数を取得、または設定します。
		/// </summary>
		public short Copies
		{
			get{
				return copies;
			}
			set{
				// Zero or negative copy counts are ignored.
				if(value > 0)
				{
					copies = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:印刷時の用紙のランドスケープ(横置き)設定を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 賞状を印刷する用紙をランドスケープ(横置き)にする場合はtrueを、それ以外(縦置き)にする
		/// 場合はfalseを設定します。
		/// </summary>
		public bool PaperLandscape
		{
			get{
				return paperLandscape;
			}
			set{
				paperLandscape = value;
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:左余白を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 印刷時の左余白を取得、または設定します。
		/// </summary>
		public int MarginLeft
		{
			get{
				return marginLeft;
			}
			set{
				// Negative margins are ignored; the same rule holds for all four margins.
				if(value >= 0)
				{
					marginLeft = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:右余白を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 印刷時の右余白を取得、または設定します。
		/// </summary>
		public int MarginRight
		{
			get{
				return marginRight;
			}
			set{
				if(value >= 0)
				{
					marginRight = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:上余白を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 印刷時の上余白を取得、または設定します。
		/// </summary>
		public int MarginTop
		{
			get{
				return marginTop;
			}
			set{
				if(value >= 0)
				{
					marginTop = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:下余白を取得／設定します。
		/// AwardLayoutSetting の説　　明:
		/// 印刷時の下余白を取得、または設定します。
		/// </summary>
		public int MarginBottom
		{
			get{
				return marginBottom;
			}
			set{
				if(value >= 0)
				{
					marginBottom = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutSetting の機　　能:賞状に出力する項目の一覧を取得します。
		/// AwardLayoutSetting の説　　明:
		/// 賞状に出力する内容が、配列形式で入ったコレクションを取得出来ます。
		/// </summary>
		public ArrayList Items
		{
			// This returns the live list, so callers add and remove items directly. Every element
			// must be an AwardLayoutItem, since Execute casts each one.
			get{
				return items;
			}
		}
	}

	/// <summary>
	/// AwardLayoutItem の概　　要:賞状の印刷内容を管理するクラスです。
	/// AwardLayoutItem の説　　明:
	/// 賞状の印刷内容が１項目ずつ、このクラスで管理されています。
	/// 出力するテキスト、座標、大きさ、表示条件などが管理されています。
	/// </summary>
	public class AwardLayoutItem : ICloneable
	{
		private PrintItemType printItemType;
		private string text;
		private double left;
		private double top;
		private double width;
		private double height;
		private VBReport.XlsReportCtrl.xlPosHorz horzAlign;
		private VBReport.XlsReportCtrl.xlPosVert vertAlign;
		private VBReport.XlsReportCtrl.xlPosTurn orientation;
		private bool fit;
		private string fontName;
		private double fontPoint;
		private VBReport.XlsReportCtrl.xlFontStyle fontStyle;
		private VBReport.XlsReportCtrl.xlFontULine underLine;
		private System.Drawing.Color color;
		private PrintItemCondition condition;

		/// <summary>
		/// AwardLayoutItem の機　　能:コンストラクタです。
		/// AwardLayoutItem の説　　明:
		/// このクラスのインスタンス生成時に呼び出されます。デフォルト
		/// の項目内容を用意、初期化します。
		/// </summary>
		public AwardLayoutItem()
		{
			printItemType = PrintItemType.Text;
			text = "";
			left = 0;
			top = 0;
			width = 0;
			height = 0;
			horzAlign = VBReport.XlsReportCtrl.xlPosHorz.xlPosHorzCenter;
			vertAlign = VBReport.XlsReportCtrl.xlPosVert.xlPosVertCenter;
			orientation = VBReport.XlsReportCtrl.xlPosTurn.xlPosOff;
			fit = false;
			// This is the same default font as the FontName setter's fallback; keep the two in
			// step.
			fontName = "ＭＳ Ｐ明朝";
			fontPoint = 20;
			fontStyle = VBReport.XlsReportCtrl.xlFontStyle.xlFontStyleRegular;
			underLine = VBReport.XlsReportCtrl.xlFontULine.xlULineNone;
			color = System.Drawing.Color.Black;
			condition = PrintItemCondition.Ever;
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:項目名を取得します。
		/// AwardLayoutItem の説　　明:
		/// 選択可能な項目の一覧を表示する場合に使用される項目名です。
		/// </summary>
		public override string ToString() 
		{
			// This is the display name for selection lists. A Text item appends its text in
			// parentheses, for example "(Congratulations)".
			string result =  string.Format(new PrintItemTypeFormatter(),
				"{0}", printItemType);
			if(printItemType == PrintItemType.Text)
			{
				result += "(" + Text + ")";
			}
			return result;
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:クローンを作成します。
		/// AwardLayoutItem の説　　明:
		/// このインスタンスと同じ値を持つ、新しいAwardLayoutItemのインスタンス
		/// を作成します。
		/// </summary>
		public object Clone()
		{
			// Every field is copied by hand. A new field must be added here too, or clones get the
			// constructor default.
			AwardLayoutItem newItem = new AwardLayoutItem();
			newItem.printItemType = printItemType;
			newItem.text = text;
			newItem.left = left;
			newItem.top = top;
			newItem.width = width;
			newItem.height = height;
			newItem.horzAlign = horzAlign;
			newItem.vertAlign = vertAlign;
			newItem.orientation = orientation;
			newItem.fit = fit;
			newItem.fontName= fontName;
			newItem.fontPoint = fontPoint;
			newItem.fontStyle = fontStyle;
			newItem.underLine = underLine;
			newItem.color = color;
			newItem.condition = condition;

			return newItem;
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:印刷項目を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 印刷する項目を、選手情報から選んで取得、または設定します。
		/// 選択可能な一覧は PrintItemType 列挙に設定されています。
		/// </summary>
		public PrintItemType PrintItemType
		{
			get{
				return printItemType;
			}
			set{
				printItemType = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:テキストを取得／設定します。
		/// AwardLayoutItem の説　　明:
		///  印刷項目に任意のテキストを設定したいときに、取得、または設定
		///  します。
		/// </summary>
		public string Text
		{
			get{
				return text;
			}
			set{
				// Null becomes "", so Text is never null.
				text = (value == null) ? "" : value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:項目の左位置を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 賞状にテキストを印刷する際の、左位置を取得、または設定します。
		/// </summary>
		public double Left
		{
			get{
				return left;
			}
			set{
				// Negative values are ignored; the same holds for Top, Width and Height. A width
				// or height of 0 makes Execute draw the text at a point instead of in a box.
				if(value >= 0)
				{
					left = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:項目の上位置を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 賞状にテキストを印刷する際の、上位置を取得、または設定します。
		/// </summary>
		public double Top
		{
			get{
				return top;
			}
			set{
				if(value >= 0)
				{
					top = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:項目の幅を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 賞状にテキストを印刷する際の、テキスト幅を取得、または設定します。
		/// </summary>
		public double Width
		{
			get{
				return width;
			}
			set{
				if(value >= 0)
				{
					width = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:項目の高さを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 賞状にテキストを印刷する際の、テキストの高さを取得、または設定します。
		/// </summary>
		public double Height
		{
			get{
				return height;
			}
			set{
				if(value >= 0)
				{
					height = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:テキストの横寄せを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 印刷する項目の横寄せを、取得、または設定します。
		/// 左、中央、右 の３パターンの内のどれかを選択します。
		/// </summary>
		public VBReport.XlsReportCtrl.xlPosHorz HorzAlign
		{
			get{
				return horzAlign;
			}
			set{
				horzAlign = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:テキストの縦寄せを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 印刷する項目の縦寄せを、取得、または設定します。
		/// 下、中央、上 の３パターンの内のどれかを選択します。
		/// </summary>
		public VBReport.XlsReportCtrl.xlPosVert VertAlign
		{
			get{
				return vertAlign;
			}
			set{
				vertAlign = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:項目の印字方向を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 印刷する項目の印字方向を、取得、または設定します。
		///
		/// デフォルトのままでは、横方向に印字されるが、角度を指定すると、角度の方向
		/// に印字するようになる。
		/// 
		/// 角度:
		/// 右回りで指定します。
		/// 右に９０度を指定した場合には、上から下に印字する。
		/// 右に１８０度指定した場合には、右から左のテキストとなる。
		/// </summary>
		public VBReport.XlsReportCtrl.xlPosTurn Orientation
		{
			get{
				return orientation;
			}
			set{
				orientation = value;
			}
		}


		/// <summary>
		/// AwardLayoutItem の機　　能:範囲に合わせて印字するかどうかを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 本クラスのプロパティ Width Height で示される範囲に文字列を合わせて
		/// 印字するかどうかを取得、または設定します。
		/// </summary>
		public bool Fit
		{
			get{
				return fit;
			}
			set{
				fit = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:フォント名を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 賞状に表示する際のフォントを取得、または設定します。
		/// </summary>
		public string FontName
		{
			get{
				return fontName;
			}
			set{
				fontName = (value == null || "".Equals(value)) ? "ＭＳ Ｐ明朝" : value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:フォントのサイズを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 賞状に表示する際の文字のサイズを取得、または設定します。
		/// </summary>
		public double FontPoint
		{
			get{
				return fontPoint;
			}
			set{
				// Zero or negative sizes are ignored.
				if(value > 0)
				{
					fontPoint = value;
				}
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:フォントスタイルを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 項目ごとにフォントのスタイルを取得、または設定します。
		/// 通常、太字、斜字 の３パターンの内のどれかを選択します。
		/// </summary>
		public VBReport.XlsReportCtrl.xlFontStyle FontStyle
		{
			get{
				return fontStyle;
			}
			set{
				fontStyle = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:下線レイアウトを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 項目に下線を設定するかどうかを取得、または設定します。
		/// </summary>
		public VBReport.XlsReportCtrl.xlFontULine UnderLine
		{
			get{
				return underLine;
			}
			set{
				underLine = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:カラーを取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 項目の色を取得、または設定します。
		/// </summary>
		public System.Drawing.Color Color
		{
			get{
				return color;
			}
			set{
				color = value;
			}
		}

		/// <summary>
		/// AwardLayoutItem の機　　能:印刷条件を取得／設定します。
		/// AwardLayoutItem の説　　明:
		/// 項目を出力する条件を取得、または設定します。
		/// 第１位には、第１位が見つかった場合の賞状をデザインします。
		/// 第２位には、第２位が見つかった場合の賞状をデザインします。
		/// 以下同様に第３位、第４位、第５位が指定できます。
		/// </summary>
		public PrintItemCondition Condition 
		{
			get{
				return condition;
			}
			set{
				condition = value;
			}
		}
	}

	/// <summary>
	/// AwardResult の概　　要:賞情報に選手の総合成績を当てはめたクラスです。
	/// AwardResult の説　　明:
	/// 賞と順位を合わせ、用意している賞のどれに選手の成績が当てはまるか、
	/// および賞ごとの順位、賞に該当する選手の数を取得できます。
	/// </summary>
	public class AwardResult
	{
		private Award award;
		private uint rank;
		private string rankText;
		private int totalAthletes;

		/// <summary>
		/// AwardResult の機　　能:コンストラクタです。
		/// AwardResult の説　　明:
		/// このクラスのインスタンス生成時に呼び出されます。賞と選手から、
		/// 賞対象の順位を探します。
		/// </summary>
		/// <param name="award">入賞情報</param>
		/// <param name="athlete">選手情報</param>
		public AwardResult(Award award, Athlete athlete)
		{
			this.award = award;
			try
			{
				rank = award.GetRank(athlete);
				rankText = rank.ToString();
			}
			catch(Exceptions.RetireAthlete)
			{
				// A retired athlete gets rank uint.MaxValue, so AwardResultComparer sorts it last,
				// and gets the fixed retire text instead of a number. Other exceptions from
				// GetRank propagate.
				rank = uint.MaxValue;
				rankText = "ﾘﾀｲｱ";
			}
			// The member count is taken even for a retired athlete.
			totalAthletes = award.CountMatchAthletes();
		}

		/// <summary>
		/// AwardResult の機　　能:入賞対象情報を取得します。
		/// AwardResult の説　　明:
		/// 順位の計算に利用された、賞の情報を取得します。
		/// </summary>
		public Award Award
		{
			get{
				return award;
			}
		}

		/// <summary>
		/// AwardResult の機　　能:賞ごとの順位を取得します。
		/// AwardResult の説　　明:
		/// 「賞・一般の部」なら一般の総合順別、「賞・女の部の部」なら
		/// 女部の順位別、「賞・青年の部」なら青年の部だけの総合順位が取得
		/// できます。
		/// </summary>
		public uint Rank
		{
			get
			{
				return rank;
			}
		}

		/// <summary>
		/// AwardResult の機　　能:順位のテキストを取得します。
		/// AwardResult の説　　明:
		/// 賞ごとの順位のテキスト表現を取得します。ほとんどは順位の数値と
		/// なりますが、リタイア選手のみ順位が「ﾘﾀｲｱ」の文字列となります。
		/// </summary>
		public string RankText
		{
			get{
				return rankText;
			}
		}

		/// <summary>
		/// AwardResult の機　　能:該当選手数を取得します。
		/// AwardResult の説　　明:
		/// 「賞・一般の部」なら一般の該当選手数、「賞・青年の部」なら青年の
		/// 該当選手数のみが取得できます。
		/// </summary>
		public int TotalAthletes
		{
			get{
				return totalAthletes;
			}
		}
	}

	/// <summary>
	/// AwardResultComparer の概　　要:AwardResultの比較クラスです。
	/// AwardResultComparer の説　　明:
	/// 成績の順位が高い順にソートするために使用します。
	/// </summary>
	public class AwardResultComparer : IComparer
	{
		/// <summary>
		/// AwardResultComparer の機　　能:AwardResultの比較を行います。
		/// AwardResultComparer の説　　明:
		/// 成績の順位により、成績の並べ変えを行います。
		/// 順位の高い順にソートされます。
		/// リタイアの順位MaxValueは最後尾に送られます。
		/// </summary>
		/// <param name="x">比較するAwardResult</param>
		/// <param name="y">比較するAwardResult</param>
		public int Compare(object x, object y)
		{
			AwardResult a1 = (AwardResult)x, a2 = (AwardResult)y;
			// Ranks are compared with < and > rather than by subtraction, since a uint difference
			// involving MaxValue would not fit in an int. Ascending order puts rank 1 first.
			// ArrayList.Sort is not stable, so equal ranks may change order.
			if(a1.Rank > a2.Rank) return 1;
			if(a1.Rank < a2.Rank)return -1;
			return 0;
		}
	}

	
	/// <summary>
	/// PersonFormatter の概　　要:性別・血液型のフォーマッタです。
	/// PersonFormatter の説　　明:
	/// 性別・血液型 選択肢の要素を、文字表示するためのクラスです。
	/// </summary>
	public class PersonFormatter:IFormatProvider, ICustomFormatter
	{
		/// <summary>
		/// PersonFormatter の機　　能:IFormatProviderの実装です。
		/// PersonFormatter の説　　明:
		/// 実装するメソッドは、ICustomFormatterです。
		/// </summary>
		/// <param name="formatType">実装するIFormatProviderを渡して下さい。</param>
		public object GetFormat(Type formatType)
		{
			// string.Format asks for ICustomFormatter and calls Format only when a formatter is
			// returned here.
			if (formatType == typeof(ICustomFormatter))
				return this;
			else
				return null;
		}

		/// <summary>
		/// PersonFormatter の機　　能:別の値による文字列になって返します。
		/// PersonFormatter の説　　明:
		/// 男性、女性、不明となります。
		/// 血液型名(A型、O型等)となります。
		/// </summary>
		/// <param name="format">返したい値のタイプ</param>
		/// <param name="arg">返したい対象の値</param>
		/// <param name="formatProvider">IFormatProvider</param>
		public string Format(string format, Object arg, IFormatProvider formatProvider)
		{
			// arg must not be null. Types are matched exactly, so only Gender and BloodType are
			// mapped. Unlisted values of either give "-", and any other type falls back to
			// ToString, ignoring the format string.
			if (arg.GetType() == typeof(Gender))
			{
				switch ((Gender)arg)
				{
					case Gender.Male:
						return "男性";
					case Gender.Female:
						return "女性";
					default:
						return "-";
				}
			}
			else if (arg.GetType() == typeof(BloodType))
			{
				switch ((BloodType)arg)
				{
					case BloodType.A:
						return "A";
					case BloodType.A_Positive:
						return "RH+ A";
					case BloodType.A_Negative:
						return "RH- A";
					case BloodType.B:
						return "B";
					case BloodType.B_Positive:
						return "RH+ B";
					case BloodType.B_Negative:
						return "RH- B";
					case BloodType.O:
						return "O";
					case BloodType.O_Positive:
						return "RH+ O";
					case BloodType.O_Negative:
						return "RH- O";
					case BloodType.AB:
						return "AB";
					case BloodType.AB_Positive:
						return "RH+ AB";
					case BloodType.AB_Negative:
						return "RH- AB";
					default:
						return "-";
				}
			}
			return arg.ToString();
		}
	}
}
