/*
 * Exposes the installation number and license state of the current installation, caching what it
 * reads from the license manager. The installation number is read once in the constructor. The
 * base license and the two module flags are fetched on first request and then served from private
 * nullable fields. The base license cache can be replaced through the Refresh methods, but a
 * module flag, once computed, stays fixed for the life of the instance.
 */
using static blueControlAPI.Datamodell.DTO.LizenzDTO;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;

namespace blueControlAPI.Helper;

public class AnlagenInfo : IAnlagenInfo
{
    public AnlagenInfo(IApiEnvironment apiEnvironment, ILizenzenManager lizenzenManager)
    {
        _lizenzenManager = lizenzenManager;
        Anlagennummer = apiEnvironment.GetAnlage().Anlagennummer;
    }


    private ILizenzenManager _lizenzenManager;

    private Basislizenzen? _basislizenz;
    public string Anlagennummer { get; }

    public Basislizenzen Basislizenz
    {
        get
        {
            // A null field means the license has not been loaded yet; once a value is stored it is
            // returned without calling the manager. GetBasislizenzAsync uses the same field, so
            // either path fills the cache for the other.
            if (_basislizenz is { } basislizenz) return basislizenz;
            var basis = _lizenzenManager.GetBasislizenz();
            _basislizenz = basis;
            return basis;
        }
    }

    public async Task<Basislizenzen> GetBasislizenzAsync()
    {
        var basislizenz = _basislizenz ?? await _lizenzenManager.GetBasislizenzAsync();
        _basislizenz = basislizenz;
        return basislizenz;
    }

    /// <summary>
    /// Overwrites the cache unconditionally, so later calls to Basislizenz and the Is...LizenzAsync
    /// checks see the newly read value.
    /// </summary>
    public void RefreshBasislizenz()
    {
        _basislizenz = _lizenzenManager.GetBasislizenz();
    }

    public async Task RefreshBasislizenzAsync()
    {
        _basislizenz = await _lizenzenManager.GetBasislizenzAsync();
    }

    public async Task<bool> IsBasicLizenzAsync() => await GetBasislizenzAsync() == Basislizenzen.Basic;
    public async Task<bool> IsAdvancedLizenzAsync() => await GetBasislizenzAsync() == Basislizenzen.Advanced;
    public async Task<bool> IsUltimateLizenzAsync() => await GetBasislizenzAsync() == Basislizenzen.Ultimate;

    private bool? _datenschutzModul;
    public async Task<bool> DatenschutzModulIsActiveAsync()
    {
        if (_datenschutzModul is { } datenschutz) return datenschutz;
        var lizenz = await _lizenzenManager.GetLizenzByModulnummerAsync(Modulnummern.Datenschutz);
        // With no license for the module, lizenz?.Modulwert is null and the lifted comparison
        // yields false, which is cached as inactive. Only a module value of exactly 1 counts as
        // active here.
        bool isActive = lizenz?.Modulwert == 1;
        _datenschutzModul = isActive;
        return isActive;
    }

    private bool? _anlagenVerwaltung;
    public async Task<bool> AnlagenverwaltungModulIsActiveAsync()
    {
        if (_anlagenVerwaltung is { } anlVerwalt) return anlVerwalt;
        var lizenz = await _lizenzenManager.GetLizenzByModulnummerAsync(Modulnummern.Anlagenverwaltung);
        // Unlike the data protection check, any module value of 1 or more counts as active, e.g. 2
        // gives true; a missing license gives false.
        bool isActive = lizenz?.Modulwert >= 1;
        _anlagenVerwaltung = isActive;
        return isActive;
    }
}
