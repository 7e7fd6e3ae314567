// A plain stand-in for the OneSignal push service: it sends no notification; it takes the app's ids
// and, once this device's registration ends in a later frame, gives it a user id and a push token of its own.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public delegate void IdsAvailable (string userId, string pushToken);

	public delegate void NotificationReceived (string message, Dictionary<string, object> additionalData, bool isActive);

	static readonly string userId = Guid.NewGuid ().ToString (), pushToken = Guid.NewGuid ().ToString ("N");

	public static void Init (string appId, string googleProjectNumber, NotificationReceived handler)
	{
		Debug.Log ("OneSignal.Init " + appId + " " + googleProjectNumber);
	}

	public static void GetIdsAvailable (IdsAvailable callback) { new GameObject ("OneSignal").AddComponent<Registration> ().callback = callback; }

	class Registration : MonoBehaviour
	{
		internal IdsAvailable callback;

		void Start () { callback (userId, pushToken); }
	}
}
