/*
 * Picks a template for each list item. An IDataTemplateSelector item with IsSelected true gets
 * SpecificDataTemplate, and every other item gets DefaultTemplate.
 */
using Xamarin.Forms;

namespace Shared.Core.Template
{
    public class DataTemplateSelectorViewModel : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate SpecificDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The as cast yields null rather than throwing, so an item of any type is accepted.
            var viewModel = item as IDataTemplateSelector;

            if (viewModel != null)
            {
                if (!viewModel.IsSelected)
                {
                    return DefaultTemplate;
                }
                else { return SpecificDataTemplate; }
            }

            return DefaultTemplate;
        }
    }
}
