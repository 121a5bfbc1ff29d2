/*
 * Messenger message that carries a VersionStatus from its sender to subscribers; only code in this
 * assembly can change the status after construction.
 */
using MvvmCross.Plugin.Messenger;
using static GARDANIA.RegoCheck.Common.App;

namespace GARDANIA.RegoCheck
{
    public class AppversionMessage : MvxMessage
    {
        public AppversionMessage(object sender, VersionStatus sts) : base(sender)
        {
            ApplicationVersionStatus = sts;
        }

        public VersionStatus ApplicationVersionStatus { get; internal set; }
    }

}
