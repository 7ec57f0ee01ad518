/*
 * Gives payment transaction kinds explicit numeric codes and Spanish Description labels; Unknown
 * is 0 and has no label.
 */
using System.ComponentModel;

namespace GartaTra.Legacy.Enums
{
    public enum PaymentTransaction
    {
        Unknown = 0,
        /// <summary>
        /// GetAmount in PawnExtention compares this value's description against Operation.Type.
        /// </summary>
        [Description("Desempeño")]
        Discharge = 148,
        [Description("Desempeño Oxxo")]
        OxxoDischarge = 6,
        [Description("Refrendo")]
        Endorsment = 8,
        [Description("Abono")]
        Payment = 116,
        [Description("Refrendo Extemporáneo")]
        EndorsmentExtemporaneous = 198,
        [Description("Código de pago Oxxo")]
        ReferenciaOxxo = 999,
        [Description("Certificado de No Exhibición")]
        CertificadoNoExhibicion = 1018
    }
}
