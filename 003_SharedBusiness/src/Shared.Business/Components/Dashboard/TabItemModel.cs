/*
 * Describes one tab as deferred factories: the title and main layout are delegates, so they are
 * built only when invoked.
 */
using System;
using Shared.Core.Utilities;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace Shared.Business.Components.Dashboard
{
    public class TabItemModel
    {
        private Func<string> Title { get; set; }
        public Func<Layout<View>> MainGrid { get; set; }
        public bool IsVisibleHeader { get; set; }
        /// <summary>
        /// The constructor does not set this, so it keeps its default value until assigned.
        /// </summary>
        public FooterMenuPosition MenuPosition { get; set; }
        public TabItemModel(Func<string> title, Func<Layout<View>> mainGrid, bool isVisibleHeader = true)
        {
            Title = title;
            MainGrid = mainGrid;
            IsVisibleHeader = isVisibleHeader;
        }

    }

   
}
