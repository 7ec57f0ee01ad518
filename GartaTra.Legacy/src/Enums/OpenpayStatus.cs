/*
 * Lists payment statuses, each tagged with a Description attribute that holds its text form, such
 * as charge_pending for ChargePending.
 */
using System.ComponentModel;

namespace GartaTra.Legacy.Enums
{
    public enum OpenpayStatus
    {
        [Description("completed")]
        Completed,
        [Description("charge_pending")]
        ChargePending,
        [Description("in_progress")]
        InProgress,
        [Description("pending_to_refund")]
        PendingToRefund,
        [Description("cancelled")]
        Cancelled,
        [Description("failed")]
        Failed,
        [Description("pending_confirmation")]
        PendingConfirmation,
        [Description("expired")]
        Expired,
        [Description("error")]
        Error,
        /// <summary>
        /// Unlike the other values, this description is a Spanish word rather than a lowercase
        /// snake_case code.
        /// </summary>
        [Description("Exitoso")]
        Success

    }
}
