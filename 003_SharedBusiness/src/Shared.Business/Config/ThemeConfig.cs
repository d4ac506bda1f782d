using System;

namespace Shared.Business.Config
{
    /// <summary>
    /// UI style of the partner app (AppThemeConfig.Style); AppThemeConfigUtils tests its bits
    /// </summary>
    [Flags]
    public enum ThemeConfig
    {
        OldUi = 1,
        NewUi = 2,
        Dashboard = 4,
        JalbeTor = 8,
        JalbeTorNewUi = JalbeTor | NewUi,
        GalteTix = 16,
        GalteTixDashboard = GalteTix | Dashboard,
        JalbeTor2023 = 32,
        CynoVan = 64,
        TeldaVio = 128,
        DashboardAndOldUi = Dashboard | OldUi
    }
}
