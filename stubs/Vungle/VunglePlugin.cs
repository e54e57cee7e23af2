// Stand-in for the Vungle ad SDK's Unity plugin: there is no ad network here. Once initialised an ad is always
// available; showing one prints a line and it ends at once, telling the listener OnVungleEnd as the SDK does.
using UnityEngine;

public class VunglePlugin
{
	static GameObject listener;
	static bool initialised;

	public static void VungleInit(string appId, GameObject listenerObject)
	{
		listener = listenerObject;
		initialised = true;
	}

	public static bool isAdAvailable()
	{
		return initialised;
	}

	public static void VungleShow()
	{
		Engine.Print("ad: shown to the end");
		listener.SendMessage("OnVungleEnd");
	}

	public static void Toast(string message)
	{
		Engine.Print("toast: " + message);
	}
}
