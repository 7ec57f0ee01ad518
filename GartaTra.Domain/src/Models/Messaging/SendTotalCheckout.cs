using CommunityToolkit.Mvvm.Messaging.Messages;

namespace GartaTra.Domain.Models.Messaging
{
    /// <summary>
    /// The checkout's new total.
    /// </summary>
    public class SendTotalCheckout(decimal total) : ValueChangedMessage<decimal>(total)
    {
    }
}
