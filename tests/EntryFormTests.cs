/*
 * Drives the athlete, award and award-layout dialogs through Dialogs.Work, whose step runs on a
 * timer once the modal form is up. The step types into controls found by name and clicks buttons.
 * The assertions check the message boxes collected, the value each Execute returns and what the
 * dialog wrote back to the model objects.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TimeMeasurementMan.Control;
using TimeMeasurementMan.Model;
using TimeMeasurementMan.View;
using Xunit;

namespace TimeMeasurementMan.Tests
{
	public class EntryFormTests
	{
		/// <summary>
		/// Shown when a numeric box holds text that is not a number or is too large to store.
		/// </summary>
		const string NUMBERS_ONLY = "数値しか入力できません。";

		[Fact]
		public void AthleteWithoutBirthDateCanBeEditedButAMalformedDateIsRefused() {
			Tournament t = new Tournament();
			Athlete athlete = Entrants.Runner(7, "生年不明");
			// MinValue marks the athlete as having no birth date. The dialog must open with it and
			// save it unchanged.
			athlete.BirthDate = DateTime.MinValue;
			t.AddAthlete(athlete);
			Athlete result = null;

			var messages = Dialogs.Work<EntryAthlete>(() => result = EntryAthlete.Execute(null, t, athlete, null), form => {
				Button ok = Dialogs.Find<Button>(form, "okButton");
				TextBox birthDate = Dialogs.Find<TextBox>(form, "birthDateTextBox");
				Dialogs.Find<TextBox>(form, "bibTextBox").Text = "70";
				// "1980-4-1" is refused with the single message asserted below, so the form stays
				// open. The empty text tried next is accepted.
				birthDate.Text = "1980-4-1";
				ok.PerformClick();
				birthDate.Text = "";
				ok.PerformClick();
				// If OK was refused, this still ends the modal loop. Execute would then leave
				// result null, and Assert.Same would fail.
				if (form.DialogResult != DialogResult.OK) form.DialogResult = DialogResult.Cancel;
			});
			Assert.Equal(new[] { "生年月日は 1980/04/01 のように入力してください。" }, messages);
			Assert.Same(athlete, result);
			Assert.Equal(70u, athlete.Bib);
			// Clearing the box keeps MinValue, while the bib change to 70 is saved.
			Assert.Equal(DateTime.MinValue, athlete.BirthDate);
		}

		[Fact]
		public void AwardDialogRefusesAgesAndRanksItCannotStore() {
			Tournament t = new Tournament();
			bool ok = false, ageValid = true, rankValid = true;

			var messages = Dialogs.Work<EntryAwards>(() => ok = EntryAwards.Execute(t), form => {
				Dialogs.Find<CheckBox>(form, "useAgeCheckBox").Checked = true;
				TextBox age = Dialogs.Find<TextBox>(form, "ageFromTextBox");
				TextBox rank = Dialogs.Find<TextBox>(form, "rankToTextBox");
				// 70000 is refused as an age. In the same way, 99999999999 below is above the uint
				// maximum of 4294967295 and is refused as a rank. Each refusal adds one
				// NUMBERS_ONLY message.
				age.Text = "70000";
				ageValid = form.ValidateChildren();
				age.Text = "70";
				rank.Text = "99999999999";
				rankValid = form.ValidateChildren();
				// An empty rank-to box is stored as 0, meaning no upper rank. That gives the title
				// "1位以上70才以上".
				rank.Text = "";
				Dialogs.Find<TextBox>(form, "rankFromTextBox").Text = "1";
				Dialogs.Find<Button>(form, "addButton").PerformClick();
				Dialogs.Find<Button>(form, "okButton").PerformClick();
			});
			Assert.False(ageValid);
			Assert.False(rankValid);
			Assert.Equal(new[] { NUMBERS_ONLY, NUMBERS_ONLY }, messages);
			Assert.True(ok);
			// The fresh tournament already holds an award at index 0, so the one added through the
			// dialog is at index 1.
			Award award = (Award)t.Awards[1];
			Assert.Equal("1位以上70才以上", award.Title);
			Assert.Equal(70, award.AgeFrom);
			Assert.Equal(0u, award.RankTo);
		}

		[Fact]
		public void LayoutDialogLeavesTheCallersLayoutUntilOk() {
			Tournament t = Entrants.Entered("レイアウト大会", 1);
			AwardLayoutSetting layout = new AwardLayoutSetting();
			layout.Items.Add(new AwardLayoutItem { Text = "賞状", Left = 10 });
			AwardLayoutSetting other = new AwardLayoutSetting();
			other.Items.Add(new AwardLayoutItem { Text = "取込", Left = 55 });
			string file = Path.GetTempFileName();
			// Saves a blank tournament with the "取込" layout, so LoadTournament has a distinct
			// layout to import.
			TournamentFileIO.SaveToFile(file, new Tournament(), new DisplaySetting(), other);
			bool ok = true, valid = true;
			string[] shown = null;
			try {
				var messages = Dialogs.Work<EntryAwardLayoutForm>(() => ok = EntryAwardLayoutForm.Execute(layout, t, new DisplaySetting()), form => {
					ListBox items = Dialogs.Find<ListBox>(form, "itemListBox");
					TextBox left = Dialogs.Find<TextBox>(form, "leftTextBox");
					items.SelectedIndex = 0;
					left.Text = "99";
					Dialogs.Find<Button>(form, "modifyButton").PerformClick();
					left.Text = "abc";
					valid = form.ValidateChildren();
					// A valid value is restored before LoadTournament, which is private and is
					// invoked by reflection with the file path.
					left.Text = "0";
					typeof(EntryAwardLayoutForm).GetMethod("LoadTournament", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { file });
					shown = items.Items.Cast<AwardLayoutItem>().Select(i => i.Text).ToArray();
					// Cancelling after editing, failing validation and importing must leave the
					// caller's single "賞状" item at Left 10.
					form.DialogResult = DialogResult.Cancel;
				});
				Assert.False(ok);
				Assert.False(valid);
				Assert.Equal(new[] { NUMBERS_ONLY }, messages);
				Assert.Equal(new[] { "取込" }, shown);
				AwardLayoutItem kept = (AwardLayoutItem)Assert.Single(layout.Items);
				Assert.Equal("賞状", kept.Text);
				Assert.Equal(10.0, kept.Left);

				// A second run confirms with OK, which writes the edited Left of 20 back to the
				// caller's layout.
				Dialogs.Work<EntryAwardLayoutForm>(() => ok = EntryAwardLayoutForm.Execute(layout, t, new DisplaySetting()), form => {
					Dialogs.Find<ListBox>(form, "itemListBox").SelectedIndex = 0;
					Dialogs.Find<TextBox>(form, "leftTextBox").Text = "20";
					Dialogs.Find<Button>(form, "modifyButton").PerformClick();
					Dialogs.Find<Button>(form, "okButton").PerformClick();
				});
				Assert.True(ok);
				Assert.Equal(20.0, ((AwardLayoutItem)Assert.Single(layout.Items)).Left);
			} finally {
				File.Delete(file);
			}
		}
	}
}
