// Stand-in for the FendaVel host's country service (FendaVel.Business.Interfaces.Landen) and its country model.
using System;
using System.Collections.Generic;
using System.Linq;
using FendaVel.Business.Models.Landen;

namespace FendaVel.Business.Models.Landen
{
    public enum LandRegio { Nederland, EU, BuitenEU }

    public class Land
    {
        public int LandId { get; set; }
        public string Code { get; set; }
        public string LandcodeISO { get; set; }
        public string Naam { get; set; }
        public LandRegio Regio { get; set; }
    }
}

namespace FendaVel.Business.Interfaces.Landen
{
    public interface ICachingLandController
    {
        int GetLandId(string code, string naam);
        int GetAlgemeenLandIdByLandSoort(LandRegio regio);
        Land GetLandByLandId(int landId);
        string GetLandCodeByLandId(int landId);
    }

    // Answers from the small table of countries it holds; 0 or null for what it does not know.
    public class CachingLandController : ICachingLandController
    {
        private readonly List<Land> _landen = new List<Land>
        {
            new Land { LandId = 1, Code = "NL", LandcodeISO = "NL", Naam = "Nederland", Regio = LandRegio.Nederland },
            new Land { LandId = 2, Code = "B", LandcodeISO = "BE", Naam = "België", Regio = LandRegio.EU },
            new Land { LandId = 3, Code = "D", LandcodeISO = "DE", Naam = "Duitsland", Regio = LandRegio.EU },
            new Land { LandId = 4, Code = "USA", LandcodeISO = "US", Naam = "Verenigde Staten", Regio = LandRegio.BuitenEU },
        };

        public int GetLandId(string code, string naam)
        {
            Land land = _landen.FirstOrDefault(l => string.Equals(l.Code, code, StringComparison.OrdinalIgnoreCase))
                ?? _landen.FirstOrDefault(l => string.Equals(l.Naam, naam, StringComparison.OrdinalIgnoreCase));
            return land?.LandId ?? 0;
        }

        public int GetAlgemeenLandIdByLandSoort(LandRegio regio) => _landen.FirstOrDefault(l => l.Regio == regio)?.LandId ?? 0;

        public Land GetLandByLandId(int landId) => _landen.FirstOrDefault(l => l.LandId == landId);

        public string GetLandCodeByLandId(int landId) => GetLandByLandId(landId)?.Code;
    }
}
