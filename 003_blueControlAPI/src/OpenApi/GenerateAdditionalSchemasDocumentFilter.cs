/*
 * Forces schemas for SignalR messages, DTO field-id types and event detail DTOs into the frontend
 * OpenAPI document, even when no action's request or response refers to them, so clients generated
 * from the document still get these types. It runs once per generated document and returns early
 * for any document other than the frontend one. For each listed type it asks the schema generator
 * to add a schema to the shared repository, unless one is already registered there.
 */
using Microsoft.OpenApi;

using Swashbuckle.AspNetCore.SwaggerGen;

using blueControlAPI.Datamodell.DTO;

namespace blueControlAPI.OpenApi
{
    /// <summary>
    /// Registered as a document filter in AddOpenApi; it holds no state, so one instance serves
    /// every document.
    /// </summary>
    public class GenerateAdditionalSchemasDocumentFilter : IDocumentFilter
    {
        public void Apply(OpenApiDocument swaggerDoc, DocumentFilterContext context)
        {
            // Generate Schema for SignalR & EventDetail Message Types
            if (!string.Equals(context.DocumentName, OpenApiServiceExtensions.FrontendDoc))
            {
                // Any document other than the frontend one, including the middleware document, is
                // left as Swashbuckle built it; the name match is ordinal and case-sensitive.
                return;
            }

            // A type added to this list gets its schema under the id produced by the
            // CustomSchemaIds callback, so nested FeldId types end up named after their declaring
            // DTO.
            ReadOnlySpan<Type> additionalDataTypes =  [
                typeof(SignalR.AlarmStatusMessage),
                typeof(SignalR.ComTask.ComTaskStatusMessage),
                typeof(SignalR.TransactionStatusMessage),

                typeof(AnwesenheitDTO.FeldId),
                typeof(BenutzerDTO.FeldId),
                typeof(BenutzergruppeDTO.FeldId),
                typeof(DfgKalenderDTO.FeldId),
                typeof(EventDTO.FeldId),
                typeof(FeiertagAllgemeinDTO.FeldId),
                typeof(FeiertagRegionalDTO.FeldId),
                typeof(FeldAenderungsprotokollDTO.FeldId),
                typeof(FirmaDTO.FeldId),
                typeof(KommunikationsgeraetDTO.FeldId),
                typeof(KommunikationsgruppeDTO.FeldId),
                typeof(LandDTO.FeldId),
                typeof(PersonDTO.FeldId),
                typeof(ProgrammiergeraetDTO.FeldId),
                typeof(ProgrammierkarteDTO.FeldId),
                typeof(ProgrammierkartewechselHistorieDTO.FeldId),
                typeof(ProgrammierAdapterDTO.FeldId),
                typeof(RegionDTO.FeldId),
                typeof(SatzAenderungsprotokollDTO.FeldId),
                typeof(SchliessmediumDTO.FeldId),
                typeof(SchliessmediumwechselHistorieDTO.FeldId),
                typeof(SondertagDTO.FeldId),
                typeof(StandortDTO.FeldId),
                typeof(SystemprotokollDTO.FeldId),
                typeof(TuerDTO.FeldId),
                typeof(TuerkomponenteDTO.FeldId),
                typeof(TuerkomponentewechselHistorieDTO.FeldId),
                typeof(WertemengeDTO.FeldId),
                typeof(ZeitprofilHeaderDTO.FeldId),
                typeof(ZkzDTO.FeldId),
                typeof(ZkzTuerkomponentenZuordnungDTO.FeldId),

                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailFirmwareupdateAbortedDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailFirmwareupdateDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailFirmwareupdateErrorLoadUpdateContinuationDataDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailFirmwareupdateInstallationFinishedDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailFirmwareupdateVerifiedDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailTimeInvalidDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailTimeSetDTO),
                typeof(blueControlAPI.Datamodell.DTO.Events.Details.EventDetailTimeSetFailedDTO),
                ];

            foreach (Type type in additionalDataTypes)
            {
                // Types already referenced by some endpoint have a schema registered and are
                // skipped, so no schema is generated a second time.
                if (!context.SchemaRepository.TryLookupByType(type, out OpenApiSchemaReference? _))
                {
                    // The returned schema is discarded; the call is made for its effect of
                    // registering the type's schema in the repository, whose entries become the
                    // document's components.
                    _ = context.SchemaGenerator.GenerateSchema(type, context.SchemaRepository);
                }
            }
        }
    }
}
