/*
 * Drives scenes through Scenes and checks Orpit3 and ShopScipt through their public fields, their
 * texts and PlayerPrefs. The constructor wires SceneManager.loader, and each test seeds
 * PlayerPrefs before Round or Shop loads its scene, because Load sends Start straight away.
 * PlayerPrefs, Scenes.script and EventSystem.current are static, so anything one test saves and
 * does not seed again is seen by the next.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	public GameTests () {
		SceneManager.loader = Scenes.Load;
	}

	static Orpit3 Round (int coins) {
		PlayerPrefs.SetInt ("Coins", coins);
		SceneManager.LoadScene ("Main");
		return Scenes.script.GetComponent<Orpit3> ();
	}

	/// <summary>
	/// Every isSelectedID key is overwritten: the bought id stores its own id and every other id
	/// stores 0, so bought: 3 sets isSelectedID3 to 3.
	/// </summary>
	static ShopScipt Shop (int coins, int bought = 0) {
		PlayerPrefs.SetInt ("Coins", coins);
		for (int id = 1; id <= 18; id++)
			PlayerPrefs.SetInt ("isSelectedID" + id, id == bought ? id : 0);
		SceneManager.LoadScene ("Shop");
		return Scenes.script.GetComponent<ShopScipt> ();
	}

	static Text Price (ShopScipt shop, int id) => shop.BallItem [id - 1].transform.Find ("Price").GetComponent<Text> ();

	[Fact]
	public void RoundStartsWithScoreZeroAndSavedCoins () {
		var round = Round (7);
		Assert.Equal ("0", round.txt.text);
		Assert.Equal ("7", round.Coins.text);
	}

	[Fact]
	public void HoldingSwingsAroundThePlayerAndReleasingStops () {
		var round = Round (0);
		// The expected values fit 30 held frames at the fixed deltaTime: speed 180 × 1/60 × 30 =
		// 90°, which takes (0,2) to (-2,0); speed2 90 gives 45°, which takes (0,-2) to
		// (1.414,-1.414). Ball's 80 equals doran 2 over all 40 frames.
		round.doran = 2;
		Input.mouseHeld = true;
		Scenes.Frames (30);
		Input.mouseHeld = false;
		Scenes.Frames (10);
		Assert.Equal (-2, round.transform.position.x, 3);
		Assert.Equal (0, round.transform.position.y, 3);
		Assert.Equal (1.414f, round.player2.transform.position.x, 3);
		Assert.Equal (-1.414f, round.player2.transform.position.y, 3);
		Assert.Equal (80, round.Ball.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void RacketHitReversesScoresAndSpinsAndOtherHitsDoNot () {
		var round = Round (0);
		PlayerPrefs.SetInt ("Score2", 99);
		// (3,4) normalised is (0.6,0.8), and times speeds 210 that gives the expected (126,168).
		round.GetComponent<Rigidbody2D> ().velocity = new Vector2 (3, 4);
		Scenes.Hit ("racket");
		Assert.Equal (126, round.GetComponent<Rigidbody2D> ().velocity.x, 3);
		Assert.Equal (168, round.GetComponent<Rigidbody2D> ().velocity.y, 3);
		Assert.Equal (-180, round.speed);
		Assert.True (round.audioSource.isPlaying);
		Assert.Equal ("n6h", round.audioSource.clip.name);
		Assert.Equal ("1", round.txt.text);
		// The seeded 99 is expected to give way to the current score, 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("Score2"));
		Assert.InRange (round.doran, -10.5f, -6);
		Assert.Equal (210, round.speeds);
		Scenes.Hit ("racket");
		Assert.InRange (round.doran, 6, 10);
		// Two racket hits already give a score of 2, so the expected "2" after the wall means the
		// wall added no point.
		Scenes.Hit ("wall");
		Assert.Equal (180, round.speed);
		Assert.Equal ("2", round.txt.text);
		Assert.Equal (220, round.speeds);
	}

	[Fact]
	public void FourthRacketHitEarnsACoin () {
		var round = Round (5);
		// Three hits leave the coins at 5; the fourth is expected to add one, save it, and reset
		// number to 0.
		for (int hit = 0; hit < 3; hit++)
			Scenes.Hit ("racket");
		Assert.Equal ("5", round.Coins.text);
		Scenes.Hit ("racket");
		Assert.Equal ("6", round.Coins.text);
		Assert.Equal (6, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (0, round.number);
	}

	[Fact]
	public void ShopShowsSavedCoinsAndMarksBoughtBalls () {
		var shop = Shop (30, bought: 3);
		Assert.Equal ("30", shop.myCoins.text);
		Assert.Equal ("0", Price (shop, 3).text);
		Assert.False (Price (shop, 3).enabled);
		Assert.Equal ("4", Price (shop, 4).text);
		Assert.True (Price (shop, 4).enabled);
	}

	[Fact]
	public void BuyingTakesThePriceFromTheRealBalanceAndRefusesWhatItCannotPay () {
		var shop = Shop (100);
		// The prices are set so that 100 covers ball 3 at 60, but the remaining 40 cannot pay for
		// ball 4 at 50.
		Price (shop, 3).text = "60";
		Price (shop, 4).text = "50";
		Scenes.Buy (3);
		Assert.Equal (40, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (3, PlayerPrefs.GetInt ("isSelectedID3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("BallSelected"));
		Assert.Equal ("ball3", shop.BallChar.GetComponent<Image> ().sprite.name);
		Assert.False (Price (shop, 3).enabled);
		Scenes.Buy (4);
		Assert.Equal (40, PlayerPrefs.GetInt ("Coins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("isSelectedID4"));
		Assert.True (Price (shop, 4).enabled);
		Assert.Equal ("ball3", shop.BallChar.GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void ShownBalanceEasesTowardTheRealOne () {
		var shop = Shop (100);
		// 98 fits Mathf.Lerp(100, 40, t) with t = 2/60, twice the fixed deltaTime: 100 - 60 × 2/60
		// = 98.
		shop.m_Cash = 40;
		Scenes.Frames (1);
		Assert.Equal (98, shop.cash);
	}

	[Fact]
	public void SceneButtonsLoadMainAndShopcoins () {
		// Each Shop(0) call loads a fresh Shop scene; Shopcoins builds nothing, so only its scene
		// name can be checked.
		Shop (0).gameObject.SendMessage ("onShopCoins");
		Assert.Equal ("Shopcoins", SceneManager.GetActiveScene ().name);
		Shop (0).gameObject.SendMessage ("onMain");
		Assert.Equal ("Main", SceneManager.GetActiveScene ().name);
		Assert.NotNull (Scenes.script.GetComponent<Orpit3> ());
	}
}
