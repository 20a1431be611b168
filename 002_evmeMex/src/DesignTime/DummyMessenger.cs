/*
 * Stands in for the messenger at design time. Register and Unregister calls are accepted and
 * discarded, so no handler ever runs, and IsRegistered answers true for any recipient and token.
 */
using CommunityToolkit.Mvvm.Messaging;

namespace evmeMex.DesignTime;

class DummyMessenger : IMessenger
{
    public void Cleanup()
    {
    }

    public bool IsRegistered<TMessage, TToken>(object recipient, TToken token) where TMessage : class where TToken : IEquatable<TToken>
    {
        return true;
    }

    public void Register<TRecipient, TMessage, TToken>(TRecipient recipient, TToken token, MessageHandler<TRecipient, TMessage> handler) where TRecipient : class where TMessage : class where TToken : IEquatable<TToken>
    {
    }

    public void Reset()
    {
    }

    public TMessage Send<TMessage, TToken>(TMessage message, TToken token) where TMessage : class where TToken : IEquatable<TToken>
    {
        // Because TMessage is constrained to a class, default is null. Callers get null back
        // instead of the message they sent, even though the signature is non-nullable.
        return default!;
    }

    public void Unregister<TMessage, TToken>(object recipient, TToken token) where TMessage : class where TToken : IEquatable<TToken>
    {
    }

    public void UnregisterAll(object recipient)
    {
    }

    public void UnregisterAll<TToken>(object recipient, TToken token) where TToken : IEquatable<TToken>
    {
    }
}
