using CommunityToolkit.Mvvm.Messaging.Messages;

namespace GartaTra.Domain.Models.Messaging
{
    /// <summary>
    /// The number of items in the shopping cart, for the cart badge.
    /// </summary>
    public class SendTotalCheckoutItems(int count) : ValueChangedMessage<int>(count)
    {
    }
}
