using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.Helper.DependencyInjection;

namespace blueControlAPI.Helper.MatrixCsvExport;

internal sealed partial class PersonenMatrixCsvExport
{
    /// <summary>
    /// The media columns grouped by company and/or department, as the options ask: each group
    /// starts with a separator column holding the group's name in angle brackets (like the depot
    /// separator), groups ordered by name. Media without a company or department form a group with
    /// an empty name.
    /// </summary>
    private async Task<List<Column>> GetGroupedColumnsAsync(IReadOnlyCollection<SchliessmediumGetDTO> identmedien)
    {
        var firmenManager = ApiEnvironment.ResolveService<IFirmenManager>();
        var abteilungenManager = ApiEnvironment.ResolveService<IAbteilungenManager>();
        var namen = new Dictionary<(bool abteilung, long id), string>();

        async Task<string> GetNameAsync(bool abteilung, long? id)
        {
            if (id is not { } key)
                return "";
            if (!namen.TryGetValue((abteilung, key), out var name))
            {
                name = (abteilung ? await abteilungenManager.GetBezeichnungForIdAsync(key) : await firmenManager.GetBezeichnungForIdAsync(key)) ?? "";
                namen[(abteilung, key)] = name;
            }
            return name;
        }

        var gruppen = new List<(string name, SchliessmediumGetDTO identmedium)>(identmedien.Count);
        foreach (var identmedium in identmedien)
        {
            var teile = new List<string>(2);
            if (MatrixExportOptions.UnternehmenGruppieren)
                teile.Add(await GetNameAsync(false, identmedium.FirmaId));
            if (MatrixExportOptions.AbteilungenGruppieren)
                teile.Add(await GetNameAsync(true, identmedium.AbteilungId));
            gruppen.Add((string.Join(", ", teile), identmedium));
        }

        var columns = new List<Column>(identmedien.Count);
        foreach (var gruppe in gruppen.GroupBy(g => g.name).OrderBy(g => g.Key, StringComparer.CurrentCultureIgnoreCase))
        {
            // The separator column has no authorizations and always yields an empty cell.
            columns.Add(new Column($"<{gruppe.Key}>"));
            columns.AddRange(GetColumns(gruppe.Select(g => g.identmedium)));
        }
        return columns;
    }
}
