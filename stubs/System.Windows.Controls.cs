// Stand-in for Silverlight's System.Windows.Controls: the controls the library calls, and the host's ways to
// put elements together (Panel.Children, ContentControl.Content) and give focus (Control.Focus).
// No layout, rendering, templates or dependency-property system.
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        /// <summary>Makes this control the focused element.</summary>
        public bool Focus()
        {
            FocusManager.FocusedElement = this;
            return true;
        }
    }

    /// <summary>
    /// Its Content gets it as logical parent and is shown through its ContentPresenter, a template part with no
    /// logical parent whose visual parent is the control.
    /// </summary>
    public class ContentControl : Control
    {
        private readonly ContentPresenter _presenter = new ContentPresenter();

        private object _content;

        public ContentControl()
        {
            _presenter.VisualParent = this;
        }

        public object Content
        {
            get { return _content; }
            set
            {
                FrameworkElement old = _content as FrameworkElement;
                if (old != null)
                {
                    old.Parent = null;
                    old.VisualParent = null;
                }
                FrameworkElement element = value as FrameworkElement;
                if (element != null)
                {
                    element.Parent = this;
                    element.VisualParent = _presenter;
                }
                _content = value;
            }
        }
    }

    public class ContentPresenter : FrameworkElement
    {
    }

    public class HyperlinkButton : ContentControl
    {
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; private set; }
    }

    /// <summary>A panel's children: each added one gets the panel as its logical and its visual parent.</summary>
    public class UIElementCollection
    {
        private readonly Panel _owner;

        internal UIElementCollection(Panel owner)
        {
            _owner = owner;
        }

        public void Add(UIElement element)
        {
            element.VisualParent = _owner;
            FrameworkElement frameworkElement = element as FrameworkElement;
            if (frameworkElement != null)
            {
                frameworkElement.Parent = _owner;
            }
        }
    }

    public static class ToolTipService
    {
        private static readonly ConditionalWeakTable<DependencyObject, object> _toolTips =
            new ConditionalWeakTable<DependencyObject, object>();

        public static object GetToolTip(DependencyObject element)
        {
            object toolTip;
            return _toolTips.TryGetValue(element, out toolTip) ? toolTip : null;
        }

        public static void SetToolTip(DependencyObject element, object value)
        {
            _toolTips.AddOrUpdate(element, value);
        }
    }
}
