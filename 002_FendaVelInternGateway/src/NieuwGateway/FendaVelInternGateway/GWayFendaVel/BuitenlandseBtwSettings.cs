namespace BraveNor
{
    public class BuitenlandseBtwSettings
    {
        public BuitenlandseBtwSettings(bool factureerBuitenlandseBtw, bool factureerBuitenlandseBtwActive)
        {
            FactureerBuitenlandseBtw = factureerBuitenlandseBtw;
            FactureerBuitenlandseBtwActive = factureerBuitenlandseBtwActive;
        }

        public bool FactureerBuitenlandseBtw { get; }
        public bool FactureerBuitenlandseBtwActive { get; }
    }
}
