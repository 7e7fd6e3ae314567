/*
 * Registers the device for OneSignal push notifications with the ids API saved to PlayerPrefs,
 * then posts device details and the push token to a fixed server endpoint. The upload is started
 * from the GetIdsAvailable callback, so it runs only after OneSignal reports the device's ids.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PushNotifier:MonoBehaviour
{

    private static string extraMessage;
    private static string strPushToken = "";
    string notify_api;
    string notify_id;

    static OneSignal.IdsAvailable ax;
    void Start()
    {
        // The second arguments are returned when API never saved these keys, e.g. on a first run
        // whose download failed.
        notify_id = PlayerPrefs.GetString("notify_id", "YOUR_GCM_SENDER_ID");
        notify_api = PlayerPrefs.GetString("notify_api", "YOUR_ONESIGNAL_APP_ID");

        print("notify_api : " + notify_api);
        print("notify_id : " + notify_id);
        OneSignal.Init(notify_api, notify_id, HandleNotification);
        OneSignal.GetIdsAvailable((string userId, string pushToken) =>
        {
            extraMessage = "UserID:\n" + userId + "\n\nPushToken:\n" + pushToken;
            strPushToken = pushToken;
            StartCoroutine(SubmitDevices());
        });
    }
    /// <summary>
    /// Passed to Init as the handler; received notifications are ignored.
    /// </summary>
    static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {

    }

    IEnumerator SubmitDevices()
    {
        WWWForm form = new WWWForm();

        form.AddField("deviceID", SystemInfo.deviceUniqueIdentifier);
        form.AddField("deviceModel", SystemInfo.deviceModel);
        form.AddField("deviceName", SystemInfo.deviceName);
        form.AddField("deviceType", SystemInfo.deviceType.ToString());
        form.AddField("operatingSystem", SystemInfo.operatingSystem);
        form.AddField("token", strPushToken);

        string url = "http://api.games.example/game/device?game_id=1";
        WWW www = new WWW(url, form);
        // The server reply and any error are not read.
        yield return www;
    }
}
