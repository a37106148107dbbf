/*
 * Draws an immediate-mode top bar with a web link, two panel toggles labelled Extras and Credits,
 * and an Exit button, and shows a blog text, worked maths examples or a scrolling credits list
 * beneath it. OnGUI rebuilds everything on each pass from the toggle, tab and scroll fields, while
 * Update only feeds single-finger touch drags into the shared scroll offset. A panel opening or
 * closing is detected by comparing each toggle with its value from the previous pass. That change
 * plays a click and sets disable flags on the answer box and the game controller, so input behind
 * the panel is blocked. Credit rows are built from three parallel arrays read at the same index,
 * and a small QuestionDetail holder pairs an audio source with a type and an answer string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Menu_rweD : MonoBehaviour 
{
	/// <summary>
	/// Applied on every OnGUI pass; its named styles are looked up by name, and their font sizes
	/// are rewritten on each pass.
	/// </summary>
	public GUISkin _mySkin;
	/// <summary>
	/// _menuUp is shown on a toggle while its panel is open and _menuDown while it is closed.
	/// </summary>
	public Texture _menuUp;
	public Texture _menuDown;
	/// <summary>
	/// _toggle2 is the Extras panel state and _toggle3 the Credits panel state; at most one is true
	/// after an OnGUI pass, because each panel clears the other.
	/// </summary>
	public bool _toggle2;
	public bool _toggle3;
	public AnsweringTools answerBox;
	public GameController_rweD _mainC;

	/// <summary>
	/// toolbarInt is the selected Extras tab (0 blog, 1 maths); previousInt holds its value from
	/// the last pass so that a tab change plays the click once.
	/// </summary>
	private int toolbarInt;
	private int previousInt;
	private int _guiDepth;
	string[] toolbarStrings = {"blog","maths used in this activity"};
	
	/// <summary>
	/// Last seen values of _toggle2 and _toggle3, used to detect the pass on which a panel opens or
	/// closes.
	/// </summary>
	private bool previousState1;
	private bool previousState2;
	/// <summary>
	/// Scales touch drag pixels into scroll offset: a 10 pixel drag moves the view by 40.
	/// </summary>
	float scrollSpeed = 4f;

	/// <summary>
	/// Set from toolbarInt after the toolbar is drawn, so the shown content follows a tab change on
	/// the next OnGUI pass.
	/// </summary>
	private bool _blogBool;
	private bool _mathsBool;

	private string _blog = "Many people say that maths is boring.  Or it isn't practical.  I think it can be boring.  But it doesn't have to be.  Maths can be impractical.  But it doesn't have to be.  Have you played any of the Professor Layton games?  Those games are an excellent example of fun maths.  Real life math problems can be interesting and useful.   You can use maths to work out how much you should each pay when you buy pizza with your friends.";
	/// <summary>
	/// Left-column labels paired by index with _extrasMaths, which alternates a question and its
	/// working; the loop runs over this array's length, so both arrays must stay the same length.
	/// </summary>
	string[] _extrasQuestion = {"Question","Maths used","Question","Maths used","Question","Maths used","Question","Maths used","Question","Maths used","Question","Maths used","Question","Maths used","Question","Maths used"};
	string[] _extrasMaths = {"Harry, Larry and Joe want to eat pizza tonight.  They bought two large pizzas.  Each pizza costs $15.  How much do they each have to pay?","Each person's cost = (cost of pizza x number of pizzas) / number of friends\n\n" ,
		                     "Jill is on holiday in San Fransisco.  Her guidebook says that if you like the service you receive, you should tip 20%.  Jill ate a tasty burger at a cafe.  It cost $5.  If Jill gives a 20% tip, how much is her tip?  ","Tip = cost of burger x 20%\n\n",
		                     "Jo goes to the store and buys a loaf of bread, a bottle of milk and a packet of butter.  The bread is $1.50, the milk $2, and the butter is $1.  How much change will he get from a $5 note?","Change = $5 - ($1.50 + $2 + $1)\n\n",
		                     "Brenda sold her Grandfather's antique clock.  It sold at auction for $400.  The auction house takes 25% of the selling price.  How much did Brenda receive?","Price of clock (after Auction House fee) = $400 - ($400 x 25%)\n\n",
		                     "Micah is going to the airport.  She could take a taxi.  It costs $30.  Or she could ride a bus to the city ($15), and then take a train to the airport ($10).  Which option is cheaper?","(Bus $15 + Train $10 = $25) < Taxi ($30)\n\n",
		                     "Alex, Blair, Chris and David have a bag of lollies.  There are 8 strawberriesncreams, 12 jawbreakers and 4 sourbombs.  How many lollies will each receive?","Each person receives = (8 + 12 + 4) / 4\n\n",
		                     "Martha is going to a work meeting.  The meeting is at a building 4 blocks away.  It takes her 20 minutes to walk to the building.  If she wants to arrive at the meeting 5 minutes early for a 3pm meeting, at what time should she leave her office?","This problem uses - (subtraction).\nArrival time = 3:00 - 5 minutes = 2:55\nDeparture time = 2:55 - 20 minutes = 2:35\n\n",
		                     "Fiona borrowed 3 library books and forgot to return them on time.  She returned them 3 days late.  If the library charges $1 per book per day late, how much is her late fee?","This problem uses x (multiplication).\nFee = 3 (number of books) x $1 (fee) x 3 (number of days) = $9\n\n"};

	
	/// <summary>
	/// The first numOfSound entries of the credit arrays are sounds and the rest are images.
	/// </summary>
	private int numOfSound = 5;
	/// <summary>
	/// creditName, creditLink and lisenceLink are parallel: index i gives a row's label, the target
	/// of its credit button and the target of its licence button.
	/// </summary>
	string[] creditName = {"flip1 by sound_artist1","Derivative of flipcard by sound_artist2","Derivative of PianoMoodHappy1 by sound_artist3","PianoMoodHappy7 by sound_artist3","PianoMood25 by sound_artist3",
		"Derivative of Slice of Pizza by clip_artist1","Derivative of Cheeseburger by clip_artist1","Derivative of loaf of bread by clip_artist2","Derivative of Scripted Grandfather Clock by clip_artist3","Derivative of Plane by clip_artist4",
		"Derivative of Nimm2-type candy by clip_artist5","Derivative of city skyline by clip_artist6","Derivative of Palette Icon by clip_artist7","Derivative of Stack of three books by clip_artist8","Derivative of Milk tetra pack by clip_artist9",
		"Derivative of Cesta de la compra vacAa. Empty shopping basket by clip_artist10","Derivative of bread by clip_artist11","Derivative of Extra Virgin Olive Oil bottle by clip_artist12","Derivative of Sandwich by clip_artist1","Derivative of Pepperoni Pizza by clip_artist13",
		"Derivative of Espresso by clip_artist1","Derivative of Travel Globe by clip_artist1","Derivative of Money - banknotes and coin by clip_artist14","Derivative of Leaf Rake by clip_artist15","Derivative of simple VHS tape by clip_artist16",
		"Derivative of runer start by clip_artist17","Derivative of Swimmer on the Blocks by clip_artist18","Derivative of Cake by clip_artist19","Derivative of Link symbol by clip_artist20"
	};
	string[] creditLink = {"http://www.freesound.org/people/sound_artist1/sounds/63533/",
		"http://www.freesound.org/people/sound_artist2/sounds/84322/",
		"http://www.freesound.org/people/sound_artist3/sounds/128540/",
		"http://www.freesound.org/people/sound_artist3/sounds/128559/",
		"http://www.freesound.org/people/sound_artist3/sounds/29830/",
		"https://openclipart.org/detail/150637/slice-of-pizza-by-clip_artist1",
		"https://openclipart.org/detail/149335/cheeseburger-by-clip_artist1",
		"https://openclipart.org/detail/1038/loaf-of-bread-by-clip_artist2",
		"https://openclipart.org/detail/184881/scripted-grandfather-clock-by-clip_artist3-184881\t",
		"https://openclipart.org/detail/74371/plane-by-clip_artist4\t",
		"https://openclipart.org/detail/16405/nimm2-type-candy-by-clip_artist5",
		"https://openclipart.org/detail/96361/city-skyline-by-clip_artist6\t",
		"https://openclipart.org/detail/173795/palette-icon-by-clip_artist7-173795\t",
		"https://openclipart.org/detail/192515/stack-of-three-books-by-clip_artist8-192515",
		"https://openclipart.org/detail/193718/milk-tetra-pack-by-clip_artist9-193718",
		"https://openclipart.org/detail/172703/cesta-de-la-compra-vac%C3%83%C2%ADa.-empty-shopping-basket-by-clip_artist10-172703",
		"https://openclipart.org/detail/16974/bread-by-clip_artist11",
		"https://openclipart.org/detail/170347/extra-virgin-olive-oil-bottle-by-clip_artist12-170347",
		"https://openclipart.org/detail/150769/sandwich-by-clip_artist1",
		"https://openclipart.org/detail/189439/pepperoni-pizza-by-clip_artist13-189439",
		"https://openclipart.org/detail/193100/espresso-by-clip_artist1-193100",
		"https://openclipart.org/people/clip_artist1/travel-globe.svg",
		"https://openclipart.org/detail/2889/money---banknotes-and-coin-by-clip_artist14",
		"https://openclipart.org/detail/26215/Leaf_Rake-by-clip_artist15",
		"https://openclipart.org/detail/18997/simple-vhs-tape-by-clip_artist16",
		"https://openclipart.org/detail/76975/runer-start-by-clip_artist17",
		"https://openclipart.org/detail/190948/swimmer-on-the-blocks-by-clip_artist18-190948",
		"https://openclipart.org/detail/181486/cake-by-clip_artist19-181486",
		"https://openclipart.org/detail/196224/link-symbol-by-clip_artist20-196224"
	};

	string[] lisenceLink = {"http://creativecommons.org/publicdomain/zero/1.0/","http://creativecommons.org/publicdomain/zero/1.0/",
							"http://creativecommons.org/licenses/by/3.0/","http://creativecommons.org/licenses/by/3.0/","http://creativecommons.org/licenses/by/3.0/",
							"https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share",
							"https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share",
							"https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share",
							"https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share",
							"https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share","https://openclipart.org/share"};

	/// <summary>
	/// Shared click sound, played on toggle changes, tab changes and the web-link button.
	/// </summary>
	AudioSource _click;


	/// <summary>
	/// Icons drawn on the Extras and Credits toggles, swapped between _menuUp and _menuDown on each
	/// pass.
	/// </summary>
	Texture _menuArrow;
	Texture _menuArrowC;

	/// <summary>
	/// Scroll offset shared by the maths list and the credits list, written both by the scroll
	/// views and by touch drags in Update.
	/// </summary>
	Vector2 scrollPosition;
	/// <summary>
	/// Shows the Extras icon as open until the first OnGUI pass sets it. It needs a scene object
	/// named _click that has an audio source, because every click sound goes through it.
	/// </summary>
	void Start()
	{

		_menuArrow = _menuUp;
		_click = GameObject.Find("_click").audio;


	}

	/// <summary>
	/// Reads only the first touch, and only while it is moving; its vertical delta scrolls
	/// whichever panel is open.
	/// </summary>
	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			if (touch.phase == TouchPhase.Moved)
			{
				scrollPosition.y += Input.GetTouch(0).deltaPosition.y * scrollSpeed;
			}
		}
		
	}
	
	void OnGUI()
	{

		GUI.depth = _guiDepth;
		GUI.skin = _mySkin;
		// Sizes scale with screen height using integer division: at 720 pixels the label is 24,
		// buttons are 28 and both credit styles are 27.
		_mySkin.GetStyle("_label1").fontSize = Screen.height/30;
		_mySkin.button.fontSize = Screen.height/25;
		_mySkin.GetStyle("credits buttons").fontSize = Screen.height/26;
		_mySkin.GetStyle("credits buttons2").fontSize = Screen.height/26;

		// The top bar is one eighteenth of the height tall: the link spans 0 to a third of the
		// width, Extras 0.33 to 0.56, Credits 0.56 to 0.78 and Exit 0.78 to about the right edge.
		Rect weblink1 = new Rect(0,0,Screen.width/3,Screen.height/18);
		Rect _extras = new Rect(Screen.width/3,0,Screen.width/4.5f,Screen.height/18);
		Rect _credits = new Rect(Screen.width/1.8f,0,Screen.width/4.5f,Screen.height/18);
		Rect _exit = new Rect(Screen.width/1.285f,0,Screen.width/4.6f,Screen.height/18);

		if(GUI.Button(weblink1, "More relax with english"))
		{
			_click.Play();
			Application.OpenURL("http://www.games-studio.example/#/relaxwithenglish-1-4/");
		}

		// Drawn with the button style, so one press opens the panel and the next press closes it.
		_toggle2 = GUI.Toggle(_extras, _toggle2,new GUIContent("Extras",_menuArrow),"button");

		if (_toggle2)
		{
			// Extras is drawn first, so opening it clears Credits before the Credits toggle is
			// drawn in this pass.
			if(_toggle3)
			{
				_toggle3 = false;
			}
			// Blocks the game controller's button while a panel covers a finished game. The check
			// after the Credits panel clears this once both panels are closed.
			if(_mainC.gameCompleted)
			{
				_mainC._disableButton = true;
			}

			_menuArrow = _menuUp;
			// The panel starts one sixteenth of the height down, just under the top bar, and fills
			// the rest of the screen.
			GUILayout.BeginArea(new Rect(0,Screen.height/16,Screen.width,Screen.height - Screen.height/16),string.Empty,"extras bg");
			// Tab 0 is the blog and tab 1 the maths list, matching the order of toolbarStrings.
			toolbarInt = GUILayout.Toolbar (toolbarInt, toolbarStrings,"extras menu",GUILayout.Height(Screen.height/9));
			GUILayout.BeginVertical();
			if(_blogBool)
				GUILayout.Box(_blog,"extras blog");
			if(_mathsBool)
			{
				GUILayout.Space(15);
				// Full width and four fifths of the height, which leaves room for the toolbar and
				// the spacing above it.
				scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - Screen.height/5));
				for(int i = 0; i < _extrasQuestion.Length; i++)
				{
					GUILayout.BeginHorizontal();
					// The label column is a fixed Screen.height/3.5 wide, about 205 pixels at 720,
					// and the working text fills the rest of the row.
					GUILayout.Box(_extrasQuestion[i],GUILayout.Width(Screen.height/3.5f));
					GUILayout.Box(_extrasMaths[i]);
					
					GUILayout.EndHorizontal();
				}
				GUILayout.EndScrollView();
			}
			GUILayout.EndVertical();
			GUILayout.EndArea();

		}
		else
			_menuArrow = _menuDown;
		if(toolbarInt == 0)
		{
			_blogBool = true;
			_mathsBool = false;
		}
		if(toolbarInt == 1)
		{
			_mathsBool =  true;
			_blogBool = false;
		}


		// Switching straight from Credits to Extras leaves the buttons disabled. This check
		// disables them on opening, and the Credits check does not re-enable them because _toggle2
		// is already true.
		if(_toggle2 != previousState1)
		{
			previousState1 = _toggle2;
			_click.Play();
			if(!_toggle3 && previousState1)
			{
				DisableButtons();
			}
			if(!_toggle2 && !previousState2)
			{
				EnableButtons();
			}
		}
		
		// Plays the click once per tab change.
		if(toolbarInt != previousInt)
		{
			previousInt = toolbarInt;
			_click.Play();
		}

		// Row unit for credits, 72 pixels at a height of 720, used for the square link buttons,
		// their gaps and the header widths.
		float _creditsHeight = Screen.height/10f;

		// A rich-text size tag. The labels show it as a size only if the style has rich text
		// turned on.
		string header = "<size=20>";
		_toggle3 = GUI.Toggle(_credits, _toggle3,new GUIContent("Credits",_menuArrowC),"button");

		if (_toggle3)
		{
			// Credits is drawn after Extras, so opening it clears Extras here, and the Extras
			// change check sees this on the next pass.
			if(_toggle2)
			{
				_toggle2 = false;
			}
			if(_mainC.gameCompleted)
			{
				_mainC._disableButton = true;
			}
			// Unlike the Extras panel, Credits sets the answer box flag on every pass while it is
			// open, not only when it opens.
			answerBox._disableButtons = true;
			_menuArrowC = _menuUp;
			GUILayout.BeginArea(new Rect(0,Screen.height/16,Screen.width,Screen.height - Screen.height/16),string.Empty,"credits bg");
			GUILayout.BeginVertical();

			scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(Screen.height - Screen.height/16));
			
			GUILayout.BeginHorizontal();
			// Each header is 1.5 units wide, roughly above its column of link buttons.
			GUILayout.Label(	header+"Credit\nlink</size>","simple label",GUILayout.Width(_creditsHeight * 1.5f));
			GUILayout.Label(header+"License\nlink</size>","simple label",GUILayout.Width(_creditsHeight*1.5f));

			GUILayout.Label("Sounds","simple label");
			GUILayout.EndHorizontal();

			// Each row holds a quarter-unit indent, the credit button, a half-unit gap, the
			// licence button, another half-unit gap and the name; at 720 pixels the name starts
			// 234 pixels in.
			for(int i = 0; i < numOfSound; i++)
			{
				GUILayout.BeginHorizontal();
				GUILayout.Space(_creditsHeight/4);
				if(GUILayout.Button(string.Empty,"weblinks",GUILayout.Width(_creditsHeight),GUILayout.Height(_creditsHeight)))
				{
					Application.OpenURL(creditLink[i]);
				}
				GUILayout.Space(_creditsHeight/2);
				if(GUILayout.Button(string.Empty,"lisence links", GUILayout.Width(_creditsHeight),GUILayout.Height(_creditsHeight)))
				{
					Application.OpenURL(lisenceLink[i]);
				}
				GUILayout.Space(_creditsHeight/2);
				GUILayout.Label(creditName[i], "credits buttons");
				GUILayout.EndHorizontal();
				GUILayout.Space(10f);
			}
			GUILayout.BeginHorizontal();
			// An indent of three units, 216 pixels at 720, places the heading near the name
			// column.
			GUILayout.Space(_creditsHeight * 3);
			GUILayout.Label("Images","simple label");
			GUILayout.EndHorizontal();
			GUILayout.Space(25);
			// Image rows run from index numOfSound to the end of creditName. creditLink and
			// lisenceLink must have at least as many entries as creditName.
			for(int i = numOfSound; i < creditName.Length; i++)
			{
				
				GUILayout.BeginHorizontal();
				GUILayout.Space(_creditsHeight/4);
				if(GUILayout.Button(string.Empty,"weblinks",GUILayout.Width(_creditsHeight),GUILayout.Height(_creditsHeight)))
				{
					Application.OpenURL(creditLink[i]);
				}
				GUILayout.Space(_creditsHeight/2);
				if(GUILayout.Button(string.Empty,"lisence links", GUILayout.Width(_creditsHeight),GUILayout.Height(_creditsHeight)))
				{
					Application.OpenURL(lisenceLink[i]);
				}
				GUILayout.Space(_creditsHeight/2);
				GUILayout.Label(creditName[i], "credits buttons");

				GUILayout.EndHorizontal();
				GUILayout.Space(10f);
			}


			GUILayout.EndScrollView();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
		else
			_menuArrowC = _menuDown;
		
		// Mirrors the Extras check: opening Credits with Extras closed disables the answer box and
		// play button, and closing it with Extras closed enables them again.
		if(_toggle3 != previousState2)
		{
			previousState2 = _toggle3;
			_click.Play();
			if(!_toggle2 && previousState2)
			{
				DisableButtons();
			}
			if(!_toggle2 && !previousState2)
			{
				EnableButtons();
			}
		}
		if(_mainC._disableButton && !_toggle3 && !_toggle2)
		{
			_mainC._disableButton = false;
		}

		if(GUI.Button(_exit, "Exit"))
		{
			// Application.Quit is ignored when running in the Unity editor.
			Application.Quit();
		}
	}

	/// <summary>
	/// DisableButtons and EnableButtons change the answer box flag and the controller's play-button
	/// flag together; OnGUI calls them only when a panel opens or closes.
	/// </summary>
	void DisableButtons()
	{
		answerBox._disableButtons = true;
		_mainC._disablePlaybutton = true;
	}
	void EnableButtons()
	{
		answerBox._disableButtons = false;
		_mainC._disablePlaybutton = false;
	}

}


/// <summary>
/// Holder that pairs an audio source with a question type and its answer string, all filled by the
/// constructor.
/// </summary>
public class QuestionDetail
{
	public AudioSource m_Audio;
	public string m_Type;
	public string m_Answer;
	
	public QuestionDetail(AudioSource _audio, string type, string answer)
	{
		m_Type = type;
		m_Audio = _audio;
		m_Answer = answer;
	}
}
