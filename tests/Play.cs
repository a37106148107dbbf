using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one world of statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scene as a player would: clicks at the controls on the screen that the stand-in keeps.</summary>
static class Play {
	public static GameController_rweD Game {
		get { return GameObject.Find("Game").GetComponent<GameController_rweD>(); }
	}

	public static QuestionDetail Current {
		get { return Private<List<QuestionDetail>>(Game, "m_list")[Private<int>(Game, "_count")]; }
	}

	public static void NewGame () {
		QuizScene.Start();
		Host.Frame();
	}

	public static T Private<T> (object target, string field) {
		return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	/// <summary>The texts as Texts_rweD makes them, before the game shuffles them.</summary>
	public static Texts_rweD Unshuffled () {
		Texts_rweD texts = new Texts_rweD();
		typeof(Texts_rweD).GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(texts, null);
		return texts;
	}

	public static Control[] All (string style) {
		return Host.screen.Where(control => string.Equals(control.style, style, StringComparison.OrdinalIgnoreCase)).ToArray();
	}

	public static Control Showing (string text) {
		return Host.screen.SingleOrDefault(control => control.text == text);
	}

	/// <summary>Clicks the middle of the part of the control that is on the screen.</summary>
	public static void Click (Control control) {
		Rect rect = control.rect;
		float top = Math.Max(rect.y, 0), bottom = Math.Min(rect.y + rect.height, Screen.height);
		Host.Click(rect.x + rect.width / 2, (top + bottom) / 2);
		Host.Frame();
	}

	/// <summary>Turns the dials from 0 to the digits, left column first.</summary>
	public static void Dials (string digits) {
		for (int column = 0; column < digits.Length; column++) {
			for (int up = digits[column] - '0'; up > 0; up--) {
				Click(All("Button Up")[column]);
			}
		}
	}

	/// <summary>Answers the current question, rightly or not, as a player would.</summary>
	public static void Answer (bool right) {
		if (Current.m_Type == "buttons") {
			Click(Showing(Game.GetComponent<AnsweringTools>().buttonString[right ? 0 : 1]));
			return;
		}
		string answer = Current.m_Answer;
		Dials(right ? answer : (answer[0] == '0' ? "1" : "0") + answer.Substring(1));
		Click(All("Submit Button")[0]);
	}

	/// <summary>Answers the ten questions of the game rightly, each followed by its five seconds of feedback.</summary>
	public static void ToTheEnd () {
		for (int answer = 0; answer < 10; answer++) {
			Answer(true);
			Host.Wait(5);
		}
	}

	/// <summary>Answers rightly and moves on, a new game after the last question, until a question of that type is up.</summary>
	public static void Until (Func<string, bool> type) {
		for (int answers = 0; !type(Current.m_Type); answers++) {
			Assert.True(answers < 200, "no such question came up");
			Answer(true);
			Host.Wait(5);
			if (Game.gameCompleted) {
				NewGame();
			}
		}
	}
}
