/*
 * Checks GlobalSettings persistence through the PlayerPrefs stub. Most tests set statics, call a
 * Save method, clear the statics, call the matching Load method and compare. Several then rewrite
 * a stored value directly to show that a value no longer matching its saved hash loads as zero.
 * Levels are numbered from 1 while the arrays index from 0, so level 3 sits at index 2 and level
 * 48 at index 47. Every test relies on the Fresh base, which restores each static and empties
 * PlayerPrefs before it runs.
 */
using UnityEngine;
using Xunit;

// Saved progress, scores, achievements, purchases, SKATE state and locations, through GlobalSettings
// as the scripts call it.
public class GlobalSettingsTests : Fresh {

	[Fact]
	public void CareerProgressLoadsAsSaved() {
		GlobalSettings.currentLevelNumber = 7;
		GlobalSettings.currentScore = 12345;
		GlobalSettings.numberOfLives = 3;
		GlobalSettings.tokensCollectedTotal = 20;
		GlobalSettings.SaveUserData();
		GlobalSettings.SaveScore();
		GlobalSettings.currentLevelNumber = 0;
		GlobalSettings.currentScore = 0;
		GlobalSettings.numberOfLives = 0;
		GlobalSettings.tokensCollectedTotal = 0;
		// soundEnabled was true when SaveUserData stored it, so setting it false here checks that
		// LoadUserData restores it too.
		GlobalSettings.soundEnabled = false;

		GlobalSettings.LoadUserData();

		Assert.Equal( 7, GlobalSettings.currentLevelNumber );
		Assert.Equal( 12345, GlobalSettings.currentScore );
		Assert.Equal( 3, GlobalSettings.numberOfLives );
		Assert.Equal( 20, GlobalSettings.tokensCollectedTotal );
		Assert.True( GlobalSettings.soundEnabled );

		// A score with a fraction is saved whole and still passes its hash.
		GlobalSettings.currentScore = 250.5f;
		GlobalSettings.SaveScore();
		GlobalSettings.LoadUserData();
		Assert.Equal( 250, GlobalSettings.currentScore );
	}

	[Fact]
	public void CareerScoreOrLivesChangedWithoutItsHashLoadsAsZero() {
		GlobalSettings.currentScore = 500;
		GlobalSettings.numberOfLives = 3;
		GlobalSettings.SaveScore();
		// Before the first load of this version no hash is checked.
		PlayerPrefs.SetInt( "CURRENT_SCORE", 900 );
		GlobalSettings.LoadUserData();
		Assert.Equal( 900, GlobalSettings.currentScore );

		// After a load the hash is checked: a score changed behind the saved hash loads as 0,
		// while the lives stay 3.
		GlobalSettings.SaveScore();
		PlayerPrefs.SetInt( "CURRENT_SCORE", 99999 );
		GlobalSettings.LoadUserData();
		Assert.Equal( 0, GlobalSettings.currentScore );
		Assert.Equal( 3, GlobalSettings.numberOfLives );

		GlobalSettings.SaveScore();
		// Changing the lives instead zeroes the lives.
		PlayerPrefs.SetInt( "NUMBER_OF_LIVES", 99 );
		GlobalSettings.LoadUserData();
		Assert.Equal( 0, GlobalSettings.numberOfLives );
	}

	[Fact]
	public void LevelSelectProgressLoadsAsSaved() {
		GlobalSettings.levelSelectCurrentLevelNumber = 3;
		GlobalSettings.levelSelectCurrentScore = 5000;
		GlobalSettings.levelSelectNumberOfLives = 4;
		GlobalSettings.levelSelectTokensCollectedTotal = 12;
		GlobalSettings.levelSelectCurrentCheckpointXPos = 1.5f;
		GlobalSettings.levelSelectAutoMode = false;
		GlobalSettings.SaveLevelSelectScore();
		GlobalSettings.SaveLevelSelectUserData();
		GlobalSettings.levelSelectCurrentScore = 0;
		GlobalSettings.levelSelectNumberOfLives = 0;
		GlobalSettings.levelSelectTokensCollectedTotal = 0;
		GlobalSettings.levelSelectCurrentCheckpointXPos = 0;
		GlobalSettings.levelSelectAutoMode = true;
		// Index 2 is level 3, the level-select level, so 5000 there after the load shows the saved
		// level-select score is written into that level's slot.
		GlobalSettings.levelScores[2] = 0;

		GlobalSettings.LoadLevelSelectUserData();

		Assert.Equal( 5000, GlobalSettings.levelSelectCurrentScore );
		Assert.Equal( 4, GlobalSettings.levelSelectNumberOfLives );
		Assert.Equal( 12, GlobalSettings.levelSelectTokensCollectedTotal );
		Assert.Equal( 1.5f, GlobalSettings.levelSelectCurrentCheckpointXPos );
		Assert.False( GlobalSettings.levelSelectAutoMode );
		Assert.Equal( 5000, GlobalSettings.levelScores[2] );
		// Nothing unlocked saved still leaves the first level open.
		Assert.Equal( 1, GlobalSettings.numberOfLevelsUnlocked );
	}

	[Fact]
	public void BestScoresKeepTheBetterScoreAndLoadAsSaved() {
		// 50 after 100 leaves 100, since only a higher score replaces the best; level 48 is the
		// last slot, index 47.
		GlobalSettings.AddLevelScoreV142( 3, 100 );
		GlobalSettings.AddLevelScoreV142( 3, 50 );
		GlobalSettings.AddLevelScoreV142( 48, 7 );
		Assert.Equal( 100, GlobalSettings.levelScores[2] );
		GlobalSettings.AddLevelScoreV142( 3, 200 );
		// The total is 200 for level 3 plus 7 for level 48.
		Assert.Equal( 207, GlobalSettings.GetTotalScoreV142() );

		GlobalSettings.SaveLevelScoresV142();
		GlobalSettings.levelScores = new int[48];
		GlobalSettings.LoadLevelScoresV142();
		Assert.Equal( 200, GlobalSettings.levelScores[2] );
		Assert.Equal( 7, GlobalSettings.levelScores[47] );

		// Changing one score inside the saved string makes the whole set load as 0, not only that
		// level.
		PlayerPrefs.SetString( "V142_SCORES", PlayerPrefs.GetString( "V142_SCORES" ).Replace( "200", "900" ) );
		GlobalSettings.LoadLevelScoresV142();
		Assert.Equal( 0, GlobalSettings.GetTotalScoreV142() );
	}

	[Fact]
	public void AchievementsAreBitFlagsPerLevelAndLoadAsSaved() {
		// SCORE and LIVES on level 5 combine to 6 at index 4, and adding SCORE again leaves 6, as
		// OR-ed bits do.
		GlobalSettings.AddLevelAchievement( 5, GlobalSettings.ACHIEVE_TYPE_SCORE );
		GlobalSettings.AddLevelAchievement( 5, GlobalSettings.ACHIEVE_TYPE_LIVES );
		GlobalSettings.AddLevelAchievement( 5, GlobalSettings.ACHIEVE_TYPE_SCORE );
		GlobalSettings.AddLevelAchievement( 48, GlobalSettings.ACHIEVE_TYPE_TOKENS );
		Assert.Equal( 6, GlobalSettings.achievementValues[4] );
		Assert.True( GlobalSettings.HasAchievement( 5, GlobalSettings.ACHIEVE_TYPE_LIVES ) );
		Assert.False( GlobalSettings.HasAchievement( 5, GlobalSettings.ACHIEVE_TYPE_TOKENS ) );
		Assert.False( GlobalSettings.HasAchievement( 4, GlobalSettings.ACHIEVE_TYPE_SCORE ) );

		GlobalSettings.SaveAchievements();
		GlobalSettings.achievementValues = new int[48];
		GlobalSettings.LoadAchievements();
		// Three flags are saved, two on level 5 and one on level 48, and they come to 2 percent.
		Assert.Equal( 3, GlobalSettings.GetTotalNumberOfAchievements() );
		Assert.Equal( 2, GlobalSettings.GetTotalAchievementsPercentage() );

		// Editing the saved string breaks its check, and every achievement loads as cleared.
		PlayerPrefs.SetString( "ACHIEVEMENTS", PlayerPrefs.GetString( "ACHIEVEMENTS" ).Replace( "6", "7" ) );
		GlobalSettings.LoadAchievements();
		Assert.Equal( 0, GlobalSettings.GetTotalNumberOfAchievements() );
	}

	[Fact]
	public void PurchasesLastAndContinuesAreCounted() {
		// The purchase is saved at once: the flag comes back from PlayerPrefs after being cleared.
		GlobalSettings.PurchaseGameOfSkate();
		GlobalSettings.purchasedGameOfSkate = false;
		GlobalSettings.LoadIAPs();
		Assert.True( GlobalSettings.purchasedGameOfSkate );
		Assert.False( GlobalSettings.purchasedRemoveAds );

		// 5 plus 15 gives 20 continues.
		GlobalSettings.PurchaseContinues( GlobalSettings.ContinuePack.CONTINUE_5X );
		GlobalSettings.PurchaseContinues( GlobalSettings.ContinuePack.CONTINUE_15X );
		Assert.Equal( 20, GlobalSettings.numberOfContinues );
		// Spending one saves the count as well, so reloading gives 19.
		Assert.True( GlobalSettings.UseContinue() );
		GlobalSettings.LoadIAPs();
		Assert.Equal( 19, GlobalSettings.numberOfContinues );

		GlobalSettings.SetIAPPrice( GlobalSettings.IAPItem.REMOVE_ADS, "0.99" );
		Assert.Equal( "0.99", GlobalSettings.GetIAPPrice( GlobalSettings.IAPItem.REMOVE_ADS ) );
		// An item never priced reads as an empty string.
		Assert.Equal( "", GlobalSettings.GetIAPPrice( GlobalSettings.IAPItem.MORE_LEVELS ) );
	}

	[Fact]
	public void NoContinueIsSpentWhenNoneAreLeft() {
		// With no continues left, UseContinue reports false.
		Assert.False( GlobalSettings.UseContinue() );
		Assert.Equal( 0, PlayerPrefs.GetInt( "MENU_SFX_VOLUME" ) );
	}

	[Fact]
	public void GameOfSkateStateLoadsAsSavedAndResets() {
		GlobalSettings.gameOfSkateMode = true;
		GlobalSettings.isBlueSkater = false;
		GlobalSettings.currentScoreSkatePlayer1 = 300;
		GlobalSettings.skatePlayer1Letters = 2;
		GlobalSettings.skatePlayer2Letters = 5;
		GlobalSettings.locationSkateCount = 2;
		GlobalSettings.SaveGameOfSkateData();
		// Resetting clears the letters, makes the blue skater current and leaves level-select
		// mode, but leaves the saved data alone, which the load below brings back.
		GlobalSettings.ResetGameOfSkate();
		Assert.Equal( 0, GlobalSettings.skatePlayer1Letters );
		Assert.True( GlobalSettings.isBlueSkater );
		Assert.False( GlobalSettings.levelSelectMode );

		GlobalSettings.LoadGameOfSkateData();
		Assert.True( GlobalSettings.gameOfSkateMode );
		Assert.False( GlobalSettings.isBlueSkater );
		Assert.Equal( 300, GlobalSettings.currentScoreSkatePlayer1 );
		Assert.Equal( 2, GlobalSettings.locationSkateCount );
		// Each letter is followed by a dot and the rest is padded with underscores: 2 letters give
		// S.K.___, all 5 give S.K.A.T.E.
		Assert.Equal( "S.K.___", GlobalSettings.GetPlayerLettersPadded( 1 ) );
		Assert.Equal( "S.K.A.T.E.", GlobalSettings.GetPlayerLettersPadded( 2 ) );
	}

	/// <summary>
	/// Levels fall into locations in blocks, and location numbers don't follow level order: level 5
	/// is location 1 while level 4 is location 3; levels 41 and 48 share TAMPA, with 41 starting
	/// its block.
	/// </summary>
	[Theory]
	[InlineData( 4, "DOGTOWN", 3, false )]
	[InlineData( 5, "CARLSBAD", 1, true )]
	[InlineData( 40, "LOVE PARK", 5, false )]
	[InlineData( 41, "TAMPA", 6, true )]
	[InlineData( 48, "TAMPA", 6, false )]
	public void LocationsComeInBlocksOfLevels( int level, string location, int locationNumber, bool firstOfBlock ) {
		GlobalSettings.currentLevelNumber = level;
		GlobalSettings.InitialiseLevel();
		Assert.Equal( location, GlobalSettings.GetLocationText( level ) );
		Assert.Equal( location, GlobalSettings.currentLocationText );
		Assert.Equal( locationNumber, GlobalSettings.currentLocationNumber );
		Assert.Equal( firstOfBlock, GlobalSettings.IsFirstLevelInLocation( level ) );
	}

	[Fact]
	public void NoLocationPastTheLastLevel() {
		// Level 49 is past the last one: GetLocationText gives NOT_SET with an underscore, while
		// InitialiseLevel sets currentLocationText to NOT SET with a space.
		GlobalSettings.currentLevelNumber = 49;
		GlobalSettings.InitialiseLevel();
		Assert.Equal( "NOT_SET", GlobalSettings.GetLocationText( 49 ) );
		Assert.Equal( "NOT SET", GlobalSettings.currentLocationText );
		Assert.False( GlobalSettings.IsFirstLevelInLocation( 49 ) );
	}

	[Fact]
	public void MigrationMarksItselfAndKeepsValues() {
		// Values saved before migrating come through it unchanged, and the migration marks itself
		// done.
		PlayerPrefs.SetInt( "CURRENT_LEVEL", 7 );
		PlayerPrefs.SetString( "ACHIEVEMENTS", "1_2" );
		Assert.False( GlobalSettings.HaveMigratedPlayerPrefs() );
		GlobalSettings.MigratePlayerPrefs();
		Assert.True( GlobalSettings.HaveMigratedPlayerPrefs() );
		Assert.Equal( 7, PlayerPrefs.GetInt( "CURRENT_LEVEL" ) );
		Assert.Equal( "1_2", PlayerPrefs.GetString( "ACHIEVEMENTS" ) );
	}

	[Fact]
	public void DeleteAllSettingsLeavesTheInitialValuesSaved() {
		GlobalSettings.currentLevelNumber = 9;
		GlobalSettings.soundVolume = 10;
		GlobalSettings.SaveUserData();
		GlobalSettings.SaveShownSkaterNag();

		// DeleteAllSettings saves the initial values back: level 1, 5 lives, volume 95 in place of
		// the 10 saved above, and sound on. The migration mark stays set and the skater nag counts
		// as not shown.
		GlobalSettings.DeleteAllSettings();

		Assert.True( GlobalSettings.HaveMigratedPlayerPrefs() );
		Assert.False( GlobalSettings.HasShownSkaterNag() );
		Assert.Equal( 1, PlayerPrefs.GetInt( "CURRENT_LEVEL" ) );
		Assert.Equal( 5, PlayerPrefs.GetInt( "NUMBER_OF_LIVES" ) );
		Assert.Equal( 95f, PlayerPrefs.GetFloat( "SOUND_VOLUME" ) );
		Assert.Equal( 1, PlayerPrefs.GetInt( "SOUND_ENABLED" ) );
	}

	[Theory]
	[InlineData( GlobalSettings.GUICorner.CORNER_TOP_LEFT, -6.5f, 4f )]
	[InlineData( GlobalSettings.GUICorner.CORNER_TOP_RIGHT, 6.5f, 4f )]
	[InlineData( GlobalSettings.GUICorner.CORNER_BOTTOM_LEFT, -6.5f, -4f )]
	[InlineData( GlobalSettings.GUICorner.CORNER_BOTTOM_RIGHT, 6.5f, -4f )]
	public void TransformGoesToTheCornerLessItsPadding( GlobalSettings.GUICorner corner, float x, float y ) {
		// The stub camera sits at the origin with orthographic size 5 on a 960 by 640 screen, so
		// the view reaches 5 × 960 / 640 = 7.5 units to each side and 5 up and down. Padding of 1
		// leaves ±6.5 and ±4, and z stays 10.
		Camera camera = new GameObject( "Main Camera" ).AddComponent<Camera>();
		Transform item = new GameObject( "item" ).transform;
		item.position = new Vector3( 0, 0, 10 );

		GlobalSettings.SetTransformRelativeToCorner( corner, 1f, 1f, item, camera );

		Assert.Equal( x, item.position.x, 3 );
		Assert.Equal( y, item.position.y, 3 );
		Assert.Equal( 10f, item.position.z );
	}
}
