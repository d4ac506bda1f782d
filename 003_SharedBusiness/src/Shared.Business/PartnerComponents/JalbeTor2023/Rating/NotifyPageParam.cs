namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating
{
    /// <summary>
    /// What NotifyPagePopup shows: a font icon, a title and a message.
    /// </summary>
    public class NotifyPageParam
    {
        public string Icon { get; set; }

        public string Title { get; set; }

        public string Content { get; set; }
    }
}
