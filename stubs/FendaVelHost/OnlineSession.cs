// Stand-in for the FendaVel host's sign-in: its service gateways (online session, Auth0 login),
// the login-type and token services and the auth-service proxy types the gateway passes along.
using System;
using System.Collections.Generic;
using FendaVel.ServiceGateways.Interfaces;
using FendaVel.ServiceGateways.Interfaces.OnlineSession;
using FendaVel.Shared.Infrastructure.DependencyInjection.Interfaces.Containers;
using FendaVel.Shared.ServiceProxies;
using FendaVel.Shared.ServiceProxies.AuthService;
using FendaVel.Shared.ServiceProxies.Session;

namespace FendaVel.Shared.ServiceProxies
{
    public enum ApplicationType { Classic, ClassicGateway }
}

namespace FendaVel.Shared.ServiceProxies.AuthService
{
    public enum InstallationType { None, Msi, Squirrel }

    public enum AccountFlag { None, Accountant, Partner }
}

namespace FendaVel.Shared.ServiceProxies.Session
{
    public class LoggedInUser
    {
        public string UserName { get; set; }
        public string DeviceId { get; set; }
    }

    public interface IProvideLoggedInUser
    {
        bool IsAnUserLoggedIn { get; }
        LoggedInUser LoggedInUser { get; }
    }
}

namespace FendaVel.ServiceGateways.Interfaces
{
    public interface IServiceGateways
    {
        void Initialize();
    }
}

namespace FendaVel.ServiceGateways
{
    // Starting the service gateways puts the online session into the container.
    public class ServiceGateways : IServiceGateways
    {
        private readonly IDependencyContainer _container;

        public ServiceGateways(IDependencyContainer container) { _container = container; }

        public void Initialize()
        {
            _container.Register<IOnlineSession>(new OnlineSession());
        }
    }
}

namespace FendaVel.ServiceGateways.Interfaces.OnlineSession
{
    public enum LoginStatus { Success, InvalidCredentials }

    public class LoginResult
    {
        public LoginStatus Status { get; set; }
        public string ErrorMessage { get; set; }
        public string LicenceName { get; set; }
        public string LicenceCode { get; set; }
        public AccountFlag AccountFlag { get; set; }
    }

    public interface IOnlineSession : IProvideLoggedInUser
    {
        LoginResult Login(string userName, string password, ApplicationType applicationType, string compatibilityVersion, string deviceId, bool logOtherDevicesOut, InstallationType installationType);
        void LogOut();
    }

    // Keeps its own users; a wrong user name or password is refused.
    public class OnlineSession : IOnlineSession
    {
        private readonly Dictionary<string, string> _users = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public OnlineSession(params (string UserName, string Password)[] users)
        {
            foreach (var user in users) RegisterUser(user.UserName, user.Password);
        }

        public void RegisterUser(string userName, string password) { _users[userName] = password; }

        public LoggedInUser LoggedInUser { get; private set; }

        public bool IsAnUserLoggedIn => LoggedInUser != null;

        public LoginResult Login(string userName, string password, ApplicationType applicationType, string compatibilityVersion, string deviceId, bool logOtherDevicesOut, InstallationType installationType)
        {
            if (userName == null || !_users.TryGetValue(userName, out string known) || known != password)
            {
                return new LoginResult { Status = LoginStatus.InvalidCredentials, ErrorMessage = "De gebruikersnaam of het wachtwoord is onjuist." };
            }
            LoggedInUser = new LoggedInUser { UserName = userName, DeviceId = string.IsNullOrEmpty(deviceId) ? Guid.NewGuid().ToString() : deviceId };
            return new LoginResult { Status = LoginStatus.Success };
        }

        public void LogOut() { LoggedInUser = null; }
    }
}

namespace FendaVel.ServiceGateways.Interfaces.Auth0
{
    public interface IAuth0ApiLoginService
    {
        LoginResult Login(string userName, string password);
    }
}

namespace FendaVel.ServiceGateways.Interfaces.Administratie
{
    public interface IAdministratieGatewayProxy { }
}

namespace FendaVel.Business.Interfaces.Authentication.Services
{
    public interface ILoginType
    {
        bool IsAuth0 { get; }
    }

    public class LoginType : ILoginType
    {
        public LoginType(bool isAuth0) { IsAuth0 = isAuth0; }

        public bool IsAuth0 { get; }
    }

    public interface ILoginEnvironmentService
    {
        void SetCurrentEnvironment();
    }

    public interface IGatewayTokenRefresher
    {
        void Start();
    }
}

namespace FendaVel.Views.Interfaces.Web
{
    public interface IWebViewInitializer
    {
        void InitializeNext();
    }
}
