using UnityEngine;
using System.Collections.Generic;

public class ManagerController : MonoBehaviour
{
	public static ManagerController Instance;

	public GameObject GameOverAni;

	//1 is a win, any other state a loss
	public int GameState;

	//tanks defeated of each of the four enemy types
	public int[] Scores = new int[4];

	public PlayerController Player1;

	//pooled objects in the scene
	public List<GameObject> Pool = new List<GameObject> ();

	void Awake ()
	{
		Instance = this;
	}

	//return every pooled object to the pool
	public void RecyleAll ()
	{
		foreach (GameObject item in Pool) {
			item.SetActive (false);
		}
	}
}
