/*
 * Drives the game through a Game harness and checks the progress and purchase rules that are kept
 * in PlayerPrefs. The first test calls ConstantObj setters and getters directly, then restarts the
 * game to show that the values are read back from the same file. The other two tests run frames
 * with Game.Play and check Game.Output, Engine.m_quit and the store's paid product list.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests
{
	[Fact]
	public void ProgressRulesAreKeptInPlayerPrefsAcrossRuns()
	{
		string file = Path.GetTempFileName();
		Game.Start("MainMenu");
		// PlayerPrefs is opened on a fresh temporary file after Start, so the writes in this test
		// land there; the file is deleted at the end.
		PlayerPrefs.Open(file);
		ConstantObj constants = Game.Constants;
		
		// the current level advances only from itself
		constants.SetCurrentLevel(3);
		// Setting level 3 is ignored while the current level is 1; only finishing level 1 with a
		// best score moves the current level on to 2.
		Assert.Equal(1, constants.GetCurrentLevel());
		constants.SetLevel(1);
		constants.SetBestScore(4.5f);
		Assert.Equal(2, constants.GetCurrentLevel());
		
		// stars at their best
		constants.SetLevelStars(2);
		// A lower count after 2 leaves the saved 2 for level 1, so stars only ever rise.
		constants.SetLevelStars(1);
		Assert.Equal(2, constants.GetLevelStars(1));
		
		// areas need their items
		Assert.Equal(new bool[] { true, false, false, false, false }, new bool[] { constants.GetHasPurchasedArea(21), constants.GetHasPurchasedArea(22), constants.GetHasPurchasedArea(43), constants.GetHasPurchasedArea(64), constants.GetHasPurchasedArea(85) });
		
		// star gates: 18 stars a gate, and a bought area
		Assert.True(constants.IsBlockerNeeded(8));
		// Six levels at 3 stars each give 18 stars, which is enough to lift the gate before level
		// 8 that was needed above.
		for(int level = 2; level <= 7; level++)
		{
			PlayerPrefs.SetInt("Level" + level + "Stars", 3);
		}
		Assert.False(constants.IsBlockerNeeded(8));
		Assert.Equal("16 stars to lower", constants.GetLevelStarsForBlocker(15));
		// Level 22 stays gated even with enough stars, because area 22 has not been bought.
		Assert.True(constants.IsBlockerNeeded(22));
		
		// next level, and the last stays
		constants.SetLevel(5);
		constants.SetGotoNextLevel();
		Assert.Equal(6, constants.GetGotoNextLevel());
		constants.SetLevel(21);
		constants.SetGotoNextLevel();
		Assert.Equal(21, constants.GetGotoNextLevel());
		
		// the next run reads the file
		PlayerPrefs.Open(file);
		Game.Restart("MainMenu");
		Assert.Equal(new float[] { 2.0f, 4.5f, 2.0f }, new float[] { Game.Constants.GetCurrentLevel(), Game.Constants.GetBestScore(1), Game.Constants.GetLevelStars(1) });
		
		// in an area not bought the current level stays
		PlayerPrefs.SetInt("CurrentLevel", 22);
		Game.Restart("MainMenu");
		// Level 22 lies in the unbought area, so setting it again leaves the stored value
		// unchanged.
		Game.Constants.SetCurrentLevel(22);
		Assert.Equal(22, Game.Constants.GetCurrentLevel());
		File.Delete(file);
	}
	
	[Fact]
	public void MoreLevelsIsRefusedUnpaidAndOpensTheAreaWhenPaid()
	{
		Game.Start("MainMenu");
		Game.Land();
		MoreLevels moreLevels = Game.Find<MoreLevels>();
		Game.MovePlayer(240.0f, 2.0f);
		Game.Play("5");
		Assert.Contains("[store] billing supported", Game.Output);
		// With nothing paid, the store refuses pack0, so area 22 stays unbought and its first
		// unlockable stays locked.
		Assert.Contains("[store] com.example.game.pack0 refused: unpaid", Game.Output);
		Assert.False(Game.Constants.GetHasPurchasedArea(22));
		Assert.True(moreLevels.m_objsToUnlock[0].GetComponent<MoreLevelsUnlockable>().m_locked);
		
		// Once pack0 is in the paid list, the repeated purchase opens area 22, swaps the display
		// material and clears the indicator.
		Billing.m_paidProducts.Add("com.example.game.pack0");
		Game.MovePlayer(225.0f, 2.0f);
		Game.Play("110");
		Game.MovePlayer(240.0f, 2.0f);
		Game.Play("5");
		Assert.True(Game.Constants.GetHasPurchasedArea(22));
		Assert.False(moreLevels.m_objsToUnlock[0].GetComponent<MoreLevelsUnlockable>().m_locked);
		Assert.True(moreLevels.m_moreLevelDisplay.renderer.material == moreLevels.m_unlockedMaterial);
		Assert.False(moreLevels.m_indicator);
		// After a restart the saved purchase passes the start-up check, so the engine does not
		// quit and item 0 still reads as bought.
		Game.Restart("MainMenu");
		Game.Play("5");
		Assert.False(Engine.m_quit);
		Assert.True(Game.Constants.CheckIfItemIsPurchased(0));
		
		// the restore rollover marks what was paid
		Game.Start("MainMenu");
		// pack1 is marked as paid before landing, so the restore pass has a purchase to find.
		Billing.m_paidProducts.Add("com.example.game.pack1");
		Game.Land();
		Game.MovePlayer(-50.0f, 3.0f);
		Game.Play("170");
		Assert.True(Game.Constants.CheckIfItemIsPurchased(1));
	}
	
	[Fact]
	public void AnEditedPurchaseIsRefundedAndTheNextStartSaysSo()
	{
		Game.Start("MainMenu");
		Game.Play("5");
		Game.Restart("MainMenu");
		Game.Play("5");
		Assert.False(Engine.m_quit);
		
		// Writing the purchase key straight into PlayerPrefs, with no store payment behind it,
		// makes the next start quit and reset that key to 0.
		PlayerPrefs.SetInt("com.example.game.pack0", 1);
		Game.Restart("MainMenu");
		Game.Play("5");
		Assert.True(Engine.m_quit);
		Assert.Equal(0, PlayerPrefs.GetInt("com.example.game.pack0"));
		
		// that start is a clean install: it restores what the store says was paid, and it stays
		Billing.m_paidProducts.Add("com.example.game.pack1");
		// The start after that reports a clean install, shows the notification and restores pack1
		// from the store; a further restart keeps pack1 and does not quit.
		Game.Restart("MainMenu");
		Game.Play("5");
		Assert.False(Engine.m_quit);
		Assert.Contains("[text] Unauthorised copy was detected resulting in a clean install.", Game.Output);
		Assert.True(Game.Find<NotificationObj>().renderer.enabled);
		Assert.True(Game.Constants.CheckIfItemIsPurchased(1));
		Game.Restart("MainMenu");
		Game.Play("5");
		Assert.False(Engine.m_quit);
		Assert.True(Game.Constants.CheckIfItemIsPurchased(1));
	}
}
