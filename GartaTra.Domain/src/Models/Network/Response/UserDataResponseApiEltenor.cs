/*
 * JSON shape of a client record from customer management, read with Newtonsoft. The client carries
 * names, card number, dates, rating values and contact data; addresses and phones each sit in a
 * wrapper object around an array, so callers go through Contact.AddressList.Addresses and
 * Contact.PhoneList.Phone. Dates and ratings are nullable, so absent fields read as null rather
 * than a default.
 */
using Newtonsoft.Json;

namespace GartaTra.Domain.Models.Network.Response
{
    /// <summary>
    /// A client as customer management returns it.
    /// </summary>
    public class UserDataResponseApiEltenor
    {
        [JsonProperty("cliente")]
        public ClientEltenor Client { get; set; }
    }

    public class ClientEltenor
    {
        [JsonProperty("idCliente")]
        public string ClientId { get; set; }

        [JsonProperty("nombre")]
        public string FirstName { get; set; }

        [JsonProperty("apellidoPaterno")]
        public string LastName { get; set; }

        [JsonProperty("apellidoMaterno")]
        public string MotherLastName { get; set; }

        /// <summary>
        /// The number printed on the client's Monte card.
        /// </summary>
        [JsonProperty("numeroCredencial")]
        public string CredentialNumber { get; set; }

        /// <summary>
        /// Nullable, so a missing or null fechaRegistro stays null instead of DateTime.MinValue.
        /// </summary>
        [JsonProperty("fechaRegistro")]
        public DateTime? RegistrationDate { get; set; }

        [JsonProperty("genero")]
        public string Gender { get; set; }

        [JsonProperty("fechaNacimiento")]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// The rating and over-rating sent with an appraisal (calificacion.aforo and sobreAforo).
        /// </summary>
        [JsonProperty("aforo")]
        public decimal? MidasRating { get; set; }

        [JsonProperty("sobreAforo")]
        public decimal? OverCapacity { get; set; }

        [JsonProperty("contacto")]
        public ContactEltenor Contact { get; set; }
    }

    public class ContactEltenor
    {
        /// <summary>
        /// Both lists can be null when their key is absent; check them before reading their arrays.
        /// </summary>
        [JsonProperty("direcciones")]
        public AddressList AddressList { get; set; }

        [JsonProperty("telefonos")]
        public PhoneList PhoneList { get; set; }
    }

    public class AddressList
    {
        [JsonProperty("direccion")]
        public Address[] Addresses { get; set; }
    }

    public class Address
    {
        [JsonProperty("calle")]
        public string StreetName { get; set; }

        [JsonProperty("numeroExterior")]
        public string ExteriorNumber { get; set; }

        [JsonProperty("colonia")]
        public string Neighborhood { get; set; }

        [JsonProperty("municipio")]
        public string Municipality { get; set; }

        /// <summary>
        /// Kept as text, so a code sent as a quoted string keeps its leading zeros.
        /// </summary>
        [JsonProperty("codigoPostal")]
        public string PostalCode { get; set; }

        [JsonProperty("estado")]
        public string State { get; set; }
    }

    public class PhoneList
    {
        [JsonProperty("telefono")]
        public Phone[] Phone { get; set; }
    }

    public class Phone
    {
        /// <summary>
        /// Text, so any formatting or leading zeros sent in the number are kept.
        /// </summary>
        [JsonProperty("numeroTelefono")]
        public string PhoneNumber { get; set; }
    }
}
