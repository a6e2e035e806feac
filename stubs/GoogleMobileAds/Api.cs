// Stand-in for the ad SDK: the scripts only import this namespace.
namespace GoogleMobileAds.Api { }
