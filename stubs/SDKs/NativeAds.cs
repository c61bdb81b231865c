// Stand-in for the native-ads part of the ads SDK: no ad is fetched; loading the content writes that it
// was asked for.
using System;

public class NativeAds
{
    /// <summary>Android's Gravity.BOTTOM (80) and Gravity.TOP (48), as GooglePlugin's own.</summary>
    public enum GRAVITY
    {
        GRAVITY_BOTTOM = 80,
        GRAVITY_TOP = 48
    }

    static NativeAds instance;

    public static NativeAds Instance()
    {
        return instance ?? (instance = new NativeAds());
    }

    public void LoadAdContent()
    {
        Console.WriteLine("NativeAds: LoadAdContent");
    }
}
