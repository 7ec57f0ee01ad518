/*
 * Contract for a control that holds validation rules, exposes whether it is valid, and shows or
 * clears its validation feedback.
 */
using System.Collections.Generic;

namespace GartaTra.UI.Abstraction
{
    public interface IValidatable
    {
        List<IValidation> Validations { get; }
        bool IsValid { get; }

        void DisplayValidation();
        void ResetValidation();
    }
}
