using System;

namespace GoogleMobileAds.Api
{
    // Support class for ad error events.
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Error text for a failed ad load. It stays null unless assigned.
        /// </summary>
        public string Message { get; set; }
    }
}
