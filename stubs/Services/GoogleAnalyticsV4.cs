// Stand-in for Google Analytics v4 for Unity (the GAv4 object's component), not the vendor's code: no analytics service here, so a logged event goes nowhere.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void LogEvent(string category, string action, string label, long value)
    {
    }
}
