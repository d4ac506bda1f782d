/*
 * Declares an enum type that names no values.
 */
namespace Shared.Core.UI
{
    public enum TabItemViewActionType
    {
    }
}
