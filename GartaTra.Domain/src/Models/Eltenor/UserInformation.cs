namespace GartaTra.Domain.Models.Eltenor
{
    /// <summary>
    /// The signed-in client the payment schemes are simulated for. The schemes keep it as a
    /// bindable property and read none of its members.
    /// </summary>
    public class UserInformation
    {
    }
}
