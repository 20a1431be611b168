/*
 * Bundles one single-lock permission with its actuator, locking medium and door component. It also
 * carries the related group, group module, person, location, door, door type and door group when
 * present.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Worker.Aenderungen
{
    public class BerechtigungInfo
    {
        public required Aktor Aktor { get; init; }

        public required Einzelschliessung Berechtigung { get; init; }

        public Berechtigungsgruppe? Berechtigungsgruppe { get; init; }

        public Berechtigungsgruppenbaustein? Berechtigungsgruppenbaustein { get; init; }

        public Person? Person { get; init; }

        public required Schliessmedium Schliessmedium { get; init; }

        public Standort? Standort { get; init; }

        public Tuer? Tuer { get; init; }

        public Tuerart? Tuerart { get; init; }

        public Tuergruppe? Tuergruppe { get; init; }

        /// <summary>
        /// Initialized with null!, so the type says non-null, but the property stays null when an
        /// initializer omits it.
        /// </summary>
        public Tuerkomponente Tuerkomponente { get; init; } = null!;
    }
}
