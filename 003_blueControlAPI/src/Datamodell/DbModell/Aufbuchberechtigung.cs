/*
 * Entity for tblAufbuchberechtigung, holding a required number plus child collections of time
 * entries and location entries. Besides resolving its data manager and field-control id, it
 * supplies a per-property hook for change logging. For the time-entry list, the hook compares the
 * old and new entity and builds one protocol entry that lists both sets of validity periods. For
 * every other property name, it returns NoResult.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq.Expressions;
using System.Text;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DbModell
{
    [Table("tblAufbuchberechtigung")]
    public class Aufbuchberechtigung : BasicWertemenge, Interface.IHasDataManager<Aufbuchberechtigung>, Interface.IHasFeldsteuerungObjektId<Aufbuchberechtigung>, IHasAenderungSonderlocke<Aufbuchberechtigung>
    {
        [Required]
        [Column("nummer")]
        public int Nummer { get; set; }
        
        /// <summary>
        /// Initialised to empty lists, so the change-log code below can read Count without a null
        /// check.
        /// </summary>
        public ICollection<AufbuchberechtigungZeit> AufbuchberechtigungZeitList { get; set; } = [];
        public ICollection<AufbuchberechtigungOrt> AufbuchberechtigungOrtList { get; set; } = [];

        #region IDataManager

        public static blueControlAPI.Interface.DataManager.IBaseDataManager<Aufbuchberechtigung> GetDataManager(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment)
            => apiEnvironment.ResolveService<blueControlAPI.Interface.DataManager.IAufbuchberechtigungenManager>();
        public static DTO.FeldsteuerungDTO.FeldsteuerungObjektId GetFeldsteuerungObjektId()
            => DTO.FeldsteuerungDTO.FeldsteuerungObjektId.Aufbuchberechtigung;

        #endregion IDataManager

        #region IHasAenderungSonderlocke
        public static async Task<OptionalResult<FeldAenderungsprotokoll>> GetFeldAenderungsprotokollAsync(blueControlAPI.Interface.General.IApiEnvironment apiEnvironment,
            Aufbuchberechtigung alteEntity, Aufbuchberechtigung neueEntity, string propertyName)
        {
            // Only AufbuchberechtigungZeitList is handled here; AufbuchberechtigungOrtList and all
            // other names reach NoResult. A null from the helper still counts as a result, meaning
            // the property was handled and there is nothing to log, which is distinct from
            // NoResult.
            return propertyName switch
            {
                nameof(AufbuchberechtigungZeitList) => await GetAufbuchberechtigungZeitListAenderungen(alteEntity, neueEntity),
                _ => OptionalResult.NoResult<FeldAenderungsprotokoll>(),
            };
        }

        /// <summary>
        /// Returns a completed task because it does no I/O; the Task wrapper only fits the async
        /// caller.
        /// </summary>
        private static Task<FeldAenderungsprotokoll?> GetAufbuchberechtigungZeitListAenderungen(Aufbuchberechtigung alteEntity,
                                Aufbuchberechtigung neueEntity)
        {
            // Two empty lists mean no change, so no entry is written.
            if (alteEntity.AufbuchberechtigungZeitList.Count == 0 && neueEntity.AufbuchberechtigungZeitList.Count == 0)
                return Task.FromResult<FeldAenderungsprotokoll?>(null);
            // Only lists of equal length are compared as sets, which ignores order. Lists of
            // different lengths skip straight to building an entry. Duplicates collapse in the
            // sets: old [A, A, B] and new [A, B, B] both have count 3 and both become {A, B}, so
            // they compare equal.
            if (alteEntity.AufbuchberechtigungZeitList.Count == neueEntity.AufbuchberechtigungZeitList.Count)
            {
                HashSet<AufbuchberechtigungZeit> alteListHashSet = alteEntity.AufbuchberechtigungZeitList.ToHashSet(new AufbuchberechtigungZeitComparer());
                HashSet<AufbuchberechtigungZeit> neueListHashSet = neueEntity.AufbuchberechtigungZeitList.ToHashSet(new AufbuchberechtigungZeitComparer());

                if (alteListHashSet.SetEquals(neueListHashSet))
                    return Task.FromResult<FeldAenderungsprotokoll?>(null);

            }

            // Writes each entry as GueltigVon and GueltigBis in yyyy-MM-dd form, joined by an
            // arrow padded with non-breaking spaces. A null GueltigBis formats as an empty string,
            // leaving the right side blank.
            Action<StringBuilder, AufbuchberechtigungZeit> beschreibungAppendAction = (sb, e) =>
            {
                sb.Append($"{e.GueltigVon.Date:yyyy-MM-dd}\u00A0=>\u00A0{e.GueltigBis:yyyy-MM-dd}");
            };

            // Logs the complete old and new lists, one period per line, under the list's property
            // name, rather than only the entries that differ.
            return Task.FromResult<FeldAenderungsprotokoll?>(new FeldAenderungsprotokoll()
            {
                FeldBezeichnung = nameof(AufbuchberechtigungZeitList),
                WertAlt = alteEntity.AufbuchberechtigungZeitList.ToStringWithSeparator(beschreibungAppendAction, Environment.NewLine),
                WertNeu = neueEntity.AufbuchberechtigungZeitList.ToStringWithSeparator(beschreibungAppendAction, Environment.NewLine)
            });
        }
        #endregion IHasAenderungSonderlocke

        /// <summary>
        /// Two entries are equal when both GueltigVon and GueltigBis match. Id, ZeitprofilId and
        /// the parent reference are ignored, so entries that differ only in those fields compare
        /// equal.
        /// </summary>
        private class AufbuchberechtigungZeitComparer : EqualityComparer<AufbuchberechtigungZeit>
        {
            public override bool Equals(AufbuchberechtigungZeit? x, AufbuchberechtigungZeit? y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (x is null || y is null) return false;
                if(!x.GueltigVon.Equals(y.GueltigVon))
                    return false;
                if (!x.GueltigBis.Equals(y.GueltigBis))
                    return false;

                return true;
            }

            public override int GetHashCode(AufbuchberechtigungZeit obj)
            {
                // Hashes the same two fields that Equals compares, so equal entries land in the
                // same HashSet bucket.
                return HashCode.Combine(obj.GueltigVon, obj.GueltigBis);
            }
        }
    }
}
