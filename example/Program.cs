// The start: loads Main, then reads commands, one a line, and prints the scene's state after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// LoadScene calls loader directly, so it has to be set before the first load, or that load fails
// on a null delegate.
SceneManager.loader = Scenes.Load;
SceneManager.LoadScene ("Main");
Show ();
string line;
while ((line = Console.ReadLine ()) != null) {
	// Leading or repeated spaces give no empty words, so a blank line ends up with zero words and
	// is skipped.
	var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	// The second word is the count: "wait 30" gives 30, while a missing or non-numeric word gives
	// 1, so a bare "buy" buys item 1.
	int count = words.Length > 1 && int.TryParse (words [1], out int n) ? n : 1;
	try {
		switch (words [0]) {
		case "hold":
		case "wait":
			// The button is held only while these frames run and is released afterwards, so later
			// commands run with the mouse up.
			Input.mouseHeld = words [0] == "hold";
			Scenes.Frames (count);
			Input.mouseHeld = false;
			break;
		case "hit":
			// A "hit" with no tag fails on words[1]; the catch below reports it and the loop
			// carries on.
			Scenes.Hit (words [1]);
			break;
		case "shop":
			SceneManager.LoadScene ("Shop");
			break;
		case "buy":
			// In Main there is no ShopScipt on the root object, so Buy fails on a null component
			// and the catch reports it.
			Scenes.Buy (count);
			break;
		case "main":
			Scenes.script.SendMessage ("onMain");
			break;
		case "coins":
			Scenes.script.SendMessage ("onShopCoins");
			break;
		default:
			Console.WriteLine ("commands: hold N, wait N, hit TAG, shop, buy N, main, coins");
			break;
		}
	} catch (Exception e) {
		Console.WriteLine ("can't do that here: " + e.Message);
	}
	Show ();
}

static void Show () {
	string scene = SceneManager.GetActiveScene ().name;
	// The scene is told apart by which script component the root object carries; a scene that Load
	// builds nothing for, such as Shopcoins, has neither and falls to the last branch.
	if (Scenes.script.GetComponent<Orpit3> () is Orpit3 round)
		Console.WriteLine ($"{scene}: score {round.txt.text}, coins {round.Coins.text}, swinging object {round.transform.position}, player2 {round.player2.transform.position}, Ball spin {round.Ball.transform.eulerAngles.z:F1}");
	else if (Scenes.script.GetComponent<ShopScipt> () is ShopScipt shop)
		Console.WriteLine ($"{scene}: coins {shop.myCoins.text}, BallChar {shop.BallChar.GetComponent<Image> ().sprite?.name ?? "none"}, prices (hidden in []) "
			+ string.Join (" ", shop.BallItem.Select (item => item.transform.Find ("Price").GetComponent<Text> ()).Select (price => price.enabled ? price.text : $"[{price.text}]")));
	else
		Console.WriteLine (scene + ": loaded; nothing of this project runs here");
}
