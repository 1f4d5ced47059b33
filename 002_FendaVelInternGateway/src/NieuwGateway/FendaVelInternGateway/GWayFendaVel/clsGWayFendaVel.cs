/*
 * Reads and stores installation, device, licence, foreign-VAT and session state for the gateway,
 * resolving each service from the shared _container on every call rather than caching it.
 * GetDeviceId feeds PersistDeviceId, which copies the logged-in user's device id into the
 * application settings only when it differs from the stored one. PersistLicence and the BTW
 * settings reader pass values straight through to their controllers. IsLoggedOn and LogOut act
 * only on _onlineSession.
 */
using System;
using System.Threading.Tasks;
using FendaVel.Business.Interfaces;
using FendaVel.Desktop.Settings.Interfaces;
using FendaVel.Shared.ServiceProxies.AuthService;

namespace BraveNor
{
    public partial class clsGWayFendaVel : GWayBase, IDisposable
    {
        /// <summary>
        /// Resolves the update provider and maps its answer to Squirrel or Msi. If the provider
        /// cannot be resolved, None is returned without any async call.
        /// </summary>
        private async Task<InstallationType> GetInstallationType()
        {
            FendaVel.Business.AutomaticUpdates.IUpdateManagerProvider provider = _container.Resolve<FendaVel.Business.AutomaticUpdates.IUpdateManagerProvider>();
            if (provider == null)
            {
                return InstallationType.None;
            }
            return (await provider.IsSquirrelInstallationAsync()) ? InstallationType.Squirrel : InstallationType.Msi;
        }

        /// <summary>
        /// Returns null both when the settings service is absent and when its DeviceId is empty, so
        /// callers get a single "no id" value.
        /// </summary>
        private string GetDeviceId()
        {
            var applicationSettings = _container.Resolve<IApplicationSettings>();
            if (applicationSettings != null && !string.IsNullOrEmpty(applicationSettings.DeviceId))
            {
                return applicationSettings.DeviceId;
            }
            return null;
        }

        /// <summary>
        /// Returns null if the controller or its bookkeeping settings are missing. Otherwise it
        /// wraps the two foreign-VAT flags in a new BuitenlandseBtwSettings.
        /// </summary>
        public async Task<BuitenlandseBtwSettings> GetBuitenlandseBtwSettings()
        {
            var administrationSettingsController = _container.Resolve<FendaVel.Business.Interfaces.AdministrationSettings.IAdministrationSettingsController>();
            if (administrationSettingsController != null)
            {
                var settings = await administrationSettingsController.GetBoekhoudingSettingsAsync();
                if (settings != null)
                {
                    return new BuitenlandseBtwSettings(settings.FactureerBuitenlandseBtw, settings.FactureerBuitenlandseBtwActive);
                }
            }
            return null;
        }

        private void PersistDeviceId()
        {
            var applicationSettings = _container.Resolve<IApplicationSettings>();
            if (applicationSettings != null)
            {
                string ssaDeviceId = GetDeviceId();
                string loggedInDeviceId = _onlineSession.LoggedInUser.DeviceId;
                // Treats null and empty as equal, so a stored null against a logged-in "" causes
                // no write. Stored "A" against logged-in "B" saves "B".
                if ((ssaDeviceId ?? string.Empty) != (loggedInDeviceId ?? string.Empty))
                {
                    applicationSettings.DeviceId = loggedInDeviceId;
                    // Assigning DeviceId alone is not enough; SaveSettings writes the change.
                    applicationSettings.SaveSettings();
                }
            }
        }

        private void PersistLicence(string licenceName, string licenceCode, AccountFlag accountFlag)
        {
            // The licence is set only when both name and code are non-empty; otherwise the call
            // silently does nothing.
            if (!string.IsNullOrEmpty(licenceName) && !string.IsNullOrEmpty(licenceCode))
            {
                var licenceController = _container.Resolve<ILicenceController>();
                // The account flag is cast to the nullable DTO flag type the licence controller
                // expects.
                licenceController.SetLicence(licenceName, licenceCode, (FendaVel.Business.Interfaces.Licence.AccountFlagDto?)accountFlag);
            }
        }

        public bool IsLoggedOn()
        {
            return _onlineSession.IsAnUserLoggedIn;
        }

        public void LogOut()
        {
            _onlineSession.LogOut();
        }
    }
}
