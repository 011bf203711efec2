/*
 * Rotates this object and player2 around player while the first mouse button or touch is held, and
 * spins Ball by doran every frame. Each hit on a "racket"-tagged collider reverses this object's
 * orbit direction and plays n6h. It also adds one to the score, shown in txt and saved as
 * "Score2", and flips doran between a negative and a positive random spin. The hit raises speeds
 * and rescales the Rigidbody2D velocity to it. Update turns every four hits into one saved coin.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Orpit3 : MonoBehaviour {
	public GameObject player;
	public GameObject player2;
	public float speed;
	public float speed2;
	public int score;
	public Text txt;
	public Text taptoplay;
	public Orpit  or2;
	public int number;
	public Text Coins;
	public  AudioSource audioSource;
	public AudioClip n6h;
	public bool checkDoran = false;
	public GetScore Gs;
	public float doran;
	public float speeds = 200f;
	public GameObject Ball;
	public int startAd;
	
	void Start()
	{
		txt.text = "" + score;
		Coins.text = "" + PlayerPrefs.GetInt ("Coins");
		startAd = PlayerPrefs.GetInt("StartAd");
		
	}
	void Update()
	{
		Application.targetFrameRate = 60;
		Ball.GetComponent<Transform> ().Rotate (0, 0, doran);
		if (Input.GetMouseButton (0)) {
			transform.RotateAround (player.transform.position, Vector3.forward, speed * Time.deltaTime);
			player2.GetComponent<Transform>().RotateAround(player.transform.position, Vector3.forward, speed2 * Time.deltaTime);
		}
		// number counts racket hits since the last coin and goes back to 0 once a coin is added.
		if (number >= 4) {
			
			
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 1);
			Coins.text = "" + PlayerPrefs.GetInt ("Coins");
			print(PlayerPrefs.GetInt ("Coins") + " Coins now");
			number = 0;
			
		}
	}
	void OnCollisionEnter2D(Collision2D coll) {
		if (coll.gameObject.tag == "racket") {
			print ("racket!");
			speed = speed * -1;
			audioSource.clip = n6h;
			audioSource.Play ();
			score++;
			txt.text = "" + score;
			PlayerPrefs.SetInt ("Score2", score);
			number++;
			if (checkDoran == false) {
				doran = Random.Range (-6.0f, -10.5f);
				checkDoran = true;
			} else {
				doran = Random.Range (6.0f, 10f);
				checkDoran = false;
			}
			// The two steps add 10 per hit, so from 200 the first hit gives 210 and the second
			// 220.
			speeds = speeds +5f;
			speeds = speeds +5f;
			Vector2 vel=GetComponent<Rigidbody2D>().velocity;
			// Normalizing keeps the direction and sets the length to speeds, so a velocity of (3,
			// 4) becomes (126, 168) at 210.
			vel=vel.normalized;
			print (vel);
			vel = vel * speeds ;
			GetComponent<Rigidbody2D>().velocity = vel;
		}
	}

	
}
