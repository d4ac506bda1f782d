namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Ghi chú đánh giá tài xế (RateNoteDao maps it from RateNoteRealm)
    /// </summary>
    public class RateNote
    {
        public int FeedbackTypeId { get; set; }
        public string NameVi { get; set; }
        public string NameEn { get; set; }
        public string ImageLink { get; set; }
        public int LikeDislike { get; set; }
        public int Rating { get; set; }
        public string ExtendJson { get; set; }
    }
}
