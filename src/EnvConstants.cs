/*
 * Holds two compile-time string constants, one for Android and one for iOS.
 */
namespace GARDANIA.RegoCheck
{
    public class EnvConstants
    {
        public const string AppCentreSecret_Android = "YOUR_APPCENTER_ANDROID_SECRET";
        public const string AppCentreSecret_IOS = "YOUR_APPCENTER_IOS_SECRET";
    }
}
