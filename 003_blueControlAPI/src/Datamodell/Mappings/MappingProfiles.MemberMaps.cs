/*
 * Static helpers that each fill one DTO member through AutoMapper's MapFrom, mostly with values
 * taken from related door, terminal or command data. Each helper receives a member configuration
 * expression and only sets its source expression. Null navigation properties give a null result
 * instead of being dereferenced. The helpers share no state, so they can be used in any order.
 */
using System.Linq;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.Datamodell.Mappings
{
    /// <summary>
    ///     Alle Mapping-Regeln zwischen DB-Modellen und DTOs
    /// </summary>
    public partial class MappingProfiles : Profile
    {
        private static void MapGueltigBisDeaktiviert(IMemberConfigurationExpression<Tuer, TuerDTO, bool?> o)
        {
            // A null component collection gives null, which stays distinct from false. Otherwise
            // the result is true if any component sets either disable flag. An empty list gives
            // false.
            o.MapFrom(s => s.Tuerkomponenten == null
                ? null
                : (bool?)s.Tuerkomponenten.Any(tk => tk.DisableGueltigBis || tk.DisableGueltigBisFuerPoweradapterschliessung));
        }

        private static void MapCommIstServiceTuerkomponente(IMemberConfigurationExpression<Tuerkomponente, CommTuerkomponenteDTO, bool> o)
        {
            // True exactly when a service component id is set, whatever that id's value.
            o.MapFrom(e => e.ServiceTuerkomponenteId != null);
        }

        private static void MapTuernummer(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteDTO, int?> o)
        {
            // If the component has no door, the door number maps to null.
            o.MapFrom(tk => tk.Tuer != null ? tk.Tuer.Tuernummer : null);
        }

        private static void MapTuergruppeId(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteDTO, long?> o)
        {
            o.MapFrom(tk => tk.Tuer != null ? tk.Tuer.TuergruppeId : null);
        }

        private static void MapStandortId(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteDTO, long?> o)
        {
            // The cast gives the conditional a nullable type, so null can be the other branch.
            o.MapFrom(tk => tk.Tuer != null ? (long?)tk.Tuer.StandortId : null);
        }

        private static void MapIstServiceTuerkomponente(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteDTO, bool> o)
        {
            // Same rule as the communication DTO: any non-null service component id means true.
            o.MapFrom(e => e.ServiceTuerkomponenteId != null);
        }

        private static void MapMatrixTuernummer(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteMatrixDTO, int?> o)
        {
            // The matrix DTO repeats the door-derived lookups of the plain component DTO with the
            // same null handling.
            o.MapFrom(tk => tk.Tuer != null ? tk.Tuer.Tuernummer : null);
        }

        private static void MapMatrixTuergruppeId(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteMatrixDTO, long?> o)
        {
            o.MapFrom(tk => tk.Tuer != null ? tk.Tuer.TuergruppeId : null);
        }

        private static void MapMatrixStandortId(IMemberConfigurationExpression<Tuerkomponente, TuerkomponenteMatrixDTO, long?> o)
        {
            o.MapFrom(tk => tk.Tuer != null ? (long?)tk.Tuer.StandortId : null);
        }

        private static void MapHardwareversion(IMemberConfigurationExpression<Tuerkomponente, TouchTerminalKurzDTO, string> o)
        {
            // All three parts must be present, or the result is null. For example, system 2, type
            // 1 and iteration 3 give "2.1.3".
            o.MapFrom(tk => tk.TouchTerminal != null
                            && tk.TouchTerminal.HardwareversionSystemId != null
                            && tk.TouchTerminal.HardwareversionTypId != null
                            && tk.TouchTerminal.HardwareversionIteration != null
                ? tk.TouchTerminal.HardwareversionSystemId + "." + tk.TouchTerminal.HardwareversionTypId + "." + tk.TouchTerminal.HardwareversionIteration
                : null);
        }

        private static void MapFirmwareversion(IMemberConfigurationExpression<Tuerkomponente, TouchTerminalKurzDTO, string> o)
        {
            // The version string is built as major.minor.patch, so 1, 4 and 0 give "1.4.0". Any
            // missing part gives null.
            o.MapFrom(tk => tk.TouchTerminal != null
                            && tk.TouchTerminal.FirmwareversionMajor != null
                            && tk.TouchTerminal.FirmwareversionMinor != null
                            && tk.TouchTerminal.FirmwareversionPatch != null
                ? tk.TouchTerminal.FirmwareversionMajor + "." + tk.TouchTerminal.FirmwareversionMinor + "." + tk.TouchTerminal.FirmwareversionPatch
                : null);
        }

        private static void MapGlobalAnzahlGebucht(IMemberConfigurationExpression<VnBefehlGlobal, VnBefehlGlobalDTO, int> o)
        {
            // Only media with a BookUpTime count as booked, and an empty collection gives 0.
            o.MapFrom(s => s.Identmedien.Count(im => im.BookUpTime != null));
        }

        private static void MapGlobalAnzahlErfolgreich(IMemberConfigurationExpression<VnBefehlGlobal, VnBefehlGlobalDTO, int> o)
        {
            // Only responses whose result equals Success are counted, and every other result is
            // left out.
            o.MapFrom(s => s.Responses.Count(r => r.Result == VnBefehlResult.Success));
        }

        private static void MapLocalAnzahlGebucht(IMemberConfigurationExpression<VnBefehlLocal, VnBefehlLocalDTO, int> o)
        {
            // The local command uses the same booking count as the global one.
            o.MapFrom(s => s.Identmedien.Count(im => im.BookUpTime != null));
        }
    }
}
