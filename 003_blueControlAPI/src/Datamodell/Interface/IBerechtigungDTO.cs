/*
 * Base DTO contract whose processing exception is excluded from both Newtonsoft and
 * System.Text.Json serialization.
 */
using System;
using Newtonsoft.Json;

namespace blueControlAPI.Datamodell.Interface;

public interface IBerechtigungDTO
{
    long Id { get; }
    
    [JsonIgnore]
    [System.Text.Json.Serialization.JsonIgnore]
    Exception? FehlerVerarbeitung { get; set; }
}
