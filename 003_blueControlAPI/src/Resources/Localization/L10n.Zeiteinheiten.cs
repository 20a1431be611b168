using System.CodeDom.Compiler;

namespace blueControlAPI.Resources.Localization
{
    public sealed partial class L10n
    {
        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class WarnungZeitlicheGueltigkeitDlg
        {
            public static readonly string ButtonText = "WarnungZeitlicheGueltigkeitDlg.ButtonText";
            public static readonly string Text1 = "WarnungZeitlicheGueltigkeitDlg.Text1";
            public static readonly string Text2 = "WarnungZeitlicheGueltigkeitDlg.Text2";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class WifiAuth
        {
            public static readonly string Keine = "WifiAuth.Keine";
            public static readonly string Titel = "WifiAuth.Titel";
            public static readonly string WEP = "WifiAuth.WEP";
            public static readonly string WPA = "WifiAuth.WPA";
            public static readonly string WPA2 = "WifiAuth.WPA2";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class Wochentage
        {
            public static readonly string _1 = "wochentage.1";
            public static readonly string _2 = "wochentage.2";
            public static readonly string _3 = "wochentage.3";
            public static readonly string _4 = "wochentage.4";
            public static readonly string _5 = "wochentage.5";
            public static readonly string _6 = "wochentage.6";
            public static readonly string _7 = "wochentage.7";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class Zeiteinheiten
        {
            public static readonly string day = "Zeiteinheiten.day";
            public static readonly string hour = "Zeiteinheiten.hour";
            public static readonly string min = "Zeiteinheiten.min";
            public static readonly string month = "Zeiteinheiten.month";
            public static readonly string quart = "Zeiteinheiten.quart";
            public static readonly string sec = "Zeiteinheiten.sec";
            public static readonly string week = "Zeiteinheiten.week";
            public static readonly string year = "Zeiteinheiten.year";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class ZeiteinheitenAbkuerzung
        {
            public static readonly string day = "ZeiteinheitenAbkuerzung.day";
            public static readonly string hour = "ZeiteinheitenAbkuerzung.hour";
            public static readonly string min = "ZeiteinheitenAbkuerzung.min";
            public static readonly string month = "ZeiteinheitenAbkuerzung.month";
            public static readonly string quart = "ZeiteinheitenAbkuerzung.quart";
            public static readonly string sec = "ZeiteinheitenAbkuerzung.sec";
            public static readonly string week = "ZeiteinheitenAbkuerzung.week";
            public static readonly string year = "ZeiteinheitenAbkuerzung.year";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class ZeiteinheitenPlural
        {
            public static readonly string day = "ZeiteinheitenPlural.day";
            public static readonly string hour = "ZeiteinheitenPlural.hour";
            public static readonly string min = "ZeiteinheitenPlural.min";
            public static readonly string month = "ZeiteinheitenPlural.month";
            public static readonly string quart = "ZeiteinheitenPlural.quart";
            public static readonly string sec = "ZeiteinheitenPlural.sec";
            public static readonly string week = "ZeiteinheitenPlural.week";
            public static readonly string year = "ZeiteinheitenPlural.year";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class ZeitprofileGrp
        {
            public static readonly string iTextTageslisteBody = "ZeitprofileGrp.iTextTageslisteBody";
            public static readonly string iTextTageslisteHeader = "ZeitprofileGrp.iTextTageslisteHeader";
            public static readonly string OptimiereIntervalleHint = "ZeitprofileGrp.OptimiereIntervalleHint";
            public static readonly string ZeitprofilAuswahlTypHinweis = "ZeitprofileGrp.ZeitprofilAuswahlTypHinweis";
            public static readonly string ZeitprofilNeuTypHinweis = "ZeitprofileGrp.ZeitprofilNeuTypHinweis";
            public static readonly string ZeitprofilTyp1 = "ZeitprofileGrp.ZeitprofilTyp1";
            public static readonly string ZeitprofilTyp1Hint = "ZeitprofileGrp.ZeitprofilTyp1Hint";
            public static readonly string ZeitprofilTyp2 = "ZeitprofileGrp.ZeitprofilTyp2";
            public static readonly string ZeitprofilTyp2Hint = "ZeitprofileGrp.ZeitprofilTyp2Hint";
            public static readonly string ZeitprofilTyp3 = "ZeitprofileGrp.ZeitprofilTyp3";
            public static readonly string ZeitprofilTyp3Hint = "ZeitprofileGrp.ZeitprofilTyp3Hint";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class Zeitprofiltypen
        {
            public static readonly string Global = "Zeitprofiltypen.Global";
            public static readonly string KomponentenSpezifisch = "Zeitprofiltypen.KomponentenSpezifisch";
            public static readonly string NurOnline = "Zeitprofiltypen.NurOnline";
            public static readonly string Spezifisch = "Zeitprofiltypen.Spezifisch";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class Zeitraum
        {
            public static readonly string AktuellerMonat = "Zeitraum.AktuellerMonat";
            public static readonly string AktuellesJahr = "Zeitraum.AktuellesJahr";
            public static readonly string AktuellesQuartal = "Zeitraum.AktuellesQuartal";
            public static readonly string AktuelleWoche = "Zeitraum.AktuelleWoche";
            public static readonly string Gestern = "Zeitraum.Gestern";
            public static readonly string Heute = "Zeitraum.Heute";
            public static readonly string LetzterMonat = "Zeitraum.LetzterMonat";
            public static readonly string LetztesJahr = "Zeitraum.LetztesJahr";
            public static readonly string LetztesQuartal = "Zeitraum.LetztesQuartal";
            public static readonly string LetzteWoche = "Zeitraum.LetzteWoche";
            public static readonly string Vorgestern = "Zeitraum.Vorgestern";
            public static readonly string VorletzterMonat = "Zeitraum.VorletzterMonat";
            public static readonly string VorletzteWoche = "Zeitraum.VorletzteWoche";
            public static readonly string _Zeitraum = "Zeitraum.Zeitraum";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class ZkzAktionEvent
        {
            public static readonly string Id33 = "ZkzAktionEvent.Id33";
            public static readonly string Id39 = "ZkzAktionEvent.Id39";
            public static readonly string Id65 = "ZkzAktionEvent.Id65";
        }

        [GeneratedCode("blueControl.Backend.SourceGenerator.LocalizationKeys.LocalizationKeyFileCodeGenerator", "1.6.1+61bd72ef01ef3bd64d2912cfacce727221cf3411")]
        public static class ZkzAusfuehrung
        {
            public static readonly string DreiZusatzmodule = "ZkzAusfuehrung.DreiZusatzmodule";
            public static readonly string EinZusatzmodul = "ZkzAusfuehrung.EinZusatzmodul";
            public static readonly string NurHauptmodul = "ZkzAusfuehrung.NurHauptmodul";
            public static readonly string ZweiZusatzmodule = "ZkzAusfuehrung.ZweiZusatzmodule";
        }
    }
}
