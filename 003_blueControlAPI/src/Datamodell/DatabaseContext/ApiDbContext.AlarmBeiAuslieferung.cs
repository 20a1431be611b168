using System;
using Microsoft.EntityFrameworkCore;
using Alarmtypen = blueControlAPI.Helper.GlobalEnums.Alarmtypen;

namespace blueControlAPI.Datamodell.DatabaseContext
{
    #region ApiDbContext
    /// <summary>
    /// Repräsentiert den Datenbankkontext für die BlueControl-API.
    /// Verwaltet alle Entitäten und deren Persistierung.
    /// </summary>
    public sealed partial class ApiDbContext : DbContext
    {
        /// <summary>
        /// Determines whether an alarm is acknowledged at the point of issuing.
        /// </summary>
        private static Boolean WirdAlarmBeiAuslieferungQuittiert(Alarmtypen alarmtyp)
            => alarmtyp switch
            {
                Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch
                or Alarmtypen.TuerkomponenteUhrUngueltig
                or Alarmtypen.TuerkomponenteEventlisteFastVoll
                or Alarmtypen.AlarmTuerAufbruch
                or Alarmtypen.AlarmTuerZuLangeOffen
                or Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht
                or Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten
                or Alarmtypen.FailedToLockIdentMediumVirally
                or Alarmtypen.LocalVnCommandExpired
                    => true,
                _ => false
            };

        /// <summary>
        /// Determines whether an alarm is active at the point of issuing.
        /// </summary>
        private static Boolean IsAlarmBeiAuslieferungAktiv(Alarmtypen alarmtyp)
            => WirdAlarmBeiAuslieferungQuittiert(alarmtyp)
               || alarmtyp switch
               {
                   Alarmtypen.TuerkomponenteBatterieInnenwiderstandKritisch
                   or Alarmtypen.DatenbanksicherungFehlgeschlagen
                   or Alarmtypen.TuerkomponenteBatterieKapazitaetVerbraucht
                   or Alarmtypen.TuerkomponenteBatterieLebensdauerUeberschritten
                   or Alarmtypen.NewVersionAvailable
                       => true,
                   _ => false
               };

        /// <summary>
        /// Determines whether a newly issued alarm appears on the dashboard.
        /// </summary>
        private static Boolean IsAlarmBeiAuslieferungImDashboard(Alarmtypen alarmtyp)
            => alarmtyp != Alarmtypen.NewVersionAvailable
               && IsAlarmBeiAuslieferungAktiv(alarmtyp);
    }
    #endregion
}
