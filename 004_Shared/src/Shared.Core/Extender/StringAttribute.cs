using System;

namespace Shared.Core.Extender
{
    /// <summary>
    /// A string value attached to an enum member, read by GetStringAttributeValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringAttribute : Attribute
    {
        public StringAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
