using System;

namespace Shared.Connect.Controller.Version
{
    /// <summary>
    /// Loại ứng dụng
    /// </summary>
    public enum CurrentAppType
    {
        /// <summary>
        /// Server API
        /// </summary>
        ServerApi = 11,

        /// <summary>
        /// Server Driver Controller
        /// </summary>
        ServerDriverCtrl = 12,

        /// <summary>
        /// Server Customer Controller
        /// </summary>
        ServerCustCtrl = 13,

        /// <summary>
        /// Server Online Controller
        /// </summary>
        ServerOnlineCtrl = 14,

        /// <summary>
        /// Server Book Controller
        /// </summary>
        ServerBookCtrl = 15,

        /// <summary>
        /// Server Rating Controller
        /// </summary>
        ServerRatingCtrl = 16,

        /// <summary>
        /// Server Web Admin
        /// </summary>
        WebAdmin = 21,

        /// <summary>
        /// Server Web Admin Agency
        /// </summary>
        WebAdminAgency = 22,

        /// <summary>
        /// Server Landing Page
        /// </summary>
        LandingPage = 23,

        /// <summary>
        /// Values group by tens: 11–16 are servers, 21–23 web, 31–34 customer apps and 41–44 driver
        /// apps.
        /// </summary>
        CustAppAndroid = 31,

        CustAppIOS = 32,
        
        CustAppXamarin = 33,
        
        CustAppReact = 34,

        /// <summary>
        /// Ứng dụng tài xế android
        /// </summary>
        DriverAndroid = 41,

        /// <summary>
        /// Ứng dụng tài xế Ios
        /// </summary>
        DriverIOS = 42,

        /// <summary>
        /// No member is 0, so an unset CurrentAppType field holds an unnamed value. Keep the
        /// existing numbers unchanged when adding members.
        /// </summary>
        DriverGo = 43,
        
        DriverXamarin = 44,

        // Other names the code uses: aliases of the values above, or new values
        ShareRalririx = CustAppXamarin,
    }
}
