/*
 * Adds nothing to AdsControll, so every ad call on this platform does nothing.
 */
using UnityEngine;

public class WindowsPhonePlugin : AdsControll {
}
