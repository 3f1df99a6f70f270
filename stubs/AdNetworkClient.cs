// Stand-in for the ad network: the platform client behind the plugin's banner and interstitial
// interfaces. Like the network, it answers a load some frames later: loaded for an ad unit id,
// failed with a message for an empty one. What it shows or destroys is a line on standard output.
// It is compiled into the game's assembly, since the client interfaces are internal.
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;
    using UnityEngine;

    internal class AdNetworkClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        // Frames a load takes to come back: half a second.
        private const int LoadFrames = 25;

        private IAdListener listener;
        private string adUnitId;
        private string kind;
        private AdPosition position;
        private bool loaded;
        private bool destroyed;

        // The listener hears of loads and closes; a banner has none.
        public AdNetworkClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
            kind = adSize + " banner";
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
            kind = "interstitial";
        }

        public void LoadAd(AdRequest request)
        {
            Say("requested for ad unit '" + adUnitId + "'" + (listener == null ? " at the " + position : string.Empty));
            Engine.Later(LoadFrames, () =>
            {
                if (destroyed)
                {
                    return;
                }
                if (string.IsNullOrEmpty(adUnitId))
                {
                    Say("failed to load: no ad unit id");
                    if (listener != null)
                    {
                        listener.FireAdFailedToLoad("No ad unit id");
                    }
                    return;
                }
                loaded = true;
                Say("loaded");
                if (listener != null)
                {
                    listener.FireAdLoaded();
                }
                else
                {
                    ShowBannerView();
                }
            });
        }

        public void ShowBannerView()
        {
            Say("shown at the " + position + " of the screen");
        }

        public void HideBannerView()
        {
            Say("hidden");
        }

        public void DestroyBannerView()
        {
            Destroy();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        // Shown once; the person closes it a frame later.
        public void ShowInterstitial()
        {
            loaded = false;
            Say("shown");
            Engine.Later(1, () =>
            {
                Say("closed");
                listener.FireAdClosed();
            });
        }

        public void DestroyInterstitial()
        {
            Destroy();
        }

        // A destroyed ad answers no load; one on the screen is still closed by the person.
        private void Destroy()
        {
            loaded = false;
            destroyed = true;
            Say("destroyed");
        }

        private void Say(string what)
        {
            Console.WriteLine("[ads] " + kind + " " + what);
        }
    }
}
