/*
 * Base ad controller whose virtual methods all do nothing; platform subclasses override them, and
 * Start runs InitAds unless overridden.
 */
using UnityEngine;

public class AdsControll: MonoBehaviour {	

	// Use this for initialization
	public virtual void Start () {

		InitAds ();

	}

	public virtual void InitAds ()
	{

	}

	public virtual void ShowFull ()
	{		
	
	}

	public virtual void ShowBanner ()
	{

	}

	public virtual void HideBanner ()
	{

	}

	public virtual void RateApp ()
	{

	}

	public virtual void ShareApp	()
	{

	}
}
