// Stand-in for Silverlight's System.Windows.Input.FocusManager: the element that Control.Focus() gave focus.
namespace System.Windows.Input
{
    public static class FocusManager
    {
        internal static object FocusedElement { get; set; }

        public static object GetFocusedElement()
        {
            return FocusedElement;
        }
    }
}
