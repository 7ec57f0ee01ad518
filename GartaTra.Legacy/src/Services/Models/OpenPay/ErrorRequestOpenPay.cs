/*
 * Holds an Openpay error body and turns its error_code into a Spanish customer message. Newtonsoft
 * fills the four JSON-mapped properties. DescriptionCustomer is recomputed through GetDescription
 * on every read and, being JsonIgnore, is never written or read as JSON. The static
 * ErrorDictionary behind it is shared by every instance and every caller of GetDescription.
 */
using Newtonsoft.Json;

namespace GartaTra.Legacy.Services.Models.OpenPay
{
    public class ErrorRequestOpenPay
    {
        /// <summary>
        /// Both codes are long, so a missing key leaves 0, and error code 0 then maps to the
        /// unknown-code fallback.
        /// </summary>
        [JsonProperty("http_code")]
        public long HttpCode { get; set; }

        [JsonProperty("error_code")]
        public long ErrorCode { get; set; }

        /// <summary>
        /// Category and Description have no initializer, so they stay null when their keys are
        /// absent.
        /// </summary>
        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Example: ErrorCode 3003 yields "3003 - La tarjeta no tiene fondos suficientes.", while
        /// 1019 has no entry and yields "Código de error desconocido".
        /// </summary>
        [JsonIgnore]
        public string DescriptionCustomer => GetDescription(ErrorCode);

        /// <summary>
        /// This is a public static field, so entries added or replaced at runtime change the
        /// message for every instance. Each message starts with its own code, so callers need no
        /// prefix. Codes are grouped as 1000s general, 2000s card data, 3000s bank declines, 4000s
        /// account and 6000s webhook. The numbering has gaps, such as 1019, 1021, 1022, 2002 and
        /// 3007, and those fall back to the unknown message.
        /// </summary>
        public static Dictionary<long, string> ErrorDictionary = new Dictionary<long, string>
        {
            { 1000, "1000 - Ocurrió un error interno en el servidor de Openpay" },
            { 1001, "1001 - El formato de la petición no es JSON, los campos no tienen el formato correcto, o la petición carece de campos requeridos." },
            { 1002, "1002 - La llamada no está autenticada o la autenticación es incorrecta." },
            { 1003, "1003 - La operación no se pudo completar porque el valor de uno o más de los parámetros no es correcto." },
            { 1004, "1004 - Un servicio necesario para el procesamiento de la transacción no se encuentra disponible." },
            { 1005, "1005 - Uno de los recursos requeridos no existe." },
            { 1006, "1006 - Ya existe una transacción con el mismo ID de orden." },
            { 1007, "1007 - La transferencia de fondos entre una cuenta de banco o tarjeta y la cuenta de Openpay no fue aceptada." },
            { 1008, "1008 - Una de las cuentas requeridas en la petición se encuentra desactivada." },
            { 1009, "1009 - El cuerpo de la petición es demasiado grande." },
            { 1010, "1010 - Se está utilizando la llave pública para hacer una llamada que requiere la llave privada, o bien, se está usando la llave privada desde JavaScript." },
            { 1011, "1011 - Se solicita un recurso que está marcado como eliminado." },
            { 1012, "1012 - El monto de la transacción está fuera de los límites permitidos." },
            { 1013, "1013 - La operación no está permitida para el recurso." },
            { 1014, "1014 - La cuenta está inactiva." },
            { 1015, "1015 - No se ha obtenido respuesta de la solicitud realizada al servicio." },
            { 1016, "1016 - El correo electrónico del comercio ya ha sido procesado." },
            { 1017, "1017 - El gateway no se encuentra disponible en ese momento." },
            { 1018, "1018 - El número de intentos de cargo es mayor al permitido." },
            { 1020, "1020 - El número de dígitos decimales es inválido para esta moneda." },
            { 1023, "1023 - Se han terminado las transacciones incluidas en tu paquete. Para contratar otro paquete, contacta a soporte@openpay.mx." },
            { 1024, "1024 - El monto de la transacción excede su límite de transacciones permitido por TPV." },
            { 1025, "1025 - Se han bloqueado las transacciones CoDi contratadas en tu plan." },
            { 2001, "2001 - La cuenta de banco con esta CLABE ya se encuentra registrada en el cliente." },
            { 2003, "2003 - El cliente con este identificador externo (External ID) ya existe." },
            { 2004, "2004 - El número de tarjeta es inválido." },
            { 2005, "2005 - La fecha de expiración de la tarjeta es anterior a la fecha actual." },
            { 2006, "2006 - El código de seguridad de la tarjeta (CVV2) no fue proporcionado." },
            { 2007, "2007 - El número de tarjeta es de prueba, solo puede usarse en Sandbox." },
            { 2008, "2008 - La tarjeta no es válida para pagos con puntos." },
            { 2009, "2009 - El código de seguridad de la tarjeta (CVV2) es inválido." },
            { 2010, "2010 - Autenticación 3D Secure fallida." },
            { 2011, "2011 - Tipo de tarjeta no soportada." },
            { 3001, "3001 - La tarjeta fue declinada por el banco." },
            { 3002, "3002 - La tarjeta ha expirado." },
            { 3003, "3003 - La tarjeta no tiene fondos suficientes." },
            { 3004, "3004 - La tarjeta ha sido identificada como una tarjeta robada." },
            { 3005, "3005 - La tarjeta ha sido rechazada por el sistema antifraude. Encontrado en lista negra." },
            { 3006, "3006 - La operación no está permitida para este cliente o esta transacción." },
            { 3009, "3009 - La tarjeta fue reportada como perdida." },
            { 3010, "3010 - El banco ha restringido la tarjeta." },
            { 3011, "3011 - El banco ha solicitado que la tarjeta sea retenida. Contacte al banco." },
            { 3012, "3012 - Se requiere solicitar al banco autorización para realizar este pago." },
            { 3201, "3201 - Comercio no autorizado para procesar pago a meses sin intereses." },
            { 3203, "3203 - Promoción no válida para este tipo de tarjetas." },
            { 3204, "3204 - El monto de la transacción es menor al mínimo permitido para la promoción." },
            { 3205, "3205 - Promoción no permitida." },
            { 4001, "4001 - La cuenta de Openpay no tiene fondos suficientes." },
            { 4002, "4002 - La operación no puede ser completada hasta que se paguen las comisiones pendientes." },
            { 6001, "6001 - El webhook ya ha sido procesado." },
            { 6002, "6002 - No se ha podido conectar con el servicio de webhook. Verifique la URL." },
            { 6003, "6003 - El servicio respondió con errores en este momento. Por favor, inténtelo de nuevo más tarde." }
        };

        /// <summary>
        /// TryGetValue does a single lookup, and any code not in the table, including 0 or a
        /// negative value, returns the fixed fallback instead of throwing.
        /// </summary>
        public static string GetDescription(long errorCode)
        {
            if (ErrorDictionary.TryGetValue(errorCode, out var description))
            {
                return description;
            }
            return "Código de error desconocido";
        }
    }
}
