namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Why an ad did not load.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }
}
