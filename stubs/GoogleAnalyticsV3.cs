// Stand-in for the Google Analytics plugin: no hit leaves the machine; each one is written as a
// line to standard error, where a server would have received it.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession() { hit("session start"); }

    public void DispatchHits() { hit("dispatch"); }

    public void LogScreen(string title) { hit("screen " + title); }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        hit("event " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }

    public void StopSession() { hit("session end"); }

    void hit(string text)
    {
        Console.Error.WriteLine("Analytics: " + text);
    }
}
