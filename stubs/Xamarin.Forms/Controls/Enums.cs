// Stand-in for Xamarin.Forms (not served here): only the members this project calls, written from its callers.
using System;

namespace Xamarin.Forms
{
    public enum NamedSize
    {
        Default,
        Micro,
        Small,
        Medium,
        Large,
        Body,
        Header,
        Title,
        Subtitle,
        Caption
    }

    [Flags]
    public enum FontAttributes
    {
        None = 0,
        Bold = 1 << 0,
        Italic = 1 << 1
    }

    public enum TextAlignment
    {
        Start,
        Center,
        End
    }

    public enum LineBreakMode
    {
        NoWrap,
        WordWrap,
        /// <summary>
        /// Xamarin.Forms also has CharacterWrap and HeadTruncation ahead of TailTruncation, so
        /// TailTruncation is 2 here but 4 there.
        /// </summary>
        TailTruncation
    }

    [Flags]
    public enum TextDecorations
    {
        None = 0,
        Underline = 1 << 0,
        Strikethrough = 1 << 1
    }

    public enum TextTransform
    {
        Default,
        Uppercase
    }

    public enum TextType
    {
        Text,
        Html
    }

    public enum FlowDirection
    {
        MatchParent,
        LeftToRight,
        RightToLeft
    }

    public enum StackOrientation
    {
        Vertical,
        Horizontal
    }

    public enum ScrollOrientation
    {
        Vertical,
        Horizontal
    }

    public enum ScrollBarVisibility
    {
        Default,
        /// <summary>
        /// Never is 1 here but 2 in Xamarin.Forms, which has Always between Default and Never.
        /// </summary>
        Never
    }

    public enum Aspect
    {
        AspectFit,
        AspectFill,
        Fill
    }

    public enum IndicatorShape
    {
        Circle
    }

    public enum ReturnType
    {
        Default,
        Done,
        Go,
        Next
    }

    public enum EditorAutoSizeOption
    {
        Disabled,
        TextChanges
    }

    [Flags]
    public enum SwipeDirection
    {
        Right = 1,
        Left = 2
    }

    public enum WebNavigationResult
    {
        Success,
        Failure
    }
}
