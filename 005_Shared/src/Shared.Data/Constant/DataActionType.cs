/*
 * Action codes; Update and UPDATE are aliases sharing Edit's value 1.
 */
namespace Shared.Data.Constant
{
    public enum DataActionType
    {
        Add = 0,
        Edit = 1,
        Delete = 2,
        Cancel = 3,
        Update = Edit,
        UPDATE = Edit
    }
}
