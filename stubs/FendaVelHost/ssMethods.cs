// Stand-in for FendaVel's VB6-era library ssMethods (payment methods): the kind of direct-debit mandate.
namespace ssMethods
{
    public enum enmMachtigingSoort
    {
        encmsGeenMachtiging = 0,
        encmsDoorlopend = 1,
        encmsEenmalig = 2,
    }
}
