// The host's part, as Unity plays it: the scene that the scripts expect, its frames and its button clicks,
// on the stand-in engine and the stand-in game server. Arguments: stage, kills of the four enemy types,
// gifts collected, win or lose, then the buttons to click.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

int stage = args.Length > 0 ? int.Parse (args [0]) : 3;
int[] kills = (args.Length > 1 ? args [1] : "2,0,1,3").Split (',').Select (int.Parse).ToArray ();
int gifts = args.Length > 2 ? int.Parse (args [2]) : 2;
Scene scene = new Scene ();
scene.Play (stage, kills, gifts, args.Length < 4 || args [3] == "win");
scene.Print ();
foreach (string button in args.Skip (4)) scene.Click (button);

public class Scene
{
	public static GameServer Server;
	static List<GameObject> made = new List<GameObject> ();
	List<Text> texts = new List<Text> ();
	public API Api;
	public GetData Data;
	public ManagerController Manager;
	public GameBoard Board;

	// A fresh scene: what the last one made is destroyed, the prefs cleared and time running.
	public Scene (string urlAPI = "http://api.games.example/settings.xml")
	{
		if (Server == null) {
			Server = new GameServer (Path.Combine (AppContext.BaseDirectory, "server"));
			HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + Server.Port);
		}
		made.ForEach (UnityEngine.Object.DestroyImmediate);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Api = Make<API> ("API");
		Api.UrlAPI = urlAPI;
		Api.BannerMode = BannerMode.SmartBanner;
		Api.BannerAlignment = BannerAlignment.BottomCenter;
		Data = Make<GetData> ("GetData");
		Make<SoundController> ("Sound").SoundEffects = Enumerable.Range (0, 11).Select (i => new AudioClip { name = "effect " + i }).ToList ();
		SoundController.Intance.gameObject.AddComponent<AudioSource> ();
		Manager = Make<ManagerController> ("Manager");
		Manager.GameOverAni = Make ("GameOverAni");
		Manager.Player1 = Make<PlayerController> ("Player1");
		for (int i = 0; i < 3; i++) Manager.Pool.Add (Make ("Bullet " + i));
		Board = Make<GameBoard> ("GameBoard");
		Board.gameObject.SetActive (false);
		Board.HiScore = Label ("HiScore");
		Board.PScore = Label ("PScore");
		Board.State = Label ("State");
		Board.Total = Label ("Total");
		Board.Win = Make ("Win");
		Board.GameOver = Make ("GameOver");
		Board.Win.SetActive (false);
		Board.GameOver.SetActive (false);
		Board.Tanks = Enumerable.Range (0, 4).Select (i => new TankScoreInfor { Tank = Label ("Tank " + i), Score = Label ("Score " + i) }).ToList ();
	}

	GameObject Make (string name)
	{
		GameObject o = new GameObject (name);
		made.Add (o);
		return o;
	}

	T Make<T> (string name) where T : Component, new () { return Make (name).AddComponent<T> (); }

	Text Label (string name)
	{
		Text t = Make<Text> (name);
		t.text = "0";
		texts.Add (t);
		return t;
	}

	// What the game's missing scenes leave, then the settings arrive and the board is shown at the stage's end.
	public void Play (int stage, int[] kills, int gifts, bool win)
	{
		PlayerPrefs.SetInt ("State", stage);
		Manager.Scores = kills;
		Manager.Player1._numGiftCollect = gifts;
		Manager.GameState = win ? 1 : 2;
		Engine.RunFrames (0.02f, 10000);
		Manager.StartCoroutine (Board.Show ());
		Engine.RunFrames (0.02f, 10000);
	}

	// A button's click, routed to the public method of that name on the board or on API.
	public void Click (string button)
	{
		Debug.Log ("click " + button);
		MonoBehaviour target = typeof (GameBoard).GetMethod (button) != null ? Board : Api;
		try {
			target.GetType ().GetMethod (button).Invoke (target, null);
		} catch (Exception e) {
			Debug.Log (e.InnerException ?? e);
		}
		Debug.Log ("State " + PlayerPrefs.GetInt ("State"));
	}

	public void Print ()
	{
		foreach (Text t in texts) Debug.Log (t.name + ": " + t.text);
		Debug.Log ("panel: " + (Board.Win.activeSelf ? "Win" : Board.GameOver.activeSelf ? "GameOver" : "none"));
		foreach (FieldInfo f in typeof (API).GetFields ().Where (f => f.FieldType == typeof (string) && f.IsStatic)) Debug.Log (f.Name + ": " + f.GetValue (null));
		foreach (Game g in Data.lsGame) Debug.Log ("game: " + string.Join (", ", typeof (Game).GetProperties ().Select (p => p.Name + "=" + p.GetValue (g))));
	}
}
