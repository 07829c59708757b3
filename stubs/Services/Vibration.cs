// Stand-in for the Vibration plug-in (device vibration), not the vendor's code: it records each vibration's milliseconds.
using System.Collections.Generic;

public static class Vibration
{
    public static List<long> Vibrations = new List<long>();

    public static void Vibrate(long milliseconds)
    {
        Vibrations.Add(milliseconds);
    }
}
