using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
	/// <summary>A list in the plist form that FetchRattingData reads, as a file:// address on this machine.</summary>
	static string List(string entries)
	{
		var path = Path.GetTempFileName();
		File.WriteAllText(path, entries);
		return "file://" + path;
	}

	static string Keys()
	{
		// The inner list holds the three rating values.
		var counters = List("<key>CanshowCustomPopup</key><string>YES</string><key>rateCounterAtOpening</key><integer>4</integer>"
			+ "<key>rateCounterAtNormal</key><integer>6</integer>");
		// The outer list points key 7 at a failing address and key 44 at the inner list, so the
		// counters are reached only through key 44.
		return List("<key>7</key><string>file:///none</string><key>44</key><string>" + counters + "</string>");
	}

	static void Fetch(string first, string second, string third)
	{
		var fetch = new GameObject("FetchRattingData").AddComponent<FetchRattingData>();
		fetch.serverUrl1 = first;
		fetch.serverUrl2 = second;
		fetch.serverUrl3 = third;
		Run(0.5f);
	}

	[Fact]
	public void Rating_counters_arrive_through_the_list_under_the_sbr_key()
	{
		Fetch(Keys(), "file:///none", "file:///none");
		Assert.Equal("YES", PlayerPrefs.GetString("CanshowCustomPopup"));
		Assert.Equal(4, PlayerPrefs.GetInt("rateCounterAtOpening"));
		Assert.Equal(6, PlayerPrefs.GetInt("rateCounterAtNormal"));
		// The test expects rateCounter to start at the rateCounterAtOpening value, 4.
		Assert.Equal(4, PlayerPrefs.GetInt("rateCounter"));
	}

	[Fact]
	public void Failed_downloads_move_to_the_second_then_the_third_address()
	{
		// Only the third address works, so reaching 4 needs two fallbacks.
		Fetch("file:///none/1", "file:///none/2", Keys());
		Assert.Equal(4, PlayerPrefs.GetInt("rateCounter"));
	}

	[Fact]
	public void A_list_without_the_sbr_key_stores_nothing()
	{
		Fetch(List("<key>7</key><string>file:///none</string>"), "file:///none", "file:///none");
		Assert.Equal("", PlayerPrefs.GetString("CanshowCustomPopup"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateCounter"));
	}

	[Fact]
	public void Saved_ad_ids_win_over_the_defaults_and_chartboost_gets_what_is_resolved()
	{
		// The id is saved before GameData's first frame, while the signature is left to its
		// default.
		PlayerPrefs.SetString("Chartboost_ID", "saved-id");
		var data = new GameObject("GameData").AddComponent<GameData>();
		Run(0.1f);
		Assert.Same(data, GameData.Instance);
		Assert.Equal("saved-id", data.chartboostAppId);
		Assert.Equal("YOUR_CHARTBOOST_APP_SIGNATURE", data.chartboostAppSignature);
		Assert.Equal("saved-id", CBSettings.Instance.androidAppId);
		Assert.Equal("YOUR_CHARTBOOST_APP_SIGNATURE", CBSettings.Instance.androidAppSecret);
	}
}
