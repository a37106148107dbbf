/*
 * Runs one round of ten listening questions, picked in random order from a fixed list. Start
 * shuffles the questions together with their texts and backgrounds, then PickOne sets up
 * AnsweringTools for the current question. An answer comes back either through CheckAnswer or
 * directly through PlayCorrectSound and PlayIncorrectSound. Each of these shows a result label and
 * schedules GoToNext, which advances the counter and calls PickOne again, until the completion
 * menu appears.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameController_rweD : MonoBehaviour {
	public GUISkin _mySkin;
	/// <summary>
	/// One background per question, shuffled in step with m_list so that index i always belongs to
	/// question i.
	/// </summary>
	public Texture2D[] _background;
	/// <summary>
	/// Entry 0 is the idle play-button image and entry 1 is shown once the question audio has been
	/// played.
	/// </summary>
	public Texture2D[] _playButton;

	public bool _disablePlaybutton;
	public bool gameCompleted;
	/// <summary>
	/// Scratch index for the shuffle; it keeps its last value afterwards.
	/// </summary>
	public int index;
	public bool _disableButton;

	#region private variables
	private int _count;
	/// <summary>
	/// Number of questions asked per round; the rest of the shuffled list is never reached.
	/// </summary>
	private int maxCount = 10;
	private List<QuestionDetail> m_list = new List<QuestionDetail>();
	private int _guiDepth = 2;
	
	private AudioSource _audio;
	private AudioSource _correct;
	private AudioSource _incorrect;
	private AudioSource _nextQuestion;

	private AnsweringTools _answerBox;
	private Texts_rweD _textsE;
	private QuestionDetail usedList;
	private Label_rweD _label;

	private string usedString;
	private Texture2D usedTex;
	#endregion

	#region Awake()
	/// <summary>
	/// Each entry holds a question's audio, a type string that PickOne maps to a panel layout and
	/// CheckAnswer maps to a digit count, and the answer as a string of digits; button questions
	/// are judged by which button is pressed, not by this string.
	/// </summary>
	void Awake () {
		m_list.Add(new QuestionDetail(GameObject.Find("Q1").audio, "dollers", "1000"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q2").audio, "dollers", "0100"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q3").audio, "dollers", "0050"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q4").audio, "triple num", "300"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q5").audio, "buttons", "bus & train"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q6").audio, "num_pcs", "06"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q7").audio, "time", "0235"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q8").audio, "buttons", "red & yellow"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q9").audio, "dollers", "0900"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q10").audio, "dollers", "1750"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q11").audio, "num_sec", "49"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q12").audio, ".sec", "0976"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q13").audio, "dollers", "2100"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q14").audio, "dollers", "1000"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q15").audio, "triple num", "150"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q16").audio, "triple num", "120"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q17").audio, "dollers", "0850"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q18").audio, "dollers", "0300"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q19").audio, "time", "0600"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q20").audio, "time", "0445"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q21").audio, "num_min", "30"));		
		m_list.Add(new QuestionDetail(GameObject.Find("Q22").audio, "buttons", "coffee & mini pizza"));
		m_list.Add(new QuestionDetail(GameObject.Find("Q23").audio, "buttons", "Bread"));
	}
	#endregion

	#region Start()
	void Start () {
		gameCompleted = false;
		_count = 0;

		_answerBox = GetComponent<AnsweringTools>();
		_textsE = GetComponent<Texts_rweD>();
		_label = GetComponent<Label_rweD>();
		
		_correct = GameObject.Find("_correct").audio;
		_incorrect = GameObject.Find("_incorrect").audio;
		_nextQuestion = GameObject.Find("_nextQuestion").audio;
		

		// Swaps the Texts_rweD arrays and _background in the same steps as m_list so they stay
		// aligned; each of them needs at least as many entries as m_list, or the swaps fail.
		for (int i = 0; i < m_list.Count; i++) {
			index = Random.Range(i, m_list.Count);
			usedList = m_list[index];
			m_list[index] = m_list[i];
			m_list[i] = usedList;
			
			usedString = _textsE.engTxt[index];
			_textsE.engTxt[index] = _textsE.engTxt[i];
			_textsE.engTxt[i] = usedString;
			
			usedString = _textsE.hint[index];
			_textsE.hint[index] = _textsE.hint[i];
			_textsE.hint[i] = usedString;

			usedString = _textsE.questionSentence[index];
			_textsE.questionSentence[index] = _textsE.questionSentence[i];
			_textsE.questionSentence[i] = usedString;

			usedString = _textsE.answer4Label[index];
			_textsE.answer4Label[index] = _textsE.answer4Label[i];
			_textsE.answer4Label[i] = usedString;
			
			usedTex = _background[index];
			_background[index] = _background[i];
			_background[i] = usedTex;
		}			
		
		PickOne();
	}
	#endregion

	#region private void PickOne()
	/// <summary>
	/// Reset runs first because the pattern methods below only switch some flags on top of the
	/// defaults.
	/// </summary>
	private void PickOne () {
		_answerBox.Reset();
		_mySkin.GetStyle("Play Button").normal.background = _playButton[0];
		
		// After maxCount questions, the digit panel and submit button are hidden and OnGUI shows
		// the completion menu instead.
		if (_count == maxCount) {
			gameCompleted = true;
			_answerBox.numPanel = false;
			_answerBox.submitButton = false;
			return;
		}		

		_nextQuestion.Play();
		_disablePlaybutton = false;
		_audio = m_list[_count].m_Audio;
		_textsE._textId = _count;
		_mySkin.label.normal.background = _background[_count];

		string usedType = m_list[_count].m_Type;

		if (usedType == "dollers") {
			_answerBox.Dollers();
		}
		else if (usedType == ".sec") {
			_answerBox.SecPat1();
		}
		else if (usedType == "buttons") {
			// The choice labels are filled in before the choice layout is switched on.
			Buttons();
			_answerBox.Buttons();
		}
		else if (usedType == "num_pcs") {
			_answerBox.Pcs();
		}
		else if (usedType == "num_sec") {
			_answerBox.SecPat3();
		}
		else if (usedType == "num_min") {
			_answerBox.Min();
		}	
		else if (usedType == "time") {
			_answerBox.TimePat4();
		}
		else if (usedType == "triple num") {
			_answerBox.TriNum();
		}
	}
	#endregion

	#region OnGUI()
	void OnGUI () {
		GUI.depth = _guiDepth;
		GUI.skin = _mySkin;

		// A full-screen label draws the current question's background, which PickOne placed in the
		// skin's label style.
		GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "");
		
		#region Play audio button
		if (_disablePlaybutton)
			GUI.enabled = false;
        else 
        	GUI.enabled = true;
		
		// Plays the question audio; StopAudio disables this button again once an answer is given.
		if (GUI.Button(new Rect(20, 50, Screen.height / 3.5f, Screen.height / 3.5f), "", "Play Button")) {
			_audio.Play();
			_mySkin.GetStyle("Play Button").normal.background = _playButton[1];
		}
		#endregion
		
		GUI.enabled = true;

		#region Completed Menu
		// The completion menu reloads the current scene to start a new round, or opens an external
		// feedback page.
		if (gameCompleted) {
			_disablePlaybutton = true;

			if (_disableButton)
				GUI.enabled = false;
        	else 
        		GUI.enabled = true;

        	GUILayout.BeginArea( new Rect(Screen.width / 2 - Screen.height / 3, Screen.height / 5f, 
        		Screen.height / 1.5f, Screen.height / 1.6f));
        	if (GUILayout.Button("", "completed menu")) {
        		Application.LoadLevel(Application.loadedLevel);
        	}

        	if (GUILayout.Button("", "feedback", GUILayout.Height(Screen.height / 5.5f))) {	
				Application.OpenURL("http://www.caldetec.example/contact");
			}
        	GUILayout.EndArea();
			GUI.enabled = true;
		}
		#endregion
	}
	#endregion
	
	#region private void Buttons()
	/// <summary>
	/// Chooses the choice texts by the name of the question's audio object; entry 0 must be the
	/// right answer because AnsweringTools plays the correct sound only for button 0.
	/// </summary>
	private void Buttons () {
		string listName  = m_list[_count].m_Audio.name;
		
		if (listName == "Q5") {
			_answerBox.buttonString = new string[3] {"bus and train", "taxi", "they are the same"};
		}
		else if (listName == "Q8") {
			_answerBox.buttonString = new string[3] {"red and yellow", "red and green", "purple and brown"};
		}
		else if (listName == "Q22") {
			_answerBox.buttonString = new string[3] {"coffee and mini pizza", "coffee and sandwich", "he could buy either"};
		}
		else if (listName == "Q23") {
			_answerBox.buttonString = new string[3] {"Bread", "Rice", "Milk"};
		}
	}
	#endregion

	#region public void CheckAnswer()
	/// <summary>
	/// Joins the entered digits into a string, e.g. digits 0 and 6 give "06" for a num_pcs answer;
	/// two-digit types use two columns, "triple num" uses three, and every other type uses all
	/// four.
	/// </summary>
	public void CheckAnswer () {
		string usedType = m_list[_count].m_Type;
		string usedAnswer = m_list[_count].m_Answer;

		if (usedType == "num_pcs" || usedType == "num_sec" || usedType == "num_min") {
			if (usedAnswer == _answerBox._currentInt1.ToString() + _answerBox._currentInt2.ToString()) {
				PlayCorrectSound();
			}
			else {
				PlayIncorrectSound();
			} 
		}
		else if (usedType == "triple num") {
			if (usedAnswer == _answerBox._currentInt1.ToString() + _answerBox._currentInt2.ToString() + _answerBox._currentInt3.ToString()) {
				PlayCorrectSound();
			}
			else {
				PlayIncorrectSound();
			} 
		}
		else {
			// For time questions, digits one and three hold the time counters, which
			// AnsweringTools copied in during drawing.
			if (usedAnswer == _answerBox._currentInt1.ToString() + _answerBox._currentInt2.ToString() + _answerBox._currentInt3.ToString() + _answerBox._currentInt4.ToString()) {
				PlayCorrectSound();
			}
			else {
				PlayIncorrectSound();
			} 

		}
	}
	#endregion

	#region public void PlayCorrectSound()
	/// <summary>
	/// The next question is scheduled one second before the sound clip ends.
	/// </summary>
	public void PlayCorrectSound () {
		_correct.Play();
		_label.ShowCorrectLabel();
		Invoke("GoToNext", _correct.audio.clip.length-1);
	}
	#endregion

	#region public void PlayIncorrectSound()
	public void PlayIncorrectSound() {
		_incorrect.Play();
		_label.ShowIncorrectLabel();
		Invoke("GoToNext", _correct.audio.clip.length-1);
	}
	#endregion

	#region private void GoToNext()
	/// <summary>
	/// The question label advances only while questions remain; PickOne itself handles reaching
	/// maxCount.
	/// </summary>
	private void GoToNext () {
		_count += 1;
		if (_count < maxCount) {
			_label.NextLabel();
		}
		PickOne();
	}
	#endregion
	
	#region public void StopAudio()
	/// <summary>
	/// Stops both the intro sound and the question audio, and keeps the play button disabled until
	/// PickOne enables it again.
	/// </summary>
	public void StopAudio () {
		_nextQuestion.Stop();
		_audio.Stop();
		_disablePlaybutton = true;
	}
	#endregion
}
