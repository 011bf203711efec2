// Does the engine's part: builds each scene in code as the editor would, sends Start to its script,
// and runs frames and clicks.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Only one scene root is kept: every load replaces script, and objects from the previous scene are
/// simply no longer reached.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Program, Frames, Hit and Buy all send to this object, so they act on the most recently
	/// loaded scene.
	/// </summary>
	public static GameObject script;

	/// <summary>
	/// SceneManager.LoadScene reaches this through loader; any other name, such as Shopcoins, gets
	/// a bare object, and the Start sent to it finds no receiver.
	/// </summary>
	public static void Load (string name) {
		script = new GameObject (name);
		if (name == "Main") {
			var round = script.AddComponent<Orpit3> ();
			script.AddComponent<Rigidbody2D> ();
			round.audioSource = script.AddComponent<AudioSource> ();
			round.n6h = new AudioClip { name = "n6h" };
			// The swinging object starts at (0,2) and player2 at (0,-2); the rotation checks in
			// GameTests are worked out from these starting points.
			script.transform.position = new Vector3 (0, 2, 0);
			round.player = new GameObject ("player");
			round.player2 = new GameObject ("player2");
			round.player2.transform.position = new Vector3 (0, -2, 0);
			round.Ball = new GameObject ("Ball");
			round.txt = NewText ("txt");
			round.taptoplay = NewText ("taptoplay");
			round.Coins = NewText ("Coins");
			// The editor's inspector would set these values; the racket test expects speed to read
			// 180 before a hit flips it.
			round.speed = 180;
			round.speed2 = 90;
		} else if (name == "Shop") {
			var shop = script.AddComponent<ShopScipt> ();
			// The EventSystem constructor sets EventSystem.current, which Buy needs, so the Shop
			// scene must be loaded before any purchase.
			new GameObject ("EventSystem").AddComponent<EventSystem> ();
			shop.myCoins = NewText ("myCoins");
			shop.BallChar = new GameObject ("BallChar");
			shop.BallChar.AddComponent<Image> ();
			shop.sp = new Sprite [18];
			shop.BallItem = new GameObject [18];
			// Ids run from 1 to 18 and are stored at index id - 1; both texts start as the id, so
			// ball N costs N coins unless a test changes it.
			for (int id = 1; id <= 18; id++) {
				shop.sp [id - 1] = new Sprite { name = "ball" + id };
				var item = shop.BallItem [id - 1] = new GameObject ("BallItem");
				item.AddComponent<Button> ();
				NewText ("Price", item).text = "" + id;
				NewText ("ID", item).text = "" + id;
			}
		}
		// Start is sent only after every field is wired, so the script sees a complete scene, as
		// it would after a real load.
		script.SendMessage ("Start");
	}

	/// <summary>
	/// A child is registered with its parent so that Transform.Find("Price") on the item can locate
	/// it.
	/// </summary>
	static Text NewText (string name, GameObject parent = null) {
		var text = new GameObject (name);
		if (parent != null)
			text.transform.SetParent (parent.transform);
		return text.AddComponent<Text> ();
	}

	/// <summary>
	/// Each frame is a single Update call; nothing else advances time.
	/// </summary>
	public static void Frames (int count) {
		for (int i = 0; i < count; i++)
			script.SendMessage ("Update");
	}

	/// <summary>
	/// The colliding object gets the tag as both its name and its tag; one frame then runs so that
	/// Update can react to the hit.
	/// </summary>
	public static void Hit (string tag) {
		script.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject (tag) { tag = tag } });
		Frames (1);
	}

	/// <summary>
	/// The id is 1-based, so 0 or anything above 18 throws. The item is selected and one frame runs
	/// before onClick, so a handler that reads EventSystem.current.currentSelectedGameObject gets
	/// this item.
	/// </summary>
	public static void Buy (int id) {
		var item = script.GetComponent<ShopScipt> ().BallItem [id - 1];
		EventSystem.current.SetSelectedGameObject (item);
		Frames (1);
		item.GetComponent<Button> ().onClick.Invoke ();
	}
}
