// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;

namespace Xamarin.Forms.Xaml
{
    // A XAML markup extension ({x:Static}, {Binding}, {ConstraintExpression} ...): the loader calls ProvideValue
    // and sets the result on the target property.
    public interface IMarkupExtension
    {
        object ProvideValue(IServiceProvider serviceProvider);
    }

    public interface IMarkupExtension<out T> : IMarkupExtension
    {
        new T ProvideValue(IServiceProvider serviceProvider);
    }

    // A service the loader hands to ProvideValue (serviceProvider.GetService(typeof(IReferenceProvider))): finds an element
    // by its x:Name in the current name scope (ConstraintExpression.ElementName).
    public interface IReferenceProvider
    {
        object FindByName(string name);
    }
}
