using Shared.Business.Components.Register;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Register
{
    /// <summary>
    /// View model of the JalbeTor sign-up page: the full-option sign-up (name, gender, birth date, e-mail,
    /// reference) under the partner's own page.
    /// </summary>
    public class SignUpJalbeTorViewModel : SignUpFullOptionViewModel
    {
    }
}
