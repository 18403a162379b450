using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashFadesInThenLoadsTheHubKeepingConstantObj()
	{
		Game.Start("Splash");
		GameObject constant = GameObject.FindWithTag("ConstantObj");
		Game.Play("10");
		Assert.Equal(0.4f, Game.Find<SplashScreen>().renderer.material.GetColor("_Color").a, 3);
		Game.Play("160");
		Assert.Equal("Splash", Application.loadedLevelName);
		Game.Play("20");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(constant && constant == GameObject.FindWithTag("ConstantObj"));
	}
	
	[Fact]
	public void OldMenuButtonsLoadLevelsAndOpenPages()
	{
		Game.Start("Menu1");
		Game.Play("click:898,421");
		Assert.Contains("[url] http://twitter.com/examplestudio", Game.Output);
		Game.Play("click:950,738");
		Assert.True(Screen.fullScreen);
		Assert.Equal(2, Game.Count("[scene] Menu1"));
		Game.Play("key:escape");
		Assert.Equal(3, Game.Count("[scene] Menu1"));
		Game.Play("3");
		Game.Play("click:265,493");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Contains("[sound] Click(Clone)", Game.Output);
		Assert.Contains("[ad] banner at the top", Game.Output);
	}
	
	[Fact]
	public void HubLaysOutLevelsGatesAndPlacesThePlayer()
	{
		Game.Start("MainMenu");
		Game.Play("2");
		Assert.Equal(21, Game.FindAll<LoadLevelItem>().Count);
		Assert.Equal(new float[] { 0.0f, 10.0f, 60.0f, 80.0f }, new float[] { Item(1).transform.position.x, Item(2).transform.position.x, Item(7).transform.position.x, Item(8).transform.position.x });
		Assert.Equal("Level 8", Item(8).m_labelLevel.GetComponent<SpriteText>().Text);
		Assert.Equal(2, Game.FindAll<LevelBlocker>().Count);
		Assert.Contains("[text] 18 stars to lower", Game.Output);
		Assert.Null(Game.Find<ObjectBouncer>());
		Assert.True(PlayerPrefs.HasKey("fps"));
		
		// enough stars lower the first gate; the player goes to the item after a finished level
		for(int level = 1; level <= 7; level++)
		{
			PlayerPrefs.SetInt("Level" + level + "Stars", 3);
		}
		PlayerPrefs.SetInt("CurrentLevel", 8);
		PlayerPrefs.SetInt("GotoNextLevel", 5);
		Game.Restart("MainMenu");
		Game.Play("2");
		Assert.Single(Game.FindAll<LevelBlocker>());
		Assert.Contains("[text] 15 stars to lower", Game.Output);
		Assert.NotNull(Game.Find<ObjectBouncer>());
		Assert.Equal(40.0f, Game.Player.transform.position.x);
		Assert.Equal(0, Game.Constants.GetGotoNextLevel());
		
		// a fall off the hub's left end comes back at the spawn point
		Game.Land();
		Game.MovePlayer(-110.0f, 2.0f);
		Game.Play("60");
		Assert.Equal(40.0f, Game.Player.transform.position.x);
		Assert.True(Game.Player.transform.position.y > 0.0f);
	}
	
	static LoadLevelItem Item(int a_level)
	{
		return Game.FindAll<LoadLevelItem>().Find(i => i.GetLevel() == a_level);
	}
	
	[Fact]
	public void StandingOnAnUnlockedItemLoadsItsLevel()
	{
		Game.Start("MainMenu");
		PlayerPrefs.SetFloat("Level1", 12.5f);
		PlayerPrefs.SetInt("Level1Stars", 2);
		Game.Land();
		LoadLevelItem item = Item(1);
		Assert.Equal("Record: 12.50", item.m_labelRecord.GetComponent<SpriteText>().Text);
		Assert.True(item.m_star2Obj.renderer.enabled && !item.m_star3Obj.renderer.enabled);
		
		// locked: no countdown
		Game.MovePlayer(10.0f, 3.0f);
		Game.Play("200");
		Assert.Contains("[text] Locked", Game.Output);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		
		// raised while stood on, lowered when left
		Game.MovePlayer(0.0f, 3.0f);
		Game.Play("50");
		Assert.True(item.transform.position.y > 3.0f);
		Assert.Contains("[text] Starting in 3 ...", Game.Output);
		Game.MovePlayer(-10.0f, 3.0f);
		Game.Play("60");
		Assert.Equal(0.5f, item.transform.position.y);
		Game.MovePlayer(0.0f, 3.0f);
		Game.Play("140");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Game.Play("20");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1, Game.Constants.GetLevel());
	}
	
	[Fact]
	public void RolloverOpensItsPageOnceAVisit()
	{
		Game.Start("MainMenu");
		Game.Land();
		Game.MovePlayer(-30.0f, 3.0f);
		Game.Play("140");
		Assert.Equal(0, Game.Count("[url]"));
		Game.Play("200");
		Assert.Equal(1, Game.Count("[url] http://twitter.com/examplestudio"));
		Game.MovePlayer(-10.0f, 3.0f);
		Game.Play("10");
		Game.MovePlayer(-30.0f, 3.0f);
		Game.Play("160");
		Assert.Equal(2, Game.Count("[url] http://twitter.com/examplestudio"));
	}
}
