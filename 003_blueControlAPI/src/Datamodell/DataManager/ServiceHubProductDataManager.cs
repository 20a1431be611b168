using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.General;
using Microsoft.EntityFrameworkCore;

namespace blueControlAPI.Datamodell.DataManager;

/// <summary>
/// DB-Zugriff: liest und schreibt Service Hub Produkt-Versionsdaten.
/// </summary>
public sealed class ServiceHubProductDataManager : blueControlAPI.ServiceHub.IServiceHubProductDataManager
{
   private readonly IApiEnvironment _env;

   public ServiceHubProductDataManager(IApiEnvironment apiEnvironment)
   {
      _env = apiEnvironment;
   }

   private ApiDbContext DbContext => _env.DbContext;

   /// <summary>Liefert einen Produkt-Eintrag anhand des Produktcodes oder <c>null</c>.</summary>
   public async Task<ServiceHubProduct?> GetByProductCodeAsync(string productCode, CancellationToken cancellationToken = default)
   {
      // FindAsync checks the context's tracked entities before querying, so an entry added earlier
      // in the same context is found without a database round trip.
      var product = await DbContext.ServiceHubProducts.FindAsync(new object[] { productCode }, cancellationToken);
      return product;
   }

   /// <summary>Liefert alle gespeicherten Produkte.</summary>
   public async Task<IReadOnlyList<ServiceHubProduct>> GetAllAsync(CancellationToken cancellationToken = default)
   {
      // AsNoTracking: the returned entries are detached, so changing them and saving the context
      // writes nothing back.
      var list = await DbContext.ServiceHubProducts.AsNoTracking().ToListAsync(cancellationToken);
      return list;
   }

   /// <summary>
   /// Legt das Produkt an oder aktualisiert die installierte Version, falls sie sich geaendert hat.
   /// </summary>
   public async Task UpsertAsync(ServiceHubProduct product, CancellationToken cancellationToken = default)
   {
      // The product code is the primary key, so at most one existing entry can match.
      var existing = await DbContext.ServiceHubProducts.FindAsync(new object[] { product.ProductCode }, cancellationToken);

      if (existing == null)
      {
         // A new product is stored with the passed instance as is, including its InstalledDate.
         await DbContext.ServiceHubProducts.AddAsync(product, cancellationToken);
      }
      else if (existing.InstalledVersion != product.InstalledVersion)
      {
         // Nur aktualisieren, wenn die Version sich auch wirklich veraendert hat
         existing.InstalledVersion = product.InstalledVersion;
         // InstalledDate is copied only together with a version change; a newer date alone with
         // the same version is ignored.
         existing.InstalledDate    = product.InstalledDate;
      }
      else
      {
         // An unchanged version skips SaveChangesAsync entirely, so repeated calls with the same
         // version cause no write.
         return;
      }

      // The current user goes to SaveChangesAsync along with the change.
      await DbContext.SaveChangesAsync(_env.GetUser(), cancellationToken);
   }
}
