/*
 * Handles taps on a pawn row shown by this layout, whose binding context is a PartidasModel. A row
 * whose type is Abono, Interes or PagoAlmacenaje and that has available operations toggles its own
 * selection. Any other row passes itself to the bindable SelectedCommand, and so does the
 * show-more link. Each instance also gets its own GroupName.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommunityToolkit.Maui.Core.Extensions;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.StyleSheets;

namespace GartaTra.UI.ItemTemplates
{
    public partial class PawnItemTemplate : StackLayout, INotifyPropertyChanged
    {
        // PropertyChanged event declaration.
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no argument, the caller's member name is used, so a setter reports its own
        /// property.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public PawnItemTemplate()
        {
            InitializeComponent();

            // A new GUID string for each instance, so no two templates share a GroupName.
            GroupName = Guid.NewGuid().ToString();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var pawn = this.BindingContext as GartaTra.Legacy.Models.PartidasModel;

            // A row of one of these three types with no available operations does not toggle; it
            // goes to SelectedCommand instead.
            bool expandsInPlace =
                (pawn.Type == Domain.Enums.Pawns.BalanceType.Abono ||
                 pawn.Type == Domain.Enums.Pawns.BalanceType.Interes ||
                 pawn.Type == Domain.Enums.Pawns.BalanceType.PagoAlmacenaje) &&
                pawn.AvailableOperations.Any();

            if (expandsInPlace)
            {

                pawn.IsSelected = !pawn.IsSelected;

                // Deselecting also unchecks every operation, so a collapsed row keeps no checked
                // choices.
                if (pawn.IsSelected == false)
                {
                    foreach (var operation in pawn.AvailableOperations)
                    {
                        operation.IsChecked = false;
                    }
                }
            }
            else {
                SelectedCommand?.Execute(pawn);
            }
        }

        

        private void ShowMoreLink_Tapped(object sender, EventArgs e)
        {
            // This link calls the command whatever the balance type, unlike a tap on the row.
            SelectedCommand?.Execute(this.BindingContext);
        }

        public static readonly BindableProperty SelectedCommandProperty = BindableProperty.Create(
        propertyName: "SelectedCommand",
        returnType: typeof(ICommand),
        declaringType: typeof(PawnItemTemplate),
        defaultValue: default(ICommand));

        public ICommand SelectedCommand
        {
            get => (ICommand)GetValue(SelectedCommandProperty);
            set => SetValue(SelectedCommandProperty, value);
        }


        private string _groupName;

        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                // An equal value is ignored, so PropertyChanged fires only on a real change.
                if (value != _groupName)
                {
                    _groupName = value;
                    NotifyPropertyChanged();
                }
            }
        }

    }
}
