/*
 * JSON request body pairing one Cliente with an array of Partida items. The pending balance is a
 * decimal for exact money values, and the last-transaction date is a DateTime written in
 * Newtonsoft's default date format.
 */
using System;
using Newtonsoft.Json;
namespace GartaTra.Legacy.Models.Oxxo
{
    public class ReferenciaOxxoRequest
    {
        [JsonProperty("cliente")]
        public Cliente Cliente { get; set; }

        [JsonProperty("partidas")]
        public Partida[] Partidas { get; set; }
    }

    public class Cliente
    {
        [JsonProperty("idCliente")]
        public string IdCliente { get; set; }

        [JsonProperty("nombreCliente")]
        public string NombreCliente { get; set; }

        [JsonProperty("tarjetaMonte")]
        public string TarjetaMonte { get; set; }

        [JsonProperty("saldoPendiente")]
        public decimal SaldoPendiente { get; set; }

        [JsonProperty("fechaUltimaTrasaccion")]
        public DateTime FechaUltimaTrasaccion { get; set; }
    }
}
