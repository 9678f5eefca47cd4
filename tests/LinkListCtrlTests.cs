/*
 * Tests the LinkListCtrl control by setting its public properties and reading back the LinkLabel
 * children it creates. Each test fills LinkItem, may set SelectText or ItemRefresh, then checks
 * each link's text, name, position and selected look. Clicks go through the LinkLabel's own event,
 * so the control's handler runs as it would for a user.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LinkListCtrlTests
{
    public class LinkListCtrlTests : IDisposable
    {
        /// <summary>
        /// Colour a selected link must have; an unselected one must be Color.Blue.
        /// </summary>
        private static readonly Color Orange = Color.FromArgb(235, 97, 0);
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own form and control,
        /// and Dispose releases them.
        /// </summary>
        private readonly Form form = new Form();
        private readonly LinkListCtrl.LinkListCtrl ctrl = new LinkListCtrl.LinkListCtrl();

        public LinkListCtrlTests()
        {
            form.Controls.Add(ctrl);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Sorted by Left so that index order matches the left-to-right row, whatever order the
        /// children were added in.
        /// </summary>
        private LinkLabel[] Links()
        {
            return ctrl.Controls.OfType<LinkLabel>().OrderBy(l => l.Left).ToArray();
        }

        private LinkLabel Link(string text)
        {
            return Links().Single(l => l.Text == text);
        }

        // A click as a user makes it: through the LinkLabel's own LinkClicked event.
        private static void Click(LinkLabel link)
        {
            // OnLinkClicked is protected, so it is reached by reflection; it raises LinkClicked
            // with the link's first Link as the argument.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>
        /// Selected means orange and bold; unselected means blue and not bold.
        /// </summary>
        private static void AssertSelected(LinkLabel link, bool selected)
        {
            Assert.Equal(selected ? Orange : Color.Blue, link.LinkColor);
            Assert.Equal(selected, link.Font.Bold);
        }

        [Fact]
        public void LinkItemBuildsARowOfTrimmedLinksSkippingBlankItems()
        {
            ctrl.LinkItem = new[] { " Home ", "", "   ", "News", "Sports" };

            LinkLabel[] links = Links();
            Assert.Equal(new[] { "Home", "News", "Sports" }, links.Select(l => l.Text));
            // Names carry each item's original index, so the blanks at indexes 1 and 2 leave a
            // gap: 0, 3, 4.
            Assert.Equal(new[] { "lnkLable0", "lnkLable3", "lnkLable4" }, links.Select(l => l.Name));
            Assert.Equal(0, links[0].Left);
            Assert.True(links[0].Width > 0);
            // Each link starts 10 pixels after the previous one ends.
            Assert.Equal(links[0].Right + 10, links[1].Left);
            Assert.Equal(links[1].Right + 10, links[2].Left);
            Assert.True(ctrl.Width >= links[2].Right);
        }

        [Fact]
        public void SettingLinkItemAgainReplacesTheOldLinks()
        {
            ctrl.LinkItem = new[] { "Home", "News", "Sports", "Weather" };
            ctrl.LinkItem = new[] { "About" };

            Assert.Equal(new[] { "About" }, Links().Select(l => l.Text));
        }

        [Fact]
        public void SelectTextSetAfterLinkItemIsHighlightedWhenTheControlLoads()
        {
            ctrl.LinkItem = new[] { "Home", "News" };
            ctrl.SelectText = "News";
            // Not highlighted yet, because the control has not loaded until the form is shown.
            AssertSelected(Link("News"), false);

            form.Show();

            AssertSelected(Link("News"), true);
            AssertSelected(Link("Home"), false);
        }

        [Fact]
        public void NullSelectTextHighlightsNothing()
        {
            // A null SelectText, set here before LinkItem, must leave every link unselected.
            ctrl.SelectText = null;
            ctrl.LinkItem = new[] { "Home", "News" };

            Assert.All(Links(), l => AssertSelected(l, false));
        }

        [Fact]
        public void ClickSelectsTheLinkAndRaisesLinkClickedOnce()
        {
            ctrl.SelectText = "Home";
            ctrl.LinkItem = new[] { "Home", "News", "Sports" };
            var senders = new System.Collections.Generic.List<object>();
            ctrl.LinkClicked += (sender, e) => senders.Add(sender);

            Click(Link("News"));

            // Exactly one event is raised, with the clicked LinkLabel as its sender.
            Assert.Equal(new object[] { Link("News") }, senders);
            Assert.Equal("News", ctrl.SelectText);
            AssertSelected(Link("News"), true);
            AssertSelected(Link("Home"), false);
            AssertSelected(Link("Sports"), false);
        }

        [Fact]
        public void ClickWithNoHandlerStillSelects()
        {
            ctrl.LinkItem = new[] { "Home", "News" };

            Click(Link("Home"));

            Assert.Equal("Home", ctrl.SelectText);
            AssertSelected(Link("Home"), true);
        }

        [Fact]
        public void ItemRefreshTrueRebuildsToShowANewSelectTextAndFalseDoesNot()
        {
            ctrl.LinkItem = new[] { "Home", "News" };
            ctrl.SelectText = "News";

            // False keeps the links as they were built before SelectText was set.
            ctrl.ItemRefresh = false;
            AssertSelected(Link("News"), false);

            ctrl.ItemRefresh = true;
            AssertSelected(Link("News"), true);
            AssertSelected(Link("Home"), false);
        }
    }
}
