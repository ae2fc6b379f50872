namespace GoogleMobileAds.Api {
    // The gender option for an ad request. This can be used to send gender related information
    // to AdMob for targeting purposes.
    public enum Gender {
        /// <summary>
        /// Explicit values keep each member's number fixed if the members are reordered.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    };

    // This enum is used to specify the native ad type in the NativeAdLoader.
    public enum NativeAdType {
        CustomTemplate
    };
}
