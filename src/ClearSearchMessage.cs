/*
 * Messenger message with no payload; subscribers react to its arrival alone.
 */
using MvvmCross.Plugin.Messenger;

namespace GARDANIA.RegoCheck
{
    public class ClearSearchMessage : MvxMessage
    {
        public ClearSearchMessage(object sender) : base(sender)
        {
        }
    }
}
