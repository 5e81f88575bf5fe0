namespace GoogleMobileAds.Api
{
    // Where to place ad in a game.
    public enum AdPosition
    {
        /// <summary>
        /// Only vertical placement is offered here.
        /// </summary>
        Top, Bottom
    }
}
