/*
 * Runs one search across persons, doors, locking media and door components and returns it as one
 * paged, grouped list. GetItems builds one query per type the caller's permission flags allow,
 * choosing numeric or text filters by whether the trimmed text parses as an integer. Each query is
 * projected by a ToPowerSearchSubResultDTO overload into joined rows tagged ObjektId 1 (person), 2
 * (door), 3 (medium) or 4 (component). These rows are concatenated and the first page is loaded.
 * The rows are then grouped into one header entry per record, each followed by one entry per
 * linked sub record.
 */
namespace blueControlAPI.Datamodell.DataManager;

using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;
using blueControlAPI.Helper.Extensions;

/// <summary>
/// Manager for dealing with DataPowerSearch.
/// </summary>
/// <param name="apiEnvironment">An instance of  <see cref="IApiEnvironment"/>.</param>
public class PowerSearchManager(IApiEnvironment apiEnvironment) : IPowerSearchManager {
  /// <summary>
  /// The person, door and component managers are resolved once, at construction; the media manager
  /// is resolved again inside each helper that needs it.
  /// </summary>
  private IApiEnvironment _apiEnvironment = apiEnvironment;
  private readonly ApiDbContext _dbContext = apiEnvironment.DbContext;
  private readonly IPersonManager _personManager = apiEnvironment.ResolveService<IPersonManager>();
  private readonly ITuerenManager _tuerenManager = apiEnvironment.ResolveService<ITuerenManager>();
  private readonly ITuerkomponentenManager _tuerkomponentenManager = apiEnvironment.ResolveService<ITuerkomponentenManager>();

  public PagedResult<PowerSearchResultDTO> GetItems(int pageSizeFromController, string filterText, bool personenberechtigung, bool schliessmedienberechtigung, bool generalschliessmedienberechtigung, bool tuerenberechtigung, bool tuerkomponentenberechtigung) {
    IQueryable<PowerSearchSubResultDTO>? queryPersonen = null;
    IQueryable<PowerSearchSubResultDTO>? querySchliessmedien = null;
    IQueryable<PowerSearchSubResultDTO>? queryTueren = null;
    IQueryable<PowerSearchSubResultDTO>? queryTuerkomponenten = null;

    // A page size of zero or less falls back to 20.
    int pageSize = pageSizeFromController > 0 ? pageSizeFromController : 20;

    if (!string.IsNullOrEmpty(filterText)) {
      // The lowered and trimmed text decides the branch. For example, "  0815 " becomes "0815",
      // which parses, so numeric substring matching is used and still keeps the leading zero,
      // since the string rather than the parsed value is matched.
      string lowerFilterText = filterText.ToLower(System.Globalization.CultureInfo.CurrentCulture).Trim();
      if (int.TryParse(lowerFilterText, out int value)) {
        if (personenberechtigung) {
          queryPersonen = ToPowerSearchSubResultDTO(_personManager.EntityQueryBase
            .Where(p => p.Personalnummer != null && p.Personalnummer.ToLower().Contains(lowerFilterText)));
        }

        // Either media permission enables the media query; GetSchliessmedienQueryable then narrows
        // by the General flag.
        if (schliessmedienberechtigung | generalschliessmedienberechtigung) {
          IQueryable<Schliessmedium> sms = GetSchliessmedienQueryable(schliessmedienberechtigung, generalschliessmedienberechtigung);

          sms = sms
            .Where(SchliessmedienManager.BuildFilterPredicateByTextIgnoringPerson(lowerFilterText));

          querySchliessmedien = ToPowerSearchSubResultDTO(sms);
        }

        if (tuerenberechtigung) {
          queryTueren = ToPowerSearchSubResultDTO(_tuerenManager.EntityQueryBase
            .Where(t => t.Tuernummer != null && (t.Tuernummer.ToString() ?? "0").Contains(lowerFilterText)));
        }

        if (tuerkomponentenberechtigung) {
          // A component matches when its LanbeNex, rendered as text, or its lowercased
          // Zusatzkennung contains the search text.
          queryTuerkomponenten = ToPowerSearchSubResultDTO(_tuerkomponentenManager.EntityQueryBase
            .Where(s => s.LanbeNex.ToString().Contains(lowerFilterText) || (s.Zusatzkennung != null && s.Zusatzkennung.ToLower().Contains(lowerFilterText))));
        }
      } else {
        if (personenberechtigung) {
          var reserveFields = PersonManager.GetReserveFelderForTextFilter(_apiEnvironment);
          // In the text branch the person, door and component predicates get the original
          // filterText, not the lowered and trimmed copy; only the media filter uses
          // lowerFilterText.
          var predicate = PersonManager.BuildFilterPredicateByText(filterText, false, reserveFields);

          queryPersonen = ToPowerSearchSubResultDTO(_personManager.EntityQueryBase
            .Where(predicate));
        }

        if (schliessmedienberechtigung | generalschliessmedienberechtigung) {
          IQueryable<Schliessmedium> sms = GetSchliessmedienQueryable(schliessmedienberechtigung, generalschliessmedienberechtigung);

          sms = sms
            .Where(SchliessmedienManager.BuildFilterPredicateByTextIgnoringPerson(lowerFilterText));

          querySchliessmedien = ToPowerSearchSubResultDTO(sms);
        }

        if (tuerenberechtigung) {
          var tuerReserveFields = TuerenManager.GetReserveFelderForTextFilter(_apiEnvironment);
          var predicate = TuerenManager.BuildFilterPredicateByText(filterText, false, tuerReserveFields);

          queryTueren = ToPowerSearchSubResultDTO(_tuerenManager.EntityQueryBase
            .Where(predicate));
        }

        if (tuerkomponentenberechtigung) {
          var predicate = TuerkomponentenManager.BuildFilterPredicateByText(filterText, false);

          queryTuerkomponenten = ToPowerSearchSubResultDTO(_tuerkomponentenManager.EntityQueryBase
            .Where(predicate));
        }
      }
    } else {
      // Without filter text, every permitted type is queried unfiltered and only the first page of
      // rows is loaded.
      if (personenberechtigung) {
        queryPersonen = ToPowerSearchSubResultDTO(_personManager.EntityQueryBase);
      }

      if (schliessmedienberechtigung | generalschliessmedienberechtigung) {
        IQueryable<Schliessmedium> sms = GetSchliessmedienQueryable(schliessmedienberechtigung, generalschliessmedienberechtigung);

        querySchliessmedien = ToPowerSearchSubResultDTO(sms);
      }

      if (tuerenberechtigung) {
        queryTueren = ToPowerSearchSubResultDTO(_tuerenManager.EntityQueryBase);
      }

      if (tuerkomponentenberechtigung) {
        queryTuerkomponenten = ToPowerSearchSubResultDTO(_tuerkomponentenManager.EntityQueryBase);
      }
    }

    // Kombiniere alle Abfragen
    var combinedQuery = IQueryableMethods.ConcatAll(queryPersonen, querySchliessmedien, queryTueren, queryTuerkomponenten);

    // Rows are always taken from the start (Skip(0)), so this returns the first pageSize joined
    // rows. When combinedQuery is null, item stays null and is replaced by an empty list below.
    List<PowerSearchSubResultDTO>? item = combinedQuery?.Skip(0).Take(pageSize).ToList();

    if (item == null) {
      item = [];
    }

    List<PowerSearchSubResultDTO> itemList = item;
    List<PowerSearchResultDTO> glItems = [];

    // Grouping happens on the already-paged rows. A record's joined rows that fall past pageSize
    // do not appear, and the final list can hold more than pageSize entries because headers and
    // sub entries are both added.
    foreach (var grp in itemList.GroupBy(i => new { i.ObjektId, i.DatensatzId })) {
      using (var en = grp.GetEnumerator()) {
        if (en.MoveNext()) {
          var start = en.Current;
          // The header copies Bauform, Depot, Gesperrt and Defekt from the group's first row. For
          // persons and doors these values come from the first joined medium or component.
          var result = new PowerSearchResultDTO { ObjektId = start.ObjektId, DatensatzId = start.DatensatzId, AnzeigetextTeil1 = start.AnzeigetextTeil1, AnzeigetextTeil2 = start.AnzeigetextTeil2, Bauform = start.Bauform, Depot = start.Depot, Gesperrt = start.Gesperrt, Defekt = start.Defekt };
          glItems.Add(result);

          // The do-while starts on the row already read, so the first row also yields a sub entry.
          do {
            var current = en.Current;
            // Rows whose join found no partner carry sub ids of 0 and add nothing, so a person
            // without media shows only the header.
            if (current is not null && current.SubObjektId > 0 && current.SubDatensatzId > 0) {
              // Sub texts are appended comma-separated. For example, media texts "100" and "200 /
              // A" give AnzeigetextTeil3 "100, 200 / A".
              if (result.AnzeigetextTeil3?.Length > 0) {
                result.AnzeigetextTeil3 = result.AnzeigetextTeil3 + ", " + current.SubAnzeigetext;
              } else {
                result.AnzeigetextTeil3 = current.SubAnzeigetext;
              }

              // The sub entry points at the linked record and carries the header's texts as
              // context. For a person header it gets Vorname in part 2 and Nachname in part 3; for
              // a door header it gets the door number and door name.
              var glSubItem = new PowerSearchResultDTO { ObjektId = current.SubObjektId, DatensatzId = current.SubDatensatzId, AnzeigetextTeil1 = current.SubAnzeigetext, Bauform = current.Bauform, Depot = current.Depot, Gesperrt = current.Gesperrt, Defekt = current.Defekt };

              // Zusatz-Konfiguration: Bei Schließmedien und Türkomponenten kommt die Bezeichnung in Spalte 3 statt 2
              if (current.ObjektId == 3 || current.ObjektId == 4) {
                glSubItem.AnzeigetextTeil2 = "";
                glSubItem.AnzeigetextTeil3 = current.AnzeigetextTeil1;
              } else {
                glSubItem.AnzeigetextTeil2 = current.AnzeigetextTeil1;
                glSubItem.AnzeigetextTeil3 = current.AnzeigetextTeil2;
              }

              glItems.Add(glSubItem);
            }
          } while (en.MoveNext());
        }
      }
    }

    // Each Count() runs its own query over the joined rows. The total therefore counts one row per
    // join pair, not distinct records or grouped entries.
    int arr1 = queryPersonen != null ? queryPersonen.Count() : 0;
    int arr2 = querySchliessmedien != null ? querySchliessmedien.Count() : 0;
    int arr3 = queryTueren != null ? queryTueren.Count() : 0;
    int arr4 = queryTuerkomponenten != null ? queryTuerkomponenten.Count() : 0;
    int itemCount = arr1 + arr2 + arr3 + arr4;

    return new PagedResult<PowerSearchResultDTO>(glItems, 0, pageSize, itemCount);
  }

  /// <summary>
  /// Maps the two media permissions to a filter that always excludes defective media. Both flags
  /// give all media, the general flag alone gives only General media, the other flag alone gives
  /// non-General media, and neither flag gives an empty query. GetItems only calls this when at
  /// least one flag is set.
  /// </summary>
  private IQueryable<Schliessmedium> GetSchliessmedienQueryable(bool schliessmedienberechtigung, bool generalschliessmedienberechtigung) {
    ISchliessmedienManager sm = _apiEnvironment.ResolveService<ISchliessmedienManager>();
    IQueryable<Schliessmedium> sms;
    if (generalschliessmedienberechtigung) {
      if (schliessmedienberechtigung) {
        sms = sm.EntityQueryBase.Where(s => s.Defekt != true);
      } else {
        sms = sm.EntityQueryBase.Where(s => s.Defekt != true && s.General == true);
      }
    } else {
      if (schliessmedienberechtigung) {
        sms = sm.EntityQueryBase.Where(s => s.Defekt != true && s.General != true);
      } else {
        sms = sm.EntityQueryBase.Where(s => false);
      }
    }

    return sms;
  }

  /// <summary>
  /// Erstelle eine Linq-Query, die als Sub-Anfrage von anderen Queries genutzt werden kann.
  /// LeftJoin zwischen Personen-Tabelle und Schließmedien-Tabelle mittels der PersonId in der Schliessmedien-Tabelle.
  /// </summary>
  /// <param name="personen">Person-Entities, deren SMs geholt werden sollen.</param>
  /// <returns>Query, die benutzt werden kann, um eine Liste von Schliessmedien-Zeilen zu holen, in denen die '<paramref name="personen"/>'-Ergebniszeilen enthalten sind.</returns>
  private IQueryable<PowerSearchSubResultDTO> ToPowerSearchSubResultDTO(IQueryable<Person> personen) {
    // Produces one row per person and non-defective medium pair, tagged ObjektId 1 with sub id 3.
    // The sub text is "LanbeNex / Zusatzkennung", or just LanbeNex when Zusatzkennung is empty.
    ISchliessmedienManager sm = _apiEnvironment.ResolveService<ISchliessmedienManager>();
    var smsPer = personen.LeftJoin(
      sm.EntityQueryBase.Where(s => s.Defekt != true),
      p => p.Id,
      s => s.PersonId,
      (p, s) => new PowerSearchSubResultDTO {
        ObjektId = 1, DatensatzId = p.Id, AnzeigetextTeil1 = Convert.ToString(p.Vorname ?? ""), AnzeigetextTeil2 = Convert.ToString(p.Nachname ?? ""),
        Bauform = s != null ? (int)s.Bauform : 0, Depot = (s != null) && s.Depot, Gesperrt = (s != null) && s.Gesperrt, Defekt = (s != null) && s.Defekt,
        SubObjektId = 3, SubDatensatzId = s != null ? s.Id : 0, SubAnzeigetext = (s != null) && (s.Zusatzkennung.Length > 0) ? Convert.ToString(s.LanbeNex) + " / " + Convert.ToString(s.Zusatzkennung) : Convert.ToString(s != null ? s.LanbeNex : 0)
      }
    );

    return smsPer;
  }

  /// <summary>
  /// Produces medium rows tagged ObjektId 3 with the owning person as sub record 1, joined on
  /// PersonId. Part 1 always contains the " / " separator, even when Zusatzkennung is empty. The
  /// sub text is "Vorname Nachname", and SubDatensatzId is 0 when no person matches.
  /// </summary>
  private IQueryable<PowerSearchSubResultDTO> ToPowerSearchSubResultDTO(IQueryable<Schliessmedium> schliessmedien) {
    var smsPer = schliessmedien.LeftJoin(
      _personManager.EntityQueryBase,
      s => s.PersonId,
      p => p.Id,
      (s, p) => new PowerSearchSubResultDTO {
        ObjektId = 3, DatensatzId = s.Id, AnzeigetextTeil1 = Convert.ToString(s.LanbeNex) + " / " + s.Zusatzkennung,AnzeigetextTeil2 = "",
        Bauform = (int)s.Bauform, Depot = s.Depot, Gesperrt = s.Gesperrt, Defekt = s.Defekt,
        SubObjektId = 1, SubDatensatzId = p != null ? p.Id : 0, SubAnzeigetext = Convert.ToString((p != null ? p.Vorname ?? "" : "") + " " + (p != null ? p.Nachname ?? "" : ""))
      });

    return smsPer;
  }

  /// <summary>
  /// Produces door rows tagged ObjektId 2, with each component linked by TuerId as sub record 4.
  /// Gesperrt is always false. Bauform falls back to Undefiniert when there is no component or it
  /// has no Bauform.
  /// </summary>
  private IQueryable<PowerSearchSubResultDTO> ToPowerSearchSubResultDTO(IQueryable<Tuer> tueren) {
    var smsTuer = tueren.LeftJoin(
      _tuerkomponentenManager.EntityQueryBase,
      t => t.Id,
      k => k.TuerId,
      (t, k) => new PowerSearchSubResultDTO {
        ObjektId = 2, DatensatzId = t.Id, AnzeigetextTeil1 = Convert.ToString((t.Tuernummer.ToString() ?? "")), AnzeigetextTeil2 = Convert.ToString(t.Tuername ?? ""),
        Bauform = (int)(k != null ? k.Bauform ?? TuerkomponenteDTO.Bauformen.Undefiniert : TuerkomponenteDTO.Bauformen.Undefiniert), Depot = (k != null) && k.Depot, Gesperrt = false, Defekt = (k != null) && (k.Defekt ?? false),
        SubObjektId = 4, SubDatensatzId = k != null ? k.Id : 0, SubAnzeigetext = (k != null) && (k.Zusatzkennung != null) && (k.Zusatzkennung.Length > 0) ? Convert.ToString(k.LanbeNex) + " / " + Convert.ToString(k.Zusatzkennung) : Convert.ToString(k != null ? k.LanbeNex : 0)
      });

    return smsTuer;
  }

  /// <summary>
  /// Produces component rows tagged ObjektId 4, with their door as sub record 2. The sub text is
  /// "Tuernummer Tuername", using an empty number when Tuernummer is null, and is empty when no
  /// door matches.
  /// </summary>
  private IQueryable<PowerSearchSubResultDTO> ToPowerSearchSubResultDTO(IQueryable<Tuerkomponente> tuerkomponenten) {
    var smsTuer = tuerkomponenten.LeftJoin(
      _tuerenManager.EntityQueryBase,
      k => k.TuerId,
      t => t.Id,
      (k, t) => new PowerSearchSubResultDTO {
        ObjektId = 4, DatensatzId = k.Id, AnzeigetextTeil1 = Convert.ToString(k.LanbeNex) + " / " + Convert.ToString(k.Zusatzkennung ?? ""), AnzeigetextTeil2 = "",
        Bauform = (int)(k.Bauform ?? TuerkomponenteDTO.Bauformen.Undefiniert), Depot = k.Depot, Gesperrt = false, Defekt = k.Defekt ?? false,
        SubObjektId = 2, SubDatensatzId = t != null ? t.Id : 0, SubAnzeigetext = t != null ? Convert.ToString((t.Tuernummer != null ? t.Tuernummer.Value.ToString() : "") + " " + (t.Tuername ?? "")) : ""
      });

    return smsTuer;
  }
}
