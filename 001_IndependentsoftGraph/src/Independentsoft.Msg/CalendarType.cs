namespace Independentsoft.Msg
{
    public enum CalendarType
    {
        None,
        Gregorian,
        GregorianUS,
        JapaneseEmperorEra,
        Taiwan,
        KoreanTangunEra,
        Hijri,
        Thai,
        HebrewLunar,
        GregorianMiddleEastFrench,
        GregorianArabic,
        GregorianTransliteratedEnglish,
        GregorianTransliteratedFrench,
        JapaneseLunar,
        ChineseLunar,
        SakaEra,
        LunarETOChinese,
        LunarETOKorean,
        LunarRokuyou,
        KoreanLunar,
        UmAlQura
    }
}
