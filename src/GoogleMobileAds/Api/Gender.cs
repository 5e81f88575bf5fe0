/*
 * Lists the gender values, including an unknown option, as a public enum.
 */
namespace GoogleMobileAds.Api
{
    // Gender options.
    public enum Gender
    {
        Unknown, Male, Female
    }
}
