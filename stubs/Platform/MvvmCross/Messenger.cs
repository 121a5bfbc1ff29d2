// Stand-in for the MvvmCross Messenger plug-in (MvvmCross.Plugin.Messenger.dll).
using System;
using System.Collections.Generic;
using System.Linq;

namespace MvvmCross.Plugin.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
        }
    }

    /// <summary>
    /// Empty here, so disposing or dropping the token leaves the subscription in place; the
    /// MvvmCross token is IDisposable, and its default weak subscription ends once the token is
    /// disposed or collected.
    /// </summary>
    public sealed class MvxSubscriptionToken
    {
    }

    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    /// <summary>Delivers each message on the publishing thread to the subscribers of its type.</summary>
    public class MvxMessenger : IMvxMessenger
    {
        readonly List<(Type Type, MvxSubscriptionToken Token, Action<object> Deliver)> _subscriptions =
            new List<(Type, MvxSubscriptionToken, Action<object>)>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
        {
            var token = new MvxSubscriptionToken();
            lock (_subscriptions)
                _subscriptions.Add((typeof(TMessage), token, message => deliveryAction((TMessage)message)));
            return token;
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken token) where TMessage : MvxMessage
        {
            lock (_subscriptions)
                _subscriptions.RemoveAll(s => s.Token == token);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            List<Action<object>> deliveries;
            lock (_subscriptions)
                deliveries = _subscriptions.Where(s => s.Type == typeof(TMessage)).Select(s => s.Deliver).ToList();
            foreach (var deliver in deliveries)
                deliver(message);
        }
    }

    public class Plugin : IMvxPlugin
    {
        public void Load() => Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessenger());
    }
}
