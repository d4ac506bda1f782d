/*
 * Builds a scrolling list with one row per public string constant of the keys object's type. Each
 * row shows the constant's value as a 24-size glyph in the given font family, next to the field's
 * name. The page title is the font family.
 */
using System.Reflection;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Forms;

namespace Shared.Core.ZDeveloper.FontAwasome
{
    /// <summary>
    /// Developer page: every glyph constant of a key class (FontAwesomeKey when none is given), drawn in one font.
    /// </summary>
    public class FontAwasomeIconPage : ContentPage
    {
        public FontAwasomeIconPage(string fontFamily, object keys)
        {
            Title = fontFamily;
            var list = new StackLayout { Padding = 10 };
            // Fields come from the runtime type of keys, so the instance only picks the class.
            // FlattenHierarchy adds public constants declared on base classes, and a null keys
            // falls back to FontAwesomeKey.
            var fields = (keys ?? new FontAwesomeKey()).GetType()
                .GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (var field in fields)
            {
                // Only compile-time string constants pass here, because GetRawConstantValue works
                // only on literals; static readonly fields and other types are skipped.
                if (!field.IsLiteral || field.FieldType != typeof(string))
                {
                    continue;
                }

                list.Children.Add(new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        new JIcon
                        {
                            FontFamily = fontFamily,
                            FontSize = 24,
                            WidthRequest = 40,
                            Text = (string)field.GetRawConstantValue()
                        },
                        new Label
                        {
                            VerticalOptions = LayoutOptions.Center,
                            Text = field.Name
                        }
                    }
                });
            }

            Content = new ScrollView { Content = list };
        }
    }
}
