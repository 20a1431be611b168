/*
 * Record carrying an existing door component's ids and its booking-reader flag.
 */
namespace blueControlAPI.Worker.BdeImport;

public record BdeExistingTuerkomponenteInfo(long Id, int KomponentenId, bool AufbuchleserOhneZutritt);
