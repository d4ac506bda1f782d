/*
 * Holds the texts, star count and reason list shown for one star rating. Update copies a server
 * RatingStarModel in and returns the instance, so it can be built and stored in one expression.
 */
using System.Collections.Generic;
using Shared.Core.MVVM;
using Shared.Connect.Http;

namespace Shared.Business.PartnerComponents.JalbeTor2023.Rating {
    public class RatingStarViewModel : BindableBase {
        public RatingStarViewModel Update(RatingStarModel ratingStarModel) {
            TextCommand = ratingStarModel.TextCommand;
            Content = ratingStarModel.Content;
            Title = ratingStarModel.Title;
            IsReasonListShow = ratingStarModel.IsReasonListShow;
            NoteList = ratingStarModel.NoteList;
            StarsNumber = ratingStarModel.Rating;
            return this;
        }

        /// <summary>
        /// Plain properties with no change notification, so the screen refreshes by swapping whole
        /// instances.
        /// </summary>
        public int StarsNumber { get; set; }
        public List<RateNoteModel> NoteList { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string TextCommand { get; set; }
        public bool IsReasonListShow { get; set; }
    }
}
