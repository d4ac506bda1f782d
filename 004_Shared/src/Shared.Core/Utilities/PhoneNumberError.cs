namespace Shared.Core.Utilities
{
    /// <summary>
    /// Result of checking a phone number; Ok is None under the name callers use.
    /// </summary>
    public enum PhoneNumberError
    {
        None,
        Empty,
        Pattern,

        Ok = None,
        InvalidPattern = Pattern
    }
}
