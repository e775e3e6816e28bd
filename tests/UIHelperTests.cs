using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Xunit;

namespace Prometheus.UIUtility.Tests
{
    public class UIHelperTests
    {
        private readonly HyperlinkButton _link = new HyperlinkButton();

        private readonly ContentControl _contentControl = new ContentControl();

        private readonly Panel _panel = new Panel();

        /// <summary>The link's visual parent: the content control's template part, with no logical parent.</summary>
        private readonly UIElement _presenter;

        public UIHelperTests()
        {
            // Panel > ContentControl > HyperlinkButton, as a host puts them together.
            _contentControl.Content = _link;
            _panel.Children.Add(_contentControl);
            // The presenter is read back rather than created, since ContentControl keeps its
            // ContentPresenter private.
            _presenter = (UIElement)VisualTreeHelper.GetParent(_link);
        }

        [Fact]
        public void GetVisualAncestorsAndSelf_GoesFromTheElementToTheRoot()
        {
            Assert.IsType<ContentPresenter>(_presenter);
            // Nearest first: the link, then the presenter that shows it, then the control owning
            // the presenter, then the panel.
            Assert.Equal(new DependencyObject[] { _link, _presenter, _contentControl, _panel },
                         _link.GetVisualAncestorsAndSelf());
            Assert.Throws<ArgumentNullException>(() => ((DependencyObject)null).GetVisualAncestorsAndSelf());
        }

        [Fact]
        public void IsImplicitParent_FollowsLogicalParentsThenTemplatedOnesWhenAsked()
        {
            Assert.True(_link.IsImplicitParent(_panel, false));
            // The presenter has no logical parent and is not on the logical chain of link, content
            // control and panel, so only the templated walk reaches it.
            Assert.False(_link.IsImplicitParent(_presenter, false));
            Assert.True(_link.IsImplicitParent(_presenter));
            // An element is not its own implicit parent, and a null parent throws instead of
            // returning false.
            Assert.False(_link.IsImplicitParent(_link));
            Assert.Throws<InvalidOperationException>(() => _link.IsImplicitParent(null));
        }

        [Fact]
        public void FindAncestor_ReturnsTheNearestLogicalOneAndTheTemplatedOneOnlyWhenAsked()
        {
            // The link, the presenter (its visual parent) and the panel are FrameworkElements too.
            Assert.Same(_contentControl, _link.FindAncestor<FrameworkElement>());
            // Without templated parents, the logical walk skips the presenter and finds no
            // ContentPresenter.
            Assert.Null(_link.FindAncestor<ContentPresenter>(false));
            Assert.Same(_presenter, _link.FindAncestor<ContentPresenter>());
        }

        [Fact]
        public void GetFocusedElement_ReturnsTheElementHoldingFocus()
        {
            // Focus sets a static, so the element asked need not be the focused one; here the
            // content control reports the link.
            _link.Focus();
            Assert.Same(_link, _contentControl.GetFocusedElement());
        }

        [Fact]
        public void GetDefaultElementPath_IsContentForAHyperlinkButtonOnly()
        {
            Assert.Equal("Content", _link.GetDefaultElementPath());
            // The base ContentControl gets null even though HyperlinkButton derives from it.
            Assert.Null(_contentControl.GetDefaultElementPath());
        }

        [Fact]
        public void CompileResourceString_NamesTheComponentResourceOfThisLibrary()
        {
            Assert.Equal("/jSLCore.Client.Presentation;component/Images/Logo.png",
                         UIHelper.CompileResourceString("Images/Logo.png").OriginalString);
        }

        [Fact]
        public void LoadVisualResource_LoadsTheDefaultStyleShippedWithTheLibrary()
        {
            Assert.Equal(UIHelper.CompileResourceString("DefaultSLVisualStyle.xaml"), UIHelper.LoadVisualResource().Source);
        }

        [Fact]
        public void ShowUIError_ShowsTheErrorAsTooltipAndClearsIt()
        {
            Assert.True(UIHelper.ShowUIError(_link, "Required"));
            Assert.Equal("Required", ToolTipService.GetToolTip(_link));
            // An empty message returns false and removes the tooltip rather than showing an empty
            // one.
            Assert.False(UIHelper.ShowUIError(_link, ""));
            Assert.Null(ToolTipService.GetToolTip(_link));
        }
    }
}
