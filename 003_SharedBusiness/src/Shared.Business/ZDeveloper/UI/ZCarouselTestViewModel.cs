/*
 * Sets up a carousel of slides on a test screen. The constructor creates the slide holder,
 * requests sale-off codes and sizes the carousel from the device width. When the request
 * completes, UpdateDataV5 fills the slide data set from two fixed advertise entries. GetData then
 * starts the slide rotation if there is more than one slide, and OnDisappearView stops it.
 */
using Shared.Business.PartnerComponents.JalbeTor2023.Dashboard;
using Shared.Connect.Controller;
using Shared.Connect.Http.Core;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Syncfusion.ListView.XForms;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage;
using System;
using FFImageLoading.Forms;
using LayoutOptions = Xamarin.Forms.LayoutOptions;
using Syncfusion.DataSource.Extensions;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Business.Components.Branch.DeliveryMulti;
using System.Timers;
using Xamarin.Essentials;
using Shared.Business.Resources;

namespace Shared.Business.ZDeveloper.UI
{
    public class ZCarouselTestViewModel : ViewModel
    {
        private SlideInfoViewModel _recommendSlide;

        public SlideInfoViewModel RecommendSlide
        {
            get => _recommendSlide;
            set => SetProperty(ref _recommendSlide, value);
        }

        /// <summary>
        /// RecommendSlide must exist before GetData and CalculateSizeCarousel run, because both
        /// read it. GetData is async void, so CalculateSizeCarousel runs as soon as GetData reaches
        /// its first pending await.
        /// </summary>
        public ZCarouselTestViewModel()
        {
            RecommendSlide = new SlideInfoViewModel(5);
            GetData();
            CalculateSizeCarousel();
        }

        public async void GetData()
        {
            // With no connection, the wait view is switched to its no-network state before the
            // request is built.
            if (!Shared.Core.Utilities.Utils.IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
            }

            var request = new GetSaleOffCodeV5Request()
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                SortType = 1
            };
            // IsError treats a null response as an error, and OnError is given an empty handler.
            // OnComplete passes the response to UpdateDataV5, which replaces
            // RecommendSlide.DataSet.
            await new GetSaleOffCodeV5Controller().OnSubscribe(request)
                .IsError((response) => response == null
                    ).OnError((i, response) => { }
                ).OnComplete(UpdateDataV5);

            // Rotation starts only after the awaited request and only for two or more slides. A
            // null set, or a set with zero or one slide, leaves the carousel still.
            if (RecommendSlide.DataSet != null && RecommendSlide.DataSet.Count > 1)
            {
                RecommendSlide.Start();
            }
        }

        /// <summary>
        /// Stops the rotation started in GetData when the page leaves the screen.
        /// </summary>
        public override void OnDisappearView()
        {
            RecommendSlide.Stop();
        }

        private void UpdateDataV5(GetSaleOffCodeV5Response response)
        {
            List<AdvertiseModelV2> offCodes = new List<AdvertiseModelV2>()
            {
                new AdvertiseModelV2()
                {
                    Title = "tester",
                    LinkWeb = "https://media.example/uploads/dashboard/banner-1-768x576.jpg",
                    Image = "https://media.example/uploads/dashboard/banner-1-768x576.jpg"
                },
                new AdvertiseModelV2()
                {
                    Title = "tester",
                    LinkWeb = "https://media.example/uploads/2022/03/banner-2-768x515.jpg",
                    Image = "https://media.example/uploads/2022/03/banner-2-768x515.jpg"
                }
            };

            // Assigns a new observable collection, wrapping each entry in a
            // DashboardBonusViewModel, instead of editing the existing set.
            RecommendSlide.DataSet = offCodes.Select(model => new DashboardBonusViewModel(model)).ToObservableCollection();
        }

        /// <summary>
        /// The height is half the width. For example, a device width of 400 gives a width of 380
        /// and a height of 190.
        /// </summary>
        protected void CalculateSizeCarousel()
        {
            RecommendSlide.CarouselWidth = Utils.DeviceWidth - 20;
            RecommendSlide.CarouselHeight = RecommendSlide.CarouselWidth / 2;
        }
    }
}
