/*
 * Drives the screen shown between plays, in one of two modes chosen from GlobalSettings. In the
 * normal mode it shows a level-complete summary with achievement icons, a next-spot card or a
 * finished-game card. In game-of-SKATE mode it shows turn, round-result and winner layouts. Start
 * caches the TextMesh components, parks every image off screen and builds the first layout. Update
 * then runs each frame: press timers, a pending scene load, looping menu music, one achievement
 * reveal at a time, and finally click handling. Visibility is done by sliding an object 10000
 * units along x, and HideItem, ShowItem and IsItemVisible share the same -100 threshold for this.
 */
using UnityEngine;

public class CutSceneScript : MonoBehaviour {
	
	public Camera theCamera;
	public Transform backgroundPanel;
	public GameObject soundAchievement;
	public Transform homeIcon;
	public Transform helpTitle;
	public Transform helpText;
	private TextMesh helpTitleMesh;
	private TextMesh helpTextMesh;
	public Transform continueText;
	private TextMesh continueTextMesh;
	public Transform retryText;
	public Transform achieveNoSlams;
	public Transform achieveHighScore;
	public Transform achieveTokens;
	
	private int currentCutsceneState;
	private int SCENE_NEW_LOCATION = 0;
	private int SCENE_LEVEL_COMPLETE = 1;
	private int SCENE_GAME_OVER = 2;
	private int SCENE_GAME_COMPLETE = 4;
	private string largeTitleSpacePad = "\n";
	private string smallTextSpacePad = "\n";
	private bool showNewSpotNext;
	private bool showWinGame;
	private bool sendTwitterError;
	private bool keysEnabled;
	
	private bool networkReachable;
	
	private bool firstLoad = true;
	
	private bool nextBackToLevelSelect;
	
	private float showAchieveTimer;
	/// <summary>
	/// The first achievement waits 0.6 s after the icons become visible; each later one waits 0.8
	/// s, because showAchieveDelay is raised to the reset value on every reveal.
	/// </summary>
	private float showAchieveDelay = 0.6f;
	private float showAchieveDelayReset = 0.8f;
	private bool showFinishText;
	
	private float quickRestartTimer;
	private float quickRestartDelay = 5f;
	
	private Color buttonPressedColor = new Color(0.3f, 0.3f, 0.3f, 1f);
	
	/// <summary>
	/// buttonDown starts true, so Update runs the press timer for the first 0.4 s after the scene
	/// opens. Because that branch comes first in an else-if chain, a retry press made in that
	/// window waits until it clears.
	/// </summary>
	private float buttonDownTimer;
	private float buttonDownDelay = 0.4f;
	private bool buttonDown = true;
	/// <summary>
	/// Set by a continue click and acted on at the start of the next Update, which loads the scene
	/// and clears loadLevel so the load is requested once.
	/// </summary>
	private int loadingLevelNumber;
	private bool loadLevel;
	private Color guiMenuColor = new Color( 0.9f, 0.8f, 0.6f, 1f );
	
	private Color guiMenuColorGreyed = new Color( 0.4f, 0.3f, 0.3f, 1f );
	
	private Color guiMenuPressedColor = new Color( 0.5f, 0.1f, 0.1f, 1f );
	public Transform skateBackground;
	public Transform skateBlueDude;
	public Transform skateBluePanel;
	public Transform skateBluePanelReady;
	private int SKATE_MENU_READY_RED = 1;
	private int SKATE_MENU_READY_BLUE = 2;
	private int SKATE_MENU_RESULTS_TIED = 3;
	private int SKATE_MENU_READY_WIN_RED = 4;
	private int SKATE_MENU_READY_WIN_BLUE = 5;
	public Transform skateBlueS_K_A_T_E;
	private TextMesh skateBlueS_K_A_T_E_Mesh;
	public Transform skateBlueText;
	public Transform skateBlueSmallText;
	private TextMesh skateBlueTextMesh;
	private TextMesh skateBlueSmallTextMesh;
	public Transform skateBlueVictory;
	public Transform skateCongratulations;
	public Transform skateGetReady;
	public Transform skateReadyRedDude;
	public Transform skateReadyBlueDude;
	public Transform skateReadyText;
	public Transform skateReadyTextScore;
	public Transform skateReadyTextScoreToBeat;
	private TextMesh skateReadyTextMesh;
	private TextMesh skateReadyTextScoreMesh;
	private TextMesh skateReadyTextScoreToBeatMesh;
	public Transform skateRedDude;
	public Transform skateRedPanel;
	public Transform skateRedPanelReady;
	public Transform skateRedS_K_A_T_E;
	public Transform skateRedText;
	public Transform skateRedSmallText;
	private TextMesh skateRedS_K_A_T_E_Mesh;
	private TextMesh skateRedTextMesh;
	private TextMesh skateRedSmallTextMesh;
	public Transform skateRedVictory;
	public Transform skateResults;
	public Transform skateScoresTied;
	public Transform wingameTex;
	public Transform loadingIcon;
	
	private string yourTurnMessage = "YOUR TURN!";
	private string goodLuckMessage = "\nGOOD LUCK!";
	
	/// <summary>
	/// Once true, any Fire1 click in Update takes the player back to scene 1, whether or not it hit
	/// the home icon.
	/// </summary>
	private bool gameOfSkateFinished;
	private int skateMenuMode;
	/// <summary>
	/// This has no initializer, so it is 0, which is also the default of skateMenuMode;
	/// SetupSkateMenu draws the results layout for 0.
	/// </summary>
	private int SKATE_MENU_RESULTS;
	private bool retryButtonDown;
	public GameObject menuMusic;
	public Transform locationImage1;
	public Transform locationImage2;
	public Transform locationImage3;
	public Transform locationImage4;
	public Transform locationImage5;
	public Transform locationImage6;
	public GameObject menuClick;

	/// <summary>
	/// Cuts a 1024-pixel atlas into four strips, each 256 pixels high. For example {0, 256, 1024,
	/// 512} gives offset (0, (1024-512)/1024 = 0.5) and scale (1, 256/1024 = 0.25).
	/// </summary>
	void SetHeadingUVs() {
		SetGuiUV( skateResults, new float[]{0, 0, 1024, 256}, 1024f );
		SetGuiUV( skateScoresTied, new float[]{0, 256, 1024, 512}, 1024f );
		SetGuiUV( skateCongratulations, new float[]{0, 512, 1024, 768}, 1024f );
		SetGuiUV( skateGetReady, new float[]{0, 768, 1024, 1024}, 1024f );
	}
	
	/// <summary>
	/// buttonCoords holds left, top, right and bottom in pixels, with y measured from the top of
	/// the atlas. The offset y is computed as (width - bottom) / width to move it to the
	/// bottom-left UV origin. Both axes divide by atlasWidth, so this only fits square atlases.
	/// </summary>
	void SetGuiUV( Transform buttonTransform, float[] buttonCoords, float atlasWidth ) {
		buttonTransform.renderer.material.mainTextureOffset = new Vector2(  buttonCoords[0] / atlasWidth , ( atlasWidth - buttonCoords[3] )/ atlasWidth );
		buttonTransform.renderer.material.mainTextureScale = new Vector2( (buttonCoords[2] - buttonCoords[0]) / atlasWidth ,  ( buttonCoords[3] - buttonCoords[1] ) / atlasWidth );
	}
	// Use this for initialization
	
	void Start () {
		// SetHelpText and Update branch on levelSelectMode, and it is set true here before either
		// of them runs.
		GlobalSettings.inGame = true;
		GlobalSettings.levelSelectMode = true;
		GlobalSettings.levelSelectAutoMode = true;
		// Buttons are anchored to screen corners through the camera, so they keep their place at
		// any aspect ratio.
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 1.5f, 0.9f, continueText, theCamera);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, 1.5f, 0.9f, retryText, theCamera);
		GlobalSettings.SetTransformRelativeToCorner( GlobalSettings.GUICorner.CORNER_TOP_LEFT, 1f, 1f, homeIcon, theCamera);
		if ( !GlobalSettings.purchasedRemoveAds ) {
		}
		
		
		
		// The meshes must be cached before SetGameOfSkateText or SetHelpText runs below, because
		// both write .text through these fields.
		helpTitleMesh = (TextMesh)helpTitle.GetComponent( "TextMesh" );
		helpTextMesh = (TextMesh)helpText.GetComponent( "TextMesh" );
		continueTextMesh = (TextMesh)continueText.GetComponent( "TextMesh" );
		
		
		skateRedS_K_A_T_E_Mesh = (TextMesh)skateRedS_K_A_T_E.GetComponent( "TextMesh" );
		skateBlueS_K_A_T_E_Mesh = (TextMesh)skateBlueS_K_A_T_E.GetComponent( "TextMesh" );
		
		skateReadyTextMesh = (TextMesh)skateReadyText.GetComponent( "TextMesh" );
		skateReadyTextScoreMesh = (TextMesh)skateReadyTextScore.GetComponent( "TextMesh" );
		skateReadyTextScoreToBeatMesh = (TextMesh)skateReadyTextScoreToBeat.GetComponent( "TextMesh" );
		
		
		skateBlueTextMesh = (TextMesh)skateBlueText.GetComponent( "TextMesh" );
		skateBlueSmallTextMesh = (TextMesh)skateBlueSmallText.GetComponent( "TextMesh" );
		skateRedTextMesh = (TextMesh)skateRedText.GetComponent( "TextMesh" );
		skateRedSmallTextMesh = (TextMesh)skateRedSmallText.GetComponent( "TextMesh" );
		
		
		// The achievement icons start hidden; SetHelpText shows them only in its level-complete
		// branch, and Update reveals them only while they are visible.
		HideItem( achieveNoSlams );
		HideItem( achieveHighScore );
		HideItem( achieveTokens );
		
		// In the editor, the GUIText and GUITexture CheckHit overloads read the mouse. On a device
		// they need a touch.
		keysEnabled = false;
		if ( Application.isEditor ) {
			keysEnabled = true;
		}
		
		// The UVs are set once here, before SetupSkateMenu shows any of the heading strips.
		SetHeadingUVs();
		
		skateBlueS_K_A_T_E.renderer.material.color = new Color(0f, 0f, 0f, 1f);
		skateRedS_K_A_T_E.renderer.material.color = new Color(0f, 0f, 0f, 1f );
		skateBlueText.renderer.material.color = new Color( 0f, 0f, 0f, 1f );
		skateBlueSmallText.renderer.material.color = new Color( 0f, 0f, 0f, 1f );
		skateRedText.renderer.material.color = new Color( 0f, 0f, 0f, 1f );
		skateRedSmallText.renderer.material.color = new Color( 0f, 0f, 0f, 1f );
		skateReadyText.renderer.material.color = new Color( 0f, 0f, 0f, 1f );
		skateReadyTextScoreMesh.renderer.material.color = new Color(0f, 0f, 0f, 1f );
		skateReadyTextScoreToBeatMesh.renderer.material.color = new Color(0f, 0f, 0f, 1f );
		// DisableAllImages also hides backgroundPanel; the non-SKATE branch below shows it again.
		DisableAllImages();
		
		
		HideItem( wingameTex );
		HideItem( loadingIcon );
		
		// Restores the normal colour, since a press tints the continue text and the timer in
		// Update only sets it back after a press.
		continueText.renderer.material.color = guiMenuColor;
		ShowItem( retryText );
		retryText.renderer.material.color = new Color( 0.7f, 0.35f, 0f, 1f );
		
		helpTitle.renderer.material.color = Color.black;
		helpText.renderer.material.color = Color.black;
		
		
		// In SKATE mode the retry text is moved to x = -99999. A single ShowItem only adds 10000,
		// giving -89999, which is still below -100, so ShowItem cannot bring it back.
		if ( GlobalSettings.gameOfSkateMode ) {
			SetGameOfSkateText();
			retryText.position = new Vector3( -99999, -99999, -9999 );
		} else {
			SetHelpText();
			ShowItem( backgroundPanel );
		}
		
		
		
		
		
		firstLoad = true;
		
		// IsIpodMusicPlaying returns false, so when sound is on this branch starts the music.
		if ( GlobalSettings.soundEnabled ) {
			if ( !IsIpodMusicPlaying() ) {
				menuMusic.audio.Play();	
			} else {
				menuMusic.audio.Stop();	
			}
		}
	}
	
	/// <summary>
	/// Returns a constant false, so the Stop calls that depend on it in Start and Update do not
	/// run.
	/// </summary>
	public bool IsIpodMusicPlaying() {
		return false;
	}
	
	/// <summary>
	/// The order matters: timers come first and can load a scene and return, then music, then the
	/// achievement reveal, and input last.
	/// </summary>
	void Update () {
		
		
		if ( buttonDown ) {
			buttonDownTimer += Time.deltaTime;
			if ( buttonDownTimer >= buttonDownDelay ) {
				buttonDownTimer = 0;
				buttonDown = false;
				// While the loading icon is up, the continue text keeps its greyed colour instead
				// of going back to normal.
				if ( !IsItemVisible( loadingIcon ) ) {
				continueText.renderer.material.color = guiMenuColor;
				}
				
				
			}
			
		} else if ( retryButtonDown ) {
			// The retry load waits for buttonDownDelay, so the click sound and the pressed colour
			// show first.
			buttonDownTimer += Time.deltaTime;
			if ( buttonDownTimer >= buttonDownDelay ) {
				buttonDownTimer = 0;
				retryButtonDown = false;
				
				ShowItem(loadingIcon);
				// levelSelectCurrentLevelNumber is one past the level just completed (the title
				// shows it minus 1). So a value of 5 sets resetStartLevel to 4, which replays the
				// completed level.
				GlobalSettings.resetStartLevel = GlobalSettings.levelSelectCurrentLevelNumber - 1;
		
				GlobalSettings.ResetLevelSelectGame();
				
				if ( !GlobalSettings.purchasedRemoveAds ) {
				}
				
				
				Debug.Log( "BACK TO MENU 4" );
				Application.LoadLevel( 2 );
				return;
			}
			
		} else if (loadLevel) {
			// Either path loads only once, because loadLevel is cleared right after
			// Application.LoadLevel.
			if (nextBackToLevelSelect) {
				if ( !GlobalSettings.purchasedRemoveAds ) {
				}
				
				
				Debug.Log( "BACK TO MENU 1" );
	      	  	Application.LoadLevel( 1 );
	        	loadLevel = false;
			} else {
				if ( !GlobalSettings.purchasedRemoveAds ) {
				}
				
				
				Debug.Log( "BACK TO MENU 3" );
	        	Application.LoadLevel (loadingLevelNumber);
	        	loadLevel = false;
			}
		}	
		
		// Restarting the clip whenever it has stopped makes the menu music loop; PlayAudio also
		// applies the current volume each time it restarts.
		if ( GlobalSettings.soundEnabled ) {
			if ( !menuMusic.audio.isPlaying ) {
				if ( !IsIpodMusicPlaying() ) {
					PlayAudio( menuMusic );
				}
			} else {
				if ( IsIpodMusicPlaying() && menuMusic.audio.isPlaying ) {
				menuMusic.audio.Stop();	
				}
			}
		}
		
		
		// The else-if chain reveals at most one achievement at a time, and each reveal clears its
		// global flag so the next flag is taken on later frames. With all three earned, they light
		// up about 0.6 s, 1.4 s and 2.2 s after the icons become visible. The timer only advances
		// while the icon being checked is visible.
		if ( GlobalSettings.lastPlayGotLivesAchievement && IsItemVisible( achieveNoSlams ) ) {
			
			showAchieveTimer += Time.deltaTime;
			if ( showAchieveTimer >= showAchieveDelay ) {
				
				showAchieveDelay = showAchieveDelayReset;
				showAchieveTimer = 0;
				
				GlobalSettings.lastPlayGotLivesAchievement = false;
				ShowItem( achieveNoSlams );
				EnableAchieveTexture( achieveNoSlams );
				
				if ( GlobalSettings.soundEnabled ) {
					PlayAudio( soundAchievement );
				}
			}
			
		} else if ( GlobalSettings.lastPlayGotScoreAchievement && IsItemVisible( achieveHighScore ) ) {
			
			showAchieveTimer += Time.deltaTime;
			if ( showAchieveTimer >= showAchieveDelay ) {
				
				showAchieveDelay = showAchieveDelayReset;
				showAchieveTimer = 0;
				
				GlobalSettings.lastPlayGotScoreAchievement = false;
				ShowItem( achieveHighScore );
				EnableAchieveTexture( achieveHighScore );
				if ( GlobalSettings.soundEnabled ) {
					PlayAudio( soundAchievement );
				}
			}
		} else if ( GlobalSettings.lastPlayGotTokensAchievement && IsItemVisible( achieveTokens ) ) {
			
			showAchieveTimer += Time.deltaTime;
			if ( showAchieveTimer >= showAchieveDelay ) {
				
				showAchieveDelay = showAchieveDelayReset;
				showAchieveTimer = 0;
				GlobalSettings.lastPlayGotTokensAchievement = false;
				ShowItem( achieveTokens);
				EnableAchieveTexture( achieveTokens);
				if ( GlobalSettings.soundEnabled ) {
					PlayAudio( soundAchievement );
				}
			}
		}
		
		// The Transform overload of CheckHit raycasts from Camera.main through the mouse position
		// on the frame Fire1 goes down.
		if ( Input.GetButtonDown ("Fire1")) {
			Debug.Log( "ERE gameOfSkateFinished = " + gameOfSkateFinished );
			if ( CheckHit( homeIcon ) || gameOfSkateFinished) {
				Debug.Log( "IN ERE WOAH" );
				// User data is saved here only when neither SKATE mode nor level-select mode is
				// active.
				if ( !GlobalSettings.gameOfSkateMode ) {
					if ( !GlobalSettings.levelSelectMode ) {
						GlobalSettings.SaveUserData();
					}
				}
				ShowItem(loadingIcon);
				homeIcon.renderer.material.color = new Color(0.7f, 0.7f, 1f, 0.7f);
				if ( GlobalSettings.soundEnabled ) {
					PlayAudio( menuClick );
				}
				if ( !GlobalSettings.purchasedRemoveAds ) {
				}
				Debug.Log( "BACK TO MENU 2" );
				Application.LoadLevel(1);
			}else if ( CheckHit( retryText ) && GlobalSettings.levelSelectMode ) {
					
				// Retry is taken only in level-select mode. The scene load happens in Update after
				// the press delay.
				if ( GlobalSettings.soundEnabled ) {
						PlayAudio( menuClick );
					}
				retryButtonDown = true;
				retryText.renderer.material.color = guiMenuPressedColor;
			} else {
				// A hit on continue tints it and restarts the press timer. The branches below
				// decide what the click actually does.
				if ( CheckHit( continueText ) ) {
					if ( GlobalSettings.soundEnabled ) {
						PlayAudio( menuClick );
					}
					
					
					buttonDown = true;
					
					continueText.renderer.material.color = guiMenuPressedColor;
				}
				// This SKATE handling is not gated on the continue text, so any click that misses
				// home and retry moves past the results screen.
				if ( GlobalSettings.gameOfSkateMode ) {
					
					// Reaching winningLetterCount letters ends the match, whichever player reached
					// it.
					if ( GlobalSettings.skatePlayer1Letters == GlobalSettings.winningLetterCount || GlobalSettings.skatePlayer2Letters == GlobalSettings.winningLetterCount) {
						ShowWingameMenu();
							return;
					} else {
						// isBlueSkater has already been set for the next turn when the results
						// were shown. SetGameOfSkateText then runs with locationSkateCount at 0
						// and sets the same ready mode again.
						if ( skateMenuMode == SKATE_MENU_RESULTS || skateMenuMode == SKATE_MENU_RESULTS_TIED ) {
							if ( GlobalSettings.isBlueSkater ) {
								skateMenuMode = SKATE_MENU_READY_BLUE;	
							} else {
								skateMenuMode = SKATE_MENU_READY_RED;	
							}
							SetGameOfSkateText();
							return;
						}
						
					}
					
				}
				
				
				
				
				// In normal play, a results screen that set showNewSpotNext or showFinishText
				// needs one more continue click to show that card before anything loads.
				if ( showNewSpotNext ||showFinishText ) {
					if ( CheckHit( continueText ) ) {
						
						
						SetHelpText();
						
					}
					
				} else if ( showWinGame && CheckHit( continueText ) ) {
					// Shows the win-game picture over the finished-game card and clears
					// showWinGame, so the next continue click reaches the load branch.
					ShowItem( wingameTex );
					HideItem( backgroundPanel );
					HideItem( retryText );
					
					HideItem( achieveTokens );
					HideItem( achieveNoSlams );
					HideItem( achieveHighScore );
					HideItem( helpText );
					HideItem( helpTitle );
					showWinGame = false;
				} else {
					if ( CheckHit( continueText ) ) {
						if ( GlobalSettings.soundEnabled ) {
							PlayAudio( menuClick );
						}
						// inGame is cleared only by the finished-game card in SetHelpText, so
						// continuing after that loads scene 1; otherwise scene 2 is loaded.
						if ( !GlobalSettings.inGame && !GlobalSettings.gameOfSkateMode ) {
							GlobalSettings.inGame = true;
							Debug.Log( "ERE ANNOYING BUG 1" );
							loadingLevelNumber = 1;
							loadLevel = true;
							ShowItem(loadingIcon);
						} else {
							loadingLevelNumber = 2;
							loadLevel = true;
							ShowItem(loadingIcon);
							continueText.renderer.material.color = guiMenuColorGreyed;
						}
						
						
					}
				}
					
				
			}
		}
	}
	
	/// <summary>
	/// soundVolume is on a 0 to 100 scale; for example 75 gives a volume of 0.75. Play restarts the
	/// clip from the start.
	/// </summary>
	public void PlayAudio( GameObject audioObj ) {
		if ( GlobalSettings.soundEnabled ) {
			audioObj.audio.volume = GlobalSettings.soundVolume / 100f * 1f;
			audioObj.audio.Play();
		}
		
	}
	
	
	
	/// <summary>
	/// Only the first touch is tested. With no touch and keys disabled it returns false without
	/// calling HitTest.
	/// </summary>
	public bool CheckHit( GUIText guiTex ) {
		if ( Input.touchCount > 0 || keysEnabled ) {
				
			float theX = 0f;
			float theY = 0f;
			if ( keysEnabled )  {	
				theX = Input.mousePosition.x;
				theY = Input.mousePosition.y;
			} else {
				theX = Input.touches[0].position.x;
				theY = Input.touches[0].position.y;
			}
				
			if ( guiTex.HitTest( new Vector3(theX, theY, 0))) {
				return true;
			}
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// Same test as the GUIText overload, but for a GUITexture.
	/// </summary>
	public bool CheckHit( GUITexture guiTexture ) {
		if ( Input.touchCount > 0 || keysEnabled ) {
				
			float theX = 0f;
			float theY = 0f;
			if ( keysEnabled ) {	
				theX = Input.mousePosition.x;
				theY = Input.mousePosition.y;
			} else {
				theX = Input.touches[0].position.x;
				theY = Input.touches[0].position.y;
			}
			
			if ( guiTexture.HitTest( new Vector3(theX, theY, 0))) {
				if ( GlobalSettings.soundEnabled  ) {
				}
				
				return true;
				
			}
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// Uses Camera.main, not theCamera, and reads the mouse position regardless of keysEnabled or
	/// touchCount.
	/// </summary>
	private bool CheckHit( Transform buttonCheck ) {
		Vector2 v2 = Input.mousePosition;
		RaycastHit hit;	
		Ray ray = Camera.main.ScreenPointToRay( v2 );
		

		// Only the first collider along the ray counts, so an object in front of the button blocks
		// it.
		if ( Physics.Raycast( ray, out hit  ) )  {
			if ( hit.transform.Equals( buttonCheck  ) ) {
				return true;
				
			}
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// A fixed 512-pixel square atlas version of the three-argument SetGuiUV, using the same
	/// top-left pixel coordinates.
	/// </summary>
	private void SetGuiUV( Transform buttonTransform, float[] buttonCoords ) {
		buttonTransform.renderer.material.mainTextureOffset = new Vector2(  buttonCoords[0] / 512f , ( 512f - buttonCoords[3] )/ 512f );
		buttonTransform.renderer.material.mainTextureScale = new Vector2( (buttonCoords[2] - buttonCoords[0]) / 512f ,  ( buttonCoords[3] - buttonCoords[1] ) / 512f );
	}
	
	/// <summary>
	/// Hides every SKATE image and location image plus the background panel. This lets
	/// SetupSkateMenu and Start build each layout from an empty screen.
	/// </summary>
	private void DisableAllImages() {
		HideItem( backgroundPanel );
		HideItem( skateBackground );
		HideItem( skateBlueDude );
		HideItem( skateBluePanel );
		HideItem( skateBluePanelReady );
		HideItem( skateBlueS_K_A_T_E );
		HideItem( skateBlueSmallText );
		HideItem( skateBlueText );
		HideItem( skateBlueVictory );
		HideItem( skateCongratulations );
		HideItem( skateGetReady );
		HideItem( skateReadyBlueDude );
		HideItem( skateReadyRedDude );
		HideItem( skateReadyText );
		HideItem( skateReadyTextScore );
		HideItem( skateReadyTextScoreToBeat );
		HideItem( skateRedDude );
		HideItem( skateRedPanel );
		HideItem( skateRedPanelReady );
		HideItem( skateRedS_K_A_T_E );
		HideItem( skateRedSmallText );
		HideItem( skateRedText );
		HideItem( skateRedVictory );
		HideItem( skateResults );
		HideItem( skateScoresTied );
		HideItem( locationImage1);
		HideItem( locationImage2);
		HideItem( locationImage3);
		HideItem( locationImage4);
		HideItem( locationImage5);
		HideItem( locationImage6);
	}
	
	/// <summary>
	/// Hiding subtracts 10000 only when x &gt; -100, so hiding twice is harmless. For example, x =
	/// 2 becomes -9998, and a second HideItem leaves it there.
	/// </summary>
	private void HideItem( Transform theItem ) {
		if ( theItem.position.x > -100) {
			theItem.position = new Vector3( theItem.position.x - 10000f, theItem.position.y, theItem.position.z );
		}
	}
	
	/// <summary>
	/// This is the inverse of HideItem: x = -9998 returns to 2. An object placed exactly at x =
	/// -100 is moved by neither method and counts as visible.
	/// </summary>
	private void ShowItem( Transform theItem ) {
		if ( theItem.position.x < -100 ) {
			theItem.position = new Vector3( theItem.position.x + 10000, theItem.position.y, theItem.position.z );
		}
	}
	
	/// <summary>
	/// The player with more letters loses. If player 1 (blue) has more, the red win layout is
	/// chosen; otherwise the blue one is.
	/// </summary>
	private void ShowWingameMenu() {
		
		string winningSkaterName = GlobalSettings.skatePlayer1Name;
		int difference = 0;
		int points = 0;
		bool leftWon = false;
		if ( GlobalSettings.skatePlayer1Letters > GlobalSettings.skatePlayer2Letters ) {
			difference = GlobalSettings.skatePlayer1Letters - GlobalSettings.skatePlayer2Letters;
			leftWon = false;
			skateMenuMode = SKATE_MENU_READY_WIN_RED;
		} else {
			difference = GlobalSettings.skatePlayer2Letters - GlobalSettings.skatePlayer1Letters;
			leftWon = true;
			skateMenuMode = SKATE_MENU_READY_WIN_BLUE;
		}
		
		if ( GlobalSettings.skatePlayer1Letters == points ) {
			winningSkaterName = GlobalSettings.skatePlayer2Name;
		}
		
		// Finishing the match sets the flag that sends the next click home, resets the SKATE
		// state, leaves SKATE mode and saves before the layout is drawn.
		gameOfSkateFinished = true;
		GlobalSettings.ResetGameOfSkate();
		GlobalSettings.gameOfSkateMode = false;
		GlobalSettings.SaveGameOfSkateData();
		SetupSkateMenu();
	}
	/// <summary>
	/// The layout depends only on skateMenuMode. Every item is hidden first, then just the set for
	/// that mode is shown.
	/// </summary>
	private void SetupSkateMenu() {
		DisableAllImages();
		ShowItem( continueText );
		ShowItem( skateBackground );
		
		if ( skateMenuMode == SKATE_MENU_RESULTS ) {
			
			ShowItem( skateBluePanel );
			ShowItem( skateRedPanel );
			ShowItem( skateBlueText );
			ShowItem( skateRedText );
			ShowItem( skateBlueSmallText );
			ShowItem( skateRedSmallText );
			ShowItem( skateBlueDude );
			ShowItem( skateRedDude );
			ShowItem( skateBlueS_K_A_T_E );
			ShowItem( skateRedS_K_A_T_E );
			ShowItem( skateResults );
		}else if ( skateMenuMode == SKATE_MENU_RESULTS_TIED ) {
			
			ShowItem( skateBluePanel );
			ShowItem( skateRedPanel );
			ShowItem( skateBlueText );
			ShowItem( skateRedText );
			ShowItem( skateBlueSmallText );
			ShowItem( skateRedSmallText );
			ShowItem( skateBlueDude );
			ShowItem( skateRedDude );
			ShowItem( skateBlueS_K_A_T_E );
			ShowItem( skateRedS_K_A_T_E );
			ShowItem( skateScoresTied );
		} else if ( skateMenuMode == SKATE_MENU_READY_RED ) {
			ShowItem( skateGetReady );
			ShowItem( skateReadyText );
			ShowItem( skateReadyTextScore );
			ShowItem( skateReadyTextScoreToBeat );
			skateReadyTextMesh.text = yourTurnMessage;
			ShowItem( skateReadyRedDude );
			ShowItem( skateRedPanelReady );
		} else if ( skateMenuMode == SKATE_MENU_READY_BLUE ) {
			ShowItem( skateGetReady );
			ShowItem( skateReadyText );
			skateReadyTextMesh.text = yourTurnMessage;
			ShowItem( skateReadyTextScore );
			ShowItem( skateReadyTextScoreToBeat );
			ShowItem( skateReadyBlueDude );
			ShowItem( skateBluePanelReady );
		} else if ( skateMenuMode == SKATE_MENU_READY_WIN_RED ) {
			ShowItem( skateCongratulations );
			ShowItem( skateReadyText );
			skateReadyTextMesh.text = "YOU WIN!";
			ShowItem( skateRedPanelReady );
			
			ShowItem( skateRedVictory );
		} else if ( skateMenuMode == SKATE_MENU_READY_WIN_BLUE ) {
			ShowItem( skateCongratulations );
			ShowItem( skateReadyText );
			skateReadyTextMesh.text = "YOU WIN!";
			ShowItem( skateBluePanelReady );
			
			ShowItem( skateBlueVictory );
		}
	}
	
	/// <summary>
	/// Runs one step of a SKATE round; locationSkateCount tracks where the round is. A count of 0
	/// shows the current skater's first turn. A count of 1 switches skaters and shows the other
	/// player's score to beat. A count of 2 scores the round, sets the count to -1 and resets both
	/// scores.
	/// </summary>
	private void SetGameOfSkateText() {
		
		
		HideItem( helpTitle );
		HideItem( helpText );
		
		// The save happens before the changes below, so it stores the state on entry. The updated
		// letters and counters are written by the next save.
		GlobalSettings.SaveGameOfSkateData();
		
		// first level of game of skate
		if ( GlobalSettings.locationSkateCount == 0 ) {
			// Blue is player 1 and red is player 2, as the S_K_A_T_E meshes and score texts below
			// show.
			if ( GlobalSettings.isBlueSkater ) {
				skateMenuMode = SKATE_MENU_READY_BLUE;	
			} else {
				skateMenuMode = SKATE_MENU_READY_RED;	
			}
			skateReadyTextScoreToBeatMesh.text = goodLuckMessage;
			skateReadyTextScoreMesh.text = "";
		} else if ( GlobalSettings.locationSkateCount == 1 ) {
			// If blue just skated, red goes next and has to beat player 1's score; the reverse
			// case uses player 2's score.
			if ( GlobalSettings.isBlueSkater ) {
				GlobalSettings.isBlueSkater = false;
				skateMenuMode = SKATE_MENU_READY_RED;	
				skateReadyTextScoreToBeatMesh.text = "SCORE TO BEAT:";
				skateReadyTextScoreMesh.text = "" + GlobalSettings.currentScoreSkatePlayer1;	
			} else {
				GlobalSettings.isBlueSkater = true;
				skateMenuMode = SKATE_MENU_READY_BLUE;
				skateReadyTextScoreToBeatMesh.text = "SCORE TO BEAT:";
				skateReadyTextScoreMesh.text = "" + GlobalSettings.currentScoreSkatePlayer2;
			}
		} else if ( GlobalSettings.locationSkateCount == 2 ) {
			// The round loser gets a letter and the level number advances; the winner skates first
			// in the next round.
			if ( GlobalSettings.currentScoreSkatePlayer1 > GlobalSettings.currentScoreSkatePlayer2 ) {
				skateMenuMode = SKATE_MENU_RESULTS;
				GlobalSettings.skatePlayer2Letters++;
				GlobalSettings.skateLevelNumber++;
				skateBlueS_K_A_T_E_Mesh.text = GlobalSettings.GetPlayerLettersPadded( 1 );
				skateRedS_K_A_T_E_Mesh.text = GlobalSettings.GetPlayerLettersPadded( 2 );
				skateBlueTextMesh.text = "SCORE:" + GlobalSettings.currentScoreSkatePlayer1;
				skateRedTextMesh.text = "SCORE:" + GlobalSettings.currentScoreSkatePlayer2;
				GlobalSettings.locationSkateCount = -1;
				GlobalSettings.currentScoreSkatePlayer1 = 0;
				GlobalSettings.currentScoreSkatePlayer2 = 0;
				skateBlueSmallTextMesh.text = "WON ROUND";
				skateRedSmallTextMesh.text = "LOST ROUND";	
				GlobalSettings.isBlueSkater = true;
			} else if ( GlobalSettings.currentScoreSkatePlayer2 > GlobalSettings.currentScoreSkatePlayer1 ) {
				skateMenuMode = SKATE_MENU_RESULTS;
				
				GlobalSettings.skatePlayer1Letters++;
				GlobalSettings.skateLevelNumber++;
				skateBlueS_K_A_T_E_Mesh.text = GlobalSettings.GetPlayerLettersPadded( 1 );
				skateRedS_K_A_T_E_Mesh.text = GlobalSettings.GetPlayerLettersPadded( 2 );
				skateBlueTextMesh.text = "SCORE:" + GlobalSettings.currentScoreSkatePlayer1;
				skateRedTextMesh.text = "SCORE:" + GlobalSettings.currentScoreSkatePlayer2;
				GlobalSettings.locationSkateCount = -1;
				GlobalSettings.currentScoreSkatePlayer1 = 0;
				GlobalSettings.currentScoreSkatePlayer2 = 0;
				skateRedSmallTextMesh.text = "WON ROUND";
				skateBlueSmallTextMesh.text = "LOST ROUND";
				GlobalSettings.isBlueSkater = false;
			} else if ( GlobalSettings.currentScoreSkatePlayer2 == GlobalSettings.currentScoreSkatePlayer1 ) {
				// A tie gives no letter and keeps the level number, but swaps who skates first.
				skateMenuMode = SKATE_MENU_RESULTS_TIED;
				skateBlueS_K_A_T_E_Mesh.text = GlobalSettings.GetPlayerLettersPadded( 1 );
				skateRedS_K_A_T_E_Mesh.text = GlobalSettings.GetPlayerLettersPadded( 2 );
				skateBlueTextMesh.text = "SCORE:" + GlobalSettings.currentScoreSkatePlayer1;
				skateRedTextMesh.text = "SCORE:" + GlobalSettings.currentScoreSkatePlayer2;
				skateRedSmallTextMesh.text = "TIED ROUND";
				skateBlueSmallTextMesh.text = "TIED ROUND";
				GlobalSettings.locationSkateCount = -1;
				GlobalSettings.currentScoreSkatePlayer1 = 0;
				GlobalSettings.currentScoreSkatePlayer2 = 0;
				if ( GlobalSettings.isBlueSkater ) {
					GlobalSettings.isBlueSkater = false;	
				} else {
					GlobalSettings.isBlueSkater = true;
				}
			}
		} 
		// Each round branch sets the count to -1, so a count of 2 ends at 0 here. The wrap to 1
		// only happens if the count arrived at 3 or more.
		GlobalSettings.locationSkateCount++;
		if ( GlobalSettings.locationSkateCount >= 3 ) {
			GlobalSettings.locationSkateCount = 1;
			GlobalSettings.currentScoreSkatePlayer1 = 0;
			GlobalSettings.currentScoreSkatePlayer2 = 0;
		}
        SetupSkateMenu();
	}
	
	/// <summary>
	/// Picks one of three cards: next spot, finished game or level complete. It then saves through
	/// the save method for the current mode.
	/// </summary>
	private void SetHelpText() {
		HideItem( locationImage1);
		HideItem( locationImage2);
		HideItem( locationImage3);
		HideItem( locationImage4);
		HideItem( locationImage5);
		HideItem( locationImage6);
		
		// The next-spot card is shown for level 1 or when showNewSpotNext is set, but never while
		// the finished-game card is pending.
		if ( !showFinishText && ( GlobalSettings.levelSelectCurrentLevelNumber == 1 || showNewSpotNext ) ) {
			HideItem( achieveNoSlams );
			HideItem( achieveHighScore );
			HideItem( achieveTokens );
			helpTitleMesh.text = "NEXT SPOT";
			helpTextMesh.text = GlobalSettings.GetLocationText( GlobalSettings.levelSelectCurrentLevelNumber ) + "\n \nLevel " + GlobalSettings.levelSelectCurrentLevelNumber + "\nGet Ready!";
			
			// The level number comes from level-select or normal play, depending on
			// levelSelectMode.
			int testSpot = 0;
			if ( GlobalSettings.levelSelectMode ) {
				testSpot = GlobalSettings.levelSelectCurrentLevelNumber;	
			} else {
				testSpot = GlobalSettings.currentLevelNumber;
			}
			// Levels come in bands of four. For example, level 10 falls in the 12 band and shows
			// locationImage1. Levels 21 to 40 repeat the order used for 1 to 20, 41 to 48 use
			// image 6, and a higher level shows no image.
			if ( testSpot <= 4 ) {
				ShowItem( locationImage3);	
			} else if ( testSpot <= 8 ) {
				ShowItem( locationImage2);	
			} else if ( testSpot <= 12 ) {
				ShowItem( locationImage1);	
			} else if ( testSpot <= 16 ) {
				ShowItem( locationImage4);		
			} else if ( testSpot <= 20 ) {
				ShowItem( locationImage5);
			} else if ( testSpot <= 24 ) {
				ShowItem( locationImage3);	
			} else if ( testSpot <= 28 ) {
				ShowItem( locationImage2);	
			} else if ( testSpot <= 32 ) {
				ShowItem( locationImage1);	
			} else if ( testSpot <= 36 ) {
				ShowItem( locationImage4);		
			} else if ( testSpot <= 40 ) {
				ShowItem( locationImage5);	
			} else if ( testSpot <= 48 ) {
				ShowItem( locationImage6);	
			}
			
			
			showNewSpotNext = false;
		} else if ( showFinishText && !GlobalSettings.levelSelectMode ) {
			// This card clears showFinishText and the in-game state and sets showWinGame, so the
			// next continue click shows the win picture.
			showFinishText = false;
			HideItem( achieveNoSlams );
			HideItem( achieveHighScore );
			HideItem( achieveTokens );
			helpTitleMesh.text = "FINISHED GAME!";
			helpTextMesh.text = "YOU HAVE BEEN TURNED\nPRO AND SCORED A\nMAGAZINE COVER SHOT!\nTOTAL SCORE: " + GlobalSettings.currentScore;
			GlobalSettings.ResetGame();
			GlobalSettings.inGame = false;
			GlobalSettings.SaveUserData();
			showWinGame = true;
		
		} else {
			// An icon is dimmed if the achievement is not held or was earned this play. Update
			// then lights up the newly earned ones with a sound.
			ShowItem( achieveNoSlams );
			ShowItem( achieveHighScore );
			ShowItem( achieveTokens );
			int achievScore = 0;
			int achieveIndex = 0;
			if ( GlobalSettings.levelSelectMode ) {
				achieveIndex = GlobalSettings.levelSelectCurrentLevelNumber - 1;
			} else {
				achieveIndex = GlobalSettings.currentLevelNumber - 1;
			}
			if ( !GlobalSettings.HasAchievement( achieveIndex, GlobalSettings.ACHIEVE_TYPE_LIVES ) || GlobalSettings.lastPlayGotLivesAchievement ) {
				DisableAchieveTexture( achieveNoSlams );
			} else {
				achievScore++;
			}
			if ( !GlobalSettings.HasAchievement( achieveIndex, GlobalSettings.ACHIEVE_TYPE_SCORE ) || GlobalSettings.lastPlayGotScoreAchievement ) {
				DisableAchieveTexture( achieveHighScore );
			} else {
				achievScore++;
			}
			if ( !GlobalSettings.HasAchievement( achieveIndex, GlobalSettings.ACHIEVE_TYPE_TOKENS ) || GlobalSettings.lastPlayGotTokensAchievement ) {
				DisableAchieveTexture( achieveTokens );
			} else {
				achievScore++;
			}
			
			
			// The title shows the level number minus one, because the stored number already points
			// at the next level. The token counters are reset after they are printed, so they are
			// shown once.
			if ( GlobalSettings.levelSelectMode  ) {
				helpTitleMesh.text = "LEVEL " + ( GlobalSettings.levelSelectCurrentLevelNumber - 1 ) + " COMPLETE";
				helpTextMesh.text = "LEVEL SCORE: " + GlobalSettings.lastLevelOnlyScore + "\nTOKENS: " + GlobalSettings.levelSelectLastTokenCount + "\\5 (" + GlobalSettings.levelSelectLastTokenBonus + " pts)" + "\nACHIEVEMENTS: " + GlobalSettings.lastPlayAchievementCount;
				GlobalSettings.levelSelectLastTokenCount = 0;
				GlobalSettings.levelSelectLastTokenBonus = 0;
			} else {
				helpTitleMesh.text = "LEVEL " + ( GlobalSettings.currentLevelNumber - 1 ) + " COMPLETE";
				helpTextMesh.text = "LEVEL SCORE: " + GlobalSettings.lastLevelOnlyScore + "\nTOKENS: " + GlobalSettings.lastTokenCount + "\\5 (" + GlobalSettings.lastTokenBonus + " pts)" + "\nACHIEVEMENTS: " + GlobalSettings.lastPlayAchievementCount;
				GlobalSettings.lastTokenCount = 0;
				GlobalSettings.lastTokenBonus = 0;
				
				
				
				// These flags make the next continue click show the next-spot or finished-game
				// card instead of loading.
				if ( GlobalSettings.IsFirstLevelInLocation( GlobalSettings.currentLevelNumber ) ) {
					showNewSpotNext = true;
				}
				
				if ( GlobalSettings.currentLevelNumber > GlobalSettings.numberOfLevels ) {
					showFinishText = true;
				}
			}
		}
		
		// The save runs after any reset of token counters or game state done above.
		if ( GlobalSettings.levelSelectMode ) {
			GlobalSettings.SaveLevelSelectUserData();
		} else {
			GlobalSettings.SaveUserData();
		}
	}
	
	/// <summary>
	/// Uses the same -100 threshold as HideItem and ShowItem.
	/// </summary>
	private bool IsItemVisible( Transform theItem ) {
		if ( theItem.position.x < -100 ) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Sets a near-black, mostly transparent tint for a GUITexture icon that is not earned.
	/// </summary>
	private void DisableAchieveTexture( GUITexture targetTex ) {
		targetTex.color = new Color( 0.01f, 0.01f, 0.01f, 0.2f );
	}
	
	private void EnableAchieveTexture( GUITexture targetTex ) {
		targetTex.color = new Color( 0.5f, 0.5f, 0.5f, 0.5f );
	}
	
	/// <summary>
	/// The Transform version used by SetHelpText. It tints the material near-black at half alpha,
	/// and EnableAchieveTexture sets it back to opaque white.
	/// </summary>
	private void DisableAchieveTexture( Transform targetTex ) {
		targetTex.renderer.material.color = new Color( 0.01f, 0.01f, 0.01f, 0.5f );
	}
	
	private void EnableAchieveTexture( Transform targetTex ) {
		targetTex.renderer.material.color = new Color( 1f, 1f, 1f, 1f );
	}
	
}
