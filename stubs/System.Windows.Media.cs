// Stand-in for Silverlight's System.Windows.Media.VisualTreeHelper: the visual parent that the stand-in's
// elements are given when they are put together. No layout or rendering.
namespace System.Windows.Media
{
    public static class VisualTreeHelper
    {
        public static DependencyObject GetParent(DependencyObject reference)
        {
            UIElement element = reference as UIElement;
            return element == null ? null : element.VisualParent;
        }
    }
}
