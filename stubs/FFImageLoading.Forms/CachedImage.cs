// Stand-in for FFImageLoading.Forms (not served here): a Forms Image whose downloaded source is
// kept in the cache for CacheDuration.
using System;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty CacheDurationProperty =
            BindableProperty.Create(nameof(CacheDuration), typeof(TimeSpan), typeof(CachedImage), TimeSpan.FromDays(1),
                propertyChanged: (bindable, oldValue, newValue) => ((CachedImage)bindable).ApplyCacheDuration());

        public static readonly BindableProperty DownsampleToViewSizeProperty =
            BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);

        public TimeSpan CacheDuration
        {
            get => (TimeSpan)GetValue(CacheDurationProperty);
            set => SetValue(CacheDurationProperty, value);
        }

        /// <summary>
        /// DownsampleToViewSize is only stored in this stub and has no effect, unlike
        /// FFImageLoading, which when it is true downsamples the decoded image to the view's size.
        /// </summary>
        public bool DownsampleToViewSize
        {
            get => (bool)GetValue(DownsampleToViewSizeProperty);
            set => SetValue(DownsampleToViewSizeProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName)
                ApplyCacheDuration();
        }

        private void ApplyCacheDuration()
        {
            if (Source is UriImageSource uriSource)
            {
                uriSource.CachingEnabled = true;
                uriSource.CacheValidity = CacheDuration;
            }
        }
    }
}
