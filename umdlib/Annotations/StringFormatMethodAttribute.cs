/*
 * Declares an attribute that records the parameter name of a format string on a constructor, field
 * or method.
 */
namespace umdlib.Annotations
{
    using System;

    [AttributeUsage(
        AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Method
    )]
    public sealed class StringFormatMethodAttribute : Attribute {
        public StringFormatMethodAttribute(string formatParameterName) {
            FormatParameterName = formatParameterName;
        }

        public string FormatParameterName { get; private set; }
    }
}
