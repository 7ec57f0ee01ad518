using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GartaTra.Legacy.Models
{
    /// <summary>
    /// MAUI bindable object with the SetProperty helper the legacy models call: the field changes
    /// and PropertyChanged is raised only when the value differs.
    /// </summary>
    public class BindableObject : Microsoft.Maui.Controls.BindableObject
    {
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
