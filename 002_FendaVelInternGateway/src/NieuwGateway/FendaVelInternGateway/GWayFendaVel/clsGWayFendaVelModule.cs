/*
 * Holds one process-wide static flag, OpenAdministratieSilent, which starts as false.
 */
namespace BraveNor
{
    internal class clsGWayFendaVelModule
    {
        private static bool _OpenAdministratieSilent;
        static clsGWayFendaVelModule()
        {
            OpenAdministratieSilent = false;
        }

        public static bool OpenAdministratieSilent { get => _OpenAdministratieSilent; set => _OpenAdministratieSilent = value; }
    }
}
