/*
 * Shows the "Question #n" banner and the correct or incorrect result, each hidden again by a
 * 4.5-second Invoke timer. The controller calls NextLabel after each answer and ShowCorrectLabel
 * or ShowIncorrectLabel when judging; the incorrect label looks up the expected answer text for
 * the current question.
 */
using UnityEngine;

public class Label_rweD : MonoBehaviour {
	public GUISkin m_skin;
	public Texture[] tick_cross;

	private Texts_rweD _textsE;
	private bool _questionNum;
	private bool _correctLabel;
	private bool _incorrectLabel;
	/// <summary>
	/// Starts at 1 and is raised only by NextLabel, so it follows the controller's question counter
	/// plus one.
	/// </summary>
	private int _questionNumber = 1;
	/// <summary>
	/// Left at 0, the lowest depth used in these files, so these labels draw on top of the answer
	/// panel and the background.
	/// </summary>
	private int _guiDepth;
	private int _answerId;

	void Start () {
		_textsE = GetComponent<Texts_rweD>();
		ShowNextLabel();
	}

	void OnGUI () {
		GUI.depth = _guiDepth;
		GUI.skin = m_skin;

		if (_questionNum) {
			GUI.Label(new Rect(Screen.width / 4, Screen.height / 3, Screen.width / 2, Screen.height / 3), "Question #" + _questionNumber, "questionId");
		}

        if (_correctLabel) {
        	// A showing result label also hides the question number banner.
        	_questionNum = false;
            GUI.Label(new Rect(Screen.width / 2 - Screen.height / 2, Screen.height / 3, 
            	Screen.height, Screen.height / 3), "Correct!", "correct label");
        }

        if (_incorrectLabel) {
       		// _questionNumber counts from 1 and is only raised on the next question, so
       		// _questionNumber - 1 is the current text index.
       		_answerId = _questionNumber - 1;
        	_questionNum = false;
            GUI.Label(new Rect(Screen.width / 2 - Screen.height / 2, Screen.height / 3, 
            	Screen.height, Screen.height / 3), "Incorrect" + "\n" + "<size=40>" + "Answer : <color=red>" 
            	+ _textsE.answer4Label[_answerId] + "</color></size>", "incorrect label");
        }
		
	}

	public void NextLabel() {      
		_questionNumber ++;
		ShowNextLabel();
	}

	private void ShowNextLabel() {
		_questionNum = true;
		// Cancelling first restarts the timer, so the banner stays for 4.5 seconds after the
		// latest call.
		CancelInvoke("DisableNumLabel");
		Invoke("DisableNumLabel", 4.5f);
	}
	
	/// <summary>
	/// Returns the banner to "Question #1" and shows it again.
	/// </summary>
	public void ResetId() {      
		_questionNumber = 1;
		ShowNextLabel();
	}

	public void ShowCorrectLabel() {
		_correctLabel = true;
		CancelInvoke("DisableCorrectLabel");
		Invoke("DisableCorrectLabel", 4.5f);
	}

	public void ShowIncorrectLabel() {
		_incorrectLabel = true;
		CancelInvoke("DisableIncorrectLabel");
		Invoke("DisableIncorrectLabel", 4.5f);
	}

	private void DisableCorrectLabel() {
		_correctLabel = false;
	}

	private void DisableIncorrectLabel() {
		_incorrectLabel = false;
	}

	private void DisableNumLabel (){
		_questionNum = false;
	}
}
