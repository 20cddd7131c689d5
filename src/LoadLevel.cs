/*
 * Drives a tile-matching puzzle: it builds a level from a grid of strings, spawns one pooled tile
 * per '1' cell, scores matched pairs and shows a result menu. It has two modes: a normal per-level
 * mode, and a timed rush mode that always plays level 46. Menu transitions come in pairs: a public
 * method starts a fade on an overlay and passes an underscore-prefixed method as the callback that
 * swaps menus once the screen is covered. initLevel and initLevelRushMode reset the score, pick a
 * colour skin, generate tile forms, lay out tiles and fit the camera. Update then runs the step
 * timer or countdown and calls gameOver, which fades into showResultMenu to store stars and best
 * scores in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;


public class LoadLevel :MonoBehaviour {
	public int cols = 5;
	public int rows = 8;
	/// <summary>
	/// Forms for the tiles of the current level, in spawn order; generateVariants replaces the
	/// whole list, so its length is the number of forms the layout loop can hand out.
	/// </summary>
	public List<int[]> variants = new List<int[]>(); 
	/// <summary>
	/// Mode flag compared by string value, either "normal" or "rush"; Update, addScore, changeSkin
	/// and showResultMenu branch on it.
	/// </summary>
	private string gameMode = "normal";
	public int currentLevelNumber = 1;
	public LevelMenu lMenu;

	public GameObject countDownLine;
	public Text countDownTimer;

	public GameObject clockIcon;

	public GoogleAnalyticsV3 googleAnalytics;

	public GameObject qPreset;
	public DrawFigure currentSelection;
	public int currentTilesCount = 0;
	public AdMob admob;
	public AudioEffects audioEffects;
	private bool isGameOver = false;
	private bool isGameStart = false ;
	public GameObject trQuad;
	public Text scoreText;
	public Levels levelObj;
	public RectTransform multiplicatorBox;
	public Text multText;
	public GameObject resultMenu;
	public Text resultText;
	/// <summary>
	/// Time of the last interstitial; -1 means none yet, and the first initLevel or
	/// initLevelRushMode sets it to that start time, so gameOver shows no interstitial in the first
	/// 30 seconds of play.
	/// </summary>
	public float lastFullScreen = -1f;
	public GameObject[] stars = new GameObject[3];

	public GameObject startMenu;
	public GameObject inGameMenu;
	public GameObject levelMenu;
	public GameObject mainControlls;
	public MiniGestureRecognizer gestureRecognizer;

	private List<string[]> levels;
	/// <summary>
	/// Overlay colour saved by startQUadFadeOut so startQUadFadeIn can restore it.
	/// </summary>
	private Color exColor;
	private int currentScore;
    private float startTime ;
    /// <summary>
    /// Score factor from 1 upward, read off the height of multiplicatorBox each frame in normal
    /// mode.
    /// </summary>
    private int curMultiplicator;
    /// <summary>
    /// Time of the last addScore, or -1 before any; updateScore animates the counter for 3 seconds
    /// after it.
    /// </summary>
    private float addScoreTime = -1f;
    string[] currentLevel = null;
    /// <summary>
    /// Tiles spawned for the current level; the reset and menu methods recycle these back to their
    /// pool.
    /// </summary>
    private List<DrawFigure> quadz = new List<DrawFigure>(); 


    public GameObject logoAndScore;
    public Text completeScoreText;
    public AlphaTrasperacyOnGui trQuadUi;
    public GameObject menuButton;
    /// <summary>
    /// newScore is the animation target and midScore the value currently shown while the score
    /// counter animates.
    /// </summary>
    private int newScore;
    private int midScore;
    public GooglePlay googlePlay;
    public Text currentResultLevelNumber;
    public GameObject currentHilightedTile;
    private ColorSkin currentSkin;


	/// <summary>
	/// Logs the click and opens the app's store page through the platform's URL handler.
	/// </summary>
	public void rateMe()
	{
		logEvent( "ButtonClick","MenuButtons","rateMe",0);
		string url = "market://details?id=com.rentetor.quadz";
		Application.OpenURL (url);
	}

	/// <summary>
	/// Swipe handlers wired in Start; they page the level panel only while the level menu is
	/// showing, a left swipe moving it right and a right swipe moving it left.
	/// </summary>
	void leftSwipe()
	{
		if (levelMenu.activeSelf) {
			GameObject.Find("LevelPannel").GetComponent<LevelMenu>().moveRight();
		}
	}
	void rightSwipe()
	{
		if (levelMenu.activeSelf == true) {
			GameObject.Find("LevelPannel").GetComponent<LevelMenu>().moveLeft();
		}
	}

	
	/// <summary>
	/// levelObj.init must run before its levels list is read, and levelEnabled0 is set so the first
	/// level is always unlocked. The music fades up to 0.8 volume over 2.5 seconds, and the rush
	/// countdown widgets start hidden.
	/// </summary>
	void Start() {
		gestureRecognizer.onLeft = leftSwipe;
		gestureRecognizer.onRight = rightSwipe;
		Camera.main.audio.Play();
		iTween.AudioTo (Camera.main.gameObject, iTween.Hash("audiosource", Camera.main.audio,"volume", 0.8f,"time" ,2.5f));
		googleAnalytics.StartSession ();
		googleAnalytics.DispatchHits ();
        PlayerPrefs.SetInt("levelEnabled" + 0, 1);
		updateCompleteScore();
		levelObj.init ();
		levels = levelObj.levels;
		audioEffects = GetComponent<AudioEffects> ();
        countDownLine.SetActive(false);
        countDownTimer.gameObject.SetActive(false);
	}
	/// <summary>
	/// Counts every character of the layout rows, '0' cells included, so a 5-wide, 8-row layout
	/// gives 40.
	/// </summary>
	private int calcTileCount(string[]  lvl)
	{
		int count = 0;
		foreach (var item in lvl) {
			count+=item.Length;	
		}
		
		return count;
	}

	/// <summary>
	/// Counts cells other than '0', which is the number of tiles a level needs; rows "10110" and
	/// "01100" give 3 + 2 = 5.
	/// </summary>
	private int calcRealTileCount(string[] lvl)
	{
		int count = 0;
		foreach (var item in lvl) {
			foreach (var n in item) {
				if(n!='0')count++;
			}
		}
		return count;
	}
	
	public void showLeaderBoardsRush()
	{
		googlePlay.showLevelboardRush();
	}
    
    /// <summary>
    /// Fades in the result menu's overlay and restarts the same level from _tryAgain once it is
    /// opaque.
    /// </summary>
    public void tryAgain()
    {
        AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>();
        transp.FadeIn(_tryAgain);
    }
	/// <summary>
	/// Rebuilds the current level, then hides the result overlay and fades the game overlay back
	/// out so play is visible.
	/// </summary>
	public void _tryAgain()
	{
        quadz.Clear();
		resultMenu.SetActive (false);
        _reset();
		initLevel (currentLevelNumber);
		AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>(); 
        transp.gameObject.SetActive(false); 
        trQuadUi.gameObject.SetActive(true); 
        trQuadUi.FadeOut();
		inGameMenu.SetActive(true);
	}
    
    /// <summary>
    /// Same fade-then-restart pattern as tryAgain, but the restart is in rush mode.
    /// </summary>
    public void tryAgainRushMode()
    {
        AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>();
        transp.FadeIn(_tryAgainRush);
    }

     private void _tryAgainRush()
	{
		resultMenu.SetActive (false);
        initLevelRushMode(0);
		AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>(); 
        transp.gameObject.SetActive(false); 
        trQuadUi.gameObject.SetActive(true); 
        trQuadUi.FadeOut();
		inGameMenu.SetActive(true);
	}
        
	/// <summary>
	/// Starts rush mode: the start menu's overlay fades in while the main controls slide down, and
	/// _loadTimedMode runs once the screen is covered.
	/// </summary>
	public void loadTimedMode()
	{
		startMenu.GetComponent<StartMenuScript> ().transparentQuad.FadeIn (_loadTimedMode);
		mainControlls.GetComponent<MainControlls>().goDown();
	}

	/// <summary>
	/// Activates the level menu for its background but hides its panel and buttons, then starts
	/// rush mode.
	/// </summary>
	private void _loadTimedMode()
	{
		startMenu.SetActive (false);
		GameObject go = levelMenu.transform.FindChild ("TranspQuad").gameObject;
		go.GetComponent<AlphaTrasperacyOnGui> ().FadeOut ();
		levelMenu.SetActive (true);
		levelMenu.transform.FindChild("LevelPannel").gameObject.SetActive(false);
		levelMenu.transform.FindChild("LevelPannel").GetComponent<LevelMenu>().hideButtons();
		inGameMenu.SetActive (true);

		initLevelRushMode (0);

	}

	/// <summary>
	/// Recycles the current tiles at once while the overlay fades in; _nextLevel then builds the
	/// following level.
	/// </summary>
	public void nextLevel()
	{
		logEvent( "ButtonClick","MenuButtons","nextLevel",0);
		AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>();
		transp.FadeIn (_nextLevel);
        
        foreach(var item in quadz)
        {
            item.RecycleIt();
        }
        
	}

	public void _nextLevel()
    {
		resultMenu.SetActive (false);
		AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>(); 
        transp.gameObject.SetActive(false); 
        trQuadUi.gameObject.SetActive(true); 
        trQuadUi.FadeOut();
		inGameMenu.SetActive (true);
        // The pre-increment passes the new number, so currentLevelNumber and the built level stay
        // in step.
        initLevel(currentLevelNumber += 1);
    }

    /// <summary>
    /// Whatever levelNumber is passed, the line below overwrites it with 46, so rush mode always
    /// plays that layout and uses the level-46 PlayerPrefs keys.
    /// </summary>
    public void initLevelRushMode(int levelNumber)
	{
		gameMode = "rush";
		countDownLine.gameObject.SetActive(true);
		countDownTimer.gameObject.SetActive(true);
		multiplicatorBox.gameObject.SetActive(false);
		clockIcon.gameObject.SetActive(false);
		
		currentLevelNumber = levelNumber = 46;
		// Runs after currentLevelNumber is set; in rush mode changeSkin picks a random scheme
		// instead of a level's skin.
		changeSkin();
		googleAnalytics.LogScreen ("Load Level"); 
		logEvent( "Loading Level","Loading Level 1","RushMode",0);
		if(lastFullScreen == -1f)
		{
			lastFullScreen = Time.time ;
		}
		inGameMenu.SetActive(true);
        logoAndScore.SetActive(false);
		resetScore ();
		isGameStart = true;
		isGameOver = false;
		startQUadFadeOut ();
        startTime = Time.time ;
        // A missing layout fades the overlay back in through reset and spawns nothing.
        if (levels[levelNumber] == null) {
			reset ();
			return;
		}
		currentLevel = levels[levelNumber];
		currentTilesCount = calcRealTileCount (currentLevel);	
		int rowC = currentLevel.Length ;
		int colC = currentLevel[0].Length ;
		int startCol = 0; int startRow = 0;
		// Half the tiles get random forms and half get their complements, so every tile has
		// exactly one partner.
		generateVariants (currentTilesCount/2);
		int lastQuad = 0;
		// A single index walks the grid row by row: startCol advances each step and wraps to 0 as
		// startRow advances, so 5 columns by 8 rows visits 40 cells. Each '1' cell takes the next
		// form from variants.
		for (int i = 0; i < colC*rowC ; i++) {
			
			if(currentLevel[startRow][startCol]=='1'){
				addQuad(startCol,startRow,variants[lastQuad]);	
				lastQuad++;
			}		
			startCol++;
			if(startCol==colC){
				startRow++;
				startCol = 0;
			}
		}
		
		// Tiles sit every 160 units, so the grid spans colC*160 minus a 10-unit gap, and the
		// camera centres on it shifted by 75. Rush mode uses a fixed orthographic size of 1000
		// instead of fitting the grid.
		var wLvl = colC*160-10f;
		var hLvl= rowC*160-10f;
		Camera.main.orthographicSize = 1000f;
		Camera.main.transform.position = new Vector3(wLvl/2f-75f,hLvl/2f-75f,-100);
		// The overlay quad is scaled to the full camera view, 2*size*aspect by 2*size, and moved
		// to the camera's x and y while keeping its own z.
		trQuad.transform.localScale = new Vector3(Camera.main.orthographicSize*2*(Camera.main.aspect),Camera.main.orthographicSize*2,0);
		trQuad.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,trQuad.transform.position.z);
	}

	/// <summary>
	/// Recycles the tiles and fades in the game overlay; once it is covered, the view swaps to the
	/// start menu, and __goToMainMenu raises the main controls after the start menu's overlay fades
	/// out.
	/// </summary>
	public void goToMainMenu()
	{
		logEvent( "ButtonClick","MenuButtons","goToMainMenu",0);
		resultMenu.GetComponent<ResultMenu>().trQuad.FadeIn();
		_reset ();
		trQuad.SetActive (true);
		trQuadUi.FadeIn (_goToMainMenu);
	}
	private void _goToMainMenu()
	{
		resultMenu.gameObject.SetActive (false);
		levelMenu.gameObject.SetActive (false);
		startMenu.gameObject.SetActive (true);

		startMenu.GetComponent<StartMenuScript> ().transparentQuad.FadeOut (__goToMainMenu);


	}

	private void __goToMainMenu()
	{
		mainControlls.GetComponent<MainControlls>().goUp();
	}
	/// <summary>
	/// Normal-mode counterpart of initLevelRushMode: same setup and layout loop, but with the
	/// level's own skin, the step multiplicator bar instead of the countdown, and a camera fitted
	/// to the grid.
	/// </summary>
	public void initLevel(int levelNumber)
	{
		gameMode = "normal";
		// Set before changeSkin, which looks up the skin of the level button with this index.
		currentLevelNumber = levelNumber;
		countDownLine.gameObject.SetActive(false);
		countDownTimer.gameObject.SetActive(false);
		multiplicatorBox.gameObject.SetActive(true);
		clockIcon.gameObject.SetActive(true);

		changeSkin();
		googleAnalytics.LogScreen ("Load Level"); 
		logEvent( "Open levels","Start play","Play normal mode",levelNumber);
		if(lastFullScreen == -1f)
		{
			lastFullScreen = Time.time ;
		}
		inGameMenu.SetActive(true);
        logoAndScore.SetActive(false);
		resetScore ();
		isGameStart = true;
		isGameOver = false;
		startQUadFadeOut ();
        startTime = Time.time ;
        if (levels[levelNumber] == null) {
			reset ();
			return;
		}
		currentLevel = levels[levelNumber];
		currentTilesCount = calcRealTileCount (currentLevel);	
		int rowC = currentLevel.Length ;
		int colC = currentLevel[0].Length ;
		int startCol = 0; int startRow = 0;
		generateVariants (currentTilesCount/2);
		int lastQuad = 0;
		for (int i = 0; i < colC*rowC ; i++) {
			
			if(currentLevel[startRow][startCol]=='1'){
				addQuad(startCol,startRow,variants[lastQuad]);	
				lastQuad++;
			}		
			startCol++;
			if(startCol==colC){
				startRow++;
				startCol = 0;
			}
		}
		
		var wLvl = colC*160-10f;
		var hLvl= rowC*160-10f;
		float d = 0.1875f;
		// Wide grids fit by width: half the width divided by aspect. Tall grids take the height
		// plus an 18.75% margin above and below, then grow by a quarter of any shortfall between
		// size*aspect and the full width, times aspect and 1.2. For 5 by 8 at aspect 0.5625, hLvl
		// 1270 gives 873.1; 873.1*0.5625 is 491.1, below 790, so about 50.4 is added for a size
		// near 923.6.
		if(wLvl>=hLvl){
			Camera.main.orthographicSize = (wLvl/2f)/(Camera.main.aspect);
		}else{
			Camera.main.orthographicSize = ((hLvl+hLvl*d*2))/2f;
			var currentWidth = Camera.main.orthographicSize*(Camera.main.aspect);
			
			if(currentWidth<wLvl){
				Camera.main.orthographicSize += ((wLvl-currentWidth)/4)*(Camera.main.aspect)*1.2f;
			}
		}
		
		Camera.main.transform.position = new Vector3(wLvl/2f-75f,hLvl/2f-75f,-100);
		trQuad.transform.localScale = new Vector3(Camera.main.orthographicSize*2*(Camera.main.aspect),Camera.main.orthographicSize*2,0);
		trQuad.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,trQuad.transform.position.z);
	}
	/// <summary>
	/// Points for one matched pair: 30 per multiplicator step, so a multiplicator of 3 gives 90.
	/// </summary>
	private int getCurrentMultiplicator()
	{
        return curMultiplicator*30 ;
	}
	/// <summary>
	/// Also resets the multiplicator to 1 and the visible counter to 0.
	/// </summary>
	private void resetScore()
	{
        curMultiplicator = 1;
		currentScore = 0;
		scoreText.text = "0";
	}

	/// <summary>
	/// Opens a tweet composer with the current score, URL-escaping the message and the language.
	/// </summary>
	public void shareOnTwitter()
	{
		var tweetUrl = "http://twitter.com/intent/tweet";
		var lang = "en";
		var msg = "I get " + currentScore + " scores #QuadzGame";
		Application.OpenURL (tweetUrl + "?text=" + WWW.EscapeURL(msg) + "&lang=" + WWW.EscapeURL(lang));
				
		
	}
	/// <summary>
	/// Adds one pair's points and starts the 3-second counter animation from the old score to the
	/// new one. In normal mode it also restarts the step timer, so the multiplicator bar refills
	/// after each match; rush mode keeps startTime as the start of its countdown.
	/// </summary>
	public void addScore()
	{
        midScore = currentScore;
        newScore = currentScore+getCurrentMultiplicator();
		currentScore += getCurrentMultiplicator();
        addScoreTime = Time.time;
        if (gameMode == "normal")
        {
		    startTime = Time.time ;
        }
	}
	
	/// <summary>
	/// Lays out a full rows-by-cols grid, taking variants by cell index, so variants needs at least
	/// rows*cols entries; only tall grids change the orthographic size here.
	/// </summary>
	private void _initLevel()
	{
		int rowC = rows ;
		int colC = cols ;
		int startCol = 0; int startRow = 0;
		
		for (int i = 0; i < colC*rowC ; i++) {
			
			addQuad(startCol,startRow,variants[i]);	
			startCol++;
			if(startCol==colC){
				startRow++;
				startCol = 0;
			}
		}
		
		var wLvl = colC*160-10f;
		var hLvl= rows*160+20f;
		if(wLvl<hLvl){
			float d =0.125f;
			Camera.main.orthographicSize = (hLvl+hLvl*d*2f)/2f;
		}
		
		
		Camera.main.transform.position = new Vector3(wLvl/2f-75f,hLvl/2f-75f,-100);
		trQuad.transform.localScale = new Vector3(Camera.main.orthographicSize*2*(Camera.main.aspect),Camera.main.orthographicSize*2,0);
		trQuad.transform.position = new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,trQuad.transform.position.z);
	}
	
	/// <summary>
	/// Fades the overlay back to the colour saved by startQUadFadeOut, so that must have run first.
	/// When the fade ends, iTween calls the method named by callback on this object, passing
	/// callback2 as its parameter when one is given.
	/// </summary>
	public void startQUadFadeIn(string callback , UnityEngine.Object callback2 = null)
	{
		trQuad.gameObject.SetActive (true);
		  
		Color to = exColor;
		if (callback2 != null) {
			iTween.ColorTo (trQuad, iTween.Hash("color" , to , "time" , 1f , "delay" , 0.3f , "oncomplete" , callback , "oncompletetarget" , gameObject , "oncompleteparams" , callback2));								
		} else {
			iTween.ColorTo (trQuad, iTween.Hash("color" , to , "time" , 1f , "delay" , 0.3f , "oncomplete" , callback , "oncompletetarget" , gameObject));					
		}
	}
	
	
	/// <summary>
	/// Saves the overlay's current colour, fades it to that colour at zero alpha, then hideQuad
	/// deactivates it. The method name is passed as a string, so renaming hideQuad breaks the
	/// callback.
	/// </summary>
	public void startQUadFadeOut()
	{
		exColor = trQuad.GetComponent<MeshRenderer> ().material.color;
		Color to = new Color(exColor.r ,exColor.g, exColor.b , 0f);
		iTween.ColorTo (trQuad, iTween.Hash("color" , to , "time" , 1f , "delay" , 0.3f, "oncomplete" , "hideQuad" , "oncompletetarget" , gameObject));			
	}

	public void hideQuad()
	{
		trQuad.SetActive (false);
	}
	
	private bool noEquels (int[] res , List<int[]> vals)
	{
		foreach (var item in vals) {
			if(res.ToString() == item.ToString()){
				return false;
			}
		}
		return true;
	}
	
	/// <summary>
	/// Draws count entries from the settings list without replacement, which needs at least count
	/// of them. It then appends each one's complement, flipping each of its 9 cells with |x-1|, so
	/// [1,0,0,1,...] pairs with [0,1,1,0,...]. The 2*count forms are then shuffled.
	/// </summary>
	private void generateVariants(int count)
	{
		variants.Clear();
		int current = 0;
		// Copied so the removals below leave the shared settings list intact.
		var globalVariants = new List<int[]> (GameSettings.inst.variants);
		for (current = 0; current < count; current++) {

			var rand = UnityEngine.Random.Range(0, globalVariants.Count);
			var nVar = globalVariants[rand];
			globalVariants.RemoveAt(rand);
			variants.Add(nVar);
		}
		
		for (current = 0; current < count; current++) {
	
			var complement = new int[9]; 
			var form = variants[current];

			for (int i = 0; i < 9 ; i++) {

				complement[i] = Mathf.Abs(form[i] -1);
			}

			variants.Add(complement);
		}
		

		variants = randomizeArray (variants);
	}

	/// <summary>
	/// Moves a random remaining element into a new list until the input is empty, giving a uniform
	/// shuffle. The input list is left empty, which is why the caller replaces variants with the
	/// result.
	/// </summary>
	private List<int[]> randomizeArray(List<int[]> array)
	{

		List<int[]> newArr = new List<int[]>();
		while (array.Count>0) {
			var rand  = UnityEngine.Random.Range(0,array.Count);
			var n = array[rand];
			array.RemoveAt(rand);
			newArr.Add(n);
		}

		return newArr;
	}

	private int[] newVariant()
	{
		int[] res = new int[9];
		int randomCount = UnityEngine.Random.Range(0, 5)+1;
		List<int> elements = new List<int> ();
		
		while (elements.Count!=randomCount) {
			var num = UnityEngine.Random.Range(0, 8);
			if(elements.IndexOf(num) == -1)
				elements.Add(num);
		}
		
		for (int i = 0; i < elements.Count; i++) {
			
			res[elements[0]] = 1;
			elements.RemoveAt(0);
		}
		
		return res;
		
	}


	/// <summary>
	/// Fades the overlay in, then calls _reset by name with callback as its argument.
	/// </summary>
	public void reset(UnityEngine.Object callback = null)
	{
		startQUadFadeIn ("_reset", callback);
	}
	
	/// <summary>
	/// Fades the given overlay in, then shows the level menu through _playGame.
	/// </summary>
	public void playGame(AlphaTrasperacyOnGui transp)
	{
		logEvent( "ButtonClick","MenuButtons","playGame",0);
        transp.FadeIn(_playGame);
		gameMode = "normal";
	}
	private void _playGame()
	{
		startMenu.SetActive(false);
		levelMenu.SetActive(true);
        GameObject go  = levelMenu.transform.FindChild("TranspQuad").gameObject;
        go.GetComponent<AlphaTrasperacyOnGui>().FadeOut();
		levelMenu.transform.FindChild("LevelPannel").gameObject.SetActive(true);
		inGameMenu.SetActive (false);

        logoAndScore.SetActive(true);
        countDownLine.SetActive(false);
        countDownTimer.gameObject.SetActive(false);
		clockIcon.gameObject.SetActive(true);
		multiplicatorBox.gameObject.SetActive(true);
	}

    /// <summary>
    /// Returns every tile to its pool and forgets the tiles and the selection. A non-null callback
    /// must be a GameObject holding a LevelMenu; it is activated and its buttons refreshed.
    /// </summary>
    public void _reset (UnityEngine.Object callback=null)
    {
        for (int i = 0; i < quadz.Count; i++) {
                    DrawFigure obj = quadz[i];
                    obj.RecycleIt();
                }
                if (callback != null) {
                    ((GameObject)callback).SetActive (true);
                    ((GameObject)callback).GetComponent<LevelMenu> ().updateAllButtons ();
                }

                quadz.Clear();
                currentSelection = null;
    }

	/// <summary>
	/// Spawns a pooled tile at the cell's position, 160 units per column and row. It gives the tile
	/// its form, this controller, the sound effects and the current skin, then tags it and tracks
	/// it in quadz for later recycling.
	/// </summary>
	private void addQuad(int col, int row , int[] form)
	{
		var pos = new Vector3(col*160,row*160,0);
		var qobj = Pools.inst.fullQuad.Spawn(pos, Quaternion.identity);
		qobj.GetComponent<DrawFigure> ().generate (form).setController(this).setSoundEffects(audioEffects).changeSkin();
		qobj.tag = "GameQuad";
        quadz.Add(qobj.GetComponent<DrawFigure>());
	}
	public void hideResultmenu()
	{
        
		resultMenu.gameObject.SetActive (false);
	}

    /// <summary>
    /// Each level button holds the skin for its level, indexed by level number.
    /// </summary>
    private ColorSkin getCurrentSkinByLevelNumber(int levelNumber)
    {
        return lMenu.buttons[levelNumber].GetComponent<LevelButton>().currentSkin;
    }

    /// <summary>
    /// Rush mode takes a random scheme; normal mode pushes the level's skin into the shared
    /// ColorSchemes object. Either way, the countdown line and the multiplicator bar take the
    /// skin's selection colour.
    /// </summary>
    private void changeSkin()
    {
        ColorSchemes scheme  = GameObject.Find("ColorSchemes").GetComponent<ColorSchemes>();
        if (gameMode == "rush")
        {
            scheme.randomColor();
            currentSkin = scheme.currentSkin;
        }
        else
        {
            currentSkin = getCurrentSkinByLevelNumber(currentLevelNumber);
            scheme.currentSkin = currentSkin;
        }
        countDownLine.gameObject.GetComponent<Image>().color = currentSkin.selectionColor;
        multiplicatorBox.gameObject.GetComponent<Image>().color = currentSkin.selectionColor;
    }

    private void logEvent(string first, string second, string third, long val=0)
    {
        googleAnalytics.LogEvent(first,second,third,val);
    }
    /// <summary>
    /// Leaves a running level: isGameOver stops Update's game logic, the tiles are recycled at
    /// once, and the level menu is shown after the game overlay fades in.
    /// </summary>
    public void goToLevelMenuFromGame()
    {
        logEvent("ButtonClick", "MenuButtons", "goToLevelMenuFromGame", 0);
        trQuadUi.gameObject.SetActive(true);
        trQuadUi.FadeIn(_goToLevelMenu);
        isGameOver = true;
        foreach (var item in quadz)
        {
            item.RecycleIt();
        }
        quadz.Clear();
        currentSelection = null;
    }

    /// <summary>
    /// Same as goToLevelMenuFromGame, but started from the result menu's overlay.
    /// </summary>
    public void goToLevelMenu()
    {
        logEvent("ButtonClick", "MenuButtons", "goToLevelMenu", 0);
        AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>();
        transp.FadeIn(_goToLevelMenu);
    }

    /// <summary>
    /// Swaps the result and in-game menus for the level menu with refreshed buttons, then fades the
    /// game overlay out and raises the main controls.
    /// </summary>
    private void _goToLevelMenu()
    {
        resultMenu.gameObject.SetActive(false);
        AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>();
        transp.gameObject.SetActive(false);
        trQuadUi.gameObject.SetActive(true);
        inGameMenu.gameObject.SetActive(false);
        levelMenu.gameObject.SetActive(true);
        levelMenu.transform.FindChild("LevelPannel").gameObject.SetActive(true);
        levelMenu.transform.FindChild("LevelPannel").GetComponent<LevelMenu>().updateAllButtons();
        levelMenu.transform.FindChild("LevelPannel").GetComponent<LevelMenu>().showButtons();
        logoAndScore.gameObject.SetActive(true);
        trQuadUi.FadeOut();
        mainControlls.GetComponent<MainControlls>().goUp();
    }
	
	/// <summary>
	/// Runs once the game overlay is opaque after gameOver. It recycles the tiles, shows the
	/// buttons for the current mode and records the results; currentLevel still holds the finished
	/// layout, so its tile count is still usable.
	/// </summary>
	private void showResultMenu()
	{
        _reset();
		logEvent( "ButtonClick","MenuButtons","showResultMenu",0);

        if (gameMode == "rush")
        {
            countDownLine.gameObject.SetActive(false);
            countDownTimer.gameObject.SetActive(false);
            resultMenu.transform.FindChild("bMenu").gameObject.SetActive(false);
            resultMenu.transform.FindChild("bNextLevel").gameObject.SetActive(false);
            resultMenu.transform.FindChild("bTryAgain").gameObject.SetActive(false);
            resultMenu.transform.FindChild("bTryAgainRush").gameObject.SetActive(true);
            resultMenu.transform.FindChild("RushResults").gameObject.SetActive(true);
        }
        else
        {
            resultMenu.transform.FindChild("bMenu").gameObject.SetActive(true);
            resultMenu.transform.FindChild("bNextLevel").gameObject.SetActive(true);
            resultMenu.transform.FindChild("bTryAgain").gameObject.SetActive(true);
            resultMenu.transform.FindChild("bTryAgainRush").gameObject.SetActive(false);
            resultMenu.transform.FindChild("RushResults").gameObject.SetActive(false);
        }

        if (gameMode == "rush")
        {
            resultText.text = "Score " + currentScore;
            // The text shows the stored best before this run's score can replace it.
            currentResultLevelNumber.text = "BEST SCORE " + PlayerPrefs.GetInt("Best Rush score");
            if (PlayerPrefs.GetInt("Best Rush score") < currentScore)
                PlayerPrefs.SetInt("Best Rush score", currentScore);
        }
        else
        {
            resultText.text = "Score " + currentScore;
            currentResultLevelNumber.text = "LEVEL " + (currentLevelNumber+1);
        }
        // Stars depend on pairs: 3 if the score averages a multiplicator of at least 3 per pair, 2
        // if at least 2, else 1. With 8 tiles, or 4 pairs, 3 stars need 360 and 2 stars need 240.
        // A stored star count is only raised, never lowered.
        var sTiles = calcRealTileCount(currentLevel) / 2;
        var nStars = 0;
        if (currentScore >= sTiles * 3 * 30)
        {
            nStars = 3;
            if (PlayerPrefs.GetInt("levelStar" + currentLevelNumber) < nStars)
                PlayerPrefs.SetInt("levelStar" + currentLevelNumber, nStars);
        }
        else if (currentScore >= sTiles * 2 * 30 && currentScore < sTiles * 3 * 30)
        {
            nStars = 2;
            if (PlayerPrefs.GetInt("levelStar" + currentLevelNumber) < nStars)
                PlayerPrefs.SetInt("levelStar" + currentLevelNumber, nStars);
        }
        else if (currentScore < sTiles * 2 * 30)
        {
            nStars = 1;
            if (PlayerPrefs.GetInt("levelStar" + currentLevelNumber) < nStars)
                PlayerPrefs.SetInt("levelStar" + currentLevelNumber, nStars);
        }


        // The best score per level only ever goes up. calculateFullScore sums levels 0–45, so
        // level 46 (rush) is not in the total.
        if (PlayerPrefs.GetInt("level" + currentLevelNumber) < currentScore)
            PlayerPrefs.SetInt("level" + currentLevelNumber, currentScore);

        trQuadUi.gameObject.SetActive(false);
		resultMenu.gameObject.SetActive (true);
		resultMenu.GetComponent<ResultMenu>().resetObjects();

        // Rush runs also store stars under level 46's key, but the animation is given 0 stars.
        if (gameMode == "normal")
            resultMenu.GetComponent<ResultMenu>().ShowAnimation(nStars, currentLevelNumber);
        else
            resultMenu.GetComponent<ResultMenu>().ShowAnimation(0, currentLevelNumber);
		
		AlphaTrasperacyOnGui transp = resultMenu.transform.FindChild("TranspQuad").gameObject.GetComponent<AlphaTrasperacyOnGui>();
		transp.FadeOut ();
		inGameMenu.SetActive (false);
        // Normal runs refresh the summed level total; rush runs publish only this run's score.
        if (gameMode == "normal")
        {
            updateCompleteScore();
        }
        else
        {
            googlePlay.publishNewScoreTime(currentScore);
        }
	}

    /// <summary>
    /// Shows the sum of best level scores and publishes it to the leaderboard.
    /// </summary>
    private void updateCompleteScore()
    {
        var totalScore = calculateFullScore();
        completeScoreText.text = "" + totalScore;
        googlePlay.publishNewScore(totalScore);
    }
	/// <summary>
	/// Adds the stored best scores of levels 0 to 45; a level never finished has no key and reads
	/// as 0.
	/// </summary>
	private int calculateFullScore()
	{		
		int totalScore = 0;
		for (int i = 0; i < 46; i++) {
            totalScore += PlayerPrefs.GetInt("level"+i);			
		}	
        return totalScore;

	}

	/// <summary>
	/// Ends a level: shows an interstitial only when more than 30 seconds have passed since the
	/// last one, unlocks the next level, and fades the overlay in before showResultMenu runs.
	/// isGameOver stops Update from calling this again while the fade runs.
	/// </summary>
	private void gameOver()
	{
		isGameOver = true ;
		audioEffects.playLevelEndSound();
		
		if (Time.time - lastFullScreen > 30f) {
			admob.showFullScreen ();
			lastFullScreen = Time.time ;
		}
        PlayerPrefs.SetInt("levelEnabled" + (currentLevelNumber+1), 1);
		trQuadUi.FadeIn (showResultMenu);
		isGameStart = false;
	}
    /// <summary>
    /// Eases the shown score toward newScore for 3 seconds after addScore. Each later frame lerps
    /// from the value shown in the previous frame and rounds up. This gains at least one point per
    /// frame while a gap remains and never overshoots newScore.
    /// </summary>
    private void updateScore()
    {
        if (addScoreTime == -1f || Time.time - addScoreTime >3f) return;
        midScore = (int)Mathf.Ceil(Mathf.Lerp(midScore,newScore, (Time.time - addScoreTime)/3f));
        scoreText.text = midScore.ToString();
    }
	/// <summary>
	/// Escape quits from any screen. The score animation runs even outside play; the rest of this
	/// method runs only while a level is active.
	/// </summary>
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
			googleAnalytics.StopSession ();
		}
        updateScore();
		if (isGameOver || !isGameStart)	
        {
            return;
        }

        if (gameMode == "normal")
        {
            // stepTimeLeft falls from 1 to 0 over timeOfStep seconds after the last match or the
            // level start, then goes negative.
            var stepTimeLeft = 1f - (Time.time - startTime) / GameSettings.inst.timeOfStep;
            // Reads the multiplicator from the bar's current height: with maxStepMultiplicator 5
            // and height 0.6, round(4*0.6)+1 gives 3. The bar shrinks only while stepTimeLeft is
            // not negative, so it then freezes at its last height.
            curMultiplicator = (int)(Mathf.Round((GameSettings.inst.maxStepMultiplicator - 1) * (multiplicatorBox.localScale.y))+ 1);
            if (stepTimeLeft >= 0)
            {

                multiplicatorBox.localScale = new Vector3(1f, 1f - (Time.time - startTime) / GameSettings.inst.timeOfStep, 1f);
            }

            // Once the step has run out and timeOfStep has passed since the selection was last
            // highlighted, every other tile that combines with the selection is shown as a hint,
            // each frame while this holds.
            if (currentSelection != null)
            {
                if (Time.time - currentSelection.lastHilight >= GameSettings.inst.timeOfStep && stepTimeLeft <= 0)
                {
                    foreach (var item in quadz)
                    {
                        if (item != currentSelection)
                        {
                            if (DrawFigure.isCombines(item.form, currentSelection.form))
                            {
                                currentHilightedTile = item.gameObject;
                                item.showFigureToSelect();
                            }
                        }
                    }
                }
            }
            // Waiting for currentScore to equal midScore lets the score counter finish animating
            // before the level ends.
            if (currentTilesCount == 0 && isGameStart && this.currentScore == midScore)
            {
                gameOver();
            }
        }
        else
        {
            // Rush countdown: shows whole seconds left, rounded up, so 60 total with 12.3 elapsed
            // shows 48, and shrinks the line's width from 1 toward 0.
            var totalTime = GameSettings.inst.timedModeTime;
            var timeAfterStart = Time.time - startTime;

            countDownTimer.text = Mathf.CeilToInt(totalTime - timeAfterStart).ToString();

            var value = timeAfterStart/totalTime;
            

            countDownLine.transform.localScale = new Vector3(1-value, countDownLine.transform.localScale.y, countDownLine.transform.localScale.z);

            if (timeAfterStart >= totalTime)
            {
                gameOver();
            }
        }
	}
}
