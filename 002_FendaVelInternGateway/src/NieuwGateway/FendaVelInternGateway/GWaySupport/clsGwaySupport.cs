/*
 * Gives VB-style callers country lookups through a caching land controller and a shared error
 * channel in modGWaySupport. Each lookup clears the module error state first, except the name
 * lookup. On an exception it records the VB Err description and number in modGWaySupport, then
 * raises the error again with the method name as its source. mtdGWayFoutBoodschap later turns
 * whatever error was recorded into a message prefixed with the caller's method name, so callers
 * read it after a failed lookup.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BraveNor
{
    [Serializable]
    public class clsGwaySupport : GWayBase
    {
        /// <summary>
        /// Both fields are set in the constructor from the desktop dependency root. The land
        /// controller is resolved once per instance and reused by every lookup.
        /// </summary>
        private FendaVel.Shared.Infrastructure.DependencyInjection.Interfaces.Containers.IDependencyContainer _container;
        private FendaVel.Business.Interfaces.Landen.ICachingLandController _cachingLandController;
        public clsGwaySupport()
        {
            _container = FendaVel.Desktop.DependencyConfiguration.DependencyRoot.RootContainer;
            _cachingLandController = _container.Resolve<FendaVel.Business.Interfaces.Landen.ICachingLandController>();
        }

        /// <summary>
        /// Checks the module error first, then the VB Err object, and only returns "" when neither
        /// holds an error. For example, varErrorCode 5 with message "x" and parMethodNaam "Foo"
        /// gives "Foo:\r\nx".
        /// </summary>
        public string mtdGWayFoutBoodschap(string parMethodNaam)
        {
            string mtdGWayFoutBoodschapRet = default;
            // --- Return a first error at the desired location
            if (modGWaySupport.varErrorCode != 0)
            {
                mtdGWayFoutBoodschapRet = parMethodNaam + ":\r\n" + modGWaySupport.varErrorMessage;
            }
            else if (Information.Err().Number == 0)
            {
                mtdGWayFoutBoodschapRet = "";
            }
            else
            {
                mtdGWayFoutBoodschapRet = parMethodNaam + ":\r\n" + Information.Err().Description;
            }

            return mtdGWayFoutBoodschapRet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public int mtdGWayLandIDRead(string parLandCode, string parLandnaam)
        {
            int mtdGWayLandIDReadRet = default;
            try
            {
                // --- Clean Errors
                modGWaySupport.mtdGWayErrClean(true);
                // A result of 0 means no country matched the code and name pair.
                int landId = _cachingLandController.GetLandId(parLandCode, parLandnaam);
                if (landId == 0)
                {
                    // Falls back to the general country id for the Nederland region, so an unknown
                    // code or name still yields a usable id instead of 0.
                    landId = _cachingLandController.GetAlgemeenLandIdByLandSoort(FendaVel.Business.Models.Landen.LandRegio.Nederland);
                }
                mtdGWayLandIDReadRet = landId;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                // The description and number are copied into modGWaySupport before Raise, so
                // mtdGWayFoutBoodschap can still report them.
                modGWaySupport.varErrorMessage = Information.Err().Description;
                modGWaySupport.varErrorCode = Information.Err().Number;
                // Raise throws a new VB error with the same number and description, naming this
                // method as its source.
                Information.Err().Raise(Information.Err().Number, "mtdGWayLandIDRead", Information.Err().Description);
                ProjectData.ClearProjectError();
            }

            return mtdGWayLandIDReadRet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public string mtdGWayLandNaamRead(int parLandID)
        {
            string mtdGWayLandNaamReadRet = default;
            try
            {
                // Unlike the other lookups, no error state is cleared first. Any error recorded
                // earlier stays in modGWaySupport.
                mtdGWayLandNaamReadRet = _cachingLandController.GetLandByLandId(parLandID).Naam;
            }
            catch (Exception generatedexceptionName)
            {
                ProjectData.SetProjectError(generatedexceptionName);
                modGWaySupport.varErrorMessage = Information.Err().Description;
                modGWaySupport.varErrorCode = Information.Err().Number;
                Information.Err().Raise(Information.Err().Number, "mtdGWayLandNaamRead", Information.Err().Description);
                ProjectData.ClearProjectError();
            }

            return mtdGWayLandNaamReadRet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public string mtdGWayLandCodeISORead(int parLandID)
        {
            string mtdGWayLandCodeISOReadRet = default;
            try
            {
                // --- Clean Errors
                modGWaySupport.mtdGWayErrClean(true);
                // Returns the ISO code field of the cached country. The country id lookup goes
                // through the same controller as the name lookup.
                mtdGWayLandCodeISOReadRet = _cachingLandController.GetLandByLandId(parLandID).LandcodeISO;
            }
            catch (Exception generatedexceptionName)
            {
                ProjectData.SetProjectError(generatedexceptionName);
                modGWaySupport.varErrorMessage = Information.Err().Description;
                modGWaySupport.varErrorCode = Information.Err().Number;
                Information.Err().Raise(Information.Err().Number, "mtdGWayLandCodeISORead", Information.Err().Description);
                ProjectData.ClearProjectError();
            }

            return mtdGWayLandCodeISOReadRet;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.NoOptimization)]
        public string mtdGWayLandCodeRead(int parLandID)
        {
            string mtdGWayLandCodeReadRet = default;
            try
            {
                // --- Clean Errors
                modGWaySupport.mtdGWayErrClean(true);
                // Uses the controller's dedicated code lookup by id, not the country record that
                // the name and ISO lookups read.
                mtdGWayLandCodeReadRet = _cachingLandController.GetLandCodeByLandId(parLandID);
            }
            catch (Exception generatedexceptionName)
            {
                ProjectData.SetProjectError(generatedexceptionName);
                modGWaySupport.varErrorMessage = Information.Err().Description;
                modGWaySupport.varErrorCode = Information.Err().Number;
                Information.Err().Raise(Information.Err().Number, "mtdGWayLandCodeRead", Information.Err().Description);
                ProjectData.ClearProjectError();
            }

            return mtdGWayLandCodeReadRet;
        }
    }
}
