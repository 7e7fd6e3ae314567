/*
 * Downloads a remote XML configuration at startup, copies ten positional values from it into
 * static fields and PlayerPrefs, then attaches the analytics, Android ad and push components that
 * read those saved values. The one persistent instance kept by Awake is where AndroidPlugin reads
 * its banner settings through Instance. The ad methods forward to an AdsControll component on the
 * same object, so they need one present, which OnComplete supplies by adding AndroidPlugin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Xml;

public class API : MonoBehaviour
{

	public static API Instance;
	public string UrlAPI;
	[HideInInspector]
	public string value;
	
	string[] loginData;
	string action;
	string status;
	string  message;
		
	//Data API
	public static string appName, store, package, link_store, admob_banner, admob_popup ,ga_key, time_popup, notify_id, notify_api;

	/// <summary>
	/// Read by AndroidPlugin.Start, together with BannerMode, to choose the banner size and
	/// placement.
	/// </summary>
	public BannerAlignment BannerAlignment;
	public BannerMode BannerMode;

	void Awake ()
	{
		// The first instance survives scene loads; any later copy, e.g. from reloading the scene
		// that holds it, destroys its whole GameObject at once, so its Start never runs a second
		// fetch.
		if (Instance) {
			DestroyImmediate (gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			Instance = this;
		}
	}





	// Use this for initialization
	void Start ()
	{
		// Cleared before the fetch and set to 1 only once the config node is reached, so readers
		// can tell whether this run's download was parsed.
		PlayerPrefs.SetInt ("isCheck", 0);
		StartCoroutine (SubmitAPI ());
	}

	IEnumerator SubmitAPI ()
	{
		WWW www = new WWW (UrlAPI);
		yield return www;
		if (!string.IsNullOrEmpty (www.error)) {
			print ("Error downloading: " + www.error);
		} else {
			XmlDocument _doc = new XmlDocument ();
			// With no resolver, no external DTDs or entities are fetched while parsing the
			// downloaded text.
			_doc.XmlResolver = null;
			_doc.LoadXml (www.text);
			// Root children are read by position; only the child at index 3 is used, and its first
			// ten children map in order to appName through notify_api.
			XmlNodeList list = _doc.LastChild.ChildNodes;
			for (int i = 0; i < list.Count; i++) {
				XmlNode dataNode = list [i];
				switch (i) {
				case 3:
					
					
					// Each field has its own try: a missing child throws out of range, which
					// empties only that static field and leaves its PlayerPrefs key holding any
					// value saved on an earlier run.
					try {
						appName = dataNode.ChildNodes [0].InnerText;	
						PlayerPrefs.SetString("appName",appName);
					} catch (Exception e) {	
						print ("----" + e);
						appName = string.Empty;
					}
					
					try {
						store = dataNode.ChildNodes [1].InnerText;	
						PlayerPrefs.SetString("store",store);
					} catch (Exception e) {	
						print ("----" + e);
						store = string.Empty;
					}
					
					try {
						package = dataNode.ChildNodes [2].InnerText;	
						PlayerPrefs.SetString("package",package);
					} catch (Exception e) {	
						print ("----" + e);
						package = string.Empty;
					}
					
					try {
						link_store = dataNode.ChildNodes [3].InnerText;	
						PlayerPrefs.SetString("link_store",link_store);
					} catch (Exception e) {	
						print ("----" + e);
						link_store = string.Empty;
					}
					
					try {
						admob_banner = dataNode.ChildNodes [4].InnerText;	
						PlayerPrefs.SetString("admob_banner",admob_banner);
					} catch (Exception e) {	
						print ("----" + e);
						admob_banner = string.Empty;
					}
					
					try {
						admob_popup = dataNode.ChildNodes [5].InnerText;	
						PlayerPrefs.SetString("admob_popup",admob_popup);
					} catch (Exception e) {	
						print ("----" + e);
						admob_popup = string.Empty;
					}
					
					try {
						ga_key = dataNode.ChildNodes [6].InnerText;	
						PlayerPrefs.SetString("ga_key",ga_key);
					} catch (Exception e) {	
						print ("----" + e);
						ga_key = string.Empty;
					}
					
					try {
						time_popup = dataNode.ChildNodes [7].InnerText;	
						PlayerPrefs.SetString("time_popup",time_popup);
					} catch (Exception e) {	
						print ("----" + e);
						time_popup = string.Empty;
					}
					
					try {
						notify_id = dataNode.ChildNodes [8].InnerText;	
						PlayerPrefs.SetString("notify_id",notify_id);
					} catch (Exception e) {	
						print ("----" + e);
						notify_id = string.Empty;
					}
					
					try {
						notify_api = dataNode.ChildNodes [9].InnerText;	
						PlayerPrefs.SetString("notify_api",notify_api);
					} catch (Exception e) {	
						print ("----" + e);
						notify_api = string.Empty;
					}
					
					// Set even when some of the fields above failed.
					PlayerPrefs.SetInt ("isCheck", 1);

					break;				
				default:				
					break;
				}
			}
			
			
			
		}
		// Runs after a download error too, so the added components then read whatever PlayerPrefs
		// already held; an exception from LoadXml ends the coroutine before this point.
		OnComplete ();
	}

	void OnComplete ()
	{		
		
		gameObject.AddComponent<GoogleAnalytics> ();
		gameObject.AddComponent<AndroidPlugin> ();
		gameObject.AddComponent<PushNotifier> ();
		
		
	}

	public void ShowFull ()
	{
		GetComponent<AdsControll> ().ShowFull ();
	}

	public void ShowBanner ()
	{
		GetComponent<AdsControll> ().ShowBanner ();
	}

	public void HideBanner ()
	{
		GetComponent<AdsControll> ().HideBanner ();
	}

	public void Rate ()
	{
		GetComponent<AdsControll> ().RateApp ();
	}


	public void ShareApp ()
	{
		GetComponent<AdsControll> ().ShareApp ();
	}
	
}
