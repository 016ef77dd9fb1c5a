// Stand-in for the mobile ads plug-in's API types named by the ad client interfaces in src/ (the ads themselves are stood in by stubs/Services).
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public enum AdPosition { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
