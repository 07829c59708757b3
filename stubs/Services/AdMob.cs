// Stand-in for Prime31's AdMob plug-in (interstitial ads), not the vendor's code: an ad loads when the device is online and is counted when shown.
using UnityEngine;

namespace Prime31
{
    public static class AdMob
    {
        static bool loaded;
        public static int Shown;

        public static void requestInterstital(string androidAdUnitId, string iosAdUnitId)
        {
            loaded = Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static bool isInterstitalReady()
        {
            return loaded;
        }

        public static void displayInterstital()
        {
            if (loaded) Shown++;
            loaded = false;
        }
    }
}
