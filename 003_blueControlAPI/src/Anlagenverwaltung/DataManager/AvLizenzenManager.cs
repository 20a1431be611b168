/*
 * Stores and reads Anlagenverwaltung licence keys through AvDbContext, keeping the key encrypted
 * in the table and decrypting it on the read paths. Reads map entities to AvLizenzDTO with
 * AutoMapper and then pass each result to LicenceHelper.DecryptLicenceAndAddModulwert. Add
 * validates a submitted key, upserts the row for its module number, saves, and returns the freshly
 * re-read DTO. AnlagenverwaltungIsActive builds on GetLizenzByModulnummer to decide from the
 * stored key whether the module is licensed.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DTO;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Exceptions;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Anlagenverwaltung.DataManager;

public class AvLizenzenManager : IAvLizenzenManager
{
	private readonly AvDbContext avDbContext;

	private readonly IMapper mapper;

	/// <summary>
	/// Base query shared by the lookup, paging and upsert methods.
	/// </summary>
	public IQueryable<AvLizenz> EntityQueryBase => avDbContext.Lizenzen;

	public AvLizenzenManager(AvDbContext avDbContext, IMapper mapper)
	{
		this.avDbContext = avDbContext;
		this.mapper = mapper;
	}

	public bool AnlagenverwaltungIsActive()
	{
		AvLizenzDTO value = GetLizenzByModulnummer(LizenzDTO.Modulnummern.Anlagenverwaltung);
		// A missing licence yields a null key here. The module counts as active only if the key
		// splits and its Modulwert is above 0, so a Modulwert of 0 means inactive.
		string[] source = LicenceHelper.TrySplitModulKey(value?.Lizenzkey);
		return source != null && LicenceHelper.GetModulwert(source) > 0;
	}

	public AvLizenz GetById(long id)
	{
		AvLizenz avLizenz = avDbContext.Lizenzen.Find(id);
		if (avLizenz == null)
		{
			throw new ObjectNotFound($"No licence found for id {id}");
		}
		return avLizenz;
	}

	public AvLizenzDTO GetByIdDto(long id)
	{
		AvLizenz avLizenz = avDbContext.Lizenzen.Find(id);
		if (avLizenz == null)
		{
			return null;
		}
		// Decryption receives only the mapped DTO, not the tracked entity.
		AvLizenzDTO avLizenzDTO = mapper.Map<AvLizenzDTO>(avLizenz);
		LicenceHelper.DecryptLicenceAndAddModulwert(avLizenzDTO);
		return avLizenzDTO;
	}

	public AvLizenzDTO GetLizenzByModulnummer(LizenzDTO.Modulnummern modulnummer)
	{
		// SingleOrDefault throws if more than one row has this module number, so at most one
		// licence per module is expected.
		AvLizenzDTO value = EntityQueryBase.ProjectTo<AvLizenzDTO>(mapper.ConfigurationProvider).SingleOrDefault((AvLizenzDTO e) => e.Modulnummer == modulnummer);
		if (value == null)
		{
			return null;
		}
		LicenceHelper.DecryptLicenceAndAddModulwert(value);
		return value;
	}

	public async Task<AvLizenzDTO> GetLizenzByModulnummerAsync(LizenzDTO.Modulnummern modulnummer)
	{
		AvLizenzDTO value = await EntityQueryBase.ProjectTo<AvLizenzDTO>(mapper.ConfigurationProvider).SingleOrDefaultAsync((AvLizenzDTO e) => e.Modulnummer == modulnummer);
		if (value == null)
		{
			return null;
		}
		LicenceHelper.DecryptLicenceAndAddModulwert(value);
		return value;
	}

	public PagedResult<AvLizenzDTO> GetItems(int page, int pageSize, List<LizenzDTO.Modulnummern> modulnummern, string sortBy, SortType sort)
	{
		// Restricts the query to the requested module numbers through IfNotEmptyThenWhere before
		// paging and sorting.
		IQueryable<AvLizenz> query = EntityQueryBase.IfNotEmptyThenWhere(modulnummern, (IReadOnlyCollection<LizenzDTO.Modulnummern> nummern) => (AvLizenz p) => nummern.Contains(p.Modulnummer));
		PagedResult<AvLizenzDTO> pagedResult = PagedResult<AvLizenzDTO>.GetPagedResult<AvLizenz>(mapper, query, page, pageSize, sortBy, sort);
		// Decryption runs after paging, on the returned page only.
		foreach (AvLizenzDTO datum in pagedResult.Data)
		{
			LicenceHelper.DecryptLicenceAndAddModulwert(datum);
		}
		return pagedResult;
	}

	public AvLizenzDTO Add(AvLizenzDTO entity, IBlueControlPrincipal principal)
	{
		if (entity == null || entity.Lizenzkey == null)
		{
			throw new ObjectIsNull();
		}
		// The key must parse, name the Anlagenverwaltung module, pass the id check against its
		// serial or system number, and carry a valid Modulwert. The first failing check throws its
		// own exception, and nothing is saved.
		string[] lizenzKeys = LicenceHelper.SplitBasicOrModulKey(entity.Lizenzkey);
		LizenzDTO.Modulnummern modulnummer = LicenceHelper.GetModulnummer(lizenzKeys);
		if (LizenzDTO.Modulnummern.Anlagenverwaltung != modulnummer)
		{
			throw new LicenceWrongModulnummer();
		}
		if (!LicenceHelper.CheckLicenceId(lizenzKeys, LicenceHelper.GetFortlaufendeOderSystemnummer(lizenzKeys)))
		{
			throw new LicenceWrongId();
		}
		if (!LicenceHelper.CheckModulwert(modulnummer, LicenceHelper.GetModulwert(lizenzKeys)))
		{
			throw new LicenceWrongModulwert();
		}
		entity.Modulnummer = modulnummer;
		// Upsert keyed by module number: an existing row is updated in place instead of adding a
		// second one.
		AvLizenz avLizenz = EntityQueryBase.SingleOrDefault((AvLizenz e) => e.Modulnummer == modulnummer);
		if (avLizenz == null)
		{
			AvLizenz avLizenz2 = mapper.Map<AvLizenz>(entity);
			// A new row gets a fresh 16-character init vector, stored with the row and used to
			// encrypt its key.
			avLizenz2.InitVector = LicenceHelper.GenerateRandomString(16);
			avLizenz2.Lizenzkey = LicenceHelper.EncryptLicence(entity.Lizenzkey, avLizenz2.InitVector);
			avDbContext.Lizenzen.Add(avLizenz2);
		}
		else
		{
			// An existing row keeps its init vector, so the replacement key is encrypted with the
			// same one.
			avLizenz.Lizenzkey = (LicenceHelper.EncryptLicence(entity.Lizenzkey ?? "", avLizenz.InitVector ?? ""));
			avDbContext.Lizenzen.Update(avLizenz);
		}
		avDbContext.SaveChanges(principal);
		// Re-reading returns the decrypted DTO with its Modulwert rather than the encrypted
		// entity.
		return GetLizenzByModulnummer(modulnummer);
	}

	public void Delete(long id)
	{
		try
		{
			AvLizenz byId = GetById(id);
			if (byId == null)
			{
				throw new ObjectNotFound();
			}
			avDbContext.Lizenzen.Remove(byId);
			avDbContext.SaveChanges();
		}
		catch (Exception e)
		{
			// The exception goes to ExceptionHandler and is then rethrown with its original stack.
			ExceptionHandler.HandleException(e);
			throw;
		}
	}
}
