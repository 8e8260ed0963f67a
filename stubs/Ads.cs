// Stand-ins for the Vungle and Tapjoy ad plug-ins: no ad network is reached; a shown ad is
// written out.
using System;

public static class VungleAndroid
{
    public static void playAd(bool incentivized, string user)
    {
        Console.WriteLine("Ad: Vungle video");
    }
}

public static class TapjoyPlugin
{
    public static void ShowOffers()
    {
        Console.WriteLine("Ad: Tapjoy offer wall");
    }
}
