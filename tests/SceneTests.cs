/*
 * Tests each scene as a player meets it through the Example harness. A test sets GlobalSettings
 * (and sometimes PlayerPrefs) first, then builds the scene with Started, which sends Start once so
 * that Start reads that state. It then drives the scene with Frame, Run("wait:n"), Tap, Swipe and
 * Touch. Finally it checks text, colours, positions, audio, PlayerPrefs and
 * Application.levelToLoad. Every helper finds objects by name through Example.Find.
 */
using UnityEngine;
using Xunit;

// The scenes as the example builds and runs them.
public class SceneTests : Fresh {

	static Transform Item( string name ) {
		return Example.Find( name ).transform;
	}

	static string Text( string name ) {
		return Example.Find( name ).GetComponent<TextMesh>().text;
	}

	static Color ColourOf( string name ) {
		return Example.Find( name ).renderer.material.color;
	}

	/// <summary>
	/// Items are hidden by moving them far left, so any x above -100 counts as shown: an item at x
	/// = -150 reads as hidden and one at 0 as shown.
	/// </summary>
	static bool Visible( string name ) {
		return Item( name ).position.x > -100;
	}

	/// <summary>
	/// Each test arranges its settings before this call, because the scene's Start picks them up
	/// when it runs.
	/// </summary>
	static Example Started( string sceneName ) {
		Example scene = new Example( sceneName );
		scene.Send( "Start" );
		return scene;
	}

	// Runs frames until the item is lit and gives the time it took.
	static float TimeToLight( Example scene, string name ) {
		float start = Time.time;
		while ( !ColourOf( name ).Equals( Color.white ) && Time.time - start < 5 ) {
			scene.Frame();
		}
		return Time.time - start;
	}

	[Fact]
	public void LevelCompleteShowsTheResultsAndSavesLevelSelectProgress() {
		// The current level number is 6, yet the title reads level 5, because the cutscene names
		// the level just finished as one below the current number. The saved preference keeps 6.
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		GlobalSettings.lastLevelOnlyScore = 12000;
		Started( "cutscene" );

		Assert.Equal( "LEVEL 5 COMPLETE", Text( "helpTitle" ) );
		Assert.StartsWith( "LEVEL SCORE: 12000\n", Text( "helpText" ) );
		Assert.Equal( 6, PlayerPrefs.GetInt( "LEVEL_SELECT_CURRENT_LEVEL" ) );
		Assert.True( Visible( "backgroundPanel" ) );
		foreach ( string hidden in new string[] { "loadingIcon", "wingameTex", "skateBackground", "skateGetReady", "locationImage3" } ) {
			Assert.False( Visible( hidden ) );
		}
	}

	[Fact]
	public void AchievementsEarnedThisPlayLightUpInTurnWithASound() {
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		GlobalSettings.lastPlayGotLivesAchievement = true;
		GlobalSettings.lastPlayGotScoreAchievement = true;
		GlobalSettings.lastPlayGotTokensAchievement = true;
		Example scene = Started( "cutscene" );
		GameObject sound = Example.Find( "soundAchievement" );
		// An unlit achievement has a red channel of 0.01. A lit one turns exactly white.
		Assert.Equal( 0.01f, ColourOf( "achieveTokens" ).r );

		// Precision 1 compares values rounded to one decimal place. The lives flag lights
		// achieveNoSlams about 0.6 s in. Each later light comes about 0.8 s after the one before,
		// since TimeToLight measures from its own start.
		Assert.Equal( 0.6f, TimeToLight( scene, "achieveNoSlams" ), 1 );
		Assert.True( sound.audio.isPlaying );
		Assert.Equal( 0.95f, sound.audio.volume );
		Assert.Equal( 0.01f, ColourOf( "achieveHighScore" ).r );
		Assert.Equal( 0.8f, TimeToLight( scene, "achieveHighScore" ), 1 );
		Assert.Equal( 0.8f, TimeToLight( scene, "achieveTokens" ), 1 );
	}

	[Fact]
	public void AchievementHeldFromBeforeShowsLitAtOnce() {
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		// An achievement saved for level 5 (one below the current 6) shows lit at Start with no
		// sound. An unearned one stays dim even after 2 seconds.
		GlobalSettings.AddLevelAchievement( 5, GlobalSettings.ACHIEVE_TYPE_TOKENS );
		Example scene = Started( "cutscene" );

		Assert.Equal( Color.white, ColourOf( "achieveTokens" ) );
		Assert.Equal( 0.01f, ColourOf( "achieveNoSlams" ).r );
		scene.Run( "wait:2" );
		Assert.Equal( 0.01f, ColourOf( "achieveNoSlams" ).r );
		Assert.False( Example.Find( "soundAchievement" ).audio.isPlaying );
	}

	[Fact]
	public void FirstLevelShowsTheNextSpot() {
		// On level 1 the screen introduces the next spot, not results. Of the six location images
		// only the third is shown, and the achievements are hidden.
		GlobalSettings.levelSelectCurrentLevelNumber = 1;
		Started( "cutscene" );

		Assert.Equal( "NEXT SPOT", Text( "helpTitle" ) );
		Assert.Equal( "DOGTOWN\n \nLevel 1\nGet Ready!", Text( "helpText" ) );
		for ( int i = 1; i <= 6; i++ ) {
			Assert.Equal( i == 3, Visible( "locationImage" + i ) );
		}
		Assert.False( Visible( "achieveNoSlams" ) );
	}

	[Fact]
	public void ContinueGreysTheButtonThenLoadsTheLevel() {
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		Example scene = Started( "cutscene" );
		scene.Run( "wait:1" );

		scene.Tap( "continueText" );
		// The tap greys the text and shows the loading icon at once. The load of level 2 lands
		// between 0.3 and 0.5 s after the tap.
		Assert.Equal( new Color( 0.4f, 0.3f, 0.3f, 1f ), ColourOf( "continueText" ) );
		Assert.True( Visible( "loadingIcon" ) );
		Assert.True( Example.Find( "menuClick" ).audio.isPlaying );
		scene.Run( "wait:0.3" );
		Assert.Equal( -1, Application.levelToLoad );
		scene.Run( "wait:0.2" );
		Assert.Equal( 2, Application.levelToLoad );
	}

	[Fact]
	public void RetryRestartsTheLevelJustPlayed() {
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		GlobalSettings.levelSelectCurrentScore = 800;
		Example scene = Started( "cutscene" );
		scene.Run( "wait:1" );

		// Retry takes the level number back from 6 to 5, clears the score and saves 5. It then
		// loads level 2 within half a second.
		scene.Tap( "retryText" );
		Assert.Equal( -1, Application.levelToLoad );
		scene.Run( "wait:0.5" );
		Assert.Equal( 2, Application.levelToLoad );
		Assert.Equal( 5, GlobalSettings.levelSelectCurrentLevelNumber );
		Assert.Equal( 0, GlobalSettings.levelSelectCurrentScore );
		Assert.Equal( 5, PlayerPrefs.GetInt( "LEVEL_SELECT_CURRENT_LEVEL" ) );
	}

	[Fact]
	public void HomeLoadsTheMenuAtOnce() {
		Example scene = Started( "cutscene" );
		scene.Tap( "homeIcon" );
		// Unlike Continue and Retry, Home sets the load within the tap itself, with no wait.
		Assert.Equal( 1, Application.levelToLoad );
	}

	[Fact]
	public void TapOffTheButtonsDoesNothing() {
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		Example scene = Started( "cutscene" );
		scene.Run( "wait:1" );
		scene.Tap( "helpText" );
		scene.Run( "wait:1" );
		Assert.Equal( -1, Application.levelToLoad );
	}

	[Fact]
	public void SoundOffPlaysNothing() {
		// With sound off, neither the achievement light nor the Continue tap starts any of the
		// three audio sources, yet the achievement still lights.
		GlobalSettings.soundEnabled = false;
		GlobalSettings.levelSelectCurrentLevelNumber = 6;
		GlobalSettings.lastPlayGotLivesAchievement = true;
		Example scene = Started( "cutscene" );
		scene.Run( "wait:1" );
		scene.Tap( "continueText" );

		Assert.Equal( Color.white, ColourOf( "achieveNoSlams" ) );
		foreach ( string name in new string[] { "menuMusic", "menuClick", "soundAchievement" } ) {
			Assert.False( Example.Find( name ).audio.isPlaying );
		}
	}

	[Fact]
	public void GameOfSkateFirstTurnWishesGoodLuck() {
		GlobalSettings.gameOfSkateMode = true;
		Started( "cutscene" );

		Assert.Equal( "YOUR TURN!", Text( "skateReadyText" ) );
		Assert.Equal( "\nGOOD LUCK!", Text( "skateReadyTextScoreToBeat" ) );
		// Hidden twice and shown once, the heading is back in place.
		Assert.Equal( 0f, Item( "skateGetReady" ).position.x );
		Assert.True( Visible( "skateReadyBlueDude" ) );
		Assert.False( Visible( "helpTitle" ) );
		Assert.False( Visible( "retryText" ) );
		// The first turn leaves the location count at 1, so the next Start counts as the second
		// turn.
		Assert.Equal( 1, GlobalSettings.locationSkateCount );
	}

	[Fact]
	public void GameOfSkateSecondTurnShowsTheScoreToBeat() {
		GlobalSettings.gameOfSkateMode = true;
		GlobalSettings.locationSkateCount = 1;
		GlobalSettings.currentScoreSkatePlayer1 = 300;
		Started( "cutscene" );

		// On the second turn (count 1) the screen shows player 1's score as the one to beat and
		// switches to the red skater.
		Assert.Equal( "SCORE TO BEAT:", Text( "skateReadyTextScoreToBeat" ) );
		Assert.Equal( "300", Text( "skateReadyTextScore" ) );
		Assert.True( Visible( "skateReadyRedDude" ) );
		Assert.False( GlobalSettings.isBlueSkater );
	}

	/// <summary>
	/// The parameter order puts the red letters before the blue ones. For example, blue 300 against
	/// red 200 gives red "S.____". A tie gives neither side a letter and shows skateScoresTied.
	/// </summary>
	[Theory]
	[InlineData( 300, 200, "WON ROUND", "LOST ROUND", "S.____", "_____" )]
	[InlineData( 200, 300, "LOST ROUND", "WON ROUND", "_____", "S.____" )]
	[InlineData( 250, 250, "TIED ROUND", "TIED ROUND", "_____", "_____" )]
	public void GameOfSkateResultsGiveTheLowerScorerALetter( int blueScore, int redScore, string blueResult, string redResult, string redLetters, string blueLetters ) {
		GlobalSettings.gameOfSkateMode = true;
		GlobalSettings.locationSkateCount = 2;
		GlobalSettings.currentScoreSkatePlayer1 = blueScore;
		GlobalSettings.currentScoreSkatePlayer2 = redScore;
		Example scene = Started( "cutscene" );

		Assert.Equal( blueResult, Text( "skateBlueSmallText" ) );
		Assert.Equal( redResult, Text( "skateRedSmallText" ) );
		Assert.Equal( redLetters, Text( "skateRedS_K_A_T_E" ) );
		Assert.Equal( blueLetters, Text( "skateBlueS_K_A_T_E" ) );
		Assert.Equal( "SCORE:" + blueScore, Text( "skateBlueText" ) );
		Assert.Equal( blueScore == redScore, Visible( "skateScoresTied" ) );
		Assert.False( Visible( "retryText" ) );

		// Tapping the results moves on to the next turn's get-ready screen in place, without
		// loading a level.
		scene.Tap( "skateBackground" );
		Assert.True( Visible( "skateGetReady" ) );
		Assert.Equal( "YOUR TURN!", Text( "skateReadyText" ) );
		Assert.False( Visible( "skateResults" ) );
		Assert.Equal( -1, Application.levelToLoad );
	}

	[Fact]
	public void GameOfSkateWonAtFiveLettersThenGoesHome() {
		GlobalSettings.gameOfSkateMode = true;
		GlobalSettings.locationSkateCount = 2;
		GlobalSettings.currentScoreSkatePlayer1 = 100;
		GlobalSettings.currentScoreSkatePlayer2 = 200;
		// Player 1 already has four letters and scores lower (100 against 200). The first tap
		// therefore ends the game: it shows the red victory, says "YOU WIN!" and clears the saved
		// GAME_OF_SKATE_MODE to 0. Only the second tap loads level 1.
		GlobalSettings.skatePlayer1Letters = 4;
		Example scene = Started( "cutscene" );

		scene.Tap( "skateBackground" );
		Assert.Equal( "YOU WIN!", Text( "skateReadyText" ) );
		Assert.True( Visible( "skateRedVictory" ) );
		Assert.False( Visible( "skateBlueVictory" ) );
		Assert.Equal( 0, PlayerPrefs.GetInt( "GAME_OF_SKATE_MODE" ) );
		Assert.Equal( -1, Application.levelToLoad );

		scene.Tap( "skateBackground" );
		Assert.Equal( 1, Application.levelToLoad );
	}

	[Fact]
	public void CreditsWaitThenScrollUntilATapLoadsTheMenu() {
		Example scene = Started( "credits" );
		Assert.True( Example.Find( "soundMenuMusic" ).audio.isPlaying );
		Assert.False( Visible( "loadingHourglass" ) );

		// The text holds at y = 0 through the first 2.8 s. One second later it has risen to about
		// 0.7.
		scene.Run( "wait:2.8" );
		Assert.Equal( 0f, Item( "scrollingTextParent" ).position.y );
		scene.Run( "wait:1" );
		Assert.Equal( 0.7f, Item( "scrollingTextParent" ).position.y, 1 );

		// The tap shows the hourglass and plays the press sound, but the load is only set on the
		// following frame.
		scene.Tap( "textBody" );
		Assert.Equal( 0f, Item( "loadingHourglass" ).position.x );
		Assert.True( Example.Find( "soundButtonPress" ).audio.isPlaying );
		Assert.Equal( -1, Application.levelToLoad );
		scene.Frame();
		Assert.Equal( 1, Application.levelToLoad );
	}

	[Fact]
	public void CreditsLoadTheMenuOnceAllHaveScrolled() {
		Example scene = Started( "credits" );
		// With no tap, the menu loads between 40.7 and 40.9 s, once the scroll has ended. The
		// hourglass shows, but no press sound plays.
		scene.Run( "wait:40.7" );
		Assert.Equal( -1, Application.levelToLoad );
		scene.Run( "wait:0.2" );
		Assert.Equal( 1, Application.levelToLoad );
		Assert.True( Visible( "loadingHourglass" ) );
		Assert.False( Example.Find( "soundButtonPress" ).audio.isPlaying );
	}

	[Fact]
	public void BackdropJittersSlightlyEveryTenthOfASecond() {
		Example scene = Started( "backdrop" );
		Material material = Example.Find( "backdrop" ).renderer.material;
		Vector2 last = material.mainTextureOffset;
		int changes = 0;
		int framesSinceChange = 0;
		// A change counts only after at least 3 frames since the last one. Because the counter is
		// raised before the check, 60 frames allow at most 20 changes.
		for ( int i = 0; i < 60; i++ ) {
			scene.Frame();
			framesSinceChange++;
			Vector2 offset = material.mainTextureOffset;
			Assert.InRange( offset.x, 0f, 0.005f );
			Assert.InRange( offset.y, 0f, 0.005f );
			// eulerAngles.z always lies in [0, 360), so a negative tilt reads near 360 and fails.
			// The range therefore also requires the tilt to be non-negative.
			Assert.InRange( Item( "backdrop" ).rotation.eulerAngles.z, 0f, 0.2501f );
			if ( !offset.Equals( last ) ) {
				Assert.True( framesSinceChange >= 3 );
				changes++;
				framesSinceChange = 0;
				last = offset;
			}
		}
		Assert.InRange( changes, 15, 20 );
	}

	[Fact]
	public void ModelSpunBySwipeCoastsToAStop() {
		Example scene = Started( "model" );
		// A 100-pixel horizontal swipe turns the model 15 to 90 degrees about y and leaves x about
		// unchanged. The model then keeps coasting and has come to rest within 2 seconds.
		scene.Swipe( 100, 0 );
		Vector3 turned = Item( "model" ).rotation.eulerAngles;
		Assert.InRange( turned.y, 15f, 90f );
		Assert.Equal( 0f, turned.x, 2 );

		scene.Frame();
		float coasted = Item( "model" ).rotation.eulerAngles.y;
		Assert.True( coasted > turned.y );
		scene.Run( "wait:2" );
		Quaternion stopped = Item( "model" ).rotation;
		scene.Frame();
		Assert.Equal( stopped, Item( "model" ).rotation );
		Assert.True( stopped.eulerAngles.y > coasted );
	}

	[Fact]
	public void ModelStopsWhenTheTouchIsHeldStill() {
		Example scene = Started( "model" );
		// A vertical drag tilts the model about x. The two stationary samples before release mean
		// it has no motion left to coast with after Ended.
		scene.Touch( 480, 320, TouchPhase.Began );
		for ( int i = 1; i <= 3; i++ ) {
			scene.Touch( 480, 320 + 20 * i, TouchPhase.Moved );
		}
		scene.Touch( 480, 380, TouchPhase.Stationary );
		scene.Touch( 480, 380, TouchPhase.Stationary );
		Quaternion held = Item( "model" ).rotation;
		Assert.True( held.eulerAngles.x > 0 );

		scene.Touch( 480, 380, TouchPhase.Ended );
		scene.Run( "wait:1" );
		Assert.Equal( held, Item( "model" ).rotation );

		// A later tap doesn't bring the stopped spin back.
		scene.Touch( 480, 320, TouchPhase.Began );
		scene.Touch( 480, 320, TouchPhase.Ended );
		scene.Run( "wait:1" );
		Assert.Equal( held, Item( "model" ).rotation );
	}

	[Fact]
	public void AnalyticsCountSessionsPausesAndQuits() {
		Example scene = Started( "analytics" );
		// The session is counted between 2.9 and 3.1 s after Start. A pause and a quit each add
		// one to their own counter.
		scene.Run( "wait:2.9" );
		Assert.Equal( 0, PlayerPrefs.GetInt( "STARTEDFLURRYCOUNT" ) );
		scene.Run( "wait:0.2" );
		Assert.Equal( 1, PlayerPrefs.GetInt( "STARTEDFLURRYCOUNT" ) );

		scene.Run( "pause" );
		scene.Run( "quit" );
		Assert.Equal( 1, PlayerPrefs.GetInt( "PAUSECOUNT" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "QUITCOUNT" ) );
	}

	[Fact]
	public void AnalyticsSessionRestartsThreeSecondsAfterAPause() {
		Example scene = Started( "analytics" );
		scene.Run( "wait:4" );
		scene.Run( "pause" );
		// A pause ends the session. A new one is counted about 3 s later, raising the count from 1
		// to 2.
		Assert.False( FlurryAndroidEventStuff.startedFlurrySession );
		scene.Run( "wait:2.9" );
		Assert.Equal( 1, PlayerPrefs.GetInt( "STARTEDFLURRYCOUNT" ) );
		scene.Run( "wait:0.2" );
		Assert.Equal( 2, PlayerPrefs.GetInt( "STARTEDFLURRYCOUNT" ) );
	}
}
