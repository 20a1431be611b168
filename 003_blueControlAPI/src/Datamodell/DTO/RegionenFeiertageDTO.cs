/*
 * Bundles the general, regional and special-day holiday lists into one positional record.
 */
using System.Collections.Generic;

namespace blueControlAPI.Datamodell.DTO
{
    public record RegionenFeiertageDTO(List<FeiertagAllgemeinDTO> allgemein, List<FeiertagRegionalDTO> regional, List<SondertagDTO> sonder);

}
