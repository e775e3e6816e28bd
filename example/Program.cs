// The host's part: puts a small tree together with the Silverlight stand-in and prints what the library
// returns for it.
using System;
using System.Linq;
using System.Windows.Controls;
using Prometheus.UIUtility;
using Prometheus.UIUtility.Storage.IsolatedStorage;

// Builds Panel > ContentControl > HyperlinkButton the way a host would, focuses the link, and
// prints what the library's extension methods and UIHelper return for that tree, then reads a
// stored run count and adds one.
var link = new HyperlinkButton();
// Setting Content makes the control the link's logical parent and its ContentPresenter the link's
// visual parent, so the visual chain printed below has four names.
var contentControl = new ContentControl { Content = link };
var panel = new Panel();
panel.Children.Add(contentControl);
// Focus records the link as the process-wide focused element, which the focused-element query
// later reports.
link.Focus();

Console.WriteLine("Visual ancestors and self of the link: "
                  + string.Join(" > ", link.GetVisualAncestorsAndSelf().Select(element => element.GetType().Name)));
Console.WriteLine("The panel is an implicit parent of the link: " + link.IsImplicitParent(panel));
Console.WriteLine("Ancestors of the link: " + link.FindAncestor<ContentControl>().GetType().Name + ", "
                  + link.FindAncestor<Panel>().GetType().Name);
Console.WriteLine("Focused element: " + contentControl.GetFocusedElement().GetType().Name);
Console.WriteLine("Default path of the link: " + link.GetDefaultElementPath());
Console.WriteLine("Resource URI of Images/Logo.png: " + UIHelper.CompileResourceString("Images/Logo.png"));
Console.WriteLine("Default visual style loaded from: " + UIHelper.LoadVisualResource().Source);
Console.WriteLine("Error set: " + UIHelper.ShowUIError(link, "Required") + ", tooltip: " + ToolTipService.GetToolTip(link));
Console.WriteLine("Error cleared: " + UIHelper.ShowUIError(link, null) + ", tooltip: "
                  + (ToolTipService.GetToolTip(link) ?? "none"));

var runs = new IsolatedStorageProperty<int>("ExampleRuns", autoSave: true);
Console.WriteLine("Runs before this one: " + runs.Value);
runs.Value = runs.Value + 1;
