/*
 * Decides whether this build must be updated by comparing App.CurrentVersion with the Android
 * version published at a remote address. The outcome is stored in App.ApplicationVersionStatus,
 * which CanExecuteSearch then reads.
 */
using System;
using System.Threading.Tasks;
using GARDANIA.RegoCheck.Common;
using GARDANIA.RegoCheck.Droid;
using static GARDANIA.RegoCheck.Common.App;

namespace GARDANIA.RegoCheck
{
    public static class AppVersionHelper
    {
        public static async Task<VersionStatus> UpdateApplicationVersionStatus()
        {
            try
            {
                // Ok is final: once reached, later calls return it without going online again.
                if (App.ApplicationVersionStatus == VersionStatus.Ok)
                    return App.ApplicationVersionStatus;

                App.ApplicationVersionStatus = VersionStatus.Unknown;

                // Being offline leaves the status at Unknown rather than blocking.
                if (!Util.DeviceConnectedToIntenet())
                    return App.ApplicationVersionStatus;

                var httpClient = new HttpClient();

                var version = await httpClient.Get<AppVersion>("https://www.app-versions.example/media/app/appversion.txt");

                // Compared by major, then minor, then build; e.g. a published 10.1.0 against
                // 10.0.0 gives RequiresUpdate. A null response or a null Android version throws
                // here and lands in the catch, giving Unknown.
                if (version.Android > App.CurrentVersion)
                {
                    App.ApplicationVersionStatus = VersionStatus.RequiresUpdate;
                }
                else
                {
                    App.ApplicationVersionStatus = VersionStatus.Ok;
                }
                return App.ApplicationVersionStatus;
            }
            catch (Exception)
            {
                App.ApplicationVersionStatus = VersionStatus.Unknown;
                return App.ApplicationVersionStatus;
            }
        }

        public static bool CanExecuteSearch()
        {
            // Only RequiresUpdate blocks searching; Unknown, as after going offline or a failed
            // check, still allows it.
            return App.ApplicationVersionStatus != VersionStatus.RequiresUpdate;
        }
    }
}
