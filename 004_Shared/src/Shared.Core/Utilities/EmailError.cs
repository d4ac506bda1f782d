namespace Shared.Core.Utilities
{
    /// <summary>
    /// Why an email was refused.
    /// </summary>
    public enum EmailError
    {
        Empty,
        Pattern,

        InvalidPattern = Pattern
    }
}
