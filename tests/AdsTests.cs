/*
 * Drives ads through Play's Start and Run and checks printed [ads] lines: a phone banner is
 * destroyed once a difficulty is clicked, and on iPhone escape cannot pause until the interstitial
 * loads, which then shows on exit and closes a frame later.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Play
{
	[Fact]
	public void BannerShowsAtTheBottomOnPhonesAndFailsElsewhere()
	{
		Start(platform: "Android");
		Game.Frames(25);
		Assert.Contains("[ads] SmartBanner banner requested for ad unit 'YOUR_ANDROID_BANNER_AD_UNIT_ID' at the Bottom", Printed);
		Assert.Contains("[ads] SmartBanner banner shown at the Bottom of the screen", Printed);
		Run("click easytext");
		Assert.Contains("[ads] SmartBanner banner destroyed", Printed);
		// Start() defaults to LinuxPlayer, where the banner fails without an ad unit and the menu
		// still loads.
		Start();
		Game.Frames(25);
		Assert.Contains("[ads] SmartBanner banner failed to load: no ad unit id", Printed);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void InterstitialHoldsInputUntilLoadedAndShowsOnLeaving()
	{
		Start(platform: "IPhonePlayer");
		Run("click easytext", "escape");
		Assert.False(Main.paused);
		Assert.Contains("[ads] interstitial requested for ad unit 'YOUR_IOS_INTERSTITIAL_AD_UNIT_ID'", Printed);
		Run("wait 25", "escape");
		Assert.True(Main.paused);
		// Main rereads Camera.main on each use, so the level's script is held here to be checked
		// after the exit.
		MainScript level = Main;
		Vector2 exit = Game.ScreenPoint("exitButton");
		Game.Press(exit);
		Game.Release(exit);
		Assert.True(level.interst);
		Assert.Contains("[ads] interstitial shown", Printed);
		Game.Frames(1);
		Assert.False(level.interst);
		Assert.Contains("[ads] interstitial closed", Printed);
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
