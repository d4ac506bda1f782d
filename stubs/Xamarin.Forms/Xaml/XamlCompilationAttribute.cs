// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;

namespace Xamarin.Forms.Xaml
{
    // [XamlCompilation(XamlCompilationOptions.Compile)] on every code-behind: here the XAML is always loaded at run
    // time by InitializeComponent, so the option changes nothing.
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly | AttributeTargets.Module)]
    public sealed class XamlCompilationAttribute : Attribute
    {
        public XamlCompilationAttribute(XamlCompilationOptions xamlCompilationOptions)
        {
        }
    }

    public enum XamlCompilationOptions
    {
        Compile
    }

    // [XamlFilePath("Widget/AlertLayout/AlertView.xaml")] on a few code-behinds: the XAML's path where it was written;
    // the loader finds the XAML by its resource name instead.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XamlFilePathAttribute : Attribute
    {
        public XamlFilePathAttribute(string filePath = "")
        {
        }
    }

    // [TypeConversion(typeof(PackageNameSource))] on a project type converter: the type it converts to.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TypeConversionAttribute : Attribute
    {
        public TypeConversionAttribute(Type targetType)
        {
        }
    }
}
