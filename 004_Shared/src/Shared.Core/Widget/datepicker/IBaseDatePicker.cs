/*
 * An empty marker interface: it declares no members, so implementing it requires nothing.
 */
namespace Shared.Core.Widget.datepicker
{
    public interface IBaseDatePicker
    {
    }
}
