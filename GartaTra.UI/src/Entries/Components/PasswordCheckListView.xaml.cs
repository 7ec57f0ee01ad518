/*
 * Shows a password-rule checklist: each time PasswordToValidate changes, the change callback runs
 * four regular expressions against the new text, sets the matching chip's IsCheck, then derives
 * IsValidPassword from those four chips. The chips therefore hold the state that IsValidPassword
 * is computed from. The four label texts reach the chips through OnPropertyChanged, and a tap on
 * the help icon runs the bound HelpCommand.
 */
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace GartaTra.UI.Entries.Components;
public partial class PasswordCheckListView
{
	public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create(nameof(HelpCommand), typeof(ICommand), typeof(PasswordCheckListView), defaultValue: default(ICommand));
	public ICommand HelpCommand
	{
		get => (ICommand)GetValue(HelpCommandProperty);
		set => SetValue(HelpCommandProperty, value);
	}

	/// <summary>
	/// The help icon is black unless a colour is bound.
	/// </summary>
	public static readonly BindableProperty HelpIconColorProperty = BindableProperty.Create(nameof(HelpIconColor), typeof(Color), typeof(PasswordCheckListView), defaultValue: Color.FromArgb("#000000"));
	public Color HelpIconColor
	{
		get => (Color)GetValue(HelpIconColorProperty);
		set => SetValue(HelpIconColorProperty, value);
	}

	public static readonly BindableProperty HelpIconSourceProperty = BindableProperty.Create(nameof(HelpIconSource), typeof(string), typeof(PasswordCheckListView), defaultValue: default(string));
	public string HelpIconSource
	{
		get => (string)GetValue(HelpIconSourceProperty);
		set => SetValue(HelpIconSourceProperty, value);
	}

	/// <summary>
	/// Only this property has a change callback, so the checks and IsValidPassword update only when
	/// the password text changes.
	/// </summary>
	public static readonly BindableProperty PasswordToValidateProperty = BindableProperty.Create(nameof(PasswordToValidate), typeof(string), typeof(PasswordCheckListView), string.Empty, propertyChanged: PasswordToValidateChanged);
	public string PasswordToValidate
	{
		get => (string)GetValue(PasswordToValidateProperty);
		set => SetValue(PasswordToValidateProperty, value);
	}

	public static readonly BindableProperty MinCharTextProperty = BindableProperty.Create(nameof(MinCharText), typeof(string), typeof(PasswordCheckListView), string.Empty);
	public string MinCharText
	{ 
		get => (string)GetValue(MinCharTextProperty);
		set => SetValue(MinCharTextProperty, value);
	}

	public static readonly BindableProperty UpperCharTextProperty = BindableProperty.Create(nameof(UpperCharText), typeof(string), typeof(PasswordCheckListView), string.Empty);
	public string UpperCharText
	{
		get => (string)GetValue(UpperCharTextProperty);
		set => SetValue(UpperCharTextProperty, value);
	}

	public static readonly BindableProperty NumberCharTextProperty = BindableProperty.Create(nameof(NumberCharText), typeof(string), typeof(PasswordCheckListView), string.Empty);
	public string NumberCharText
	{
		get => (string)GetValue(NumberCharTextProperty);
		set => SetValue(NumberCharTextProperty, value);
	}

	public static readonly BindableProperty EspecialCharTextProperty = BindableProperty.Create(nameof(EspecialCharText), typeof(string), typeof(PasswordCheckListView), string.Empty);
	public string EspecialCharText
	{
		get => (string)GetValue(EspecialCharTextProperty);
		set => SetValue(EspecialCharTextProperty, value);
	}

	/// <summary>
	/// A value set from outside lasts only until the next password change, which overwrites it.
	/// </summary>
	public static readonly BindableProperty IsValidPasswordProperty = BindableProperty.Create(nameof(IsValidPassword), typeof(bool), typeof(PasswordCheckListView), false);
	public bool IsValidPassword
	{
		get => (bool)GetValue(IsValidPasswordProperty);
		set => SetValue(IsValidPasswordProperty, value);
	}

	public PasswordCheckListView()
	{
		InitializeComponent();
	}

	private static void PasswordToValidateChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (bindable is PasswordCheckListView view)
		{
			// A null or empty password skips the regexes and clears every chip, so IsValidPassword
			// becomes false.
			if (newValue is string password && !string.IsNullOrEmpty(password))
			{
				// Lookahead anchored to the whole string, so it passes only when the text has
				// eight or more characters, as in "Passw0rd!" with nine.
				view._minCharsChip.IsCheck = view.TextCompliesWith("(?=^.{8,}$)", password);
				// Passes when any digit appears anywhere.
				view._hasNumberChip.IsCheck = view.TextCompliesWith("(?=.*\\d)", password);
				// Only ASCII A to Z counts, so an accented capital such as "É" on its own leaves
				// this chip unchecked.
				view._hasUpperCharsChip.IsCheck = view.TextCompliesWith("(?=.*[A-Z])", password);
				// Passes when any one of the listed punctuation characters appears, such as "!" in
				// "Passw0rd!".
				view._hasEspecialCharChip.IsCheck = view.TextCompliesWith("(?=.*[\\^\\$\\*\\.\\[\\]\\{\\}\\(\\)\\?\"!@#%&/\\\\,;><':;|_~`=+\\-])", password);
			}
			else
			{
				view._minCharsChip.IsCheck = false;
				view._hasNumberChip.IsCheck = false;
				view._hasUpperCharsChip.IsCheck = false;
				view._hasEspecialCharChip.IsCheck = false;
			}

			// Runs after the four chips are set, because the result is read back from their
			// IsCheck values.
			view.IsValidPassword = view.CheckIfThePasswordCorrect();
		}
	}

	private void HelpIconOnTapped(object sender, EventArgs e)
	{
		// Runs the command with a null parameter, and only when one is bound and CanExecute(null)
		// is true.
		if (HelpCommand != null && HelpCommand.CanExecute(null))
			HelpCommand.Execute(null);
	}

	private bool TextCompliesWith(string regex, string value)
	{
		// Builds a new Regex on every call, with a 100 ms match timeout. Going over the timeout
		// throws RegexMatchTimeoutException, which nothing here catches.
		return new Regex(regex, RegexOptions.None, TimeSpan.FromMilliseconds(100)).IsMatch(value);
	}

	private bool CheckIfThePasswordCorrect()
	{
		// True only when all four checks pass. For "password1", the upper-case and punctuation
		// checks fail, so the result is false.
		return _minCharsChip.IsCheck && _hasNumberChip.IsCheck && _hasUpperCharsChip.IsCheck && _hasEspecialCharChip.IsCheck;
	}

	protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		base.OnPropertyChanged(propertyName);
		// Copies each label text into its chip when it changes. Until a text is set, the chip
		// keeps whatever text it had before.
		if(propertyName == MinCharTextProperty.PropertyName)
			_minCharsChip.Text = MinCharText;
		else if(propertyName == NumberCharTextProperty.PropertyName)
			_hasNumberChip.Text = NumberCharText;
		else if(propertyName == UpperCharTextProperty.PropertyName)
			_hasUpperCharsChip.Text = UpperCharText;
		else if (propertyName == EspecialCharTextProperty.PropertyName)
			_hasEspecialCharChip.Text = EspecialCharText;
	}

}
