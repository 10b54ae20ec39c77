// Stand-in for the game's ad manager and its ad networks: it shows no ad and prints one line
// naming each call.
using System;

public static class AdManagerNew
{
    public static void Showbanner() => Console.WriteLine("AdManagerNew.Showbanner");
    public static void Load_FB_Interstitial() => Console.WriteLine("AdManagerNew.Load_FB_Interstitial");
    public static void Ads() => Console.WriteLine("AdManagerNew.Ads");
}
