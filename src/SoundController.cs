/*
 * Plays one clip from SoundEffects by index through this object's AudioSource, which must already
 * be added; Awake stores the newest instance in Intance.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundController : MonoBehaviour
{
	public static SoundController Intance;

	public List<AudioClip> SoundEffects = new List<AudioClip> ();

	void Awake ()
	{
		Intance = this;
	}

	//play one sound effect once
	public void PlayerSoundEffect (int index)
	{
		GetComponent<AudioSource> ().PlayOneShot (SoundEffects [index]);
	}
}
