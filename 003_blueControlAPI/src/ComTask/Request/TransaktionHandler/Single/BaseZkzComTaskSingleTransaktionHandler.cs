/*
 * Common base for handlers that turn a ZKZ-related transaction into sync requests. The interface
 * entry point resolves the ZKZ id and calls MakeZkzSyncRequestsForTransaktionAsync. That method
 * loads the Zkz and, when the transaction names an Aktor, its Tuerkomponente, then hands both and
 * the Zkz manager to the abstract overload that derived classes implement. CanHandle reuses the
 * interface's static matching rule with the overridable TransaktionsTyp and TransaktionArt.
 * Derived classes can call AssertTuerkomponenteIsAttachedToZkz to check that a loaded
 * Tuerkomponente belongs to the Zkz and has a module address.
 */
using blueControlAPI.ComTask.Component;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using System.Diagnostics.CodeAnalysis;

namespace blueControlAPI.ComTask.Request.TransaktionHandler.Single;

/// <summary>
/// Base Klasse für alle Transaktionshandler, die Zkz-Transaktions betreffen
/// </summary>
public abstract class BaseZkzComTaskSingleTransaktionHandler : IZkzComTaskSingleTransaktionHandler
{
	/// <summary>
	/// Derived classes override both properties to choose their transactions; without an override
	/// they return the enum default and 0, and CanHandle compares against those.
	/// </summary>
	public virtual TransaktionsTyp TransaktionsTyp { get; }
	public virtual int TransaktionArt { get; }

	public virtual bool CanHandle( Transaktion transaktion, ComTaskComponent component )
	{
		return IZkzComTaskSingleTransaktionHandler.CanHandle( transaktion, component, TransaktionsTyp, TransaktionArt );
	}

	/// <inheritdoc/>
	public async Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, long zkzId )
	{
		var manager = apiEnvironment.ResolveService<Interface.DataManager.IZkzManager>();

		// A missing Zkz aborts with ObjectNotFound before any Tuerkomponente lookup or request
		// building.
		var zkz = await manager.GetByIdAsync( zkzId ) ?? throw new ObjectNotFound( $"{nameof( Zkz )} {zkzId}" );

		Tuerkomponente? tuerkomponente = null;

		// Without an AktorId the overload receives a null Tuerkomponente, so implementations must
		// handle that case.
		if ( transaktion.AktorId.HasValue )
		{
			var tuerkomponentenManager = apiEnvironment.ResolveService<Interface.DataManager.ITuerkomponentenManager>();

			tuerkomponente = await tuerkomponentenManager.GetKomponenteByAktorIdAsync( transaktion.AktorId.Value ) ?? throw new ObjectNotFound( $"{nameof( Tuerkomponente )} with {nameof( Aktor )} {transaktion.AktorId}" );
		}

		return await MakeZkzSyncRequestsForTransaktionAsync( apiEnvironment, transaktion, zkz, manager, tuerkomponente );
	}

	protected abstract Task<ComTaskTransaktionHandlerResult> MakeZkzSyncRequestsForTransaktionAsync( IApiEnvironment apiEnvironment, Transaktion transaktion, Zkz zkz, Interface.DataManager.IZkzManager manager, Tuerkomponente? tuerkomponente );

	protected static void AssertTuerkomponenteIsAttachedToZkz( [NotNull] Tuerkomponente tuerkomponente, long zkzId )
	{
		ArgumentNullException.ThrowIfNull( tuerkomponente );

		// Two checks in order: the Tuerkomponente must point to this Zkz, and it must carry a
		// ZkzModulAdresse.
		if ( tuerkomponente.ZkzId != zkzId )
		{
			throw new ArgumentException( $"Tuerkomponente {tuerkomponente.Id} is not associated with Zkz {zkzId}, but with {tuerkomponente.ZkzId}." );
		}

		if ( tuerkomponente.ZkzModulAdresse == null )
		{
			throw new ArgumentException( $"{nameof( Tuerkomponente.ZkzModulAdresse )} of Tuerkomponente {tuerkomponente.Id} cannot be null.", nameof( tuerkomponente ) );
		}
	}
}
