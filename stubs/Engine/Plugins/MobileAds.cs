// Stand-in for the mobile ads plug-in's API types named by the ad client interfaces in src/ (the ads themselves are stood in by stubs/Services).
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }
    public class AdFailedToLoadEventArgs : EventArgs { public string Message { get; set; } }
    public class CustomNativeTemplateAd { }
    public class CustomNativeEventArgs : EventArgs { public CustomNativeTemplateAd nativeAd { get; set; } }
    public class Reward : EventArgs { public string Type { get; set; } public double Amount { get; set; } }
}
