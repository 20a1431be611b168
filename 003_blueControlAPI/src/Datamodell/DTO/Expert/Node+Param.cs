/*
 * Describes a configuration tree as data transfer objects. Nodes hold children that are either
 * nodes or parameters, and each parameter carries one typed value with its limits and default.
 * Update objects name a parameter by a path and carry only a new value; a batch of them travels
 * with a node path and gets back a count. The abstract bases carry System.Text.Json discriminator
 * attributes, so a list typed by a base writes each item with a type tag and reads back the
 * matching subclass.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using System.Text.Json.Serialization;
using System.IO;

namespace blueControlAPI.Datamodell.DTO.Expert;


//begin class NodeOrParameterDto
[JsonPolymorphic()]
[JsonDerivedType(typeof(NodeDto), typeDiscriminator: "node")]
[JsonDerivedType(typeof(ParameterDto), typeDiscriminator: "parameter")]
public abstract class NodeOrParameterDto {

	public required string Key { get; set; }

	public required string Name { get; set; }

	/// <summary>
	/// Marked required, so object initializers must set it, and System.Text.Json deserialization
	/// fails when it is missing from the JSON.
	/// </summary>
	public required string Comment { get; set; }

}
//end class NodeOrParameterDto
//begin class NodeDto
[JsonDerivedType(typeof(NodeDto), typeDiscriminator: "node")]
public class NodeDto: NodeOrParameterDto {

	/// <summary>
	/// The attributes use literal strings rather than this constant, so a change to one must be
	/// made in the other or tagged JSON will no longer map to this class.
	/// </summary>
	public const string TypeDiscriminator = "node";

	/// <summary>
	/// Typed by the abstract base, so children may mix nodes and parameters and nest to any depth.
	/// The Newtonsoft attribute only affects Newtonsoft serialization; System.Text.Json takes the
	/// type tag from the base class attributes.
	/// </summary>
	[JsonProperty(ItemTypeNameHandling = TypeNameHandling.All)]
	public required List<NodeOrParameterDto> Children { get; set; }

}
//end class NodeDto
//begin class ParameterUpdateDto
[JsonPolymorphic()]
[JsonDerivedType(typeof(BoolValueUpdateDto), typeDiscriminator: "boolValueUpdate")]
[JsonDerivedType(typeof(IntValueUpdateDto), typeDiscriminator: "intValueUpdate")]
[JsonDerivedType(typeof(UIntValueUpdateDto), typeDiscriminator: "uIntValueUpdate")]
[JsonDerivedType(typeof(BytesValueUpdateDto), typeDiscriminator: "bytesValueUpdate")]
[JsonDerivedType(typeof(StringValueUpdateDto), typeDiscriminator: "stringValueUpdate")]
[JsonDerivedType(typeof(UIntEnumValueUpdateDto), typeDiscriminator: "uIntEnumValueUpdate")]
[JsonDerivedType(typeof(TimestampValueUpdateDto), typeDiscriminator: "timestampValueUpdate")]
public abstract class ParameterUpdateDto {

	/// <summary>
	/// <para />Fully qualified path to address this parameter.
	/// </summary>
	public required List<string> Path { get; set; }

}
//end class ParameterUpdateDto
//begin class ParameterDto
[JsonDerivedType(typeof(ParameterDto), typeDiscriminator: "parameter")]
public class ParameterDto: NodeOrParameterDto {

	public const string TypeDiscriminator = "parameter";

	/// <summary>
	/// Holds one ValueDto subclass, so the concrete value kind decides which limit fields exist:
	/// int and timestamp values have Min/Max values, while string and bytes values have Min/Max
	/// lengths.
	/// </summary>
	[JsonProperty(ItemTypeNameHandling = TypeNameHandling.All)]
	public required ValueDto Value { get; set; }

}
//end class ParameterDto
//begin class UpdateNodeDefaultValues_Result
public class UpdateNodeDefaultValues_Result {

	/// <summary>
	/// Unsigned, so the reported count can be zero but never negative.
	/// </summary>
	public required uint NumberOfUpdatedParameter { get; set; }

}
//end class UpdateNodeDefaultValues_Result
//begin class UpdateNodeDefaultValues_Argument
public class UpdateNodeDefaultValues_Argument {

	/// <summary>
	/// Path segments in order from the root, in the same list form as the Path of each update.
	/// </summary>
	public required List<string> NodePath { get; set; }

	/// <summary>
	/// Each item's concrete subclass, picked by its discriminator, decides which kind of value it
	/// sets. The type also allows an empty list.
	/// </summary>
	public required List<ParameterUpdateDto> Updates { get; set; }

}
//end class UpdateNodeDefaultValues_Argument

//begin class BoolValueDto
[JsonDerivedType(typeof(BoolValueDto), typeDiscriminator: "boolValue")]
public class BoolValueDto: ValueDto {

	public const string TypeDiscriminator = "boolValue";

	public required bool Value { get; set; }

	public required bool DefaultValue { get; set; }

}
//end class BoolValueDto
//begin class BoolValueUpdateDto
[JsonDerivedType(typeof(BoolValueUpdateDto), typeDiscriminator: "boolValueUpdate")]
public class BoolValueUpdateDto: ParameterUpdateDto {

	public const string TypeDiscriminator = "boolValueUpdate";

	public required bool Value { get; set; }

}
//end class BoolValueUpdateDto
//begin class IntValueDto
[JsonDerivedType(typeof(IntValueDto), typeDiscriminator: "intValue")]
public class IntValueDto: ValueDto {

	public const string TypeDiscriminator = "intValue";

	public required int Value { get; set; }

	public required int MinValue { get; set; }

	public required int MaxValue { get; set; }

	public required int DefaultValue { get; set; }

}
//end class IntValueDto
//begin class IntValueUpdateDto
[JsonDerivedType(typeof(IntValueUpdateDto), typeDiscriminator: "intValueUpdate")]
public class IntValueUpdateDto: ParameterUpdateDto {

	public const string TypeDiscriminator = "intValueUpdate";

	/// <summary>
	/// Carries only the new value. Nothing in this type checks it against the MinValue and MaxValue
	/// of the matching IntValueDto.
	/// </summary>
	public required int Value { get; set; }

}
//end class IntValueUpdateDto
//begin class BytesValueDto
[JsonDerivedType(typeof(BytesValueDto), typeDiscriminator: "bytesValue")]
public class BytesValueDto: ValueDto {

	public const string TypeDiscriminator = "bytesValue";

	/// <summary>
	/// The byte value is held as a string, and DefaultValue has the same form.
	/// </summary>
	public required string Value { get; set; }

	public required uint MinLength { get; set; }

	public required uint MaxLength { get; set; }

	public required string DefaultValue { get; set; }

}
//end class BytesValueDto
//begin class BytesValueUpdateDto
[JsonDerivedType(typeof(BytesValueUpdateDto), typeDiscriminator: "bytesValueUpdate")]
public class BytesValueUpdateDto: ParameterUpdateDto {

	public const string TypeDiscriminator = "bytesValueUpdate";

	public required string Value { get; set; }

}
//end class BytesValueUpdateDto
//begin class StringValueDto
[JsonDerivedType(typeof(StringValueDto), typeDiscriminator: "stringValue")]
public class StringValueDto: ValueDto {

	public const string TypeDiscriminator = "stringValue";

	public required string Value { get; set; }

	/// <summary>
	/// Length bounds are unsigned, so neither can be negative. Nothing here ensures that MinLength
	/// is at most MaxLength.
	/// </summary>
	public required uint MinLength { get; set; }

	public required uint MaxLength { get; set; }

	public required string DefaultValue { get; set; }

}
//end class StringValueDto
//begin class StringValueUpdateDto
[JsonDerivedType(typeof(StringValueUpdateDto), typeDiscriminator: "stringValueUpdate")]
public class StringValueUpdateDto: ParameterUpdateDto {

	public const string TypeDiscriminator = "stringValueUpdate";

	public required string Value { get; set; }

}
//end class StringValueUpdateDto
//begin class TimestampValueDto
[JsonDerivedType(typeof(TimestampValueDto), typeDiscriminator: "timestampValue")]
public class TimestampValueDto: ValueDto {

	public const string TypeDiscriminator = "timestampValue";

	public required DateTime Value { get; set; }

	public required DateTime MinValue { get; set; }

	public required DateTime MaxValue { get; set; }

	public required DateTime DefaultValue { get; set; }

	/// <summary>
	/// Stored alongside the values so that readers know how finely the timestamps are resolved.
	/// </summary>
	public required TimestampValuePrecision Precision { get; set; }

}
//end class TimestampValueDto
//begin class ComponentStateDto
public sealed class ComponentStateDto {

	public required List<NodeDto> Nodes { get; set; }

	/// <summary>
	/// The component firmware and the default value set each have their own version string, so the
	/// two can differ.
	/// </summary>
	public required string FwVersionComponent { get; set; }

	public required string FwVersionDefaultValues { get; set; }

}
//end class ComponentStateDto
//begin class StateDto
public sealed class StateDto {

	public required ComponentStateDto ComponentState { get; set; }

	/// <summary>
	/// The only optional member of the snapshot. It may be null, while ComponentState must always
	/// be set.
	/// </summary>
	public ComponentStateDto? TouchTerminalState { get; set; }

}
//end class StateDto
