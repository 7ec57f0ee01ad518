using System.Globalization;

namespace GartaTra.Domain.Models.Profile
{
    /// <summary>
    /// The signed-in user as kept in secure storage: every value is the stored text. The screens
    /// read it grouped and typed through MembershipInfo, ContactInfo and PersonalInfo.
    /// </summary>
    public class UserProfile
    {
        public string Email { get; set; }

        public string IdClient { get; set; }

        public string NoCredential { get; set; }

        /// <summary>
        /// The full name.
        /// </summary>
        public string Username { get; set; }

        public string Address { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MotherLastName { get; set; }

        public string LastNames { get; set; }

        /// <summary>
        /// yyyy-MM-dd.
        /// </summary>
        public string RegistrationDate { get; set; }

        public string CellPhone { get; set; }

        public string Gender { get; set; }

        /// <summary>
        /// yyyy-MM-dd.
        /// </summary>
        public string BirthDate { get; set; }

        /// <summary>
        /// The over-rating sent with appraisals.
        /// </summary>
        public string Capacity { get; set; }

        /// <summary>
        /// The rating sent with appraisals.
        /// </summary>
        public string FicoScore { get; set; }

        public MembershipInfo MembershipInfo => new()
        {
            IdClient = int.TryParse(IdClient, out var idClient) ? idClient : 0,
            MemberSince = ParseDate(RegistrationDate),
            MidasRating = decimal.TryParse(FicoScore, out var rating) ? rating : 0,
            OverCapacity = decimal.TryParse(Capacity, out var overRating) ? overRating : 0
        };

        public ContactInfo ContactInfo => new()
        {
            Email = Email,
            CellPhone = CellPhone,
            Address = Address
        };

        public PersonalInfo PersonalInfo => new()
        {
            FullName = Username,
            DateOfBirth = ParseDate(BirthDate),
            Gender = Gender
        };

        private static DateTime ParseDate(string date) =>
            DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var value)
                ? value
                : default;
    }

    public class MembershipInfo
    {
        public int IdClient { get; set; }

        public DateTime MemberSince { get; set; }

        public decimal MidasRating { get; set; }

        public decimal OverCapacity { get; set; }
    }

    public class ContactInfo
    {
        public string Email { get; set; }

        public string CellPhone { get; set; }

        public string Address { get; set; }
    }

    public class PersonalInfo
    {
        public string FullName { get; set; }

        public DateTime DateOfBirth { get; set; }

        public string Gender { get; set; }

        /// <summary>
        /// Whole years from DateOfBirth to today; 0 when the birth date is unknown.
        /// </summary>
        public int Age
        {
            get
            {
                if (DateOfBirth == default)
                    return 0;
                var today = DateTime.Today;
                var age = today.Year - DateOfBirth.Year;
                return DateOfBirth.Date > today.AddYears(-age) ? age - 1 : age;
            }
        }
    }
}
