/*
 * Controls used by the page layouts. CustomSearchBar adds nothing to SearchBar. CustomViewCell
 * adds a bindable background colour for a selected item, and EntryCustom adds a bindable border
 * colour, corner radius and curved-corner flag. These classes only store the values; nothing here
 * draws them.
 */
using GarlaLix.Interfaces;
using Xamarin.Forms;

namespace GarlaLix.Classes
{
    public class CustomSearchBar : SearchBar
    {
    }

    public class CustomViewCell : ViewCell
    {
        /// <summary>
        /// When unset, the colour reads as Color.Default.
        /// </summary>
        public static readonly BindableProperty SelectedItemBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedItemBackgroundColor), typeof(Color), typeof(CustomViewCell), Color.Default);

        public Color SelectedItemBackgroundColor
        {
            get { return (Color)GetValue(SelectedItemBackgroundColorProperty); }
            set { SetValue(SelectedItemBackgroundColorProperty, value); }
        }
    }

    // The bordered entry of the forms; Interfaces.CustomEntry is the same control without its border settings.
    public class EntryCustom : CustomEntry
    {
        /// <summary>
        /// When unset, these three properties read as gray, 0 and false.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(EntryCustom), Color.Gray);

        /// <summary>
        /// CornerRadius is declared as an int, so it takes whole numbers only, such as 4 and not
        /// 4.5.
        /// </summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(EntryCustom), 0);

        public static readonly BindableProperty IsCurvedCornersEnabledProperty =
            BindableProperty.Create(nameof(IsCurvedCornersEnabled), typeof(bool), typeof(EntryCustom), false);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public bool IsCurvedCornersEnabled
        {
            get { return (bool)GetValue(IsCurvedCornersEnabledProperty); }
            set { SetValue(IsCurvedCornersEnabledProperty, value); }
        }
    }
}
