namespace Shared.Business.Form.OldUi
{
    /// <summary>
    /// The address line of the old booking screen: the same line as the new one.
    /// </summary>
    public class AddressLayoutOldUi : AddressLayout
    {
    }
}
