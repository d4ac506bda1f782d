// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Xaml
{
    // {x:Static rs:Colors.Primary} / <x:Static Member="..."/>: a static field, property or constant.
    [ContentProperty("Member")]
    public class StaticExtension : IMarkupExtension
    {
        public string Member { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return XamlServiceProvider.Of(serviceProvider).GetStatic(Member);
        }
    }

    // {Binding Path, Mode=TwoWay, Converter={StaticResource X}, ConverterParameter=..., Source={x:Reference Y}, StringFormat=...}
    [ContentProperty("Path")]
    public sealed class BindingExtension : IMarkupExtension<BindingBase>
    {
        public string Path { get; set; } = ".";

        public BindingMode Mode { get; set; } = BindingMode.Default;

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public string StringFormat { get; set; }

        public object Source { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding(Path, Mode, Converter, ConverterParameter, StringFormat, Source);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    // {StaticResource Key} / {x:StaticResource Key}: the resource of the element being loaded, its parents, then the app.
    [ContentProperty("Key")]
    public sealed class StaticResourceExtension : IMarkupExtension
    {
        public string Key { get; set; }

        public string ResourceKey
        {
            get => Key;
            set => Key = value;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return XamlServiceProvider.Of(serviceProvider).FindResource(Key);
        }
    }

    // {x:Reference Name}: the element of that x:Name in this XAML (a template sees its outer names too).
    [ContentProperty("Name")]
    public class ReferenceExtension : IMarkupExtension
    {
        public string Name { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            var provider = XamlServiceProvider.Of(serviceProvider);
            return provider.FindByName(Name) ?? throw provider.Error("no element has x:Name '" + Name + "'");
        }
    }

    // {OnPlatform Android=..., iOS=...}: the value for the platform the app runs on (Device.RuntimePlatform).
    public class OnPlatformExtension : IMarkupExtension
    {
        public object Android { get; set; }

        public object iOS { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return Device.RuntimePlatform == Device.iOS ? iOS : Android;
        }
    }
}
