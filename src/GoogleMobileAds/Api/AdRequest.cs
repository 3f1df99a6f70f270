namespace GoogleMobileAds.Api
{
    /// <summary>
    /// What an ad load asks the network for; made by a Builder.
    /// </summary>
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
