using UnityEngine;
using Xunit;

public class DeviceTests
{
	[Fact]
	public void NotificationShowsItsTextForItsTimeThenFadesAndHides()
	{
		Game.Start("MainMenu");
		Game.Play("1");
		NotificationObj notification = Game.Find<NotificationObj>();
		Assert.False(notification.renderer.enabled);
		notification.SetText("Hello");
		notification.Display(true, 1.0f);
		Game.Play("40");
		Assert.True(notification.renderer.enabled && notification.m_text.renderer.enabled);
		Game.Play("40");
		Assert.False(notification.m_text.renderer.enabled);
		Assert.True(notification.renderer.enabled && notification.GetComponent<UIButton>().Color.a < 0.85f);
		Game.Play("50");
		Assert.False(notification.renderer.enabled);
		
		notification.DontOverrideText();
		notification.SetText("Other");
		Assert.Equal("Hello", notification.m_text.GetComponent<SpriteText>().Text);
	}
	
	[Fact]
	public void BannerFitsTheScreenAndAnAdMovesTheContainerDown()
	{
		Game.Start("MainMenu");
		Transform container = GameObject.FindWithTag("AdContainer").transform;
		float y = container.position.y;
		Game.Play("1");
		Assert.Contains("[ad] IAB_BANNER banner", Game.Output);
		Assert.Equal(y - 3.0f, container.position.y, 3);
		Assert.True(Game.Find<AdMobAdverts>().GetBannerActive());
		Game.Play("1500");
		Assert.Contains("Refresh Banner", Game.Output);
		
		Screen.width = 800;
		Game.Restart("MainMenu");
		Game.Find<AdMobAdverts>().m_hideBanner = true;
		Game.Play("1");
		Assert.Contains("[ad] BANNER banner", Game.Output);
		Assert.Contains("[ad] banner destroyed", Game.Output);
		Assert.False(Game.Find<AdMobAdverts>().GetBannerActive());
	}
	
	[Fact]
	public void ScoreUploadIsPostedToTheScoreServer()
	{
		Game.Start("MainMenu");
		Game.Constants.WriteToDB("Ann", 12.5f, 3);
		Assert.Contains("[www] POST http://scores.example/inserttime.php name=Ann&time=12.5&level=3", Game.Output);
		Assert.Contains("Finished Uploading Number", Game.Output);
	}
	
	[Fact]
	public void DeviceSettingsSpecsInternetAndTheBackKey()
	{
		Game.Start("MainMenu");
		Assert.True(iPhoneKeyboard.autorotateToLandscapeLeft);
		Assert.False(iPhoneKeyboard.autorotateToPortrait || iPhoneKeyboard.autorotateToPortraitUpsideDown || iPhoneKeyboard.autorotateToLandscapeRight);
		iPhoneGameSettings settings = Game.Find<iPhoneGameSettings>();
		iPhoneSettings.generation = iPhoneGeneration.iPhone3G;
		Assert.False(settings.HasMinSpecs());
		iPhoneSettings.generation = iPhoneGeneration.iPhone3GS;
		Assert.True(settings.HasMinSpecs());
		Assert.True(Game.Constants.IsConnectedToInternet());
		iPhoneSettings.internetReachability = iPhoneNetworkReachability.NotReachable;
		Game.Restart("MainMenu");
		Assert.False(Game.Constants.IsConnectedToInternet());
		
		// Android's back key: a level goes to the hub, the hub quits
		Application.platform = RuntimePlatform.Android;
		Game.Restart("Level1");
		Game.Play("3 key:escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Engine.m_quit);
		Game.Play("1");
		Game.Play("key:escape");
		Assert.True(Engine.m_quit);
	}
}
