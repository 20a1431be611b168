/*
 * Maps one installed product per row in tblServiceHubProducts, keyed by its product code string.
 * Because all members are required, an object initializer must set every one of them.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace blueControlAPI.Datamodell.DbModell;

[Table("tblServiceHubProducts")]
public class ServiceHubProduct
{
	[Key]
	[Column("product_code")]
	public required string ProductCode      { get; set; }
	[Column("installed_version")]
	public required string InstalledVersion { get; set; }
	[Column("installed_date")]
	public required DateTime InstalledDate  { get; set; }
}
