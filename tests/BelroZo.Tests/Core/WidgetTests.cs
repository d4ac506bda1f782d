/*
 * Checks how LfContentPage passes its lifecycle and back-button events to the ViewModel it holds,
 * using a view model that records each call in order. The first SendAppearing gives only "create"
 * and later ones give "appear". SendBackButtonPressed returns whatever the view model's
 * OnBackButtonPressed returns.
 */
using System.Collections.Generic;
using Shared.Core.MVVM;
using Shared.Core.Widget;
using Xunit;

namespace BelroZo.Tests.Core
{
    public class WidgetTests
    {
        /// <summary>
        /// Each override adds one string to Calls, in the order the page calls them. HandlesBack is
        /// what OnBackButtonPressed returns, and a test may change it between presses.
        /// </summary>
        private class RecordingViewModel : ViewModel
        {
            public readonly List<string> Calls = new List<string>();
            public bool HandlesBack;

            public override void OnCreateView() => Calls.Add("create");

            public override void OnAppearView() => Calls.Add("appear");

            public override void OnDisappearView() => Calls.Add("disappear");

            public override bool OnBackButtonPressed() => HandlesBack;
        }

        [Fact]
        public void PageCreatesItsViewModelOnFirstAppearanceOnly()
        {
            var viewModel = new RecordingViewModel();
            var page = new LfContentPage { ViewModel = viewModel };

            page.SendAppearing();
            page.SendDisappearing();
            page.SendAppearing();

            // The first appearance records "create" and no "appear", so the list has three entries
            // rather than four.
            Assert.Equal(new[] { "create", "disappear", "appear" }, viewModel.Calls);
        }

        [Fact]
        public void BackButtonIsHandledOnlyWhenTheViewModelTakesIt()
        {
            var viewModel = new RecordingViewModel { HandlesBack = true };
            var page = new LfContentPage { ViewModel = viewModel };

            Assert.True(page.SendBackButtonPressed());
            viewModel.HandlesBack = false;
            Assert.False(page.SendBackButtonPressed());
        }
    }
}
