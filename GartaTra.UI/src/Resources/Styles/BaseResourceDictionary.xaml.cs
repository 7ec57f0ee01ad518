/*
 * Builds a theme dictionary that merges color and size resources ahead of whatever
 * InitializeComponent loads. Styles in the last merged dictionary are adjusted key by key, either
 * based on BasedOn or overridden by each dictionary added to Overrides. ColorsOverride instead
 * rewrites Color entries in the first merged dictionary and reloads the markup.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Microsoft.Maui.Graphics;
using GartaTra.UI.Extensions;
namespace GartaTra.UI.Resources.Styles 
{
	public partial class BaseResourceDictionary : ResourceDictionary
	{
		public ObservableCollection<ResourceDictionary> Overrides { get; set; } = [];

		public BaseResourceDictionary()
		{
			// Colors are merged first, so ApplyColorOverride can reach them through First().
			MergedDictionaries.Add(new ColorResource());
			MergedDictionaries.Add(new SizeResource());
			InitializeComponent();
			// Only Add notifications are handled, so removing or replacing an override leaves the
			// styles it already changed as they are.
			Overrides.CollectionChanged +=
				((sender, e) =>
				{
					if(e.Action == NotifyCollectionChangedAction.Add)
					{
						foreach(var newItem in e.NewItems)
						{
							ApplyOverriddenBy(newItem as ResourceDictionary);
						}
					}
				}
				);
		}

		ResourceDictionary basedOn;

		public ResourceDictionary BasedOn
		{
			get => basedOn;
			set
			{
				basedOn = value;
				// Setting null only clears the field, and styles already based on an earlier value
				// stay changed.
				if(value != null)
				{
					ApplyBasedOn();
				}
			}
		}

		ResourceDictionary colorsOverride;
		public ResourceDictionary ColorsOverride
		{
			get => colorsOverride;
			set
			{
				colorsOverride = value;
				ApplyColorOverride();
			}
		}

		protected virtual void ApplyOverriddenBy(ResourceDictionary overriddenBy)
		{
			var resourceDictionary = MergedDictionaries.Last();
			foreach (var key in resourceDictionary.Keys)
			{
				// A key counts only when both dictionaries hold a Style under it, and keys found
				// only in overriddenBy are skipped.
				if(overriddenBy.TryGetValue(key, out var child)
					&& child is Style overrideValue
					&& resourceDictionary[key] is Style value)
				{
					value.OverrideBy(overrideValue);
				}
			}
		}

		internal virtual void ApplyColorOverride()
		{
			var resourceDictionary = MergedDictionaries.First();
			foreach (var key in ColorsOverride.Keys)
			{
				// Override keys that are missing here or hold something other than a Color are
				// ignored.
				if (resourceDictionary.TryGetValue(key, out var child) && child is Color)
				{
					resourceDictionary[key] = ColorsOverride[key];
				}
				
			}
			MergedDictionaries.Remove(MergedDictionaries.Last());
			InitializeComponent();
		}

		protected virtual void ApplyBasedOn()
		{
			// The last merged dictionary, the styles, is taken as the one whose styles get based
			// on BasedOn.
			var resourceDictionary = MergedDictionaries.Last();
			foreach (var key in resourceDictionary.Keys)
			{
				if (BasedOn.TryGetValue(key, out var child)
					&& child is Style basedOnStyle
					&& resourceDictionary[key] is Style value)
				{
					value.BaseOn(basedOnStyle);
				}
			}
		}
	}
}
