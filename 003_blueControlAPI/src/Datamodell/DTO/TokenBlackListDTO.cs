/*
 * Pairs a blacklisted token string with the time its entry is valid until.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace blueControlAPI.Datamodell.DTO;

public class TokenBlackListDTO : BaseDataFieldsDTO
{
    public string Token {get;set;}
    public DateTime ValidUntil {get;set;}
}
