// Stand-in for Silverlight's System.Windows: elements with a logical parent (FrameworkElement.Parent) and a
// visual parent (read by VisualTreeHelper.GetParent), and a ResourceDictionary that finds its Source.
// No layout, rendering, XAML object building or dependency-property system.
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    public class DependencyObject
    {
    }

    public class UIElement : DependencyObject
    {
        /// <summary>The parent in the visual tree, set by the element that shows this one.</summary>
        internal UIElement VisualParent { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>The parent in the logical tree.</summary>
        public DependencyObject Parent { get; internal set; }
    }

    public class ResourceDictionary
    {
        private const string Component = ";component/";

        private Uri _source;

        /// <summary>
        /// A "/Assembly;component/path" URI: setting it reads the resource of that path in the assembly of that
        /// name as XML, and throws when there is none.
        /// </summary>
        public Uri Source
        {
            get { return _source; }
            set
            {
                string uri = value.OriginalString.TrimStart('/');
                int component = uri.IndexOf(Component, StringComparison.Ordinal);
                if (component < 0)
                {
                    throw new ArgumentException("Not a component resource: " + value, "value");
                }
                Assembly assembly = Assembly.Load(new AssemblyName(uri.Substring(0, component)));
                using (Stream stream = assembly.GetManifestResourceStream(uri.Substring(component + Component.Length)))
                {
                    if (stream == null)
                    {
                        throw new ArgumentException("No resource at " + value, "value");
                    }
                    XDocument.Load(stream);
                }
                _source = value;
            }
        }
    }
}
