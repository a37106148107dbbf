/*
 * Each test starts a fresh game with Play.NewGame, which boots QuizScene and runs one frame, then
 * drives it through Host clicks, waits and drags. It checks the controls that Host.screen kept
 * from the last frame and the lines Host.record gathered, reading private game fields by
 * reflection. Boot clears every object, Invoke, control and record line, so one test's state does
 * not reach the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Each test plays one thing the game does, through the example's scene.</summary>
public class GameTests {
	[Fact]
	public void AGameStartsOnItsFirstQuestion () {
		Play.NewGame();
		// The current question's audio name is "Q" and a number, as QuizScene names its sounds, so
		// "Q7" gives row 6 of the unshuffled texts.
		string question = Play.Current.m_Audio.name;
		int row = int.Parse(question.Substring(1)) - 1;
		Texts_rweD texts = Play.Unshuffled();

		Assert.NotNull(Play.Showing("Question #1"));
		Assert.Contains("sound _nextQuestion", Host.record);
		Assert.Equal(texts.questionSentence[row], Play.All("Question Text")[0].text);
		Assert.Equal(new[] { texts.engTxt[row], texts.hint[row] }, Play.All("EngJapText").Select(toggle => toggle.text));
		// The first label's background is the blank texture with the same "Q" name as the
		// question's sound.
		Assert.Equal(question, Play.All("label")[0].background);
		// The scene sets 30 frames a second, so this runs Ceiling(4.5 × 30) = 135 frames.
		Host.Wait(4.5f);
		Assert.Null(Play.Showing("Question #1"));
	}

	[Fact]
	public void ThePlayButtonPlaysTheQuestionUntilItIsAnswered () {
		Play.NewGame();
		// Cleared so that only the lines of the click's own frame are left to compare.
		Host.record.Clear();
		Play.Click(Play.All("Play Button")[0]);
		Assert.Equal(new[] { "sound " + Play.Current.m_Audio.name }, Host.record);
		Assert.Equal("play 2", Play.All("Play Button")[0].background);

		Play.Answer(true);
		Assert.False(Play.Current.m_Audio.isPlaying);
		Assert.False(Play.All("Play Button")[0].enabled);
	}

	[Fact]
	public void TheStoryAndHintPanelsSlideUpAndBack () {
		Play.NewGame();
		Host.Frame();
		for (int panel = 0; panel < 2; panel++) {
			Assert.Equal(Screen.height / 1.09f, Play.All("EngJapText")[panel].rect.y);
			Play.Click(Play.All("EngJapText")[panel]);
			Host.record.Clear();
			// Play.Click already ran the click's frame and the clear dropped its lines, so the
			// click sound is recorded on this next frame.
			Host.Frame();
			Assert.Equal(new[] { "sound _click" }, Host.record);
			Host.Frame();
			// One frame at 1/30 s moves the panel 900 × 1/30 = 30 pixels up from 720 / 1.09, about
			// 660.6.
			Assert.Equal(Screen.height / 1.09f - 900 * Time.deltaTime, Play.All("EngJapText")[panel].rect.y, 3);
			// Thirty frames take the panel the rest of the way to 720 / 2.5 = 288.
			Host.Wait(1);
			Assert.Equal(Screen.height / 2.5f, Play.All("EngJapText")[panel].rect.y);

			Play.Click(Play.All("EngJapText")[panel]);
			Host.Wait(1);
			Assert.Equal(Screen.height / 1.09f, Play.All("EngJapText")[panel].rect.y);
		}
	}

	[Fact]
	public void AnAnswerOnTheDialsIsSubmittedAndTheNextQuestionFollows () {
		Play.NewGame();
		// Answers rightly through whole games until a dial question is up.
		Play.Until(type => type != "buttons");
		int count = Play.Private<int>(Play.Game, "_count");
		string answer = Play.Current.m_Answer;
		Play.Dials(answer);
		Assert.Equal(answer.Select(digit => digit.ToString()), Play.All("Num Window").Take(answer.Length).Select(box => box.text));

		Host.record.Clear();
		Play.Click(Play.All("Submit Button")[0]);
		Assert.Equal(new[] { "sound _click", "sound _correct" }, Host.record);
		Assert.NotNull(Play.Showing("Correct!"));
		Assert.All(Play.All("Button Up"), dial => Assert.False(dial.enabled));
		Host.Wait(0.5f);
		Assert.Empty(Play.All("Submit Button"));

		Host.Wait(4.5f);
		// The heading counts from 1 and _count has moved on by one, so _count 2 shows "Question
		// #4".
		Assert.NotNull(Play.Showing("Question #" + (count + 2)));
		Assert.Equal(count + 1, Play.Private<int>(Play.Game, "_count"));
	}

	[Fact]
	public void AChoiceButtonAnswersTheQuestion () {
		Play.NewGame();
		Play.Until(type => type == "buttons");
		string[] choices = Play.Game.GetComponent<AnsweringTools>().buttonString;
		Assert.Equal(choices, Play.All("buttons").Select(button => button.text));

		Host.record.Clear();
		// Play.Answer treats the first choice as the right one.
		Play.Click(Play.Showing(choices[0]));
		Assert.Equal(new[] { "sound _click", "sound _correct" }, Host.record);
		Assert.NotNull(Play.Showing("Correct!"));
		Assert.All(Play.All("buttons"), button => Assert.False(button.enabled));
	}

	[Fact]
	public void AfterTenAnswersTheGameEndsAndCanBePlayedAgain () {
		Play.NewGame();
		Play.ToTheEnd();
		Assert.Empty(Play.All("Button Up"));
		Assert.Empty(Play.All("Submit Button"));
		Assert.Empty(Play.All("buttons"));
		Assert.False(Play.All("Play Button")[0].enabled);

		Host.record.Clear();
		Play.Click(Play.All("feedback")[0]);
		Assert.Equal(new[] { "url http://www.caldetec.example/contact" }, Host.record);

		GameController_rweD finished = Play.Game;
		Play.Click(Play.All("completed menu")[0]);
		// The click only asks for the level, which loads at the end of that frame; this frame lets
		// the new scripts start and draw.
		Host.Frame();
		Assert.NotSame(finished, Play.Game);
		Assert.NotNull(Play.Showing("Question #1"));
	}

	[Fact]
	public void TheTopMenuOpensLinksPanelsAndQuits () {
		Play.NewGame();
		Menu_rweD menu = GameObject.Find("Menu").GetComponent<Menu_rweD>();
		Host.record.Clear();
		Play.Click(Play.Showing("More relax with english"));
		Assert.Equal(new[] { "sound _click", "url http://www.games-studio.example/#/relaxwithenglish-1-4/" }, Host.record);

		Play.Click(Play.Showing("Extras"));
		Assert.Equal(Play.Private<string>(menu, "_blog"), Play.All("extras blog")[0].text);
		Host.record.Clear();
		Play.Click(Play.Showing("maths used in this activity"));
		Assert.Equal(new[] { "sound _click" }, Host.record);
		Host.Frame();
		string[] maths = Play.Private<string[]>(menu, "_extrasMaths");
		// Only the boxes whose text is one of the maths lines are compared, in the order they were
		// drawn.
		Assert.Equal(maths, Play.All("box").Select(box => box.text).Where(text => maths.Contains(text)));
		Assert.Equal(16, maths.Length);

		Play.Click(Play.Showing("Credits"));
		Host.Frame();
		Assert.Empty(Play.All("extras blog"));
		Assert.DoesNotContain(Host.record, line => line.StartsWith("error"));
		string[] credits = Play.Private<string[]>(menu, "creditLink"), licences = Play.Private<string[]>(menu, "lisenceLink");
		// Checks the first row and the row at numOfSound, clicking both link columns of the same
		// row.
		foreach (int row in new[] { 0, Play.Private<int>(menu, "numOfSound") }) {
			Host.record.Clear();
			Play.Click(Play.All("weblinks")[row]);
			Play.Click(Play.All("lisence links")[row]);
			Assert.Equal(new[] { "url " + credits[row], "url " + licences[row] }, Host.record);
		}

		Play.Click(Play.Showing("Exit"));
		Assert.Contains("quit", Host.record);
	}

	[Fact]
	public void AOneFingerDragScrollsTheOpenPanel () {
		Play.NewGame();
		Play.Click(Play.Showing("Credits"));
		float top = Play.All("weblinks")[0].rect.y;
		Host.Drag(10);
		Host.Frame();
		// A 10-pixel drag moves the list 40 pixels up, four times the finger's distance.
		Assert.Equal(top - 40, Play.All("weblinks")[0].rect.y, 3);
	}

	[Fact]
	public void TheApplicationSettingsHoldAcrossAReload () {
		Play.NewGame();
		Assert.Equal(1f / 30, Time.deltaTime);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		GameObject settings = GameObject.Find("NoDestroy");
		// The reload builds a second "NoDestroy" object, but Find returns the first in load order,
		// which is the kept one when it survives the load.
		Application.LoadLevel(0);
		Host.Frame();
		Assert.Same(settings, GameObject.Find("NoDestroy"));

		Host.record.Clear();
		// The key is set for the next frame only; Frame clears it once the frame is over.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Assert.Contains("quit", Host.record);
	}
}
