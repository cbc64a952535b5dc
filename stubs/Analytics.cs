// Stand-in for the Google Analytics plug-in: each event hit is kept and printed, nothing is sent.
using System;
using System.Collections.Generic;

public class Analytics
{
    public static Analytics gua = new Analytics();
    public readonly List<string> hits = new List<string>();

    public void sendEventHit(string eventCategory, string eventAction, string eventLabel, int eventValue)
    {
        string hit = eventCategory + " / " + eventAction;
        hits.Add(hit);
        Console.WriteLine("[analytics] " + hit);
    }
}
