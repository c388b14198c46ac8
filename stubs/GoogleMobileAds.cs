// A plain stand-in for the Google Mobile Ads plug-in: the types that the ad-client interfaces name.
namespace GoogleMobileAds.Api
{
  public class AdRequest
  {
  }


  public class AdSize
  {
  }
}
