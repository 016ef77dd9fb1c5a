/*
 * Ad-request enums; Gender fixes explicit values 0 to 2, NativeAdType has one member.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }

    public enum NativeAdType {
        CustomTemplate
    }
}
