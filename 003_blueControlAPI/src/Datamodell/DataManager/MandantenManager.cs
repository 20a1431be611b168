using System.Diagnostics.CodeAnalysis;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
///     Stellt Methoden zur Verfügung, um mit Mandanten von Personen zu arbeiten.
/// </summary>
public sealed class MandantenManager : BaseWertemengenManager<Mandant, MandantDTO>, IMandantenManager
{
    private readonly IPersonManager _personManager;
    private readonly ITuerenManager _tuerenManager;

    public MandantenManager(IApiEnvironment apiEnvironment)
        : base(apiEnvironment)
    {
        _personManager = apiEnvironment.ResolveService<IPersonManager>();
        _tuerenManager = apiEnvironment.ResolveService<ITuerenManager>();
    }

    public override bool WriteAenderungsprotokoll => true;

    protected override void CopyFromDTO(
        MandantDTO source,
        Mandant destination)
    {
        // Navigations are loaded first so that mapping the DTO onto the entity sees the existing
        // filter collections instead of empty ones.
        DbContext.EnsureNavigationsLoaded(destination);

        // Base fields are taken from the stored entity before mapping, so the Mapper does not
        // overwrite them with DTO values.
        source.CopyBaseFieldsFrom(destination);
        ApiEnvironment.Mapper.Map(source, destination);
    }

    /// <summary>
    /// Predefined filters are not stored, so they are added back each time a DTO is built,
    /// restricted to the tenant's Standorte and, for persons, its Unternehmen.
    /// </summary>
    protected override MandantDTO HydrateDto(MandantDTO dto)
    {
        // The Standort ids are collected once and shared by both filter managers.
        var ids = dto.Standorte.Select(s => s.StandortId).ToList();

        _personManager.EnsurePredefinedFiltersPresent(
            dto.PersonenFilter,
            dto.UnternehmenId,
            ids);

        _tuerenManager.EnsurePredefinedFiltersPresent(dto.TuerenFilter, ids);

        return dto;
    }

    /// <summary>
    ///     Eine Methode, die die Entity vor der Aktualisierung verändert, um vordefinierte Filter auszuschließen.
    /// </summary>
    /// <param name="entityToDB">
    ///     Die Entität, die an die Datenbank übergeben werden soll.
    ///     Also die Entität nach der Aktualisierung.
    /// </param>
    /// <param name="newEntityData">Die neuen Daten der Entität.</param>
    /// <param name="oldEntityDB">Das Original der Entität.</param>
    /// <param name="specialFlag">Eine optionale Flag. Wenn es gesetzt wird, kann es auch spezielle Aktion anlöten.</param>
    /// <param name="principal">Der Benutzer, der die Entität aktualisiert.</param>
    protected override Task ChangeEntityBeforeUpdateAsync(Mandant entityToDB,
        MandantDTO newEntityData,
        Mandant oldEntityDB,
        bool specialFlag,
        IBlueControlPrincipal principal)
    {
        // Predefined filters are removed before saving; HydrateDto restores them when the tenant
        // is read again.
        AdjustFilterForStorage(entityToDB);

        return Task.CompletedTask;
    }

    /// <summary>
    ///     Eine virtuelle Methode, die die Entity vor dem Eintragen verändert, um vordefinierte Filter auszuschließen.
    /// </summary>
    /// <param name="entity">Die neue Entität, die eingetragen werden soll.</param>
    /// <param name="principal">Der Benutzer, der den Eintrag erstellt.</param>
    protected override Task ChangeEntityBeforeAddingAsync(
        Mandant entity,
        IBlueControlPrincipal principal)
    {
        AdjustFilterForStorage(entity);

        return Task.CompletedTask;
    }
    #region Private Helper Methods

    /// <summary>
    ///     Eine Methode, die die Entity verändert, um vordefinierte Filter auszuschließen.
    /// </summary>
    /// <param name="entityToDB">
    ///     Die Entität, die an die Datenbank übergeben werden soll.
    ///     Also die Entität nach der Aktualisierung.
    /// </param>
    /// <param name="newEntityData">Die neuen Daten der Entität.</param>
    /// <param name="oldEntityDB">Das Original der Entität.</param>
    /// <param name="specialFlag">Eine optionale Flag. Wenn es gesetzt wird, kann es auch spezielle Aktion anlöten.</param>
    /// <param name="principal">Der Benutzer, der die Entität aktualisiert.</param>
    protected override Task ChangeEntityBeforeUpdateAsync(
        Mandant entityToDB,
        Mandant newEntityData,
        Mandant oldEntityDB,
        bool specialFlag,
        IBlueControlPrincipal principal)
    {
        AdjustFilterForStorage(entityToDB);

        return Task.CompletedTask;
    }

    /// <summary>
    ///     Passt die Filter an die Datenbank an. Filter, die vordefiniert sind, werden herausgefiltert.
    /// </summary>
    /// <param name="entity">Der Mandant, deren Filter angepasst werden müssen.</param>
    private void AdjustFilterForStorage(Mandant entity)
    {
        AdjustFilterForStorage(entity.PersonenFilter);
        AdjustFilterForStorage(entity.TuerenFilter);
    }

    /// <summary>
    ///     Passt diese Filter an die Datenbank an. Filter, die vordefiniert sind, werden herausgefiltert.
    /// </summary>
    /// <typeparam name="T">Die Art der Felder.</typeparam>
    /// <param name="filterGroups">Die Filter, die angepasst werden müssen.</param>
    public void AdjustFilterForStorage<T>(List<FilterGroup<T>> filterGroups)
        where T : unmanaged, Enum
    {
        foreach (var group in filterGroups)
        {
            group.Filter.RemovePredefinedFilters();
        }
    }

    #endregion

    #region Before-Hooks

    /// <summary>
    /// Filter rows are removed explicitly together with the tenant; the pattern match skips null
    /// and empty collections.
    /// </summary>
    protected override Task BeforeDeleteAsync(Mandant entity,
        IBlueControlPrincipal principal)
    {
        if (entity.PersonenFilter is { Count: > 0 })
        {
            DbContext.RemoveRange(entity.PersonenFilter);
        }

        if (entity.TuerenFilter is { Count: > 0 })
        {
            DbContext.RemoveRange(entity.TuerenFilter);
        }

        return Task.CompletedTask;
    }
    #endregion
}
