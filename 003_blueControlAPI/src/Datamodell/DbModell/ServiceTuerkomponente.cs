/*
 * Maps a service record for a door component to tblServiceTuerkomponenten, and GetDataManager
 * resolves IServiceTuerkomponentenManager from the environment it is given.
 */
using blueControlAPI.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.DependencyInjection;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblServiceTuerkomponenten")]
public class ServiceTuerkomponente : BaseDataFields
{
	[Column("komponentenid")]
	public required int KomponentenId { get; set; }

	[Column("aktornummer1")]
	public required long Aktornummer1 { get; set; }
	/// <summary>
	/// Aktornummer2 is the only optional member; KomponentenId, Aktornummer1 and Original are
	/// required and must be set when the object is created.
	/// </summary>
	[Column("aktornummer2")]
	public long?         Aktornummer2 { get; set; }
	public required ServiceTuerkomponenteOriginal Original { get; set; }

	public static IServiceTuerkomponentenManager GetDataManager(IApiEnvironment apiEnvironment)
	{
		return apiEnvironment.ResolveService<IServiceTuerkomponentenManager>();
	}
}
