using System;
using System.Runtime.CompilerServices;
using CodeArchitects.VB6Library;
using FendaVel.Business.Interfaces;
using FendaVel.Business.Interfaces.Authentication.Services;
using FendaVel.Business.Interfaces.LocalFeatureFlags;
using FendaVel.Business.Interfaces.Support;
using FendaVel.ServiceGateways.Interfaces.Administratie;
using FendaVel.ServiceGateways.Interfaces.Auth0;
using FendaVel.ServiceGateways.Interfaces.OnlineSession;
using FendaVel.Shared.Infrastructure.DependencyInjection.Interfaces.Containers;
using FendaVel.Views.Interfaces.Web;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ssBasis;
using ssVerkoop;

namespace BraveNor
{
    public partial class clsGWayFendaVel
    {
        private IDependencyContainer _container;
        private IOnlineSession _onlineSession;
        private ICheckFeatureFlags _checkFeatureFlags;
        private ILocalFeatureFlagsService _localFeatureFlags;
        private IAdministratieGatewayProxy _administratieGateway;
        private IGrootboekController _grootboekController;
        private ILoginType _loginType;
        private IAuth0ApiLoginService _auth0ApiLoginService;
        private ILoginEnvironmentService _loginEnvironmentService;
        private IGatewayTokenRefresher _gatewayTokenRefresher;
        private IWebViewInitializer _webViewInitializer;
        private string varGWayAdmiFolder;
        private string varGWayJournaalPostOmschrijving;
        private bool unloadVb6Runtime;
        private clsOrderAutomatischVullen varOrderAutomatischVullen;

        private void Class_Initialize_VB6()
        {
            modGWaySupport.varSessie = new clsSessie();
        }

        private void Class_Terminate_VB6()
        {
            mtdClearOrderVariables();
            modGWaySupport.varSessie.prpAdministratieGet.mtdSluiten();
        }

        private void mtdClearOrderVariables()
        {
            VB6SpecialMethods.SetNothing6<clsOrderAutomatischVullen>(ref varOrderAutomatischVullen);
        }

        // --- The condition on tblRelatie for relations of this kind
        private string mtdSQLRelatieSoort(enmGWayRelatieSoort parRelatieSoort)
        {
            return parRelatieSoort == enmGWayRelatieSoort.encGWayRSKlant ? "fldKlant <> 0" : "fldLeverancier <> 0";
        }

        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        public void mtdGWayAdmiOpenen(string parAdmiFolder, string parAdmiNaam)
        {
            try
            {
                modGWaySupport.mtdGWayErrClean(true);
                varGWayAdmiFolder = parAdmiFolder;
                modGWaySupport.varSessie.prpAdministratieGet.mtdOpenen(varGWayAdmiFolder, parAdmiNaam, clsGWayFendaVelModule.OpenAdministratieSilent);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                modGWaySupport.varErrorMessage = Information.Err().Description;
                modGWaySupport.varErrorCode = Information.Err().Number;
                Information.Err().Raise(Information.Err().Number, "mtdGWayAdmiOpenen", Information.Err().Description, null, null);
                ProjectData.ClearProjectError();
            }
        }
    }
}
