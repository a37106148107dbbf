/*
 * Shows one word problem at a time: its question sentence across the top of the screen, plus two
 * panels that slide up from the bottom, with the full problem text on the left and a hint on the
 * right. The problem is chosen by _textId from parallel arrays that Awake fills. OnGUI draws each
 * panel as a toggle, so clicking one flips _toggleTxt or _toggleHint. Each frame, Update turns
 * those flags into move flags and arrow textures, slides each panel's rect toward escapeY or
 * originalY, and plays a click when a flag has changed. Start builds the rects and finds the click
 * sound that the other methods use.
 */
using UnityEngine;

public class Texts_rweD : MonoBehaviour {
	
	/// <summary>
	/// True while the text panel is raised. OnGUI's toggle writes it, and Update reacts to it each
	/// frame. The hint panel's _toggleHint works the same way.
	/// </summary>
	public bool _toggleTxt;
	public bool _toggleHint;
	/// <summary>
	/// Indexes engTxt, hint and questionSentence in OnGUI. Each array has 23 entries, so the value
	/// must stay in 0 to 22, or OnGUI throws IndexOutOfRangeException.
	/// </summary>
	public int _textId;
	
	/// <summary>
	/// OnGUI looks up the styles "Question Text", "EngJapText" and "_label1" by name in this skin
	/// and resizes them every call.
	/// </summary>
	public GUISkin _mySkin;
	/// <summary>
	/// Arrow images shown in the panel headers: _menuUp while a panel is lowered and _menuDown
	/// while it is raised.
	/// </summary>
	public Texture _menuUp;
	public Texture _menuDown;
	
	/// <summary>
	/// Parallel arrays: entry i of each belongs to problem i. Awake replaces them with new arrays,
	/// so any values set in the Inspector are discarded.
	/// </summary>
	public string[] engTxt;
	public string[] hint;
	public string[] questionSentence;
	/// <summary>
	/// Expected answer for each problem, at the same index as the other arrays.
	/// </summary>
	public string[] answer4Label;
		
	private Rect buttonRect;
	private Rect buttonRectHint;
	
	private AudioSource _click;
	private GameController_rweD _mainControll;

	/// <summary>
	/// Slide flags for the text panel: moveOut raises it to escapeY and moveIn lowers it to
	/// originalY. Update sets exactly one of them on every frame.
	/// </summary>
	private bool moveOut;
	private bool moveIn;
	
	private bool moveOutR;
	private bool moveInR;
	
	/// <summary>
	/// Last toggle values Update has seen. They start false, matching the toggles, so a click plays
	/// only on a real change.
	/// </summary>
	private bool previousState1;
	private bool previousState2;
		
	private Texture _menuArrow1;
	private Texture _menuArrow2;
	
	/// <summary>
	/// Pixels per second. At 60 fps this is 15 px per frame, so the 559 px trip between the two
	/// heights on a 1080-high screen takes about 37 frames.
	/// </summary>
	private float buttonSpeed = 900.0f;
	
	/// <summary>
	/// At 1920x1080: buttonX = 960 - 914.3 = 45.7, buttonWidth = 914.3 and buttonHeight = 600.
	/// buttonY = 1009.3 leaves about 70 px of the panel visible.
	/// </summary>
	private float buttonX = (Screen.width/2f)- Screen.width/2.1f;
	private float buttonY = Screen.height/1.07f;
	private float buttonWidth = Screen.width/2.1f;
	private float buttonHeight = Screen.height/1.8f;
	
	/// <summary>
	/// At 1080 height, escapeY = 432 and originalY = 990.8. originalY lies above the starting
	/// buttonY, so the first frames nudge each panel up by about 18 px.
	/// </summary>
	private float escapeY = Screen.height/2.5f;
	private float originalY = Screen.height/1.09f;
	
	/// <summary>
	/// The hint panel starts 10 px right of centre. It is 1920/2.15 = 893 px wide at 1920 width,
	/// and it shares buttonHeight and both target heights with the text panel.
	/// </summary>
	private float buttonXR = (Screen.width/2f)+ 10f;
	private float buttonYR = Screen.height/1.07f;
	private float buttonWidthR = Screen.width/2.15f;
	
	/// <summary>
	/// Assigned to GUI.depth. Controls with a lower depth are drawn on top of those with a higher
	/// one.
	/// </summary>
	private int _guiDepth = 1;
	
	/// <summary>
	/// Runs before Start and before any OnGUI call, so the arrays exist by the time OnGUI indexes
	/// them.
	/// </summary>
	void Awake () {
		engTxt = new string[] { "Harry, Larry and Joe want to eat pizza tonight. They bought two large pizzas. Each pizza costs $15. How much do they each have to pay?",
								"Jill is on holiday in San Fransisco.  Her guidebook says that if you like the service you receive, you should tip 20%. Jill ate a tasty burger at a cafe. It cost $5. If Jill gives a 20% tip, how much is her tip?",
								"Jo goes to the store and buys a loaf of bread, a bottle of milk and a packet of butter. The bread is $1.50, the milk $2, and the butter is $1.  How much change will he get from a $5 note?",
								"Brenda sold her grandfather's antique clock. It sold at auction for $400. The auction house takes 25% of the selling price. How much did Brenda receive?",
								"Micah is going to the airport. She could take a taxi. It costs $30. Or she could ride a bus to the city ($15), and then take a train to the airport ($10). Which option is cheaper?",
								"Alex, Blair, Chris and David have a bag of lollies. There are 8 strawberriesncreams, 12 jawbreakers and 4 sourbombs. How many lollies will each receive?",
								"Martha is going to a work meeting. The meeting is at a building 4 blocks away. It takes her 20 minutes to walk to the building. If she wants to arrive at the meeting 5 minutes early for a 3pm meeting, at what time should she leave her office?",
								"Paolo wants to paint a picture of the sun. It will be orange. Except he doesn't have orange paint. He has Blue, Red, Green, Brown, Purple and Yellow paint. What colours should he mix to make the paint for his orange sun? ",
								"Fiona borrowed 3 library books and forgot to return them on time. She returned them 3 days late. If the library charges $1 per book per day late, how much is her late fee?",
								"Harry, Larry and Joe are waiting for their pizza to arrive.  It is late.  The pizza shop has a policy - get your pizza in 15 minutes or it is 50% off!  They have waited 30 minutes for their pizza.  They ordered $35 worth of pizza.  How much should they pay?",
								"Matt likes swimming laps.  He can swim a 50m lap in 55 seconds.  His goal is to cut 6 seconds from his lap time.  What is his goal lap time in seconds?",
								"Usain Bolt's best time in the 100 metre sprints is 9.78 seconds.  If he shaves 0.02 seconds off his time, what will his new best time be?",
								"Oh no!  Jimmy forgot to take the videos he rented back to the video store yesterday.  Now he has to pay late fees.  He rented 2 new movies, and 3 older movies.  If the video store charges $6 per late new video, and $3 for each older one, how much does he have to pay in late fees?  ",
								"Brian, Jon and Mike cleaned their neighbour's yard.  Their neighbour paid them $20 for their work.  Brian did more work than Jon and Mike, so the boys decide to split the money as follows - 50% to Brian, 25% to Jon and 25% to Mike.  How much will Brian receive?",
								"Alison is booking a flight home from Japan to Scotland.  JAL charges $1800.  Emirates Airways charges $1650.  What is the price difference between the two flights?",
								"Maritta charges $40 per hour to play classical guitar at weddings, birthdays and other events.  She is playing at a wedding this weekend for 3 hours.  How much money will she make at the wedding?",
								"Bruno and Barry had lunch at a steakhouse.  Their meals and drinks came to $85.  If they want to give a 10% tip, how much should they tip?",
								"Bill goes to the bar and buys 2 beers and a packet of chips.  A beer costs $6.50, while chips costs $4.  How much change will he get from a $20 note.  ",
								"Marco is flying from Brisbane, Australia, to Auckland, New Zealand.  The time difference between Brisbane and Auckland is plus 3 hours.  Marco looks at his watch when his plane lands in Auckland.  It says 3 pm.  What is the time in Auckland?  ",
								"Shelly is baking a cake.  She put the cake in the oven at 4:00 pm.  The recipe says to bake the cake for 45 minutes at 180 degrees celsius.  When should she take the cake out of the oven?",
								"Craig has gone to a book signing to meet his favourite author.  He is waiting in line, behind 15 other fans.  If each fan gets 2 minutes with the author, how long will Craig have to wait?",
								"Tim has $10 to buy lunch with.  He will have a coffee and either a sandwich or a mini pizza.  The coffee costs $4, while the sandwich is $8 and the mini pizza is $6.  What lunch combination can he afford to buy for $10?",
								"Jimmy goes to the supermarket.  He was supposed to get milk, bread, rice and cooking oil.  He didn't write down what he needed to get, so he forgot something.  He came home with milk, rice, icecream and cooking oil.  What did he forget to buy?"} ;
		
		
		hint = new string[] {"-Total Cost of Pizza = $15 x 2\n-3 friends\n\n-Per person = $___",
							 "-Burger is $5\n-tip is 20% of 5$",
							 "-Bread is $1.50\n-Milk is $2\n-Butter is $1\n-Jo has a $5 note\n\n-Change is $_____.",
							 "-Clock price = $400\n-Auction house fee = 25% of clock price\n-Brenda receives = $_____",
							 "-Taxi = $30\n-Bus = $15\n-Train = $10",
							 "-Lollies = 8 strawberriesncreams + 12 jawbreakers + 4 sourbombs\n-Number of friends = 4\nLollies per friend = ____?",
							 "-Walking time to the work meeting = 20min\n-Arrival time = work meeting(3pm) - 5min\n-Departing time = _____?",
							 "-Which two colours mix well to make Orange?",
							 "-3 books borrowed\n-Returned 3 days late\n-Fee = $1 per book per day",
							 "-Cost of Pizza = $35\n-Waiting time = 30 min\n-Discount = 50% off from the cost of Pizza\n",
							 "-His lap time = 55 seconds\n-Time he wants to cut = 6 seconds",
							 "-Best time for 100m sprint = 9.78 seconds\n-Time if he runs 0.02 seconds faster = _______?",
							 "-Video he rented:\n\t2 new movies\n\t3 older movies\n-Charge for each new movie = $6\n-Charge for each older movie = $3",
							 "-Money the neighbour paid = $20\n-What they decided for splitting the money :\n\t-Brian = 50%\n\t-Jon = 25%\n\t-Mike = 25%",
							 "-JAL = $1800\n-Emirates Airways = $1650\n\n-the price difference = $____?",
							 "-Charge per hour = $40\n-Total hours she played = 3hrs",
							 "-Dinner they ate = $85\n-Tip they want to give = 10% of cost of dinner",
							 "-What he bought:\n\t-2 beers $6.50 each\n\t-A packet of chips $4\n\n-Change from $20 note?",
							 "-Time in Auckland = Brisbane time plus 3 hours\n-Time he arrived at Auckland = 3pm in Brisbane time",
							 "-Time she put the cake in the oven = 4pm\n-Time the cake needs to be baked = 45min",
							 "-Fans waiting ahead of him = 15\n-Time each fans spend = 2min",
							 "-Tim has = $10\n-coffee = $4\n-sandwich = $8\n-mini pizza = $6",
							 "-He was planning to get ...\n\t-Milk\t\t-Bread\n\t-Rice\t\t-Cokking oil\n-He bought...\n\t-Milk\t\t-Rice\n\t-Ice cream\t\t-Cooking oil"} ;
		
		questionSentence = new string[] { "How much do they each have to pay?",
										  "How much should Jill tip?",
										  "How much change does Jo get from a $5 note?",
										  "How much did Brenda receive from selling her grandfather's clock?",
										  "Which option is cheaper?",
										  "How many lollies will they each receive?",
										  "What time should she leave her office?",
										  "Which 2 colours should Paolo mix?",
										  "How much is Fiona's late fee?",
										  "How much should they pay?",
										  "What is his goal lap time in seconds?",
										  "What will his best time be?",
										  "How much is Jimmy's late fee?",
										  "How much will Brian receive?",
										  "How much is the price difference between the two flights?",
										  "How much will she make at the wedding?",
										  "How much should they tip?",
										  "How much change will Bill get from a $20 note?",
										  "What is the time in Auckland?",
										  "What time should she take the cake out of the oven?",
										  "How long does Craig has to wait?",
										  "What combination of lunch can he afford?",
										  "What did he forget to buy?"};
		
		answer4Label = new string[] { "$10.00", "$1.00", "$0.50", "$300", "bus & train", "6 pieces", "2:35pm", "red & yellow", "$9.00", "$17.50", "49 seconds", "9.76 seconds", "$21", "$10", "$150", "$120", "$8.50", "$3", "6pm", "4:45pm", "30 minute", "coffee & mini pizza", "Bread" };
	}
	
	void Start () {
		// Needs a scene object named "_click" that has an AudioSource. Otherwise the Play calls in
		// Update fail.
		_click = GameObject.Find("_click").audio;
		// Afterwards only the y of these rects changes. x and width keep the values computed here.
		buttonRect = new Rect(buttonX, buttonY, buttonWidth, buttonHeight);
		buttonRectHint = new Rect(buttonXR, buttonYR, buttonWidthR, buttonHeight);
		_menuArrow1 = _menuUp;
		_menuArrow2 = _menuUp;
	}
	
	void Update () {
		
		if (moveOut) {
            // The exact comparison works because Mathf.MoveTowards returns the target itself once
            // the remaining distance is within one step.
            if (buttonRect.y != escapeY) {
                buttonRect.y = Mathf.MoveTowards(buttonRect.y, escapeY, buttonSpeed * Time.deltaTime);
            }
            else {
                moveOut = false;
            }
        }
		
        if (moveIn) {
            if (buttonRect.y != originalY) {
                buttonRect.y = Mathf.MoveTowards(buttonRect.y, originalY, buttonSpeed * Time.deltaTime);
            }
            else {
                moveIn = false;
            }
        }
		
		// Same sliding as above, applied to the hint panel's rect.
		if (moveOutR) {
            if (buttonRectHint.y != escapeY) {
                buttonRectHint.y = Mathf.MoveTowards(buttonRectHint.y, escapeY, buttonSpeed * Time.deltaTime);
            }
            else {
                moveOutR = false;
            }
        }
		
        if (moveInR) {
            if (buttonRectHint.y != originalY) {
                buttonRectHint.y = Mathf.MoveTowards(buttonRectHint.y, originalY, buttonSpeed * Time.deltaTime);
            }
            else {
                moveInR = false;
            }
        }
		
		// Runs after the sliding code, so a toggle change starts moving its panel on the next
		// frame. These lines set the move flags every frame, so a flag cleared on arrival is set
		// again here. Its block then does nothing while y equals the target.
		if (_toggleTxt){
			moveOut = true;
			moveIn = false;
			_menuArrow1 = _menuDown;
		}else{
			moveIn = true;
			moveOut = false;
			_menuArrow1 = _menuUp;
		}
			
		if (_toggleHint){
			moveOutR = true;
			moveInR = false;
			_menuArrow2 = _menuDown;
		}else{
			moveInR = true;
			moveOutR = false;
			_menuArrow2 = _menuUp;
		}
		
		// Plays the click once per change of the text toggle. If both toggles change in the same
		// frame, Play is called twice on the same source.
		if (_toggleTxt != previousState1){
			previousState1 = _toggleTxt;
			_click.Play();
		}
		
		if (_toggleHint != previousState2){
			previousState2 = _toggleHint;
			_click.Play();
		}
	}
	
	void OnGUI () {
		
		// Set before drawing, so both panels and the question share this draw order.
		GUI.depth = _guiDepth;
		
		GUI.skin = _mySkin;
		
		// GUIStyle is a reference type, so the sizes set below change the styles stored in _mySkin
		// itself. They are reapplied every call to follow the screen height.
		GUIStyle questionStyle = _mySkin.GetStyle("Question Text");
		GUIStyle panelStyle = _mySkin.GetStyle("EngJapText");
	
		// Integer division: at 1080 height, question font is 63, panel font is 43, panel top
		// padding is 90 and the header label font is 49.
		questionStyle.fontSize = Screen.height/17;
		panelStyle.fontSize = Screen.height/25;
		panelStyle.padding.top = Screen.height/12;
		
		_mySkin.GetStyle("_label1").fontSize = Screen.height/22;
		
		// At 1920x1080 the question label sits at x 426.7, y 108, and is 1476.9 wide and 43 high.
		GUI.Label(new Rect(Screen.width/4.5f,Screen.height/10,Screen.width/1.3f,Screen.height/25), questionSentence[_textId], questionStyle);
		
		// The group draws the " Text" header and arrow in style "_label1" as its background. Child
		// rects are relative to the group, so the toggle at (0,0) fills the whole panel and moves
		// with buttonRect.
		GUI.BeginGroup(buttonRect, new GUIContent(" Text" , _menuArrow1), "_label1");
		// GUI.Toggle returns the flipped value on the frame it is clicked. The problem text is the
		// toggle's label, so a click anywhere on the panel raises or lowers it.
		_toggleTxt = GUI.Toggle (new Rect (0, 0, buttonWidth, buttonHeight), _toggleTxt, engTxt[_textId], panelStyle);
		GUI.EndGroup(); 
		
		// Same as the text panel, but uses buttonRectHint, the hint text and _toggleHint.
		GUI.BeginGroup(buttonRectHint, new GUIContent(" Hint", _menuArrow2), "_label1");
		_toggleHint = GUI.Toggle (new Rect (0, 0, buttonWidthR, buttonHeight), _toggleHint, hint[_textId], panelStyle);
		GUI.EndGroup();
	}
}
