using UnityEngine;
using Xunit;

public class LevelTests
{
	static void Finish(int a_waitFrames)
	{
		Game.Land();
		Game.Play(a_waitFrames.ToString());
		Game.MovePlayer(40.0f, 2.0f);
		Game.Play("2");
	}
	
	static int ShownStars(bool a_empty)
	{
		return Game.FindAll<Star>().FindAll(s => s.m_isEmpty == a_empty && s.renderer.enabled).Count;
	}
	
	[Fact]
	public void FinishingRatesByTheLevelsTimesAndKeepsTheBest()
	{
		// a finish after 1.96 s, 0.96 s, 1.96 s, 0.96 s
		float[][] times = { new float[] { 0.1f, 0.2f, 0.5f }, new float[] { 0.2f, 0.5f, 30.0f }, new float[] { 0.5f, 20.0f, 30.0f }, new float[] { 10.0f, 20.0f, 30.0f } };
		bool[] records = { true, true, false, false };
		float best = float.MaxValue;
		Game.Start("Level1");
		for(int stars = 0; stars <= 3; stars++)
		{
			if(stars > 0)
			{
				Game.Restart("Level1");
			}
			LevelConstants constants = Game.Find<LevelConstants>();
			constants.m_star3Time = times[stars][0];
			constants.m_star2Time = times[stars][1];
			constants.m_star1Time = times[stars][2];
			Finish(stars % 2 == 0 ? 50 : 0);
			float time = Game.Find<InGameGUI>().GetTime();
			float x = Game.Player.transform.position.x;
			Game.Play("90 right");
			Assert.Equal(x, Game.Player.transform.position.x);
			Assert.False(GameObject.FindWithTag("BtnNextLevel").renderer.enabled);
			Game.Play("15");
			Assert.True(GameObject.FindWithTag("BtnNextLevel").GetComponent<UIButton>().controlIsEnabled);
			Assert.Equal(time, Game.Find<InGameGUI>().GetTime());
			Assert.Equal(stars, ShownStars(false));
			Assert.Equal(3 - stars, ShownStars(true));
			Assert.Equal(stars, PlayerPrefs.GetInt("Level1Stars"));
			Assert.Equal(records[stars], GameObject.FindWithTag("NewRecord").renderer.enabled);
			best = System.Math.Min(best, time);
			Assert.Equal(best, PlayerPrefs.GetFloat("Level1"));
		}
		Assert.True(GameObject.FindWithTag("RatingStar3").GetComponent<Star>().m_pfxOnShow.GetComponent<ParticleSystem>().isPlaying);
		Assert.NotEqual(1.0f, GameObject.FindWithTag("RatingStar3").transform.localScale.x);
		
		// stars are never lowered
		Game.Restart("Level1");
		Game.Find<LevelConstants>().m_star1Time = 0.1f;
		Finish(0);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
	}
	
	[Fact]
	public void NextLevelMenuAndRefreshButtons()
	{
		Game.Start("Level1");
		Game.Land();
		Game.Play("click:192,704");
		Assert.Equal(2, Game.Count("[scene] Level1"));
		Game.Play("1");
		Game.Play("click:72,704");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		
		// Next Level: only once shown, then the hub at the next level
		Game.Restart("Level1");
		Finish(0);
		Game.Play("click:512,284");
		Assert.Equal("Level1", Application.loadedLevelName);
		Game.Play("110");
		Game.Play("click:512,284");
		Game.Play("1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(10.0f, Game.Player.transform.position.x);
	}
	
	[Fact]
	public void CheatKeysAndButtonFinishTheLevelUnlessCheatsAreOff()
	{
		Game.Start("Level1");
		Game.Play("key:n");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(new int[] { 3, 2, 2 }, new int[] { PlayerPrefs.GetInt("Level1Stars"), PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("GotoNextLevel") });
		Game.Restart("Level2");
		Game.Play("key:m");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(new float[] { 0.0f, 3.0f, 60.0f }, new float[] { PlayerPrefs.GetInt("Level2Stars"), PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetFloat("Level2") });
		Game.Restart("Level3");
		Game.Play("click:952,704");
		Assert.Equal(3, PlayerPrefs.GetInt("Level3Stars"));
		
		Game.Restart("Level4");
		Game.Constants.m_cheatsOn = false;
		Game.Play("1");
		Assert.Null(Game.Find<BtnCheat>());
		Game.Play("key:n");
		Assert.Equal("Level4", Application.loadedLevelName);
	}
	
	[Fact]
	public void HintsGoWhenThePlayerMovesAndJumpsAndTheTimeShows()
	{
		Game.Start("MainMenu");
		Application.platform = RuntimePlatform.Android;
		Game.Land();
		InGameGUI gui = Game.Find<InGameGUI>();
		Assert.Contains("[gui] Tilt or use the arrow keys to move", Game.Output);
		Game.Play("tilt:0.5");
		Assert.Equal(1, gui.m_tutorialStatus);
		Game.Play("1");
		Assert.Contains("[gui] Tap the jump button or press up to jump", Game.Output);
		Game.Play("tap:912,84");
		Assert.Equal(0, gui.m_tutorialStatus);
		
		Application.platform = RuntimePlatform.WindowsPlayer;
		Game.Restart("Level1");
		Game.Land();
		Game.Play("right");
		Assert.Equal(0, Game.Find<InGameGUI>().m_tutorialStatus);
		Assert.Contains("[gui] Time: 0", Game.Output);
	}
}
