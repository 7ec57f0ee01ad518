/*
 * Maps a saved card from JSON with Spanish field names onto English properties, and adds UI-only
 * state marked JsonIgnore so that state is neither read nor written during serialization. Only
 * IsSelected raises change notifications, through SetProperty; IsCardEnabled, IsCardExpired and
 * CardImage change silently, so bound views do not refresh when those are set.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models.GartaTraFase2
{
    public class CardDetailGartaTraFase2 : BindableObject
    {
        private bool isSelected;
        [JsonProperty("id_openpay")]
        public string IdOpenpay { get; set; }
        [JsonProperty("digitos")]
        public string Digits { get; set; }
        [JsonProperty("alias")]
        public string Alias { get; set; }
        [JsonProperty("fechaAlta")]
        public DateTime? CreationDate { get; set; }
        [JsonProperty("fechaModificacion")]
        public string ModificationDate { get; set; }
        /// <summary>
        /// Type and TypeCard share one type but come from the separate tipo and tipoTarjeta fields.
        /// </summary>
        [JsonProperty("tipo")]
        public TypeCardGartaTraFase2 Type { get; set; }
        [JsonProperty("tipoTarjeta")]
        public TypeCardGartaTraFase2 TypeCard { get; set; }
        [JsonProperty("estatus")]
        public StatusCardGartaTraFase2 Status { get; set; }
        [JsonProperty("token")]
        public string Token { get; set; }
        [JsonProperty("cliente")]
        public CustomerPayment Customer { get; set; }

        [JsonIgnore]
        public bool IsSelected
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }

        [JsonIgnore]
        public bool IsCardEnabled { get; set; }

        [JsonIgnore]
        public bool IsCardExpired { get; set; }

        [JsonIgnore]
        public string CardImage { get; set; }
    }
}
