using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

namespace GartaTra.Legacy.Models
{
    /// <summary>
    /// MAUI bindable object with the SetProperty helper the legacy models call: the field changes
    /// and PropertyChanged is raised only when the value differs. Only members marked
    /// [JsonProperty] go into JSON, so a model such as a saved card goes on the wire without MAUI's
    /// own Dispatcher and BindingContext.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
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
