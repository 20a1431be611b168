/*
 * Extends the shared import/export worker with a CSV separator and a column-header flag, and adds
 * to the list of field ids to export. The qualifier, user id and object id go straight to the base
 * class. The separator is converted once by ImportExportHelper.ToLiteralSeparator. The export list
 * comes from the base class, and one fixed id is then added for two object kinds.
 */
using blueControlAPI.Datamodell;
using static blueControlAPI.Datamodell.DTO.FeldsteuerungDTO;
using blueControlAPI.Helper;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper.Authentication;
using System.Text.Json;

namespace blueControlAPI.Worker;

public abstract class CsvImportExportWorker<TEntitySetDTO> : ImportExportWorker<TEntitySetDTO> where TEntitySetDTO : class
{
    protected CsvImportExportWorker(IApiEnvironment apiEnvironment, EntityProperties<TEntitySetDTO> entityProperties, string separator, string qualifier, bool withColumnHeader, long userId, FeldsteuerungObjektId objektId) : base(apiEnvironment, entityProperties, qualifier, userId, objektId)
    {
        Separator = ImportExportHelper.ToLiteralSeparator(separator);
        WithColumnHeader = withColumnHeader;
    }
    
    public string Separator { get; }
    
    public bool WithColumnHeader { get; }
    
    protected internal override async Task<List<ushort>> GetFeldIdsToExportAsync(bool withFirstField = false)
    {
        var feldIds = await base.GetFeldIdsToExportAsync(withFirstField);
        
        switch (_objektId)
        {
            case FeldsteuerungObjektId.Person:
                // The Contains check stops the id from being added twice. Object ids other than
                // Person and Tuer keep the base list unchanged.
                if (!feldIds.Contains(43))
                    feldIds.Add(43);
                break;
            
            case FeldsteuerungObjektId.Tuer:
                if (!feldIds.Contains(11))
                    feldIds.Add(11);
                break;
        }
        
        return feldIds;
    }
}
