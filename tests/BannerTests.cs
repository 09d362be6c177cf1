/*
 * Checks the banner ad against a local CrossServer, which WWW's shared HttpClient reaches as its
 * proxy. The constructor swaps the client before each test, and Dispose restores it and stops the
 * server. The tests cover the banner appearing from a later scene load and being cached as
 * banner.png, reuse of the cached file, the four-hour gap before a fetch on coming back, and the
 * cases where no banner appears.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BannerTests : IDisposable
{
	CrossServer server = new CrossServer(0, AppContext.BaseDirectory);
	HttpClient client = WWW.client;

	public BannerTests()
	{
		WWW.client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy("http://127.0.0.1:" + server.Port), UseProxy = true });
	}

	public void Dispose()
	{
		WWW.client = client;
		server.Stop();
	}

	[Fact]
	public void BannerShowsFromTheSecondStartIsCachedAndTapsOpenOrClose()
	{
		Play.Start();
		// The first start shows no banner; it appears only after the second Scene.Load and a tenth
		// of a second of game time.
		Assert.DoesNotContain("Banner", Play.Screen());
		Scene.Load();
		Play.Run("wait 0.1");
		string screen = Play.Screen();
		Assert.Contains("BlackScreen: panel (alpha 0.30)", screen);
		Assert.Contains("Banner: image 600x300 [button]", screen);
		Assert.Contains("BannerClose: bt_close [button]", screen);
		string cached = Path.Combine(Application.temporaryCachePath, "banner.png");
		Assert.True(File.Exists(cached));
		Assert.Contains("OpenURL: market://details?id=com.example.partner", Play.Run("click Banner"));
		Assert.DoesNotContain("Banner", Play.Screen());
		// The cached file is overwritten with a 300x150 image, and 300x150 is seen after the next
		// load, which shows that the banner comes from the cache and not from a fresh download.
		File.WriteAllBytes(cached, new Texture2D(300, 150).EncodeToPNG());
		Scene.Load();
		Play.Run("wait 0.1");
		Assert.Contains("Banner: image 300x150 [button]", Play.Screen());
		Play.Run("click BannerClose");
		Assert.DoesNotContain("Banner", Play.Screen());
	}

	[Fact]
	public void ComingBackFetchesTheBannerOnlyFourHoursAfterTheLast()
	{
		// The last fetch time is saved in DateTime's default string form. Three hours ago is
		// inside the four-hour gap, so pause and resume fetch nothing; five hours ago is past it,
		// so the banner shows.
		Play.Start("banner=" + DateTime.UtcNow.AddHours(-3).ToString());
		Play.Run("pause", "resume", "wait 0.1");
		Assert.DoesNotContain("Banner", Play.Screen());
		Play.Start("banner=" + DateTime.UtcNow.AddHours(-5).ToString());
		Play.Run("pause", "resume", "wait 0.1");
		Assert.Contains("Banner: image 600x300", Play.Screen());
	}

	[Fact]
	public void NoBannerWithoutTheServerOrWithABadFileName()
	{
		server.Stop();
		Play.Start("OpenCount=1");
		Play.Run("wait 0.1");
		Assert.DoesNotContain("Banner", Play.Screen());
		Assert.Contains("CREDITS", Play.Screen());
		// bannerCachePath is private and is read by reflection. Empty names, dot names and names
		// with a backslash or a NUL give null, and a plain name is joined to the cache folder with
		// a forward slash.
		MethodInfo cachePath = typeof(Game).GetMethod("bannerCachePath", BindingFlags.Instance | BindingFlags.NonPublic);
		Game game = GameObject.Find("GameObject").GetComponent<Game>();
		foreach (string name in new[] { "", ".", "..", "a\\b", "a\0b" }) {
			Assert.Null(cachePath.Invoke(game, new object[] { name }));
		}
		Assert.Equal(Application.temporaryCachePath + "/b.png", cachePath.Invoke(game, new object[] { "b.png" }));
	}
}
