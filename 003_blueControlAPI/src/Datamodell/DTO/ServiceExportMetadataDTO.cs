/*
 * Plain records that System.Text.Json can serialize into one nested metadata document: the outer
 * record holds a timestamp and identifiers, plus one nested record for each area of data. Those
 * areas are the host, the SQL Server, the SQL Server host, the settings, the whcomm build details
 * and a folder tree. The types hold no logic, so field order and the JSON attributes decide the
 * output shape.
 */
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Helper;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace blueControlAPI.Datamodell.DTO
{
	/// <summary>
	/// Positional record, so each parameter becomes a read-only property and its order is the
	/// constructor argument order. The nested types are declared inside this record, which is why
	/// the parameters name them through ServiceExportMetadataDTO.
	/// </summary>
	public record ServiceExportMetadataDTO(
		DateTime Erstellt,
		string Anlagennummer,
		string BEVersion,
		ServiceExportMetadataDTO.HostMetadataDTO HostMetadata,
		ServiceExportMetadataDTO.SqlServerMetadataDTO SqlServerMetadata,
		ServiceExportMetadataDTO.SqlServerHostMetadataDTO SqlServerHostMetadata,
		ServiceExportMetadataDTO.SystemeinstellungenDTO Systemeinstellungen,
		ServiceExportMetadataDTO.WhcommInfosDTO WhcommInfos,
		ServiceExportMetadataDTO.DirectoryDetailsDTO InstallationFolder
	)
	{
		public record HostMetadataDTO(
			[property: JsonConverter(typeof(JsonStringEnumConverter<PlatformID>))]
			PlatformID Platform,
			string Version,
			DateTimeOffset CurrentTime,
			string CurrentTimezone,
			int ProcessorCount,
			long TotalAvailableMemoryBytes,
			long TotalCommittedBytes,
			bool Is64BitOperatingSystem,
			bool Is64BitProcess
		);

		public record SqlServerMetadataDTO(
			string Version,
			DateTimeOffset CurrentTime,
			string CurrentTimezone,
			string Collation,
			string Language,
			int MaxConnections
		);

		public record SqlServerHostMetadataDTO(
			int CpuCount,
			int HyperthreadRatio,
			long PhysicalMemoryKb,
			long VirtualMemoryKb,
			long CommittedKb,
			long CommittedTargetKb,
			int MaxWorkersCount,
			string VirtualMachineType,
			string ContainerType
		);

		public record SystemeinstellungenDTO(
			long? LandId,
			string ZeitZone,
			Sprache Sprache,
			SetupStatus SetupStatus,
			uint MaxAktorNummer,
			bool UnbegrenzteEinzelUndGruppenschliessungen,
			bool DatabaseBackupActive,
			DateTime? DatabaseBackupTime,
			bool BewegungsdatenDeleteActive,
			ZeitIntervalltyp BewegungsdatenDeleteIntervalltyp,
			int BewegungsdatenDeleteValue,
			bool PersonendatenDeleteActive,
			IntervalltypPersonendaten PersonendatenDeleteIntervalltyp,
			int PersonendatenDeleteValue,
			bool PersonalnummerAutoIncrement,
			bool PersonalnummerLeadingZeros,
			bool TuernummerAutoIncrement,
			int MaxAnzahlSchliessmediumAenderungen,
			bool TransaktionenDeleteActive,
			ZeitIntervalltyp TransaktionenDeleteIntervalltyp,
			int TransaktionenDeleteValue,
			DateTime? RemoteLoggingAktivBis
		);

		public record WhcommInfosDTO(
			string Version,
			string VersionCore,
			string BuildDatetime,
			string BuildGitClean,
			string BuildGitHash,
			string BuildUser
		);

		/// <summary>
		/// Recursive tree: each directory lists its subdirectories as further DirectoryDetailsDTO
		/// instances, so serialization nests as deep as the folder structure.
		/// </summary>
		public record DirectoryDetailsDTO(
			string Name,
			List<DirectoryDetailsDTO> Directories,
			List<FileDetailsDTO> Files
		);

		public record FileDetailsDTO(
			string Name,
			string Checksum,
			[property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
			string ProductVersion
		);
	}
}
