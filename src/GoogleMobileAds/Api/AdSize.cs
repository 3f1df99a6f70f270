namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The size of a banner ad.
    /// </summary>
    public class AdSize
    {
        /// <summary>
        /// As wide as the screen, with the height the network picks for the device.
        /// </summary>
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        private string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
