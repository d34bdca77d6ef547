// Stand-in for the Chartboost SDK (ChartboostSDK): no ad network here. A cached interstitial is shown once,
// by printing a line.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
        string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        static HashSet<CBLocation> cached = new HashSet<CBLocation>();

        public static void cacheInterstitial(CBLocation location)
        {
            cached.Add(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached.Remove(location))
            {
                Console.WriteLine("Chartboost: interstitial shown at " + location);
            }
        }
    }
}
