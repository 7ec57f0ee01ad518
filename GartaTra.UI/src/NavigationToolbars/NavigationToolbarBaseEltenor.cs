/*
 * Abstract toolbar base that exposes bindable properties for a back button, a title and a shopping
 * button, and builds matching controls from their current values. The Get members create a fresh
 * control on every read from a snapshot of the properties. The protected fields hold the controls
 * that later changes reach. A derived class implements Initialize and stores controls in those
 * fields. From then on, every property change passes through OnPropertyChanged into
 * OnPropertyToolbarChanged, which copies the new values onto the stored control they belong to.
 */
using GartaTra.UI.Buttons;
using GartaTra.UI.Labels;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace GartaTra.UI.NavigationToolbars;

public abstract class NavigationToolbarBaseEltenor : Grid, INavigationToolbar
{
    #region BindableProperties
        /// <summary>
        /// Command and parameter for the shopping button both default to null. The update path
        /// copies them onto the button only after they have been set explicitly.
        /// </summary>
        public static readonly BindableProperty ShoppingBangCommandProperty =
        BindableProperty.Create(nameof(ShoppingBangCommand), typeof(ICommand), typeof(NavigationToolbarBaseEltenor), default(ICommand));

        public static readonly BindableProperty ShoppingBangCommandParameterProperty =
            BindableProperty.Create(nameof(ShoppingBangCommandParameter), typeof(object), typeof(NavigationToolbarBaseEltenor), default);

        public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(NavigationToolbarBaseEltenor), default(ICommand));

        public static readonly BindableProperty BackCommandParameterProperty =
            BindableProperty.Create(nameof(BackCommandParameter), typeof(object), typeof(NavigationToolbarBaseEltenor), default);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(NavigationToolbarBaseEltenor), default(string));

        /// <summary>
        /// Default label text; the icon default below is a glyph string rendered with the
        /// EltenorIconsFont set on the button.
        /// </summary>
        public static readonly BindableProperty ShoppingBangTextProperty =
            BindableProperty.Create(nameof(ShoppingBangText), typeof(string), typeof(NavigationToolbarBaseEltenor), "Caja");

        public static readonly BindableProperty ShoppingBangIconProperty =
            BindableProperty.Create(nameof(ShoppingBangIcon), typeof(string), typeof(NavigationToolbarBaseEltenor), "\ue979");

        /// <summary>
        /// These three color defaults are looked up in Application.Current.Resources once, when the
        /// static fields are initialized. The application and its White resource must therefore
        /// exist before this type is first used.
        /// </summary>
        public static readonly BindableProperty ShoppingBangColorProperty =
            BindableProperty.Create(nameof(ShoppingBangColor), typeof(Color), typeof(NavigationToolbarBaseEltenor), Application.Current.Resources["White"]);

        public static readonly BindableProperty BackColorProperty =
            BindableProperty.Create(nameof(BackColor), typeof(Color), typeof(NavigationToolbarBaseEltenor), Application.Current.Resources["White"]);

        public static readonly BindableProperty TitleColorProperty =
            BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(NavigationToolbarBaseEltenor), Application.Current.Resources["White"]);

        /// <summary>
        /// Back icon glyph default, drawn with the same icon font as the shopping button.
        /// </summary>
        public static readonly BindableProperty BackIconProperty =
            BindableProperty.Create(nameof(BackIcon), typeof(string), typeof(NavigationToolbarBaseEltenor), "\ue906");
        #endregion

    #region properties
            public ICommand ShoppingBangCommand
            {
                get => (ICommand)GetValue(ShoppingBangCommandProperty);
                set => SetValue(ShoppingBangCommandProperty, value);
            }
            
            public object ShoppingBangCommandParameter
            {
                get => GetValue(ShoppingBangCommandParameterProperty);
                set => SetValue(ShoppingBangCommandParameterProperty, value);
            }

        public ICommand BackCommand
            {
                get => (ICommand)GetValue(BackCommandProperty);
                set => SetValue(BackCommandProperty, value);
            }
            
            public object BackCommandParameter
            {
                get => GetValue(BackCommandParameterProperty);
                set => SetValue(BackCommandParameterProperty, value);
            }
            
            public string Title
            {
                get => (string)GetValue(TitleProperty);
                set => SetValue(TitleProperty, value);
            }
            
        public string ShoppingBangText
            {
                get => (string) GetValue(ShoppingBangTextProperty);
                set => SetValue(ShoppingBangTextProperty, value);
            }

        public string ShoppingBangIcon
            {
                get => (string) GetValue(ShoppingBangIconProperty) ;
                set => SetValue(ShoppingBangIconProperty, value);
            }

        public Color ShoppingBangColor
            {
                get => (Color) GetValue(ShoppingBangColorProperty);
                set => SetValue(ShoppingBangColorProperty, value);
            }

        public Color BackColor
            {
                get => (Color)GetValue(BackColorProperty);
                set => SetValue(BackColorProperty, value);
            }
            
            public Color TitleColor
            {
                get => (Color)GetValue(TitleColorProperty);
                set => SetValue(TitleColorProperty, value);
            }

        public string BackIcon
            {
                get => (string) GetValue(BackIconProperty) ;
                set => SetValue(BackIconProperty,value);
            }
    #endregion
    #region Fields
        /// <summary>
        /// These stay null until a derived class assigns them, and each Update method returns early
        /// while its field is null. Property changes made before then only affect the values the
        /// Get members read later.
        /// </summary>
        protected ButtonTextAndIconRightEltenor? ShoppingBangButton;
        protected ButtonIconEltenor? BackButton;
        protected LabelEltenor? TitleLabel;
    #endregion
    
         #region Functions

            /// <summary>
            /// Expression-bodied getter: each read builds a new button from the property values at
            /// that moment and does not follow later changes by itself. The result must be stored
            /// in ShoppingBangButton to stay in sync. Text and icon share ShoppingBangColor.
            /// </summary>
            protected ButtonTextAndIconRightEltenor GetShoppingBangButton => new()
            {
                Text = ShoppingBangText,
                FontSize = 14,
                IconSize = 24,
                IconTextSpacing = 4,
                IconFont = "EltenorIconsFont",
                Margin = 0,
                Icon = ShoppingBangIcon,
                TextColor = ShoppingBangColor,
                FontFamily = "Roboto",
                IconColor = ShoppingBangColor,
                HorizontalOptions = LayoutOptions.End,
                Command = ShoppingBangCommand,
                CommandParameter = ShoppingBangCommandParameter
            };

            /// <summary>
            /// Re-applies every checkout property whenever any one of them changes (the command and its
            /// parameter only once they have been set), so the order of changes does not matter.
            /// </summary>
            private void UpdateShoppingBangButton()
            {
                if (ShoppingBangButton is null) return;
                
                // While the bindable property is unset, the button's own CommandParameter and
                // Command are left untouched instead of being overwritten with null.
                if (IsSet(ShoppingBangCommandParameterProperty))
                    ShoppingBangButton.CommandParameter = ShoppingBangCommandParameter;
                if (IsSet(ShoppingBangCommandProperty))
                    ShoppingBangButton.Command = ShoppingBangCommand;
                // The chained assignment gives text and icon the same color, matching how
                // GetShoppingBangButton builds the button.
                ShoppingBangButton.TextColor = ShoppingBangButton.IconColor = ShoppingBangColor;
                ShoppingBangButton.Icon = ShoppingBangIcon;
                ShoppingBangButton.Text = ShoppingBangText;
            }

            /// <summary>
            /// Like GetShoppingBangButton, each read creates a new back button. It fills its cell
            /// horizontally while IconHorizontalOptions keeps the icon at the start.
            /// </summary>
            protected ButtonIconEltenor GetBackButton => new()
            {
                IconColor = BackColor,
                Command = BackCommand,
                CommandParameter = BackCommandParameter,
                IconSize = 24,
                IconFont = "EltenorIconsFont",
                Icon = BackIcon,
                HorizontalOptions = LayoutOptions.Fill,
                IconHorizontalOptions = LayoutOptions.Start
            };

            private void UpdateBackButton()
            {
                if (BackButton is null) return;
                
                // Unlike the shopping update, all four values are copied unconditionally, so an
                // unset BackCommand writes null onto the button.
                BackButton.Icon = BackIcon;
                BackButton.IconColor = BackColor;
                BackButton.Command = BackCommand;
                BackButton.CommandParameter = BackCommandParameter;
            }

            /// <summary>
            /// Each read creates a new label: Roboto Medium at size 16, centered, with tail
            /// truncation cutting long titles at the end.
            /// </summary>
            protected LabelEltenor GetTitleLabel => new()
            {
                Text = Title,
                TextColor = TitleColor,
                FontFamily = "RobotoMedium",
                FontSize = 16,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                AutoFit = false,
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            
            private void UpdateTitleLabel()
            {
                if (TitleLabel is null) return;
                
                TitleLabel.Text = Title;
                TitleLabel.TextColor = TitleColor;
            }

            /// <summary>
            /// Static, so it reads no instance state; each read still creates a new Image pointing
            /// at logo_toolbar.png.
            /// </summary>
            protected static Image GetLogo => new (){Source = "logo_toolbar.png", HorizontalOptions = LayoutOptions.Start};

            /// <summary>
            /// Every property change on this Grid, including inherited Grid properties, is
            /// forwarded to the toolbar handler after the base notification.
            /// </summary>
            protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
            {
                base.OnPropertyChanged(propertyName);
                OnPropertyToolbarChanged(propertyName);
            }
            
            /// <summary>
            /// Routes a changed property name to the one Update method that owns it. Null, empty
            /// and unlisted names have no effect. An override that does not call this base stops
            /// the built-in controls from updating.
            /// </summary>
            protected virtual void OnPropertyToolbarChanged([CallerMemberName] string propertyName = null)
            {
                base.OnPropertyChanged(propertyName);
                if (string.IsNullOrEmpty(propertyName)) return;
                switch (propertyName)
                {
                    // A change to any one of the five shopping properties re-applies all of them
                    // to the stored button.
                    case nameof(ShoppingBangCommand):
                    case nameof(ShoppingBangCommandParameter):
                    case nameof(ShoppingBangText):
                    case nameof(ShoppingBangIcon):
                    case nameof(ShoppingBangColor):
                        UpdateShoppingBangButton();
                        break;
                    // The four back-button properties are always copied together, so a new icon
                    // also re-copies the current command.
                    case nameof(BackColor):
                    case nameof(BackIcon):
                    case nameof(BackCommand):
                    case nameof(BackCommandParameter):
                        UpdateBackButton();
                        break;
                    // Title and TitleColor changes reach the stored label only; a label from an
                    // earlier GetTitleLabel read that was not stored keeps its old values.
                    case nameof(Title):
                    case nameof(TitleColor):
                        UpdateTitleLabel();
                        break;
                }
            }

            /// <summary>
            /// Implemented by each toolbar layout. Nothing in this class calls it, so the derived
            /// class decides when it runs and which controls it stores in the fields.
            /// </summary>
            protected abstract void Initialize();
         #endregion
}
