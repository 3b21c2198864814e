/*
 * Keeps a session flag in static fields and counts session starts, pauses and quits in
 * PlayerPrefs. A pause or quit ends the session and stamps the time. Update then restarts the
 * session once more than waitTillRestartSession seconds of Time.time have passed. LogEvent turns
 * each enum value into an event name string.
 */
using UnityEngine;

public class FlurryAndroidEventStuff : MonoBehaviour
{
	public static bool startedFlurrySession = false;
	public static float waitTillRestartSession= 3.0f;
	public static float lastTimeEndedSession = 0.0f;
	
	public enum FlurryEvent
	{
		EVENT_EARN_BUTTON,
		EVENT_BUY_NOW_BUTTON,
		EVENT_FINISH_LITE,
		EVENT_CHANGE_SKATER,
		EVENT_UNLOCKED_FULL_TAPJOY,
		EVENT_UNLOCKED_FULL_IAB,
		EVENT_EARNED_TAPJOY_CREDITS,
	}
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(startedFlurrySession == false)
		{
			// Example: if the session ended at 10.0, it restarts on the first frame where
			// Time.time is past 13.0.
			if(Time.time - lastTimeEndedSession > waitTillRestartSession)
			{
				StartFlurrySession();
			}
		}
	}
	
	
	public static void StartFlurrySession()
	{
		// GetInt returns 0 for a missing key, so the first start stores 1.
		int numTimesStarted = PlayerPrefs.GetInt("STARTEDFLURRYCOUNT");
		numTimesStarted++;
		PlayerPrefs.SetInt("STARTEDFLURRYCOUNT", numTimesStarted);
		
		startedFlurrySession = true;
	}
	
	public static void EndFlurrySession()
	{
		startedFlurrySession = false;
		lastTimeEndedSession = Time.time;
	}

	void OnApplicationPause()
	{
		int numTimesPaused = PlayerPrefs.GetInt("PAUSECOUNT");
		numTimesPaused++;
		PlayerPrefs.SetInt("PAUSECOUNT", numTimesPaused);
		
		FlurryAndroidEventStuff.EndFlurrySession();
	}
	
	void OnApplicationQuit()
	{
		int numTimesQuit = PlayerPrefs.GetInt("QUITCOUNT");
		numTimesQuit++;
		PlayerPrefs.SetInt("QUITCOUNT", numTimesQuit);
		
		FlurryAndroidEventStuff.EndFlurrySession();
	}
	
	public static void LogEvent(FlurryEvent theEvent)
	{
		string eventString = string.Empty;

		if(theEvent == FlurryEvent.EVENT_EARN_BUTTON)
		{
			eventString = "EARN_BUTTON_PRESSED";
		}
		else if(theEvent == FlurryEvent.EVENT_BUY_NOW_BUTTON)
		{
			eventString = "BUY_PRO_PACK_BUTTON_PRESSED";
		}
		else if(theEvent == FlurryEvent.EVENT_FINISH_LITE)
		{
			eventString = "FINISHED_LITE_LEVELS";
		}
		else if(theEvent == FlurryEvent.EVENT_CHANGE_SKATER)
		{
			eventString = "CHANGE_SKATER_BUTTON_PRESSED";
		}
		else if(theEvent == FlurryEvent.EVENT_UNLOCKED_FULL_TAPJOY)
		{
			eventString = "UNLOCKED_FULL_VIA_TAPJOY";
		}
		else if(theEvent == FlurryEvent.EVENT_UNLOCKED_FULL_IAB)
		{
			eventString = "UNLOCKED_FULL_VIA_IAB";
		}
		else if(theEvent == FlurryEvent.EVENT_EARNED_TAPJOY_CREDITS)
		{
			eventString = "EARNED_TAPJOY_CREDITS";
		}
		else
		{
			// This branch covers any value not listed, such as an integer cast to FlurryEvent.
			eventString = "UNKNOWN EVENT";
		}
	}
	
}
