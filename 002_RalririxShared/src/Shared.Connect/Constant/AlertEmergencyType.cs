/*
 * Two emergency alert kinds, stored as 0 and 1.
 */
namespace Shared.Connect.Constant
{
    public enum AlertEmergencyType
    {
        Warning = 0,
        Security = 1,
    }
}
