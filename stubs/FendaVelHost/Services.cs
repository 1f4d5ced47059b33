// Stand-in for the FendaVel host's business services the gateway resolves: feature flags, licence,
// application settings, administration settings (read from the open administration), automatic updates, logging.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using CodeArchitects.VB6Library;
using FendaVel.Business.Interfaces.Licence;
using ssBasis;
using ssDbRecordTree;
using ssDbToegang;

namespace FendaVel.Business.Interfaces
{
    public enum FeatureFlag { Use_Classic_Auth0, Classic_Accountantportaal_Toegang }

    public interface ICheckFeatureFlags
    {
        bool IsFeatureFlagEnabled(FeatureFlag featureFlag);
    }

    public class CheckFeatureFlags : ICheckFeatureFlags
    {
        private readonly HashSet<FeatureFlag> _enabled;

        public CheckFeatureFlags(params FeatureFlag[] enabled) { _enabled = new HashSet<FeatureFlag>(enabled); }

        public bool IsFeatureFlagEnabled(FeatureFlag featureFlag) => _enabled.Contains(featureFlag);
    }

    public interface ILicenceController
    {
        void SetLicence(string licenceName, string licenceCode, AccountFlagDto? accountFlag);
    }

    // Holds the licence the sign-in handed over; it makes none itself.
    public class LicenceController : ILicenceController
    {
        public string LicenceName { get; private set; }
        public string LicenceCode { get; private set; }
        public AccountFlagDto? AccountFlag { get; private set; }

        public void SetLicence(string licenceName, string licenceCode, AccountFlagDto? accountFlag)
        {
            LicenceName = licenceName;
            LicenceCode = licenceCode;
            AccountFlag = accountFlag;
        }
    }
}

namespace FendaVel.Business.Interfaces.Licence
{
    public enum AccountFlagDto { None, Accountant, Partner }
}

namespace FendaVel.Business.Interfaces.Support
{
    // Placement guessed: the gateway only resolves it.
    public interface IGrootboekController { }
}

namespace FendaVel.Business.Interfaces.LocalFeatureFlags
{
    public interface ILocalFeatureFlagsService
    {
        void SetFeatureFlag(string name, bool value);
        void RemoveFeatureFlag(string name);
    }

    public class LocalFeatureFlagsService : ILocalFeatureFlagsService
    {
        private readonly Dictionary<string, bool> _flags = new Dictionary<string, bool>();

        public void SetFeatureFlag(string name, bool value) { _flags[name] = value; }

        public void RemoveFeatureFlag(string name) { _flags.Remove(name); }
    }
}

namespace FendaVel.Business.Interfaces.AdministrationSettings
{
    public class BoekhoudingSettings
    {
        public bool FactureerBuitenlandseBtw { get; set; }
        public bool FactureerBuitenlandseBtwActive { get; set; }
    }

    public interface IAdministrationSettingsController
    {
        Task<BoekhoudingSettings> GetBoekhoudingSettingsAsync();
    }

    // The host's controller: the settings are the one row of tblBoekhoudingInstellingen in the administration
    // that is open; with none open there are no settings.
    public class AdministrationSettingsController : IAdministrationSettingsController
    {
        public Task<BoekhoudingSettings> GetBoekhoudingSettingsAsync()
        {
            clsDatabase database = clsAdministratie.prpGeopendGet?.prpDatabaseGet;
            if (database == null) return Task.FromResult<BoekhoudingSettings>(null);
            clsRecordset rs = database.mtdRecordsetCreate("SELECT fldFactureerBuitenlandseBtw, fldFactureerBuitenlandseBtwActive FROM tblBoekhoudingInstellingen");
            return Task.FromResult(new BoekhoudingSettings
            {
                FactureerBuitenlandseBtw = Conv.AsInt32(rs.mtdRsFieldValueGet("fldFactureerBuitenlandseBtw")) != 0,
                FactureerBuitenlandseBtwActive = Conv.AsInt32(rs.mtdRsFieldValueGet("fldFactureerBuitenlandseBtwActive")) != 0
            });
        }
    }
}

namespace FendaVel.Desktop.Settings.Interfaces
{
    public interface IApplicationSettings
    {
        string DeviceId { get; set; }
        void SaveSettings();
    }

    // The application's settings file: one line, the device id.
    public class ApplicationSettings : IApplicationSettings
    {
        private readonly string _path;

        public ApplicationSettings(string path)
        {
            _path = path;
            if (File.Exists(path)) DeviceId = File.ReadAllText(path).Trim();
        }

        public string DeviceId { get; set; }

        public void SaveSettings() { File.WriteAllText(_path, DeviceId ?? ""); }
    }
}

namespace FendaVel.Business.AutomaticUpdates
{
    public interface IUpdateManagerProvider
    {
        Task<bool> IsSquirrelInstallationAsync();
    }

    // A Squirrel installation keeps its Update.exe one folder above the application.
    public class UpdateManagerProvider : IUpdateManagerProvider
    {
        public Task<bool> IsSquirrelInstallationAsync() => Task.FromResult(File.Exists(Path.Combine(AppContext.BaseDirectory, "..", "Update.exe")));
    }
}

namespace FendaVel.Infrastructure.Logging.Interfaces
{
    public interface ILogger
    {
        void Error(string format, params object[] args);
    }
}
