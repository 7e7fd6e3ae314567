/*
 * Downloads a fixed XML list of games, saves its status and message to PlayerPrefs and turns each
 * entry into a Game in lsGame, then logs every Game. Parsing is positional: root children 1 and 2
 * hold status and message in their first child, and child 3 holds the entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Xml;


public class GetData : MonoBehaviour
{


	public List<Game> lsGame;
		
	
	private WWW www;
	string url1;
	SpriteRenderer ImageView;

	// Use this for initialization
	void Start ()
	{
		lsGame = new List<Game> ();
		StartCoroutine (getData ());

	}



	IEnumerator getData ()
	{
		string url = "http://games.example/users.xml";
		print ("get data");
		WWW www = new WWW (url);
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			print ("Error downloading: " + www.error);
		} else {
			XmlDocument _doc = new XmlDocument ();
			_doc.XmlResolver = null;
			_doc.LoadXml (www.text);
			XmlNodeList list = _doc.LastChild.ChildNodes;
			// Missing root children throw here or below, which ends the coroutine before
			// OnComplete runs.
			String status = list [1].ChildNodes [0].InnerText;
			PlayerPrefs.SetString ("status", status);
			String message = list [2].ChildNodes [0].InnerText;
			PlayerPrefs.SetString ("message", message);

			XmlNode datanode = list [3];
			
			for (int i = 0; i < list [3].ChildNodes.Count; i++) {
				XmlNodeList data = datanode.ChildNodes [i].ChildNodes;
				Game gameValue = new Game ();
				// Entry children beyond the eighth are ignored and absent ones leave the matching
				// property null; a Game is added even when every field is null.
				for (int j = 0; j < data.Count; j++) {
					try {
						string  value = datanode.ChildNodes [i].ChildNodes [j].InnerText;
						switch (j) {
						case 0:
							gameValue.ID = value;
							break;
						case 1:
							gameValue.Name = value;
							break;
						case 2:
							gameValue.Photo = value;
							break;
						case 3:
							gameValue.Link = value;
							break;
						case 4:
							gameValue.Share = value;
							break;
						case 5:
							gameValue.Vote = value;
							break;
						case 6:
							gameValue.Created = value;
							break;
						case 7:
							gameValue.Time = value;
							break;
						default:
							break;
						}
						
					} catch (Exception e) {
						
						print("----" + e);
					}
				}
				
				lsGame.Add (gameValue);
			}

			OnComplete ();
		}
	}


	


	void OnComplete ()
	{
		foreach (Game game in lsGame) {
			// Game does not override ToString, so this logs its type name once per entry.
			print (game);
		}
	}

	IEnumerator Loadfromweb ()
	{
		
		www = new WWW (url1);
		
		yield return www;
		ImageView.sprite = Sprite.Create (www.texture, new Rect (0, 0, www.texture.width, www.texture.height), new Vector2 (.5f, .5f));
		
		
		
	}
}
