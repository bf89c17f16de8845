/*
 * Reads and writes a tournament, its display settings and its award print layout as one XML
 * document rooted at TimeMeasurementMan. LoadFromFile clears the three targets, then walks the
 * file node by node. It tracks a slash-joined element path and assigns each known leaf's text to
 * the athlete, award or layout item being built, and adds each finished record when its end tag is
 * seen. Values that fail to parse fall back to fixed defaults instead of stopping the load.
 * SaveToFile writes the same element names in the same nesting, converting each value with
 * ToString, so its output is what LoadFromFile reads back; after a load, a tournament with any
 * positive time is re-ranked and its time comparison level follows the display format.
 */
using System;
using System.Xml;
using System.Text;
using System.Drawing.Printing;

using VBReport.XlsReportCtrl;

using TimeMeasurementMan.Model;
using TimeMeasurementMan.Model.Exceptions;
using TimeMeasurementMan.View;

namespace TimeMeasurementMan.Control
{
	/// <summary>
	/// Holds only static methods and keeps no state between calls, so each load or save works
	/// solely through its arguments.
	/// </summary>
	public class TournamentFileIO
	{
		/// <summary>
		/// Fills the given objects from the XML file. Any of the three targets may be null; its
		/// elements are then read but ignored. Each target that is present is cleared first, so the
		/// result holds only what the file contains. Elements whose path is not listed below, such
		/// as the version element written by SaveToFile, match nothing and are skipped. A
		/// SampleModeException from adding an athlete does not stop the load; it is rethrown only
		/// after everything else is done.
		/// </summary>
		public static void LoadFromFile(string fileName, Tournament tournament, DisplaySetting displaySetting, AwardLayoutSetting awardLayoutSetting)
		{
			// Set once any athlete has a time above zero; after reading, it decides whether
			// finishes and awards are rebuilt.
			bool racing=false;
			// Holds the SampleModeException from AddAthlete so the rest of the file can still be
			// loaded; a later one overwrites an earlier one.
			SampleModeException sampleModeException=null;
			XmlTextReader xmlReader=null;
			try{
				if(tournament!=null){
					// Both the tournament and its award list are emptied, so awards from the file
					// are not added after old ones.
					tournament.Clear();
					tournament.Awards.Clear();
				}
				if(displaySetting!=null)
					displaySetting.Clear();
				if(awardLayoutSetting!=null)
					awardLayoutSetting.Clear();
				// Records under construction for each repeating element: a new object is made at
				// its start tag, filled by its child elements and handed to its owner at its end
				// tag.
				Athlete athlete=null;
				Award award=null;
				AwardLayoutItem item=null;
				// Slash-joined names of the open elements, e.g.
				// TimeMeasurementMan/tournament/athlete while inside an athlete.
				string path="";
				xmlReader=new XmlTextReader(fileName);
				// With no resolver, external references such as a DTD are not fetched while
				// reading.
				xmlReader.XmlResolver=null;
				// Each pass handles one node. The path is first cut back to as many segments as
				// the node's Depth, so it names only the node's ancestors. For example, path
				// TimeMeasurementMan/tournament/athlete/familyName and a node at Depth 3 leave
				// TimeMeasurementMan/tournament/athlete. Because the path is rebuilt from Depth
				// every time, it stays right even after ReadString has consumed a leaf's text.
				while(xmlReader.Read()){
					string[] paths=path.Split('/');
					path="";
					for(int i=0;i<xmlReader.Depth;i++){
						if(path.Length>0)
							path+="/";
						path+=paths[i];
					}
					// For a start tag the element's own name is appended, giving its full path,
					// which is then matched against the fixed paths below.
					if(xmlReader.NodeType==XmlNodeType.Element){
						if(path.Length>0)
							path+="/";
						path+=xmlReader.LocalName;
						// The title is set only when a tournament was passed. Athlete and award
						// fields are filled whether or not the tournament is null; those records
						// are just never added.
						if("TimeMeasurementMan/tournament/title".Equals(path)){
							if(tournament!=null)
								tournament.Title=xmlReader.ReadString();
						}
						else if("TimeMeasurementMan/tournament/athlete".Equals(path))
							athlete=new Athlete();
						else if("TimeMeasurementMan/tournament/athlete/familyName".Equals(path))
							athlete.FamilyName=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/givenName".Equals(path))
							athlete.GivenName=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/readFamilyName".Equals(path))
							athlete.ReadFamilyName=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/readGivenName".Equals(path))
							athlete.ReadGivenName=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/postalCode".Equals(path))
							athlete.Domicile.PostalCode=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/address1".Equals(path))
							athlete.Domicile.Address1=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/address2".Equals(path))
							athlete.Domicile.Address2=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/phone".Equals(path))
							athlete.Phone=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/birthDate".Equals(path)){
							// An empty element leaves the birth date as the new Athlete already
							// holds it, and text that is not a date becomes the current date and
							// time. DateTime.Parse uses the current culture, as does the ToString
							// in SaveToFile, so the value reads back when both run under the same
							// culture settings.
							string birthDateString=xmlReader.ReadString();
							if(birthDateString!=null && birthDateString.Length>0){
								try{
									athlete.BirthDate=DateTime.Parse(birthDateString);
								}
								catch(FormatException){
									athlete.BirthDate=DateTime.Now;
								}
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/gender".Equals(path)){
							try{
								// Enum names are matched ignoring case; an unknown or empty name
								// raises ArgumentException and falls back to unknown.
								athlete.Gender=(Gender)Enum.Parse(typeof(Gender),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								athlete.Gender=Gender.unknown;
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/bloodType".Equals(path)){
							try{
								athlete.BloodType=(BloodType)Enum.Parse(typeof(BloodType),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								athlete.BloodType=BloodType.unknown;
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/note".Equals(path))
							athlete.Note=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/athlete/entryNumber".Equals(path)){
							try{
								// uint.Parse raises FormatException for text that is not a number
								// and OverflowException for a negative or too-large one, e.g. -1;
								// either way the entry number becomes 0.
								athlete.EntryNumber=uint.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								athlete.EntryNumber=0;
							}
							catch(ArgumentException){
								athlete.EntryNumber=0;
							}
							catch(OverflowException){
								athlete.EntryNumber=0;
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/time".Equals(path)){
							try{
								// Reads the TimeSpan.ToString form written by SaveToFile, e.g.
								// 01:02:03.4500000; anything unreadable counts as no time.
								athlete.Time=TimeSpan.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								athlete.Time=TimeSpan.Zero;
							}
							catch(ArgumentException){
								athlete.Time=TimeSpan.Zero;
							}
							catch(OverflowException){
								athlete.Time=TimeSpan.Zero;
							}
							// A positive time means the race has results; zero, including the
							// parse fallback, leaves the flag as it was.
							if(athlete.Time>TimeSpan.Zero)
								racing=true;
						}
						else if("TimeMeasurementMan/tournament/athlete/status".Equals(path)){
							try{
								// An unknown status name falls back to Entry.
								athlete.Status=(AthleteStatus)Enum.Parse(typeof(AthleteStatus),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								athlete.Status=AthleteStatus.Entry;
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/bib".Equals(path)){
							try{
								athlete.Bib=uint.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								athlete.Bib=0;
							}
							catch(ArgumentException){
								athlete.Bib=0;
							}
							catch(OverflowException){
								athlete.Bib=0;
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/entryCount".Equals(path)){
							try{
								athlete.EntryCount=uint.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								athlete.EntryCount=0;
							}
							catch(ArgumentException){
								athlete.EntryCount=0;
							}
							catch(OverflowException){
								athlete.EntryCount=0;
							}
						}
						else if("TimeMeasurementMan/tournament/athlete/printed".Equals(path)){
							try{
								// Boolean.Parse accepts True or False in any case, which is what
								// bool.ToString writes; other text leaves the athlete unprinted.
								athlete.Printed=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								athlete.Printed=false;
							}
							catch(FormatException){
								athlete.Printed=false;
							}
						}
						else if("TimeMeasurementMan/tournament/award".Equals(path))
							award=new Award(tournament);
						else if("TimeMeasurementMan/tournament/award/title".Equals(path))
							award.Title=xmlReader.ReadString();
						else if("TimeMeasurementMan/tournament/award/useAge".Equals(path)){
							try{
								award.UseAge=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								award.UseAge=false;
							}
							catch(FormatException){
								award.UseAge=false;
							}
						}
						else if("TimeMeasurementMan/tournament/award/ageFrom".Equals(path)){
							try{
								// ushort.Parse takes 0 to 65535; an age outside that, e.g. 70000,
								// overflows and becomes 0, as does a negative one.
								award.AgeFrom=ushort.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								award.AgeFrom=0;
							}
							catch(ArgumentException){
								award.AgeFrom=0;
							}
							catch(OverflowException){
								award.AgeFrom=0;
							}
						}
						else if("TimeMeasurementMan/tournament/award/ageTo".Equals(path)){
							try{
								award.AgeTo=ushort.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								award.AgeTo=0;
							}
							catch(ArgumentException){
								award.AgeTo=0;
							}
							catch(OverflowException){
								award.AgeTo=0;
							}
						}
						else if("TimeMeasurementMan/tournament/award/useGender".Equals(path)){
							try{
								award.UseGender=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								award.UseGender=false;
							}
							catch(FormatException){
								award.UseGender=false;
							}
						}
						else if("TimeMeasurementMan/tournament/award/gender".Equals(path)){
							try{
								award.Gender=(Gender)Enum.Parse(typeof(Gender),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								award.Gender=Gender.unknown;
							}
						}
						else if("TimeMeasurementMan/tournament/award/rankNegative".Equals(path)){
							try{
								award.RankNegative=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								award.RankNegative=false;
							}
							catch(FormatException){
								award.RankNegative=false;
							}
						}
						else if("TimeMeasurementMan/tournament/award/rankFrom".Equals(path)){
							try{
								// A rank bound that cannot be read falls back to 1 here and to 6
								// for rankTo, so unreadable bounds give the range 1 to 6.
								award.RankFrom=uint.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								award.RankFrom=1;
							}
							catch(ArgumentException){
								award.RankFrom=1;
							}
							catch(OverflowException){
								award.RankFrom=1;
							}
						}
						else if("TimeMeasurementMan/tournament/award/rankTo".Equals(path)){
							try{
								award.RankTo=uint.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								award.RankTo=6;
							}
							catch(ArgumentException){
								award.RankTo=6;
							}
							catch(OverflowException){
								award.RankTo=6;
							}
						}
						else if("TimeMeasurementMan/tournament/award/templateFileName".Equals(path))
							award.TemplateFileName=xmlReader.ReadString();
						else if("TimeMeasurementMan/displaySetting/formatType".Equals(path) && displaySetting!=null){
							// Display and layout settings are read only when their target was
							// passed; otherwise no path matches and the element is skipped.
							try{
								displaySetting.FormatType=(DisplayFormatType)Enum.Parse(typeof(DisplayFormatType),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								// An unreadable format falls back to HourMinuteSecondCentisecond1,
								// which later maps to centisecond comparison.
								displaySetting.FormatType=DisplayFormatType.HourMinuteSecondCentisecond1;
							}
						}
						else if("TimeMeasurementMan/displaySetting/autoPrint".Equals(path) && displaySetting!=null){
							try{
								displaySetting.AutoPrint=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								displaySetting.AutoPrint=false;
							}
							catch(FormatException){
								displaySetting.AutoPrint=false;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/printerName".Equals(path) && awardLayoutSetting!=null)
							awardLayoutSetting.PrinterName=xmlReader.ReadString();
						else if("TimeMeasurementMan/awardLayoutSetting/colorMode".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.ColorMode=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								// Colour printing defaults to on when the value cannot be read,
								// unlike most flags here, which default to false.
								awardLayoutSetting.ColorMode=true;
							}
							catch(FormatException){
								awardLayoutSetting.ColorMode=true;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/duplex".Equals(path) && awardLayoutSetting!=null){
							try{
								// Duplex is the System.Drawing.Printing enumeration, so the member
								// names its ToString wrote are what is parsed back.
								awardLayoutSetting.Duplex=(Duplex)Enum.Parse(typeof(Duplex),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								awardLayoutSetting.Duplex=Duplex.Default;
							}
							catch(FormatException){
								awardLayoutSetting.Duplex=Duplex.Default;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/printerResolutionKind".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.PrinterResolutionKind=(PrinterResolutionKind)Enum.Parse(typeof(PrinterResolutionKind),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								awardLayoutSetting.PrinterResolutionKind=PrinterResolutionKind.High;
							}
							catch(FormatException){
								awardLayoutSetting.PrinterResolutionKind=PrinterResolutionKind.High;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/printerResolutionX".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.PrinterResolutionX=int.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								// An unreadable resolution is stored as -1, for both X and Y.
								awardLayoutSetting.PrinterResolutionX=-1;
							}
							catch(ArgumentException){
								awardLayoutSetting.PrinterResolutionX=-1;
							}
							catch(OverflowException){
								awardLayoutSetting.PrinterResolutionX=-1;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/printerResolutionY".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.PrinterResolutionY=int.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								awardLayoutSetting.PrinterResolutionY=-1;
							}
							catch(ArgumentException){
								awardLayoutSetting.PrinterResolutionY=-1;
							}
							catch(OverflowException){
								awardLayoutSetting.PrinterResolutionY=-1;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/paperSource".Equals(path) && awardLayoutSetting!=null)
							awardLayoutSetting.PaperSource=xmlReader.ReadString();
						else if("TimeMeasurementMan/awardLayoutSetting/paperSize".Equals(path) && awardLayoutSetting!=null){
							try{
								// Model.PaperSize is qualified because System.Drawing.Printing,
								// imported above, also has a PaperSize type.
								awardLayoutSetting.PaperSize=(Model.PaperSize)Enum.Parse(typeof(Model.PaperSize),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								awardLayoutSetting.PaperSize=Model.PaperSize.B5;
							}
							catch(FormatException){
								awardLayoutSetting.PaperSize=Model.PaperSize.B5;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/copies".Equals(path) && awardLayoutSetting!=null){
							try{
								// short.Parse rejects values above 32767, e.g. 40000, with
								// OverflowException, which falls back to one copy.
								awardLayoutSetting.Copies=short.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								awardLayoutSetting.Copies=1;
							}
							catch(ArgumentException){
								awardLayoutSetting.Copies=1;
							}
							catch(OverflowException){
								awardLayoutSetting.Copies=1;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/paperLandscape".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.PaperLandscape=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								awardLayoutSetting.PaperLandscape=false;
							}
							catch(FormatException){
								awardLayoutSetting.PaperLandscape=false;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/marginLeft".Equals(path) && awardLayoutSetting!=null){
							try{
								// Each margin falls back to 0 when it cannot be read.
								awardLayoutSetting.MarginLeft=int.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								awardLayoutSetting.MarginLeft=0;
							}
							catch(ArgumentException){
								awardLayoutSetting.MarginLeft=0;
							}
							catch(OverflowException){
								awardLayoutSetting.MarginLeft=0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/marginRight".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.MarginRight=int.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								awardLayoutSetting.MarginRight=0;
							}
							catch(ArgumentException){
								awardLayoutSetting.MarginRight=0;
							}
							catch(OverflowException){
								awardLayoutSetting.MarginRight=0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/marginTop".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.MarginTop=int.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								awardLayoutSetting.MarginTop=0;
							}
							catch(ArgumentException){
								awardLayoutSetting.MarginTop=0;
							}
							catch(OverflowException){
								awardLayoutSetting.MarginTop=0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/marginBottom".Equals(path) && awardLayoutSetting!=null){
							try{
								awardLayoutSetting.MarginBottom=int.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								awardLayoutSetting.MarginBottom=0;
							}
							catch(ArgumentException){
								awardLayoutSetting.MarginBottom=0;
							}
							catch(OverflowException){
								awardLayoutSetting.MarginBottom=0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item".Equals(path) && awardLayoutSetting!=null)
							item=new AwardLayoutItem();
						else if("TimeMeasurementMan/awardLayoutSetting/item/printItemType".Equals(path) && awardLayoutSetting!=null){
							// Item children are also guarded by the layout check, so item is only
							// used when the start tag above created it.
							try{
								item.PrintItemType=(PrintItemType)Enum.Parse(typeof(PrintItemType),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.PrintItemType=PrintItemType.Text;
							}
							catch(FormatException){
								item.PrintItemType=PrintItemType.Text;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/text".Equals(path) && awardLayoutSetting!=null)
							item.Text=xmlReader.ReadString();
						else if("TimeMeasurementMan/awardLayoutSetting/item/left".Equals(path) && awardLayoutSetting!=null){
							try{
								// double.Parse follows the current culture's decimal separator, as
								// does the ToString in SaveToFile that wrote the value.
								item.Left=double.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								item.Left=0.0;
							}
							catch(ArgumentException){
								item.Left=0.0;
							}
							catch(OverflowException){
								item.Left=0.0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/top".Equals(path) && awardLayoutSetting!=null){
							try{
								item.Top=double.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								item.Top=0.0;
							}
							catch(ArgumentException){
								item.Top=0.0;
							}
							catch(OverflowException){
								item.Top=0.0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/width".Equals(path) && awardLayoutSetting!=null){
							try{
								item.Width=double.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								item.Width=0.0;
							}
							catch(ArgumentException){
								item.Width=0.0;
							}
							catch(OverflowException){
								item.Width=0.0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/height".Equals(path) && awardLayoutSetting!=null){
							try{
								item.Height=double.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								item.Height=0.0;
							}
							catch(ArgumentException){
								item.Height=0.0;
							}
							catch(OverflowException){
								item.Height=0.0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/horzAlign".Equals(path) && awardLayoutSetting!=null){
							try{
								// xlPosHorz and the other xl enumerations come from the VBReport
								// library; the member names their ToString wrote are parsed back
								// here.
								item.HorzAlign=(xlPosHorz)Enum.Parse(typeof(xlPosHorz),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.HorzAlign=xlPosHorz.xlPosHorzCenter;
							}
							catch(FormatException){
								item.HorzAlign=xlPosHorz.xlPosHorzCenter;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/vertAlign".Equals(path) && awardLayoutSetting!=null){
							try{
								item.VertAlign=(xlPosVert)Enum.Parse(typeof(xlPosVert),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.VertAlign=xlPosVert.xlPosVertCenter;
							}
							catch(FormatException){
								item.VertAlign=xlPosVert.xlPosVertCenter;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/orientation".Equals(path) && awardLayoutSetting!=null){
							try{
								item.Orientation=(xlPosTurn)Enum.Parse(typeof(xlPosTurn),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.Orientation=xlPosTurn.xlPosOff;
							}
							catch(FormatException){
								item.Orientation=xlPosTurn.xlPosOff;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/fit".Equals(path) && awardLayoutSetting!=null){
							try{
								item.Fit=Boolean.Parse(xmlReader.ReadString());
							}
							catch(ArgumentException){
								item.Fit=false;
							}
							catch(FormatException){
								item.Fit=false;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/fontName".Equals(path) && awardLayoutSetting!=null)
							item.FontName=xmlReader.ReadString();
						else if("TimeMeasurementMan/awardLayoutSetting/item/fontPoint".Equals(path) && awardLayoutSetting!=null){
							try{
								// An unreadable font size falls back to 20 points.
								item.FontPoint=double.Parse(xmlReader.ReadString());
							}
							catch(FormatException){
								item.FontPoint=20.0;
							}
							catch(ArgumentException){
								item.FontPoint=20.0;
							}
							catch(OverflowException){
								item.FontPoint=20.0;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/fontStyle".Equals(path) && awardLayoutSetting!=null){
							try{
								item.FontStyle=(xlFontStyle)Enum.Parse(typeof(xlFontStyle),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.FontStyle=xlFontStyle.xlFontStyleRegular;
							}
							catch(FormatException){
								item.FontStyle=xlFontStyle.xlFontStyleRegular;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/underLine".Equals(path) && awardLayoutSetting!=null){
							try{
								item.UnderLine=(xlFontULine)Enum.Parse(typeof(xlFontULine),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.UnderLine=xlFontULine.xlULineNone;
							}
							catch(FormatException){
								item.UnderLine=xlFontULine.xlULineNone;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/color".Equals(path) && awardLayoutSetting!=null){
							try{
								// Color.ToString writes forms like Color [Red], and the text after
								// '[' with ']' trimmed gives Red for FromName. Without a '[',
								// IndexOf returns -1, so Substring(0) keeps the whole text. An
								// ARGB colour written as Color [A=255, R=10, G=20, B=30] yields a
								// name FromName does not know.
								string color=xmlReader.ReadString();
								item.Color=System.Drawing.Color.FromName(color.Substring(color.IndexOf('[')+1).TrimEnd(']'));
								// FromName does not throw for an unknown name; it returns a colour
								// that is not a known colour, which this check replaces with
								// Black.
								if(!item.Color.IsKnownColor)
									item.Color=System.Drawing.Color.Black;
							}
							catch(ArgumentException){
								item.Color=System.Drawing.Color.Black;
							}
							catch(FormatException){
								item.Color=System.Drawing.Color.Black;
							}
						}
						else if("TimeMeasurementMan/awardLayoutSetting/item/condition".Equals(path) && awardLayoutSetting!=null){
							try{
								// An unreadable condition falls back to Ever.
								item.Condition=(PrintItemCondition)Enum.Parse(typeof(PrintItemCondition),xmlReader.ReadString(),true);
							}
							catch(ArgumentException){
								item.Condition=PrintItemCondition.Ever;
							}
							catch(FormatException){
								item.Condition=PrintItemCondition.Ever;
							}
						}
					}
					else if(xmlReader.NodeType==XmlNodeType.EndElement){
						// An end tag gets the same path as its start tag, so the record built
						// since that start tag can be handed over here.
						if(path.Length>0)
							path+="/";
						path+=xmlReader.LocalName;
						if("TimeMeasurementMan/tournament/athlete".Equals(path) && tournament!=null){
							try{
								// The athlete is added only at its end tag, after all its fields
								// are set, and only when a tournament was passed.
								tournament.AddAthlete(athlete);
							}
							catch(SampleModeException e){
								// Kept rather than rethrown, so later athletes, awards and
								// settings are still read.
								sampleModeException=e;
							}
						}
						else if("TimeMeasurementMan/tournament/award".Equals(path) && tournament!=null)
							tournament.Awards.Add(award);
						else if("TimeMeasurementMan/awardLayoutSetting/item".Equals(path) && awardLayoutSetting!=null)
							awardLayoutSetting.Items.Add(item);
					}
				}
			}
			finally{
				// Closes the file whether reading finished or an exception stopped it; the steps
				// below run only after a full read.
				xmlReader.Close();
			}
			// Only a file with at least one positive time is re-ranked: finishes are sorted,
			// awards updated and the tournament marked finished, in that order.
			if(racing && tournament!=null){
				tournament.SortFinishes();
				tournament.UpdateAwards();
				tournament.Finished=true;
			}
			if(displaySetting!=null && tournament!=null){
				// Comparison precision follows the loaded display format: centisecond formats
				// compare to centiseconds, second formats to seconds and minute formats to
				// minutes. Any other format value leaves the tournament's level unchanged.
				switch(displaySetting.FormatType){
				case DisplayFormatType.HourMinuteSecondCentisecond1:
				case DisplayFormatType.HourMinuteSecondCentisecond2:
					tournament.TimeCompareLevel=TimeCompareLevel.Centiseconds;
					break;
				case DisplayFormatType.HourMinuteSecond1:
				case DisplayFormatType.HourMinuteSecond2:
					tournament.TimeCompareLevel=TimeCompareLevel.Seconds;
					break;
				case DisplayFormatType.HourMinute1:
				case DisplayFormatType.HourMinute2:
					tournament.TimeCompareLevel=TimeCompareLevel.Minutes;
					break;
				}
			}
			// Thrown last, so the caller still holds every object as far as it was loaded and
			// post-processed.
			if(sampleModeException!=null)
				throw sampleModeException;
		}
		/// <summary>
		/// Writes all three objects to the file as UTF-8 indented XML, in the element layout
		/// LoadFromFile reads, overwriting an existing file. Unlike LoadFromFile, it uses every
		/// argument directly, so none may be null. Values go through ToString, so enum names, True
		/// or False, and culture-formatted numbers and dates are what the reader parses back.
		/// </summary>
		public static void SaveToFile(string fileName, Tournament tournament, DisplaySetting displaySetting, AwardLayoutSetting awardLayoutSetting)
		{
			XmlTextWriter xmlWriter=null;
			try{
				xmlWriter=new XmlTextWriter(fileName,Encoding.UTF8);
				xmlWriter.Formatting=Formatting.Indented;
				xmlWriter.WriteStartDocument();
				// Each start element is paired with a WriteEndElement in a finally, so if a
				// property throws partway, open elements are still closed before the writer closes
				// and the exception passes on.
				try{
					xmlWriter.WriteStartElement("TimeMeasurementMan");
					try{
						// No path in LoadFromFile matches the version element.
						xmlWriter.WriteElementString("version","1.0");
						xmlWriter.WriteStartElement("tournament");
						try{
							xmlWriter.WriteElementString("title",tournament.Title);
							// Athletes are written in the tournament's index order, from 0 to
							// CountAthletes minus one.
							for(int i=0;i<tournament.CountAthletes();i++){
								Athlete athlete=tournament.Athletes(i);
								xmlWriter.WriteStartElement("athlete");
								try{
									// Field order inside a record does not matter to LoadFromFile,
									// which matches each element by its path; only the enclosing
									// athlete element marks where a record starts and ends.
									xmlWriter.WriteElementString("familyName",athlete.FamilyName);
									xmlWriter.WriteElementString("givenName",athlete.GivenName);
									xmlWriter.WriteElementString("readFamilyName",athlete.ReadFamilyName);
									xmlWriter.WriteElementString("readGivenName",athlete.ReadGivenName);
									xmlWriter.WriteElementString("postalCode",athlete.Domicile.PostalCode);
									xmlWriter.WriteElementString("address1",athlete.Domicile.Address1);
									xmlWriter.WriteElementString("address2",athlete.Domicile.Address2);
									xmlWriter.WriteElementString("phone",athlete.Phone);
									// DateTime.ToString uses the current culture's format, which
									// DateTime.Parse in LoadFromFile reads back under the same
									// culture.
									xmlWriter.WriteElementString("birthDate",athlete.BirthDate.ToString());
									xmlWriter.WriteElementString("gender",athlete.Gender.ToString());
									xmlWriter.WriteElementString("bloodType",athlete.BloodType.ToString());
									xmlWriter.WriteElementString("note",athlete.Note);
									xmlWriter.WriteElementString("entryNumber",athlete.EntryNumber.ToString());
									// TimeSpan.ToString gives a form like 00:42:17.3500000, which
									// TimeSpan.Parse accepts.
									xmlWriter.WriteElementString("time",athlete.Time.ToString());
									xmlWriter.WriteElementString("status",athlete.Status.ToString());
									xmlWriter.WriteElementString("bib",athlete.Bib.ToString());
									xmlWriter.WriteElementString("entryCount",athlete.EntryCount.ToString());
									// bool.ToString writes True or False, which Boolean.Parse
									// accepts on load.
									xmlWriter.WriteElementString("printed",athlete.Printed.ToString());
								}
								finally{
									xmlWriter.WriteEndElement();
								}
							}
							for(int i=0;i<tournament.Awards.Count;i++){
								// Awards holds untyped items and is cast here; awards follow all
								// athletes inside the tournament element.
								Award award=(Award)tournament.Awards[i];
								xmlWriter.WriteStartElement("award");
								try{
									xmlWriter.WriteElementString("title",award.Title);
									xmlWriter.WriteElementString("useAge",award.UseAge.ToString());
									xmlWriter.WriteElementString("ageFrom",award.AgeFrom.ToString());
									xmlWriter.WriteElementString("ageTo",award.AgeTo.ToString());
									xmlWriter.WriteElementString("useGender",award.UseGender.ToString());
									xmlWriter.WriteElementString("gender",award.Gender.ToString());
									xmlWriter.WriteElementString("rankNegative",award.RankNegative.ToString());
									xmlWriter.WriteElementString("rankFrom",award.RankFrom.ToString());
									xmlWriter.WriteElementString("rankTo",award.RankTo.ToString());
									xmlWriter.WriteElementString("templateFileName",award.TemplateFileName);
								}
								finally{
									xmlWriter.WriteEndElement();
								}
							}
						}
						finally{
							xmlWriter.WriteEndElement();
						}
						// displaySetting and awardLayoutSetting are siblings of tournament under
						// the root, matching the paths LoadFromFile looks for.
						xmlWriter.WriteStartElement("displaySetting");
						try{
							xmlWriter.WriteElementString("formatType",displaySetting.FormatType.ToString());
							xmlWriter.WriteElementString("autoPrint",displaySetting.AutoPrint.ToString());
						}
						finally{
							xmlWriter.WriteEndElement();
						}
						xmlWriter.WriteStartElement("awardLayoutSetting");
						try{
							xmlWriter.WriteElementString("printerName",awardLayoutSetting.PrinterName);
							xmlWriter.WriteElementString("colorMode",awardLayoutSetting.ColorMode.ToString());
							xmlWriter.WriteElementString("duplex",awardLayoutSetting.Duplex.ToString());
							xmlWriter.WriteElementString("printerResolutionKind",awardLayoutSetting.PrinterResolutionKind.ToString());
							xmlWriter.WriteElementString("printerResolutionX",awardLayoutSetting.PrinterResolutionX.ToString());
							xmlWriter.WriteElementString("printerResolutionY",awardLayoutSetting.PrinterResolutionY.ToString());
							xmlWriter.WriteElementString("paperSource",awardLayoutSetting.PaperSource);
							xmlWriter.WriteElementString("paperSize",awardLayoutSetting.PaperSize.ToString());
							xmlWriter.WriteElementString("copies",awardLayoutSetting.Copies.ToString());
							xmlWriter.WriteElementString("paperLandscape",awardLayoutSetting.PaperLandscape.ToString());
							xmlWriter.WriteElementString("marginLeft",awardLayoutSetting.MarginLeft.ToString());
							xmlWriter.WriteElementString("marginRight",awardLayoutSetting.MarginRight.ToString());
							xmlWriter.WriteElementString("marginTop",awardLayoutSetting.MarginTop.ToString());
							xmlWriter.WriteElementString("marginBottom",awardLayoutSetting.MarginBottom.ToString());
							for(int i=0;i<awardLayoutSetting.Items.Count;i++){
								AwardLayoutItem item=(AwardLayoutItem)awardLayoutSetting.Items[i];
								xmlWriter.WriteStartElement("item");
								try{
									xmlWriter.WriteElementString("printItemType",item.PrintItemType.ToString());
									xmlWriter.WriteElementString("text",item.Text);
									// Coordinates and font size use double.ToString, written with
									// the current culture's decimal separator.
									xmlWriter.WriteElementString("left",item.Left.ToString());
									xmlWriter.WriteElementString("top",item.Top.ToString());
									xmlWriter.WriteElementString("width",item.Width.ToString());
									xmlWriter.WriteElementString("height",item.Height.ToString());
									xmlWriter.WriteElementString("horzAlign",item.HorzAlign.ToString());
									xmlWriter.WriteElementString("vertAlign",item.VertAlign.ToString());
									xmlWriter.WriteElementString("orientation",item.Orientation.ToString());
									xmlWriter.WriteElementString("fit",item.Fit.ToString());
									xmlWriter.WriteElementString("fontName",item.FontName);
									xmlWriter.WriteElementString("fontPoint",item.FontPoint.ToString());
									xmlWriter.WriteElementString("fontStyle",item.FontStyle.ToString());
									xmlWriter.WriteElementString("underLine",item.UnderLine.ToString());
									// Color.ToString writes Color [Name] for named colours, which
									// LoadFromFile takes apart again; colours without a known name
									// load as Black.
									xmlWriter.WriteElementString("color",item.Color.ToString());
									xmlWriter.WriteElementString("condition",item.Condition.ToString());
								}
								finally{
									xmlWriter.WriteEndElement();
								}
							}
						}
						finally{
							xmlWriter.WriteEndElement();
						}
					}
					finally{
						xmlWriter.WriteEndElement();
					}
				}
				finally{
					// Closes any element still open and ends the document.
					xmlWriter.WriteEndDocument();
				}
			}
			finally{
				// The writer is null only if its constructor failed, e.g. for a bad path, and then
				// there is nothing to close.
				if(xmlWriter!=null)
					xmlWriter.Close();
			}
		}
	}
}
