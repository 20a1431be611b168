/*
 * Builds a query of Einzelschliessung rows for the door component behind one actor. A missing
 * actor id, an unknown actor or an actor without a Tuerkomponente returns an empty query instead
 * of null, so callers can still chain onto it. Which rows are returned depends on the component.
 * Offline components return only the actor's own rows. An Aufbuchleser can also return rows from
 * offline components whose Aufbuchberechtigung lists it. Any other online component returns all of
 * the actor's rows. Each branch passes upToCutOff to IfHasValueThenWhere with a BerechtigungChange
 * <= cutoff filter.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager
{
    public partial class BerechtigungenManager : BaseDataManager<Berechtigung, BerechtigungDTO>, IBerechtigungenManager
    {
        /// <summary>
        /// Liefert den Queryable für Einzelschliessungen. Kann ein Kappdatum entgegennehmen
        /// </summary>
        /// <param name="upToCutOff"></param>
        /// <param name="aktorId"></param>
        /// <param name="localOnly"></param>
        /// <returns></returns>
        public async Task<IQueryable<Einzelschliessung>> LockForPerson(long? aktorId, DateTime? upToCutOff,
            bool localOnly)
        {
            if (aktorId == null)
            {
                // Where(_ => false) keeps the same IQueryable type but matches no rows, so callers
                // can still add filters or Concat onto it.
                return this.EinzelschliessungDbSet.Where(_ => false);
            }
            // FindAsync looks the actor up by primary key.
            Aktor? aktor = await DbContext.Aktoren.FindAsync(aktorId.Value);
            if (aktor == null)
            {
                return this.EinzelschliessungDbSet.Where(_ => false);
            }

            // Loads the Tuerkomponente reference so that the null check below sees the stored
            // relation.
            await DbContext.EnsureReferenceLoadedAsync(aktor, a => a.Tuerkomponente);
            var tuerkomponente = aktor.Tuerkomponente;
            if (tuerkomponente == null)
            {
                return this.EinzelschliessungDbSet.Where(_ => false);
            }

            // On an offline component, Aufbuchung media from other doors do not count here. Only
            // rows of this actor are kept, and only where the medium is not an Aufbuchung medium
            // or is General.
            if (!tuerkomponente.OnlineKomponente)
            {
                //Den Stranginhalt nur von dem aktuell betrachteten Aktor anzeigen
                return this.EinzelschliessungDbSet.Where(b => b.Aktor.Id == aktorId &&
                                                              (b.Schliessmedium.Aufbuchung == false
                                                               || b.Schliessmedium.General)
                        )
                    .IfHasValueThenWhere(
                        upToCutOff,
                        upTo => b => b.BerechtigungChange <= upTo);
            }
            // An online Aufbuchleser selects by TuerkomponenteId, not by actor id, so rows of
            // every actor on this component are included.
            if (tuerkomponente.Bauform ==
                DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser)
            {
                //Wenn es sich um den Aufbuchleser handelt, die Einzelschliessungen dieser Türkomponente ausgeben
                var einzelnsSet = this.EinzelschliessungDbSet.Where(b => b.Aktor.TuerkomponenteId == tuerkomponente.Id)
                    .IfHasValueThenWhere(
                        upToCutOff,
                        upTo => b => b.BerechtigungChange <= upTo);
                // With localOnly set, the rows of offline doors are left out.
                if (localOnly)
                {
                    return einzelnsSet;
                }
                // ...und Einzelschliessungen von Offline-Komponenten mit Aufbuchberechtigungen,
                // deren Aufbuchorte diese Türkomponente enthalten.
                return einzelnsSet.Concat(this.EinzelschliessungDbSet
                        .Where(c => c.Aktor.Tuerkomponente.Id != tuerkomponente.Id
                                    && c.Aktor.Tuerkomponente.OnlineKomponente == false
                                    && c.Schliessmedium.Aufbuchung == true
                                    && c.Schliessmedium.Aufbuchberechtigung != null
                                    && c.Schliessmedium.Aufbuchberechtigung.AufbuchberechtigungOrtList
                                        .Any(ao => ao.TuerkomponenteId == tuerkomponente.Id)
                    )
                    .IfHasValueThenWhere(upToCutOff, upTo => c => c.BerechtigungChange <= upTo));
            }
            // Alle Einzelschliessungen des Aktors ausgeben
            return this.EinzelschliessungDbSet.Where(b => b.Aktor.Id == aktorId)
                .IfHasValueThenWhere(upToCutOff, upTo => b => b.BerechtigungChange <= upTo);
        }
    }
}
