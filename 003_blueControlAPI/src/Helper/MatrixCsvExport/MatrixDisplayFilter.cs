/*
 * Turns the settings of a matrix export into a sequence of label/value pairs that record which
 * filters and display options were in effect. GetFilterAsync checks each option in a fixed order
 * and yields one pair for each option that is set, with the labels taken from the localization in
 * apiEnvironment.Loc. Id lists are turned into readable names by private helpers. Each helper
 * resolves a data manager from the environment and joins the names it finds. The sequence is lazy,
 * so manager lookups only run as the caller enumerates it.
 */
using blueControlAPI.Interface.General;
using blueControlAPI.Helper.Extensions;
using System.Collections.Generic;
using blueControlAPI.Interface.DataManager;
using System.Threading.Tasks;
using System.Linq;
using System.Text;
using blueControlAPI.Resources.Localization;
using blueControlAPI.Datamodell.DTO;
using System;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Helper.MatrixCsvExport;

/// <summary>
/// Einzelne Filterzeile
/// </summary>
/// <param name="Name">Filterbezeichnung</param>
/// <param name="DisplayValue">Wert</param>
public record MatrixDisplayFilter(string Name, string DisplayValue)
{
  /// <summary>
  /// Asynchroner Enumerator, der die jeweils relevanten Filter ausgibt
  /// </summary>
  public static async IAsyncEnumerable<MatrixDisplayFilter> GetFilterAsync(IApiEnvironment apiEnvironment, MatrixExportOptions matrixExportOptions)
  {
    // The client line appears only when a client id is set. Its value comes from
    // GetBezeichnungAsync, which falls back to the id itself when no name is found.
    if (matrixExportOptions.MandantId is long r_MandantId)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Mandant);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetBezeichnungAsync<IMandantenManager>(apiEnvironment, r_MandantId));
    }
    // List filters are reported only when non-empty. Their value is a comma-joined string of
    // names, and ids without a name are silently dropped.
    if (matrixExportOptions.Abteilungen.Count > 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Abteilungen);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetBezeichnungenAsync<IAbteilungenManager>(apiEnvironment, matrixExportOptions.Abteilungen));
    }
    // Uses the same location manager as the door locations filter further down but a different
    // label, so person locations and door locations stay distinguishable in the output.
    if (matrixExportOptions.Standorte.Count > 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.StandortePersonen);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetBezeichnungenAsync<IStandorteManager>(apiEnvironment, matrixExportOptions.Standorte));
    }
    if (matrixExportOptions.Unternehmen.Count > 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Unternehmen);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetBezeichnungenAsync<IFirmenManager>(apiEnvironment, matrixExportOptions.Unternehmen));
    }
    if (matrixExportOptions.Personen.Count > 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Personen);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetPersonenNamenAsync(apiEnvironment, matrixExportOptions));
    }
    // Boolean options are yielded only when true, so the value written is always bool.ToString()
    // of true. Options that are false produce no line at all.
    if (matrixExportOptions.ShowSmDepot)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.IdentmedienImDepotAnzeigen);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowSmDepot.ToString());
    }
    if (matrixExportOptions.NurBerechtigteIdentmedien)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.NurBerechtigteIdentmedien);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.NurBerechtigteIdentmedien.ToString());
    }
    if (matrixExportOptions.ShowSmTyp)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.KomponententypenAnzeigen);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowSmTyp.ToString());
    }
    if (matrixExportOptions.ShowNames)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.NameBezeichnungAnzeigen);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowNames.ToString());
      // The first-name-before-surname flag is reported only as a sub-option of showing names; on
      // its own it produces no line.
      if (matrixExportOptions.ShowVornameVorNachname)
      {
        l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.VornamenVorNachnamenAnzeigen);
        yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowVornameVorNachname.ToString());
      }
    }
    // The nullable enum is matched only when it has a value. Only the two listed cases yield a
    // line, both under the person-details label with the localized choice as the value. Any other
    // value yields nothing.
    if (matrixExportOptions.ShowIdentmedienKennung is MatrixExportOptions.IdentmedienKennung r_IdentmedienKennung)
    {
      switch (r_IdentmedienKennung)
      {
        case MatrixExportOptions.IdentmedienKennung.Lanbenex:
          yield return new MatrixDisplayFilter(apiEnvironment.Loc.ValueForKey(L10n.PersonenDetailsAnzeigen), apiEnvironment.Loc.ValueForKey(L10n.LANBENEX));
          break;
        case MatrixExportOptions.IdentmedienKennung.Zusatzkennung:
          yield return new MatrixDisplayFilter(apiEnvironment.Loc.ValueForKey(L10n.PersonenDetailsAnzeigen), apiEnvironment.Loc.ValueForKey(L10n.Zusatzkennung));
          break;
      }
    }
    if (matrixExportOptions.UnternehmenGruppieren)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.UnternehmenGruppieren);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.UnternehmenGruppieren.ToString());
    }
    if (matrixExportOptions.AbteilungenGruppieren)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.AbteilungenGruppieren);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.AbteilungenGruppieren.ToString());
    }
    if (matrixExportOptions.Tuergruppen.Count> 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Tuergruppen);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetBezeichnungenAsync<ITuergruppenManager>(apiEnvironment, matrixExportOptions.Tuergruppen));
    }
    if (matrixExportOptions.TuerStandorte.Count> 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.StandorteTueren);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetBezeichnungenAsync<IStandorteManager>(apiEnvironment, matrixExportOptions.TuerStandorte));
    }
    // The pattern match means the line appears only when a lower door number bound is set, and the
    // value is the number in plain integer form.
    if (matrixExportOptions.TuernummerVon is int r_Tuernummer)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.TuernummerVon);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.TuernummerVon?.ToString() ?? "");
    }
    if (matrixExportOptions.TuernummerBis is int r_BisTuernummer)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.TuernummerBis);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.TuernummerBis?.ToString() ?? "");
    }
    if (matrixExportOptions.Tueren.Count> 0)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Tueren);
      yield return new MatrixDisplayFilter(l_DisplayName, await GetTuerenNamenAsync(apiEnvironment, matrixExportOptions.Tueren));
    }
    if (matrixExportOptions.NurBerechtigteAktoren)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.NurBerechtigteAktoren);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.NurBerechtigteAktoren.ToString());
    }
    if (matrixExportOptions.ShowTkTyp)
    {
      // Shares its label with the ShowSmTyp line. The two are told apart only by their position in
      // the sequence, since this one follows the door filters.
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.KomponententypenAnzeigen);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowTkTyp.ToString());
    }
    if (matrixExportOptions.ShowBatteriestatus)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.ZylinderBatteriestatusAnzeigen);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowBatteriestatus.ToString());
    }
    // All three cases share the door-details label and differ only in the localized value. A value
    // not covered by a case yields no line.
    if (matrixExportOptions.ShowTuerkomponentenKennung is MatrixExportOptions.TuerkomponentenKennung r_TuerkomponentenKennung)
    {
      switch (r_TuerkomponentenKennung)
      {
        case MatrixExportOptions.TuerkomponentenKennung.Tuernummer:
          yield return new MatrixDisplayFilter(apiEnvironment.Loc.ValueForKey(L10n.TuerenDetailsAnzeigen), apiEnvironment.Loc.ValueForKey(L10n.Tuernummer));
          break;
        case MatrixExportOptions.TuerkomponentenKennung.Lanbenex:
          yield return new MatrixDisplayFilter(apiEnvironment.Loc.ValueForKey(L10n.TuerenDetailsAnzeigen), apiEnvironment.Loc.ValueForKey(L10n.LANBENEX));
          break;
        case MatrixExportOptions.TuerkomponentenKennung.Zusatzkennung:
          yield return new MatrixDisplayFilter(apiEnvironment.Loc.ValueForKey(L10n.TuerenDetailsAnzeigen), apiEnvironment.Loc.ValueForKey(L10n.Zusatzkennung));
          break;
      }
    }
    if (matrixExportOptions.ShowLegende)
    {
      var l_DisplayName = apiEnvironment.Loc.ValueForKey(L10n.Legende);
      yield return new MatrixDisplayFilter(l_DisplayName, matrixExportOptions.ShowLegende.ToString());
    }
  }

  /// <summary>
  /// Resolves the manager for the requested type and asks it for the name of one id. A null or
  /// empty name falls back to the id as text; for example, id 42 with no name gives "42".
  /// </summary>
  private static async Task<string> GetBezeichnungAsync<TBaseDataManager>(IApiEnvironment apiEnvironment, long id) where TBaseDataManager : class, IBaseDataManager
  {
    var l_Manager = apiEnvironment.ResolveService<TBaseDataManager>();
    var r_Result = (await l_Manager.GetBezeichnungForIdAsync(id)) is string r_Bezeichnung && !string.IsNullOrEmpty(r_Bezeichnung) ? r_Bezeichnung : $"{id}";
    return r_Result;
  }

  /// <summary>
  /// Looks up the names one at a time in list order. Null or empty names are removed rather than
  /// replaced by the id. For example, ids [1, 2, 3] where 2 has no name give "A,C", and a list with
  /// no named ids gives an empty string. Names are joined with a comma and no space.
  /// </summary>
  private static async Task<string> GetBezeichnungenAsync<TBaseDataManager>(IApiEnvironment apiEnvironment, List<long> idList) where TBaseDataManager : class, IBaseDataManager
  {
    var l_Manager = apiEnvironment.ResolveService<TBaseDataManager>();
    var r_Namen = await idList.ToAsyncEnumerable().SelectAwait(async (id, ct) => await l_Manager.GetBezeichnungForIdAsync(id)).Where(s => !string.IsNullOrEmpty(s)).ToListAsync();
    var r_Result = string.Join(',', r_Namen);
    return r_Result;
  }

  /// <summary>
  /// Loads each door's DTO and takes its Tuername. Doors that are not found or have no name are
  /// dropped, and the remaining names are joined with commas in list order.
  /// </summary>
  private static async Task<string> GetTuerenNamenAsync(IApiEnvironment apiEnvironment, List<long> tuerIdList)
  {
    var l_TuerenManager = apiEnvironment.ResolveService<ITuerenManager>();
    var r_Namen = await tuerIdList.ToAsyncEnumerable().SelectAwait(async (id, ct) => (await l_TuerenManager.GetByIdDtoInternalAsync(id))?.Tuername).Where(s => !string.IsNullOrEmpty(s)).ToListAsync();
    var r_Result = string.Join(',', r_Namen);
    return r_Result;
  }

  private static async Task<string> GetPersonenNamenAsync(IApiEnvironment apiEnvironment, MatrixExportOptions csvExportOptions)
  {
    var l_PersonenManager = apiEnvironment.ResolveService<IPersonManager>();
    // The person ids go to the manager as a set, so duplicates are requested only once. The
    // results are keyed by Id for lookup below.
    var r_PersonenDisplayDataDictionary = (await l_PersonenManager.GetDisplayDataAsync(csvExportOptions.Personen.ToHashSet(), [])).ToDictionary(p => p.Id);
    // When none of the persons are found, the value is empty, but the caller still yields the
    // persons line with that empty value.
    if (r_PersonenDisplayDataDictionary.Count < 1)
    {
      return string.Empty;
    }

    // The callback appends one person's name to the shared builder, using the display order chosen
    // in the export options.
    var r_Result = csvExportOptions.Personen.SelectValuesIfPresent(r_PersonenDisplayDataDictionary).ToStringWithSeparator((StringBuilder personen, PersonDisplayDataDTO person) =>
    {
      if (csvExportOptions.ShowVornameVorNachname)
      {
        // Writes first name then surname, separated by a space, leaving out empty parts. For
        // example, "Eva" and "Kurz" give "Eva Kurz", and a missing first name gives just "Kurz".
        personen.AppendJoin(' ', new string[] { person.Vorname, person.Nachname }.Where(s => !string.IsNullOrEmpty(s)));
      }
      else
      {
        // Writes surname first, separated by a comma with no space. For example, "Kurz,Eva", or
        // only the surname when the first name is empty.
        personen.AppendJoin(',', new string[] { person.Nachname, person.Vorname }.Where(s => !string.IsNullOrEmpty(s)));
      }
    });

    return r_Result;
  }
}
