/*
 * Builds the body of a payment execution call from transaccion, cliente and token. SelectedCard
 * and PaymentTransactionType stay on the object but are never serialized, because JsonIgnore drops
 * them. Cliente carries only an integer idCliente, which is 0 if never set.
 */
using GartaTra.Legacy.Models.GartaTraFase2;
using GartaTra.Legacy.Enums;
namespace GartaTra.Legacy.Services.Models
{
    public class ExecutePaymentTransactionRequest
    {
        [Newtonsoft.Json.JsonProperty("transaccion")]
        public TransactionPayment Transaccion { get; set; }

        [Newtonsoft.Json.JsonProperty("cliente")]
        public ClientePayments Cliente { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public CardDetailGartaTraFase2 SelectedCard { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public PaymentTransaction PaymentTransactionType {  get; set; }

        /// <summary>
        /// Defaults to true, so the serialized body carries "token": true unless a caller sets it
        /// to false.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("token")]
        public bool Token { get; set; } = true;
    }

    public class TransactionPayment
    {
        [Newtonsoft.Json.JsonProperty("origen")]
        public string Origen { get; set; }

        [Newtonsoft.Json.JsonProperty("cargo")]
        public CargoPayments Cargo { get; set; }

        [Newtonsoft.Json.JsonProperty("bayonet")]
        public BayonetPayments Bayonet {get;set;}

        /// <summary>
        /// Partidas is an array of PartidasPayments, each holding its own partida array, so the
        /// JSON nests two levels of arrays.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("partidas")]
        public PartidasPayments[] Partidas { get; set; }


    }



    public class ClientePayments
    {
        [Newtonsoft.Json.JsonProperty("idCliente")]
        public int IdCliente { get; set; }

    }
}
