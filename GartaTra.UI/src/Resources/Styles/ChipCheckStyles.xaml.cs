/*
 * Code-behind for a XAML resource dictionary whose styles come entirely from its paired markup.
 */
using System.CodeDom.Compiler;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using SkiaSharp.Views.Maui.Controls;
using SkiaSharp;
using SkiaSharp.Extended.UI.Controls;
using System.Runtime;

namespace GartaTra.UI.Resources.Styles;

public partial class ChipCheckStyles : ResourceDictionary
{
	/// <summary>
	/// InitializeComponent loads the paired XAML's entries; without it the dictionary stays empty.
	/// </summary>
	public ChipCheckStyles() => InitializeComponent();
}
