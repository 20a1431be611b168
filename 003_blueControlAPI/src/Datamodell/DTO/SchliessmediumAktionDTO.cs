/*
 * Models one logged action on a Schliessmedium, together with the programming device and users
 * involved. TypeUebersetzen turns the action kind into a localized label. ListQueryParameters
 * holds the filters for paging through these actions, sorted by creation time unless a caller sets
 * another order.
 */
using System;
using System.Collections.Generic;
using blueControlAPI.Datamodell.DTO;
using Microsoft.Extensions.Localization;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Helper.Extensions;
using blueControl.Interceptors;
using blueControlAPI.Helper;

namespace blueControlAPI.Datamodell.DTO
{
    public class SchliessmediumAktionDTO : BaseDataFieldsDTO
    {
        /// <summary>
        /// Starts empty rather than null, so readers need no null check.
        /// </summary>
        public string DisplayValue { get; set; } = String.Empty;
        /// <summary>
        /// Each new instance is stamped with its creation time in UTC unless a value is assigned.
        /// </summary>
        public DateTime UhrzeitErstellt { get; set; } = DateTime.UtcNow;
        /// <summary>
        /// These two are public fields, not properties, so a serializer that handles only
        /// properties by default will skip them.
        /// </summary>
        public BenutzerKurzDTO? ErstelltBenutzer;
        public BenutzerKurzDTO? GeaendertBenutzer;

        /// <summary>
        /// Each declared Type has its own arm that looks up a fixed L10n key through ValueForKey.
        /// Only a numeric value that names no member reaches the discard arm, for example (Type)18.
        /// That arm asks ValueForPropertyName for the L10n.SchliessmediumAktion property named by
        /// type.ToStringType(). A new member needs its own arm here, or it falls through to that
        /// lookup.
        /// </summary>
        public static string TypeUebersetzen(Type type, IStringLocalizer<L10n> loc)
        {
            return type switch
            {
                Type.None => loc.ValueForKey(L10n.SchliessmediumAktion.None),
                Type.Added => loc.ValueForKey(L10n.SchliessmediumAktion.Added),
                Type.Neutralized => loc.ValueForKey(L10n.SchliessmediumAktion.Neutralized),
                Type.Identified => loc.ValueForKey(L10n.SchliessmediumAktion.Identified),
                Type.Locked => loc.ValueForKey(L10n.SchliessmediumAktion.Locked),
                Type.Unlocked => loc.ValueForKey(L10n.SchliessmediumAktion.Unlocked),
                Type.MarkedAsDefective => loc.ValueForKey(L10n.SchliessmediumAktion.MarkedAsDefective),
                Type.SynchronizedViaProgrammingDevice => loc.ValueForKey(L10n.SchliessmediumAktion.SynchronizedViaProgrammingDevice),
                Type.SynchronizedViaVn => loc.ValueForKey(L10n.SchliessmediumAktion.SynchronizedViaVn),
                Type.SynchronizedViaUsbOrProgrammingDevice => loc.ValueForKey(L10n.SchliessmediumAktion.SynchronizedViaUsbOrProgrammingDevice),
                Type.ConvertedToVn => loc.ValueForKey(L10n.SchliessmediumAktion.ConvertedToVn),
                Type.ConvertedToGeneral => loc.ValueForKey(L10n.SchliessmediumAktion.ConvertedToGeneral),
                Type.FirmwareUpdateInstallationStarted => loc.ValueForKey(L10n.SchliessmediumAktion.FirmwareUpdateInstallationStarted),
                Type.FirmwareUpdateInstallationFinished => loc.ValueForKey(L10n.SchliessmediumAktion.FirmwareUpdateInstallationFinished),
                Type.FirmwareUpdateAborted => loc.ValueForKey(L10n.SchliessmediumAktion.FirmwareUpdateAborted),
                Type.TimeSet => loc.ValueForKey(L10n.SchliessmediumAktion.TimeSet),
                Type.TimeSetVn => loc.ValueForKey(L10n.SchliessmediumAktion.TimeSetVn),
                Type.LockedViral => loc.ValueForKey(L10n.SchliessmediumAktion.LockedViral),
                _ => loc.ValueForPropertyName(typeof(L10n.SchliessmediumAktion), type.ToStringType()),
            };
        }
        /// <summary>
        /// The values run from 0 to 17 with no gaps, but the source order is not numeric:
        /// LockedViral (17) sits beside Locked, and SynchronizedViaUsbOrProgrammingDevice (16) sits
        /// beside the other sync kinds. The next new member should take 18, and existing numbers
        /// must stay as they are.
        /// </summary>
        public enum Type
        {
            None = 0,
            Added = 1,
            Neutralized = 2,
            Identified = 3,
            Locked = 4,
            LockedViral = 17,
            Unlocked = 5,
            MarkedAsDefective = 6,
            SynchronizedViaProgrammingDevice = 7,
            SynchronizedViaVn = 8,
            SynchronizedViaUsbOrProgrammingDevice = 16,
            ConvertedToVn = 9,
            ConvertedToGeneral = 10,
            FirmwareUpdateInstallationStarted = 11,
            FirmwareUpdateInstallationFinished = 12,
            FirmwareUpdateAborted = 13,
            TimeSet = 14,
            TimeSetVn = 15
        }
        public Type AktionType { get; set; }
        public SchliessmediumKurzDTO? Schliessmedium { get; set; }

        public ProgrammiergeraetKurzDTO? Programmiergeraet { get; set; }

        /// <summary>
        /// Defaults to sorting by UhrzeitErstellt.
        /// </summary>
        public class ListQueryParameters : PagingQueryParameters
        {
            public override string? SortBy { get; set; } = "UhrzeitErstellt";
            public List<Type> AktionType { get; set; } = new List<Type>();
            /// <summary>
            /// Defaults to null, not to an empty list like the other id filters, so code that reads
            /// it must check for null.
            /// </summary>
            public List<long> SchliessmediumId { get; set; } = null;
            public List<long> ProgrammiergeraeteId { get; set; } = new List<long>();
            public List<long> BenutzerId { get; set; } = new List<long>();
            /// <summary>
            /// The start and end default to DateTime.MinValue and DateTime.MaxValue, so if they are
            /// left unset the range covers every representable DateTime.
            /// </summary>
            public DateTime DateTimeStart { get; set; } = DateTime.MinValue;
            public DateTime DateTimeEnd { get; set; } = DateTime.MaxValue;
        }
    }

}
