// A plain stand-in for the Google Analytics plug-in: a component that sends nothing.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour { }
