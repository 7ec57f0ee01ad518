/*
 * Lists payment options with Spanish Description labels; each Register and Pay pair shares one
 * label, so a label alone cannot identify an option.
 */
using System.ComponentModel;

namespace GartaTra.Legacy.Enums
{
    public enum PaymentOption
    {
        [Description("pago con tarjeta de crdito/debito")]
        CardPayment,

        [Description("localizar sucursal")]
        MonteBranch,

        [Description("dar de alta servicio")]
        BancanetRegister,

        [Description("pagar refrendo o desempeno")]
        BancanetPay,

        [Description("dar de alta servicio")]
        AppCitibanamexRegister,

        [Description("pagar refrendo o desempeno")]
        AppCitibanamexPay
    }
}
