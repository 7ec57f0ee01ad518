namespace GartaTra.Domain.Enums.Modals
{
    /// <summary>
    /// The answer a confirmation modal reports.
    /// </summary>
    public enum ResultConfirm
    {
        Confirm
    }
}
