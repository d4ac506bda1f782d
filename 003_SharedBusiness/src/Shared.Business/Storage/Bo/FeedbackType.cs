namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Loại góp ý (FeedbackTypeDao maps it from FeedbackTypeRealm)
    /// </summary>
    public class FeedbackType
    {
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        public string NameEn { get; set; }
        public int Orders { get; set; }
        public string FeesbackJson { get; set; }
    }
}
