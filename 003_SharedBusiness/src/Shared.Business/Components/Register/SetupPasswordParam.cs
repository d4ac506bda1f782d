/*
 * Carries the one-time code from the previous step into the password setup screen.
 */
namespace Shared.Business.Components.Register
{
    public class SetupPasswordParam
    {
        public string Otp { get; set; }
    }

}
