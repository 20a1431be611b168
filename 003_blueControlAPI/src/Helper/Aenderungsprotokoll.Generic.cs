using blueControlAPI.Datamodell.DataManager;
using blueControlAPI.Datamodell.DbModell;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using System.Collections;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;

namespace blueControlAPI.Helper
{
    /// <summary>
    /// Klasse zum Erstellen von Änderungsprotokollen, welche auf Änderungen an Entitäten reagiert
    /// und die Änderungen an der Entität in das Änderungsprotokoll schreibt.
    /// Diese Klasse ist für die Änderungsprotokollierung von Entitäten zuständig, welche 
    /// von <see cref="BaseDataFields"/> geerbt sind.
    /// </summary>
    /// <typeparam name="TEntity"></typeparam>
    public sealed class Aenderungsprotokoll<TEntity> where TEntity : BaseDataFields
    {
        private readonly IApiEnvironment _apiEnvironment;
        private readonly FeldsteuerungObjektId _tabellenId;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="apiEnvironment"><inheritdoc cref="IApiEnvironment" path="/summary"/></param>
        /// <param name="tabellenId">Die <see cref="FeldsteuerungObjektId">Tabellen Id</see> der zu überwachenden Entität.</param>
        public Aenderungsprotokoll(IApiEnvironment apiEnvironment, FeldsteuerungObjektId tabellenId)
        {
            _apiEnvironment = apiEnvironment;
            _tabellenId = tabellenId;
        }


        /// <summary>
        /// Schreibt die Änderungen an der Entität über den generischen Typen ins Änderungsprotokoll ein
        /// </summary>
        /// <param name="newEntity">Die neue Entität</param>
        /// <param name="oldEntity">Die alte Entität</param>
        /// <param name="aktionsTyp">Der <see cref="AktionsTyp">Aktionstyp</see> wird verwendet um diese Änderungen im Änderungsprotokoll zu klassifizieren.</param>
        /// <param name="indexBezeichnung">Die Indexbezeichnung des Satzes, welcher geändert wurde</param>
        /// <param name="principal">Der Principal, welcher die Änderungen vorgenommen hat, im Regelfall der Benutzer</param>
        /// <returns>Einen asynchronen <see cref="Task"/>.</returns>
        public async Task WriteProtokollAsync(TEntity newEntity, TEntity? oldEntity, AktionsTyp aktionsTyp, string indexBezeichnung, IBlueControlPrincipal principal)
        {
            // None is never logged; the call ends before any record is built, even when
            // oldEntity is null.
            if (aktionsTyp == AktionsTyp.None)
            {
                return;
            }
            SatzAenderungsprotokoll satzItem = new()
            {
                AktionsTyp = aktionsTyp,
                TabellenId = _tabellenId,
                TabellenBezeichnung = typeof(TEntity).Name,
                IndexId = newEntity.Id,
                IndexBezeichnung = indexBezeichnung
            };


            // Create and delete actions are logged as a bare record without field
            // details, so oldEntity is not needed for them and the record is added without saving
            // changes here.
            if (aktionsTyp is AktionsTyp.Angelegt or AktionsTyp.Geloescht or AktionsTyp.AutoGeloescht)
            {
                SatzAenderungsprotokollManager satzAenderungsprotokollManager = new(_apiEnvironment);
                await satzAenderungsprotokollManager.AddAsync(satzItem, principal, false);
            }
            else
            {
                // Any other action needs both versions for a field comparison; without an old
                // entity nothing at all is written.
                if (oldEntity is null)
                {
                    return;
                }

                var feldList = await FeldAenderungsprotokollErstellenAsync(oldEntity, newEntity);

                // No record entry is written for an update in which no field changed, so empty
                // "changed" rows never reach the protocol.
                if (feldList.Count == 0)
                {
                    // wenn keine Felder im Protokoll werden in den Datenmanager SatzAenderungsprotokoll auch nicht eingetragen
                    return;
                }

                SatzAenderungsprotokollManager satzAenderungsprotokollManager = new(_apiEnvironment);
                await satzAenderungsprotokollManager.AddAsync(satzItem, feldList, principal);
            }
        }


        /// <summary>
        /// Fügt mehrere Änderungsprotokollzeilen in einem Stapel ein.
        /// </summary>
        /// <param name="entries">Eine Sequenz von o.g. Tupeln. Die Elemente sind (Id, <see cref="AktionsTyp"/>, Bezeichnung).</param>
        /// <param name="principal">Der Principal (mit UserId), als den die Änderungen protokolliert werden sollen – typischerweise die anfragende Benutzerin (der anfragende Benutzer).</param>
        /// <returns></returns>
        public async Task WriteProtokollRangeAsync(IEnumerable<(long Id, AktionsTyp Aktion, string Bez)> entries, IBlueControlPrincipal principal)
        {
            // One record entry per tuple with no field comparison; an empty sequence produces an
            // empty list that is still handed to the manager, which stores it without a transaction
            // of its own.
            var protokolle = entries.Select(tuple =>
                new SatzAenderungsprotokoll
                {
                    AktionsTyp = tuple.Aktion,
                    TabellenId = _tabellenId,
                    TabellenBezeichnung = typeof(TEntity).Name,
                    IndexId = tuple.Id,
                    IndexBezeichnung = tuple.Bez
                }).ToList();

            var satzAenderungsprotokollManager = new SatzAenderungsprotokollManager(_apiEnvironment);
            await satzAenderungsprotokollManager.AddRangeAsync(protokolle, principal, false);
        }


        /// <summary>
        /// Vergleicht zwei Objekten Instanzen welche generische Daten enthalten und liefert alle Änderungen,
        /// welche in einer Liste von <see cref="FeldAenderungsprotokoll"/> zurück.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objektAlt">Das ursprüngliche Objekt</param>
        /// <param name="objektNeu">Das geänderte Objekt</param>
        /// <returns>Eine Liste von <see cref="FeldAenderungsprotokoll"/>, welche die Änderungen enthält. Wenn kein Objekt
        /// übergeben wird oder beide Objekte gleich sind, dann wird eine leere Liste zurück geliefert.</returns>
        private async Task<List<FeldAenderungsprotokoll>> FeldAenderungsprotokollErstellenAsync<T>(T? objektAlt, T? objektNeu)
        {
            // Identical references cannot differ, and a missing side gives nothing to compare;
            // both cases yield an empty list, which also ends the recursion for nested values.
            if (objektAlt == null || objektNeu == null || (object)objektAlt == (object)objektNeu)
            {
                return [];
            }

            // The special-case hook is taken from the old object only; without it a stub that
            // always answers NoResult is used, so every property falls through to the generic
            // comparison.
            var sonderlockeAenderung = objektAlt as IHasAenderungSonderlocke;
            Func<IApiEnvironment, object, object, string, Task<OptionalResult<FeldAenderungsprotokoll>>> getFeldAenderungsprotokollAsync
                = sonderlockeAenderung != null
                ? sonderlockeAenderung.GetFeldAenderungsprotokollAsync
                : (_, _, _, _) => Task.FromResult(OptionalResult.NoResult<FeldAenderungsprotokoll>());

            List<FeldAenderungsprotokoll> feldList = [];

            // Die Eigenschaften der Instanz eruieren.
            var typ = objektAlt.GetType();
            // Public instance properties of the runtime type, not of T, so properties of derived
            // entities are compared as well.
            PropertyInfo[] properties = typ.GetProperties();

            foreach (var property in properties)
            {
                // Die Eigenschaft zu überspringen, wenn sie das Attribut FeldAenderungIgnorierenAttribute hat
                if (property.GetCustomAttributes<FeldAenderungIgnorierenAttribute>().Any())
                {
                    continue;
                }


                // Es sollte zuerst "IHasAenderungSonderlocke" getestet werden, bevor andere Eigenschaften verarbeitet werden
                // und wenn ein Ergebnis zurück geliefert wird, dann wird die übliche Verarbeitung übersprungen.


                var tmpFeldItem = await getFeldAenderungsprotokollAsync(_apiEnvironment, objektAlt, objektNeu, property.Name);
                // A hook result overrides the generic handling for this property: a null value
                // means skip it, a non-null value is taken as is, apart from masking.
                if (tmpFeldItem.TryGetResult(out var tmpFeld))
                {
                    // Wenn feldItem zugewiesen ist, aber null ist, dann soll diese Eigenschaft übersprungen werden
                    if (tmpFeld == null)
                    {
                        continue;
                    }

                    // Masking is applied after the hook as well, so a hook cannot expose a value
                    // of a property marked for anonymisation.
                    if (property.GetCustomAttributes<FeldAenderungAnonymisierenAttribute>().Any())
                    {
                        tmpFeld.WertAlt = "*****";
                        tmpFeld.WertNeu = "*****";
                    }

                    feldList.Add(tmpFeld);
                    continue;
                }

                // Die Werte der zwei Instanzen für die aktuelle Eigenschaft
                var wertAlt = property.GetValue(objektAlt);
                var wertNeu = property.GetValue(objektNeu);

                // Reference comparison of the boxed values; it only catches identical references
                // and both-null, and value types are compared again further down with Equals.
                if (wertAlt == wertNeu)
                {
                    continue;
                }

                var feldBezeichnungPrefix = property.GetCustomAttribute<FeldAenderungBezeichnungPrefixAttribute>()?.Prefix;


                // testen, ob das Value-Feld der Backendklassen aus dem Namespace DataModell.Backend angesprochen wird
                // wenn dem so ist, dann die Änderungen über die ChildEigenschaften holen
                if (property.PropertyType.ToString().Contains("blueControlAPI.Datamodell.DbModell", StringComparison.Ordinal))
                {
                    // Wenn ein Value einem IEnumerable einer Datenklasse befüllt wird, dann diese Eigenschaft überspringen
                    if (property.PropertyType.IsGenericType)
                    {
                        Type genericType = property.PropertyType.GetGenericTypeDefinition();
                        if (genericType == typeof(IEnumerable<>) || genericType.GetInterfaces().Any(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)))
                        {
                            continue;
                        }
                    }

                    var changes = await FeldAenderungsprotokollErstellenAsync(wertAlt, wertNeu);
                    if (changes?.Count > 0)
                    {
                        // Wenn ein Bezeichnungs-Prefix vorhanden ist, dann den Prefix voranstellen
                        if (feldBezeichnungPrefix != null)
                        {
                            foreach (var change in changes)
                            {
                                // The prefix keeps nested field names apart, e.g. prefix "Adresse"
                                // and field "Ort" become "AdresseOrt".
                                change.FeldBezeichnung = feldBezeichnungPrefix + change.FeldBezeichnung;
                            }
                        }
                        feldList.AddRange(changes);
                    }
                }
                else
                {
                    // Value equality, so equal boxed numbers or equal strings are not logged as
                    // changes.
                    if (Equals(wertAlt, wertNeu))
                    {
                        continue;
                    }

                    FeldAenderungsprotokoll feldItem = new();

                    // Testen, ob die Eigenschaft vom Typ ForeignKey ist, wenn ja dann die Bezeichnung aus der Datenbank holen
                    if (property.GetCustomAttributes(typeof(ForeignKeyAttribute), true).Length > 0)
                    {
                        var findByReflection = new FindByReflection(_apiEnvironment);
                        // Die ID Eigenschaft aus dem Namenfeldnamen entfernen
                        feldItem.FeldBezeichnung = property.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase) ? property.Name[..^2] : property.Name; // Entferne "Id" aus dem Namen

                        var feldName = FindByReflection.HandleSonderfelder(feldItem.FeldBezeichnung);


                        // The model type is looked up by name in the namespace and assembly of
                        // Person; the result is not checked for null before GetBezeichnungAsync.
                        Type dbModel = typeof(Person).Assembly.GetType(typeof(Person).Namespace! + "." + feldName)!;

                        // Wenn ein Bezeichnungs-Prefix vorhanden ist, dann den Prefix voranstellen
                        if (feldBezeichnungPrefix != null)
                        {
                            feldItem.FeldBezeichnung = feldBezeichnungPrefix + feldItem.FeldBezeichnung;
                        }

                        // The value is cast straight to long, so a foreign key property of any
                        // other type throws here; a null key is logged as empty text.
                        feldItem.WertAlt = wertAlt == null ? "" : await findByReflection.GetBezeichnungAsync(dbModel, (long)wertAlt);

                        feldItem.WertNeu = wertNeu == null ? "" : await findByReflection.GetBezeichnungAsync(dbModel, (long)wertNeu);
                    }
                    else if (property.PropertyType.IsEnum)
                    {
                        feldItem.FeldBezeichnung = feldBezeichnungPrefix != null ? feldBezeichnungPrefix + property.Name : property.Name;
                        // Enums are logged as their numeric value, e.g. a member with value 3
                        // becomes "3", so renaming a member does not change older entries.
                        feldItem.WertAlt = (wertAlt as IConvertible)?.ToInt64(null).ToString() ?? "";
                        feldItem.WertNeu = (wertNeu as IConvertible)?.ToInt64(null).ToString() ?? "";
                    }
                    else if (property.PropertyType == typeof(DateTime) || property.PropertyType == typeof(DateTime?))
                    {
                        feldItem.FeldBezeichnung = feldBezeichnungPrefix != null ? feldBezeichnungPrefix + property.Name : property.Name;
                        // Fixed invariant pattern without fractions or offset, e.g. 2.5 seconds
                        // after midnight becomes "...T00:00:02"; the kind of the DateTime is not
                        // recorded.
                        feldItem.WertAlt = wertAlt == null ? "" : ((DateTime)wertAlt).ToString("yyyy-MM-dd'T'HH:mm:ss");
                        feldItem.WertNeu = wertNeu == null ? "" : ((DateTime)wertNeu).ToString("yyyy-MM-dd'T'HH:mm:ss");
                    }
                    else
                    {
                        // Wenn der Typ der Property einem geneischen Typ entspricht (Service Sammler (list), etc) dann die Eigenschaft überspringen
                        if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
                        {
                            continue;
                        }

                        feldItem.FeldBezeichnung = feldBezeichnungPrefix != null ? feldBezeichnungPrefix + property.Name : property.Name;
                        feldItem.WertAlt = wertAlt == null ? "" : wertAlt.ToString();
                        feldItem.WertNeu = wertNeu == null ? "" : wertNeu.ToString();
                    }

                    // Wenn sowohl der alte als auch der neue Wert leer sind, dann die Änderung überspringen
                    if (feldItem.WertAlt?.Length == 0 && feldItem.WertNeu?.Length == 0)
                    {
                        continue;
                    }

                    // Masking comes after the empty check, so a cleared sensitive field that was
                    // empty on both sides never shows up, while every other change is logged as
                    // "*****".
                    if (property.GetCustomAttributes<FeldAenderungAnonymisierenAttribute>().Any())
                    {
                        feldItem.WertAlt = "*****";
                        feldItem.WertNeu = "*****";
                    }

                    feldList.Add(feldItem);
                }
            }

            return feldList;
        }
    }
}
