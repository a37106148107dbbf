/*
 * Draws the on-screen answer controls for a listening quiz and holds the digits the player enters.
 * The controller first calls Reset and then one of the pattern methods (Dollers, SecPat1, Buttons,
 * Pcs, SecPat3, Min, TimePat4, TriNum), which only switch flags on or off. OnGUI reads those flags
 * every frame to choose a layout: up to four wrapping digit columns, three shuffled choice
 * buttons, or a two-column panel with a unit word. Submit and the choice buttons call back into
 * GameController_rweD, which judges the answer and later schedules the next Reset.
 */
using UnityEngine;

public class AnsweringTools : MonoBehaviour {
	public GUISkin my_skin;

	/// <summary>
	/// Digit columns, each kept in 0..9 by the up and down buttons; CheckAnswer in the controller
	/// joins them in order into one string and compares it with the stored answer.
	/// </summary>
	public int _currentInt1;
	public int _currentInt2;
	public int _currentInt3;
	public int _currentInt4;

	/// <summary>
	/// Time-mode counters that step together with columns one and three, wrapping in 0..1 and 0..5
	/// so the tens digits of hour and minute stay in range.
	/// </summary>
	public int _currentIntTime1;
	public int _currentIntTime2;
	
	#region bool variables
	/// <summary>
	/// Layout flags read by OnGUI; Reset sets the default four-column panel with submit shown, and
	/// each pattern method changes only a few of them.
	/// </summary>
	public bool numPanel;
	public bool pattern1_dot;
	public bool pattern1_doller;
	public bool pattern1_sec;
	public bool pattern2;
	public bool pattern3;
	public bool pattern3_pcs;
	public bool pattern3_sec;
	public bool pattern3_min;
	public bool pattern4;
	public bool pattern4_pm;
	public bool pattern5;
	public bool submitButton;
	public bool _disableButtons;
	#endregion

	#region Pattern2 variables
	/// <summary>
	/// Labels for the three choice buttons; the controller replaces the array for each button
	/// question, and entry 0 is always the one that plays the correct sound.
	/// </summary>
	public string[] buttonString = new string[3];  
    /// <summary>
    /// Button positions, shuffled once in Start so the correct entry 0 does not always sit on the
    /// left.
    /// </summary>
    private Rect[] buttonRect = new Rect[3];
    private Rect used;
    private int rectID;
	#endregion

	private GameController_rweD _mainControll;
	private AudioSource _numChange;
	private AudioSource _click;
	private string endString;
	/// <summary>
	/// Lower GUI.depth values draw on top, so this panel draws over the controller's depth-2
	/// background and play button and under the depth-0 result labels.
	/// </summary>
	private int _guiDepth = 1;

	#region set int variable to zeor if pass game to another level
	/// <summary>
	/// Called by Reset so that every new question starts from all zeros.
	/// </summary>
	public void SetIntToZero () {
		_currentInt1 = 0;
		_currentInt2 = 0;
		_currentInt3 = 0;
		_currentInt4 = 0;

		_currentIntTime1 = 0;
		_currentIntTime2 = 0;
	}
	#endregion
	
	/// <summary>
	/// Audio sources are looked up by scene object name, and the controller must sit on the same
	/// GameObject for GetComponent to find it.
	/// </summary>
	void Start () {
		_numChange = GameObject.Find("_numChange").audio;
		_click = GameObject.Find("_click").audio;
		_mainControll = GetComponent<GameController_rweD>();

		// Each button is height/2.5 wide and height/5 tall with a 20-pixel gap; at a screen height
		// of 600 they are 240 by 120 at x 0, 260 and 520.
		buttonRect[0] = new Rect(0, 0, Screen.height / 2.5f, Screen.height / 5);
        buttonRect[1] = new Rect(Screen.height / 2.5f + 20, 0, Screen.height / 2.5f, Screen.height / 5);
        buttonRect[2] = new Rect(Screen.height / 1.25f + 40, 0, Screen.height / 2.5f, Screen.height / 5);
      
        // Fisher–Yates shuffle: the integer Random.Range excludes its upper bound, so slot i swaps
        // with a random slot from i to 2 and every order of the three positions can occur.
        for (int i = 0; i < buttonRect.Length; i++) {
            rectID = Random.Range(i, buttonRect.Length);
            used = buttonRect[i];
            buttonRect[i] = buttonRect[rectID];
            buttonRect[rectID] = used;
        }       
	}

	#region OnGUI()
	void OnGUI () {   
		GUI.depth = _guiDepth;         
        GUI.skin = my_skin;

        // Font sizes follow the screen height and are written into the shared skin's styles on
        // every frame.
        my_skin.GetStyle("buttons").fontSize = Screen.height / 15;
		my_skin.GetStyle("num Window").fontSize = Screen.height / 6;
		my_skin.GetStyle("other").fontSize = Screen.height / 5;
     
        #region number panel
        		
		// Default sizes; time and seconds questions narrow the columns and the font so that the
		// extra colon or dot and the unit text still fit.
		float columnWidth = Screen.height / 3.8f;
		float arrowHeight = Screen.height / 8f;
		float rowHeight = Screen.height / 1.8f;

		#region time setting
		// In time mode, the time counters are copied into digits one and three on every frame, so
		// whatever the up and down buttons did to the plain counters is overwritten before drawing
		// and before CheckAnswer reads them.
		if (pattern4) {
			columnWidth = Screen.height / 4.6f;
			my_skin.GetStyle("other").fontSize = Screen.height / 7;
			_currentInt1 = _currentIntTime1;
			_currentInt3 = _currentIntTime2;
		}
		#endregion

		#region switching text(sec,pcs,min,am,pm)
		// "pm" takes priority over the other suffixes; the suffixes are set by different pattern
		// methods, and after Reset at most one of them is true.
		if (pattern4_pm) {
			endString = "pm";
		}
		else if (pattern1_sec) {
			endString = "sec";
			columnWidth = Screen.height / 4.6f;
			my_skin.GetStyle("other").fontSize = Screen.height / 7;
		}
		else if (pattern3_pcs) {
			endString = "pcs";
		}	
		else if (pattern3_sec) {
			endString = "sec";
		}	
		else if (pattern3_min) {
			endString = "min";
		}
		else {
			endString = "";
		}
		#endregion
		
  		#region Submit Button
  		// While GUI.enabled is false, every control drawn after this point is greyed out and
  		// ignores clicks, until the method turns it back on at the end.
  		if (_disableButtons)
  			GUI.enabled = false;
  		else
  			GUI.enabled = true;

		// Submit disables all buttons, hides itself after half a second through DisableSubmitB,
		// and asks the controller to judge the digits; the controller then schedules the next
		// question, whose Reset makes the buttons usable again.
		if (submitButton) {
			if (GUI.Button( new Rect(Screen.width / 1.3f, Screen.height / 1.25f, Screen.height / 2.8f, Screen.height / 7), 
				"" , "Submit Button")) {
				_click.Play();
				_disableButtons = true;
				Invoke( "DisableSubmitB", 0.5f);
				_mainControll.CheckAnswer();
				_mainControll.StopAudio();
			}
		}
		#endregion

		// Layout area 1.4 screen heights wide, placed about half of that width left of the screen
		// centre, so the digit row is roughly centred.
		GUILayout.BeginArea(new Rect(Screen.width / 2f - Screen.height / 1.4f, Screen.height / 3.8f, Screen.height * 1.4f, Screen.height / 1.8f), "");

		#region pattern1
		// Main digit panel, used for dollar, seconds-with-dot, time and three-digit questions.
		if (numPanel) {
			GUILayout.BeginHorizontal(GUILayout.Height(rowHeight));
			// Empty filler label that pads the row in front of the first column.
			GUILayout.Label("", "empty label");

			#region Doller Sign
			// The dollar sign keeps its column width; without it, an equal gap keeps the digit
			// columns in the same place.
			if (pattern1_doller) {
				GUILayout.Label("$", "Other", GUILayout.Width(columnWidth));
			}
			else {
				GUILayout.Space(columnWidth);
			}
			#endregion

			#region First Column
			GUILayout.BeginVertical(GUILayout.Width(columnWidth));      
			// Up steps the digit with 9 wrapping to 0 and also steps the hour-tens counter; from
			// 1, that counter goes to 2 and wraps to 0.
			if (GUILayout.Button("", "Button Up", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
               _currentInt1++;
               if (_currentInt1 > 9)
                   _currentInt1 = 0;

                _currentIntTime1++;
                if( _currentIntTime1 > 1)
                	_currentIntTime1 = 0;
            }

			GUILayout.Box("" + _currentInt1, "Num Window", GUILayout.Width(columnWidth));

			// Down wraps 0 to 9, and the hour-tens counter wraps from 0 back to 1.
			if (GUILayout.Button("", "Button Down", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
               _currentInt1--;
               if (_currentInt1 < 0)
                   _currentInt1 = 9;

                _currentIntTime1--;
                if( _currentIntTime1 < 0)
                	_currentIntTime1 = 1;
            }
            GUILayout.EndVertical();
			#endregion

			#region Second Column
			GUILayout.BeginVertical(GUILayout.Width(columnWidth));      
			if (GUILayout.Button("", "Button Up", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
               _currentInt2++;
               if (_currentInt2 > 9)
                   _currentInt2 = 0;
            }

			GUILayout.Box("" + _currentInt2, "Num Window");

			if (GUILayout.Button("", "Button Down", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
               _currentInt2--;
               if (_currentInt2 < 0)
                   _currentInt2 = 9;
            }
            GUILayout.EndVertical();
			#endregion
			
			#region dot sign
			// Dot after the second column, so answer "1750" reads as $17.50 and "0976" reads as
			// 09.76 sec.
			if (pattern1_dot)	{
				GUILayout.Label("", "Other");
				GUILayout.Label(".", "Other");
			}
			#endregion

			#region : sign for time setting
			// Colon between the hour and minute digits, so "0235" reads as 02:35 pm.
			if (pattern4)	{
				GUILayout.Label(":", "Other");
			}
			#endregion

			#region Third Column
			GUILayout.BeginVertical(GUILayout.Width(columnWidth));      
			// The third column also drives the minute-tens counter, which wraps within 0..5.
			if (GUILayout.Button("", "Button Up", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
               _currentInt3++;
               if (_currentInt3 > 9)
                   _currentInt3 = 0;
                
                _currentIntTime2++;
                if(_currentIntTime2 > 5)
                	_currentIntTime2 = 0;
            }

			GUILayout.Box("" + _currentInt3, "Num Window");

			if (GUILayout.Button("", "Button Down", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
                // Down wraps 0 to 9, and the minute-tens counter wraps from 0 back to 5.
                _currentInt3--;
                if (_currentInt3 < 0)
                    _currentInt3 = 9;

                _currentIntTime2--;
                if( _currentIntTime2 < 0)
                	_currentIntTime2 = 5;
            }
            GUILayout.EndVertical();
			#endregion

			#region Fourth Column
			// The fourth column appears only while pattern5 is set; Reset turns it on and TriNum
			// turns it off for three-digit answers.
			if (pattern5)	{
				GUILayout.BeginVertical(GUILayout.Width(columnWidth));      
				if (GUILayout.Button("", "Button Up", GUILayout.Height(arrowHeight))) {
					_numChange.Play();
	               _currentInt4++;
	               if (_currentInt4 > 9)
	                   _currentInt4 = 0;
	            }

				GUILayout.Box("" + _currentInt4, "Num Window");

				if (GUILayout.Button("", "Button Down", GUILayout.Height(arrowHeight))) {
					_numChange.Play();
					_currentInt4--;
					if (_currentInt4 < 0)
						_currentInt4 = 9;
				}
				GUILayout.EndVertical();
			}
			#endregion

			GUILayout.Space(5);
			
			#region text
			// Unit suffix such as "sec" or "pm", with an extra filler label when four columns are
			// shown so the row stays balanced.
			GUILayout.Label(endString, "Other", GUILayout.Width(columnWidth));
			if (pattern5){GUILayout.Label("", "empty label");}
			#endregion

			GUILayout.EndHorizontal();
		}
		#endregion
		
		#region pattern2
		// Choice layout: no submit button is shown, and pressing a button both judges the answer
		// and disables every button; only buttonString[0] leads to the correct sound.
		if (pattern2) {
			GUI.BeginGroup(new Rect(Screen.height / 12, Screen.height / 5, Screen.height * 1.4f, Screen.height / 2));
			
			#region buttons
			if (GUI.Button(buttonRect[0], buttonString[0], "buttons")) {
				_click.Play();
				_mainControll.PlayCorrectSound();
				_mainControll.StopAudio();
				_disableButtons = true;
			}

            if (GUI.Button(buttonRect[1],  buttonString[1], "buttons")) {
            	_click.Play();
				_mainControll.PlayIncorrectSound();
				_mainControll.StopAudio();
				_disableButtons = true;
            }

            if (GUI.Button(buttonRect[2], buttonString[2], "buttons")) {
            	_click.Play();
				_mainControll.PlayIncorrectSound();
				_mainControll.StopAudio();
				_disableButtons = true;
            }
            #endregion
            
            GUI.EndGroup();
		}
		#endregion

		#region pattern3
		// Two-digit panel, shifted right by one and a half columns, followed by the unit word
		// "pcs", "sec" or "min".
		if (pattern3) {
			GUILayout.BeginHorizontal(GUILayout.Height(rowHeight));
			GUILayout.Space(columnWidth * 1.5f);

			#region First Column
			GUILayout.BeginVertical(GUILayout.Width(columnWidth));      
			if (GUILayout.Button("", "Button Up", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
                _currentInt1++;
                if (_currentInt1 > 9)
                    _currentInt1 = 0;
            }

			GUILayout.Box("" + _currentInt1, "Num Window");

			if (GUILayout.Button("", "Button Down", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
                _currentInt1--;
                if (_currentInt1 < 0)
                    _currentInt1 = 9;
            }
            GUILayout.EndVertical();
			#endregion

			#region Second Column
			GUILayout.BeginVertical(GUILayout.Width(columnWidth));      
			if (GUILayout.Button("", "Button Up", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
                _currentInt2++;
                if (_currentInt2 > 9)
                    _currentInt2 = 0;
            }

			GUILayout.Box("" + _currentInt2, "Num Window");

			if (GUILayout.Button("", "Button Down", GUILayout.Height(arrowHeight))) {
				_numChange.Play();
                _currentInt2--;
                if (_currentInt2 < 0)
                    _currentInt2 = 9;
            }
            GUILayout.EndVertical();
			#endregion
			
			#region text
			GUILayout.Label(endString, "Other");
			GUILayout.Label("", "empty label");
			#endregion

			GUILayout.EndHorizontal();
		}
		#endregion
		
		GUILayout.EndArea();

		// Restores GUI.enabled so that later GUI drawing in this frame is not greyed out.
		GUI.enabled = true;

		#endregion		
	}
	#endregion

	#region public void Reset()
	/// <summary>
	/// Must run before any pattern method, because those methods only add flags on top of these
	/// defaults; PickOne keeps that order.
	/// </summary>
	public void Reset () {
		_disableButtons = false;
		submitButton = true;

		#region reset all boolean
		numPanel = true;

		pattern1_dot = false;
		pattern1_doller = false;
		pattern1_sec = false;

		pattern2 = false;

		pattern3 = false;
		pattern3_pcs = false;
		pattern3_sec = false;
		pattern3_min = false;
		
		pattern4 = false;
		pattern4_pm = false;
		
		pattern5 = true;
		#endregion

		SetIntToZero();
	}
	#endregion

	#region private void DisableSubmitB()
	/// <summary>
	/// Invoked half a second after submit is pressed, so the button disappears until the next
	/// Reset.
	/// </summary>
	private void DisableSubmitB () {
		submitButton = false;
	}
	#endregion

	#region public void Dollers()
	/// <summary>
	/// Four digits with a dollar sign and a dot, e.g. "0850" shown as $08.50.
	/// </summary>
	public void Dollers () {
		pattern1_dot = true;
		pattern1_doller = true;
	}
	#endregion

	#region public void SecPat1()
	/// <summary>
	/// Four digits with a dot and the suffix "sec".
	/// </summary>
	public void SecPat1 () {
		pattern1_dot = true;
		pattern1_sec = true;
	}
	#endregion

	#region public void Buttons()
	/// <summary>
	/// Swaps the digit panel and submit button for the three choice buttons.
	/// </summary>
	public void Buttons () {
		numPanel = false;
		submitButton = false;
		pattern2 = true;
	}
	#endregion

	#region public void Pcs()
	/// <summary>
	/// Two-digit panel with the suffix "pcs"; SecPat3 and Min below differ only in the suffix.
	/// </summary>
	public void Pcs () {
		numPanel = false;
		pattern3 = true;
		pattern3_pcs = true;
	}
	#endregion

	#region public void SecPat3()
	public void SecPat3 () {
		numPanel = false;
		pattern3 = true;
		pattern3_sec = true;
	}
	#endregion

	#region public void Min()
	public void Min () {
		numPanel = false;
		pattern3 = true;
		pattern3_min = true;
	}
	#endregion

	#region public void TimePat4()
	/// <summary>
	/// Four columns with a colon and "pm", where the first and third digits come from the limited
	/// time counters.
	/// </summary>
	public void TimePat4 () {
		pattern4 = true;
		pattern4_pm = true;
	}
	#endregion

	#region public void TriNum()
	/// <summary>
	/// Keeps the dollar sign but drops the dot and the fourth column, e.g. "300" shown as $300.
	/// </summary>
	public void TriNum () {
		pattern1_doller = true;
		pattern5 = false;
	}
	#endregion
}
