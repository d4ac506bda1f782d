/*
 * Dialog text styles for Label. Each public style looks up its own name in
 * Application.Current.Resources and takes that entry when present; otherwise it uses a built-in
 * Style assembled from the private Setter fields. All of this happens once, in static field
 * initializers, so later resource changes are not reflected. Such initializers run in declaration
 * order, so the Setter fields must stay above the styles that use them.
 */
using Shared.Core.Resources;
using Xamarin.Forms;

namespace Shared.Core.Resources
{
    public class Styles
    {
        // Font
        private static readonly Setter FontSizeAndroid = new()
        {
            Property = Label.FontSizeProperty,
            Value = 15
        };
        /// <summary>
        /// Fixed at 17, against 15 for FontSizeAndroid; nothing here checks the running platform.
        /// </summary>
        private static readonly Setter FontSizeIos = new()
        {
            Property = Label.FontSizeProperty,
            Value = 17
        };
        /// <summary>
        /// The same Setter instance sits in the Setters collection of several styles.
        /// </summary>
        private static readonly Setter FontAttributesBold = new()
        {
            Property = Label.FontAttributesProperty,
            Value = FontAttributes.Bold
        };
        // Color
        private static readonly Setter TextColor = new()
        {
            Property = Label.TextColorProperty,
            Value = Colors.Primary
        };
        /// <summary>
        /// Like the other colour setters, this captures the Colors value when Styles initializes,
        /// so later changes to Colors are not picked up.
        /// </summary>
        private static readonly Setter SecondTextColor = new()
        {
            Property = Label.TextColorProperty,
            Value = Colors.Second
        };
        private static readonly Setter ThirdTextColor = new()
        {
            Property = Label.TextColorProperty,
            Value = Colors.Third
        };

        #region Dialog Button

        /// <summary>
        /// Example: if the application resources hold a Style under "StDialogAcceptButton", that
        /// Style is used and the bold, 15-size, primary-colour style built here is dropped.
        /// </summary>
        public static readonly Style StDialogAcceptButton = GetResourceValue<Style>(
                         nameof(StDialogAcceptButton),
                         new(typeof(Label))
                         {
                             Setters =
                {
                    FontAttributesBold,
                    FontSizeAndroid,
                    TextColor,
                }
                         });

        /// <summary>
        /// iOS-sized variant: size 17 and no bold setter, unlike the Android-sized accept style.
        /// </summary>
        public static readonly Style StDialogAcceptButtonIos = GetResourceValue<Style>(
                         nameof(StDialogAcceptButtonIos),
                         new(typeof(Label))
                         {
                             Setters =
                {
                    FontSizeIos,
                    TextColor,
                }
                         });

        public static readonly Style StDialogCancelButton = GetResourceValue<Style>(
                         nameof(StDialogCancelButton),
                         new(typeof(Label))
                         {
                             Setters =
                 {
                     FontAttributesBold,
                     FontSizeAndroid,
                     SecondTextColor,
                 }
                         });


        /// <summary>
        /// Cancel styles use SecondTextColor, while accept styles use the primary TextColor.
        /// </summary>
        public static readonly Style StDialogCancelButtonIos = GetResourceValue<Style>(
                         nameof(StDialogCancelButtonIos),
                         new(typeof(Label))
                         {
                             Setters =
                 {
                     FontSizeIos,
                     SecondTextColor,
                 }
                         });

        public static readonly Style StDialogMessage = GetResourceValue<Style>(
                         nameof(StDialogMessage),
                         new(typeof(Label))
                         {
                             Setters =
                 {
                     new()
                     {
                         // The message and title sizes, 19 and 20, are literals shared by every
                         // platform rather than the platform setters.
                         Property = Label.FontSizeProperty,
                         Value = 19
                     },
                     new()
                     {
                         Property = Label.TextColorProperty,
                         Value = Color.Black
                     },
                 }
                         });

        public static readonly Style StDialogTitle = GetResourceValue<Style>(
                         nameof(StDialogTitle),
                         new(typeof(Label))
                         {
                             Setters =
                 {
                     FontAttributesBold,
                     new()
                     {
                         Property = Label.FontSizeProperty,
                         Value = 20
                     },
                     new()
                     {
                         Property = Label.TextColorProperty,
                         Value = Color.Black
                     },
                 }
                         });

        /// <summary>
        /// The only iOS-sized style that also sets bold.
        /// </summary>
        public static readonly Style StDialogActiveButtonIos = GetResourceValue<Style>(
                          nameof(StDialogActiveButtonIos),
                          new(typeof(Label))
                          {
                              Setters =
                {
                    FontAttributesBold,
                    FontSizeIos,
                    TextColor
                }
                          });

        public static readonly Style StDialogAskButton = GetResourceValue<Style>(
                         nameof(StDialogAskButton),
                         new(typeof(Label))
                         {
                             Setters =
                 {
                     FontAttributesBold,
                     FontSizeAndroid,
                     ThirdTextColor
                 }
                         });

        /// <summary>
        /// Uses the primary TextColor setter, whereas StDialogAskButton uses ThirdTextColor.
        /// </summary>
        public static readonly Style StDialogAskButtonIos = GetResourceValue<Style>(
                         nameof(StDialogAskButtonIos),
                         new(typeof(Label))
                         {
                             Setters =
                 {
                     FontSizeIos,
                     TextColor
                 }
                         });

        #endregion

        #region Private Methods
        /// <summary>
        /// Requires Application.Current to be set when Styles first initializes; otherwise the
        /// lookup throws and the type fails to initialize. An entry found under the key that is not
        /// a Style yields null rather than def.
        /// </summary>
        private static Style GetResourceValue<T>(string keyName, T def)
        {
            if (Xamarin.Forms.Application.Current.Resources.TryGetValue(keyName, out var resoure))
            {
                return resoure as Style;
            }
            else
            {
                return def as Style;
            }
        }
        #endregion
    }
}
