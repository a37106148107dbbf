/*
 * Plays the game through the Play and Host helpers and checks four things: each answer panel's
 * dials and marks, right and wrong scoring with its sounds and messages, dial wrap-around, and the
 * question shuffle. It also checks how the Extras and Credits panels block play. Each fact begins
 * with Play.NewGame. Host.record is cleared just before the action whose sounds are asserted, so
 * earlier sounds are not counted.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the answer panels, the dials, the shuffle and the menu panels follow.</summary>
public class RuleTests {
	/// <summary>What each answer panel shows: its dials, then the marks beside them.</summary>
	private static readonly Dictionary<string, string> panels = new Dictionary<string, string> {
		{ "dollers", "4 $ ." }, { ".sec", "4 . sec" }, { "triple num", "3 $" }, { "num_pcs", "2 pcs" },
		{ "num_sec", "2 sec" }, { "num_min", "2 min" }, { "time", "4 : pm" }, { "buttons", "0" }
	};

	[Fact]
	public void EachPanelTypeShowsItsDialsAndScoresRightAndWrongAnswers () {
		HashSet<string> right = new HashSet<string>(), wrong = new HashSet<string>();
		string[] answerTexts = Play.Unshuffled().answer4Label;
		Play.NewGame();
		// The loop ends once every panel type has been answered wrong once. The 400-answer cap
		// fails the test if some type never comes up.
		for (int answers = 0; wrong.Count < panels.Count; answers++) {
			Assert.True(answers < 400, "not every type came up");
			QuestionDetail question = Play.Current;
			string marks = string.Join(" ", Play.All("Other").Select(label => label.text).Where(text => text != ""));
			// The expected text is the count of up buttons, then the non-empty Other marks. Trim
			// drops the trailing space when there are no marks, so "buttons" gives "0".
			Assert.Equal(panels[question.m_Type], (Play.All("Button Up").Length + " " + marks).Trim());

			// A type's first question is answered right and its second wrong. After that both Add
			// calls return false, so it is answered right again.
			bool answerRight = right.Add(question.m_Type) || !wrong.Add(question.m_Type);
			Host.record.Clear();
			Play.Answer(answerRight);
			if (answerRight) {
				Assert.Contains("sound _correct", Host.record);
				Assert.NotNull(Play.Showing("Correct!"));
			}
			else {
				Assert.Contains("sound _incorrect", Host.record);
				// The clip name carries the unshuffled question number: "Q7" drops its first
				// character and gives row 6 of the unshuffled answer labels.
				string answerText = answerTexts[int.Parse(question.m_Audio.name.Substring(1)) - 1];
				Assert.NotNull(Play.Showing("Incorrect\n<size=40>Answer : <color=red>" + answerText + "</color></size>"));
			}
			// If the wait ends the game, a new one starts so the loop can keep finding types.
			Host.Wait(5);
			if (Play.Game.gameCompleted) {
				Play.NewGame();
			}
		}
	}

	[Fact]
	public void DigitDialsWrapBothWaysAndTimeDialsKeepToTheClock () {
		// From zero, one down click per dial wraps each digit dial to 9, while time dials read
		// "1959". One up click per dial then returns every dial to 0.
		foreach ((string type, string allDown) in new[] { ("dollers", "9999"), ("num_", "99"), ("time", "1959") }) {
			Play.NewGame();
			Play.Until(questionType => questionType.StartsWith(type));
			for (int dial = 0; dial < allDown.Length; dial++) {
				Play.Click(Play.All("Button Down")[dial]);
			}
			Assert.Equal(allDown, string.Concat(Play.All("Num Window").Select(box => box.text)));
			for (int dial = 0; dial < allDown.Length; dial++) {
				Play.Click(Play.All("Button Up")[dial]);
			}
			Assert.Equal(new string('0', allDown.Length), string.Concat(Play.All("Num Window").Select(box => box.text)));
		}
	}

	[Fact]
	public void TheShuffleKeepsEachQuestionsTextsAndBackgroundTogether () {
		Play.NewGame();
		Texts_rweD unshuffled = Play.Unshuffled(), texts = Play.Game.GetComponent<Texts_rweD>();
		List<QuestionDetail> questions = Play.Private<List<QuestionDetail>>(Play.Game, "m_list");
		// The shuffled order of the 23 questions must differ from Q1 to Q23 in sequence.
		Assert.NotEqual(Enumerable.Range(1, 23).Select(number => "Q" + number), questions.Select(question => question.m_Audio.name));
		for (int i = 0; i < questions.Count; i++) {
			// The clip name gives the question's unshuffled row, so its texts can be compared with
			// that row.
			int row = int.Parse(questions[i].m_Audio.name.Substring(1)) - 1;
			Assert.Equal(
				new[] { unshuffled.engTxt[row], unshuffled.hint[row], unshuffled.questionSentence[row], unshuffled.answer4Label[row], questions[i].m_Audio.name },
				new[] { texts.engTxt[i], texts.hint[i], texts.questionSentence[i], texts.answer4Label[i], Play.Game._background[i].name });
		}
	}

	[Fact]
	public void AMenuPanelClosesTheOtherAndBlocksTheGameUntilBothAreClosed () {
		Play.NewGame();
		Assert.False(Blocked());
		Host.record.Clear();
		Play.Click(Play.Showing("Extras"));
		Assert.Equal(new[] { "sound _click" }, Host.record);
		Assert.True(Blocked());

		Play.Click(Play.Showing("Credits"));
		// A frame passes before the on states are read.
		Host.Frame();
		Assert.Equal(new[] { false, true }, new[] { Play.Showing("Extras").on, Play.Showing("Credits").on });
		Assert.Empty(Play.All("extras blog"));
		Assert.True(Blocked());
		Play.Click(Play.Showing("Extras"));
		Host.Frame();
		Assert.Equal(new[] { true, false }, new[] { Play.Showing("Extras").on, Play.Showing("Credits").on });
		Assert.True(Blocked());
		Play.Click(Play.Showing("Extras"));
		Assert.False(Blocked());

		// At the end screen, opening Credits disables the completed menu and closing Credits
		// enables it again.
		Play.ToTheEnd();
		Play.Click(Play.Showing("Credits"));
		Assert.False(Play.All("completed menu")[0].enabled);
		Play.Click(Play.Showing("Credits"));
		Assert.True(Play.All("completed menu")[0].enabled);
	}

	/// <summary>Whether the answer controls and the Play button are all disabled; they never differ.</summary>
	private static bool Blocked () {
		Control[] game = new[] { "Submit Button", "Button Up", "buttons", "Play Button" }.SelectMany(Play.All).ToArray();
		// The assertion fails unless every control found shares one enabled state.
		Assert.Single(game.Select(control => control.enabled).Distinct());
		return !game[0].enabled;
	}
}
