// Stand-in for Google Analytics v4 for Unity (the GAv4 object's component), not the vendor's code: it records the events logged.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public record Event(string category, string action, string label, long value);

    public List<Event> Events = new List<Event>();

    public void LogEvent(string category, string action, string label, long value)
    {
        Events.Add(new Event(category, action, label, value));
    }
}
