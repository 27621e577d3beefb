// Replacements and stand-ins for the outside code the scripts call, written from their callers:
// - EasyTouch and Gesture, EasyButton: touch and button events, raised when the host reports a touch
//   (on an object or on nothing) or a button's release;
// - EasyJoystick: the on-screen stick; On_Manual sets its value;
// - SA.Common.Pattern.Singleton and AndroidGoogleAnalytics: analytics stand-in, it prints the event;
// - AndroidToast: Android toast stand-in, it prints the text;
// - callad: the ad service's stand-in, it prints that an ad is shown;
// - myinapp: the app store's billing stand-in; it answers unpaid, so no coins are ever added.
using System;
using UnityEngine;

public class Gesture
{
	public GameObject pickObject;
}

public static class EasyTouch
{
	public static event Action<Gesture> On_TouchStart;
	/// <summary>The host reports a touch; pickObject is null for a touch on nothing.</summary>
	public static void Touch(GameObject pickObject) => On_TouchStart?.Invoke(new Gesture { pickObject = pickObject });
}

public static class EasyButton
{
	public static event Action<string> On_ButtonUp;
	/// <summary>The host reports that the named button was released.</summary>
	public static void Release(string buttonName) => On_ButtonUp?.Invoke(buttonName);
}

public class EasyJoystick : MonoBehaviour
{
	public bool visible = true;
	public Vector2 JoystickAxis;
	public void On_Manual(Vector2 movement) => JoystickAxis = movement;
}

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : new()
	{
		public static T Instance { get; } = new T();
	}
}

public class AndroidGoogleAnalytics
{
	public void SendEvent(string category, string action, string label) => Debug.Log($"analytics: {category} {action} {label}");
}

public static class AndroidToast
{
	public static void ShowToastNotification(string text) => Debug.Log("toast: " + text);
}

public class callad : MonoBehaviour
{
	public void showad() => Debug.Log("ad shown");
}

public class myinapp : MonoBehaviour
{
	public void buycoins() => Debug.Log("in-app purchase offered: unpaid, no coins added");
}
