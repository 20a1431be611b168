/*
 * System info header with locker-assignment limits, a dealer name and the list of its contact
 * entries.
 */
using System.Collections.Generic;
using AutoMapper;
using blueControlAPI.Resources.Localization;

namespace blueControlAPI.Datamodell.DTO;

public class SysteminfoHeaderDTO : WertemengeDTO
{
	public byte MaxAnzahlIdentmediumSchrankbelegungen { get; set; } = 1;
	
	public bool UnbegrenzteEinzelUndGruppenschliessungen { get; set; }

	public string? Haendlerbezeichnung { get; set; }

	public List<SysteminfoAnsprechpartnerDTO>? SysteminfoAnsprechpartner { get; set; }
}
