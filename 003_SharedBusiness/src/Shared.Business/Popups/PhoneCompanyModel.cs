namespace Shared.Business.Popups
{
    /// <summary>
    /// A company the customer can call: its logo, name and hotline.
    /// </summary>
    public class PhoneCompanyModel
    {
        public string Image { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}
