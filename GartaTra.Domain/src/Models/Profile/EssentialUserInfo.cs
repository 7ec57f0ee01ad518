namespace GartaTra.Domain.Models.Profile
{
    /// <summary>
    /// The few values of the signed-in user most screens need.
    /// </summary>
    public class EssentialUserInfo
    {
        public string Email { get; set; }

        public string Username { get; set; }

        public string FirstName { get; set; }
    }
}
