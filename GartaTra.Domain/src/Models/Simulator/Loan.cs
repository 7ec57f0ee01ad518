using GartaTra.Domain.Enums.Simulator;

namespace GartaTra.Domain.Models.Simulator
{
    /// <summary>
    /// A car loan offer; LoanId counts within its LoanType.
    /// </summary>
    public class Loan
    {
        public int LoanId { get; set; }

        public LoanType LoanType { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public decimal LoanQuantity { get; set; }

        public decimal PaymentTotal { get; set; }

        public decimal TotalInterestBank { get; set; }

        /// <summary>
        /// The loan as a percentage of the total to pay.
        /// </summary>
        public int LoanPercent { get; set; }
    }
}
