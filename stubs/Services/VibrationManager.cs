// Stand-in for VibrationManager, the slots game's device vibration plug-in, not the vendor's code: it records each vibration's milliseconds.
using System.Collections.Generic;

public static class VibrationManager
{
    public static List<long> Vibrations = new List<long>();

    public static void Vibrate(long milliseconds)
    {
        Vibrations.Add(milliseconds);
    }
}
