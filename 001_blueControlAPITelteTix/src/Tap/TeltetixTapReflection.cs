#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace blueControlAPI.WhComm.Tap {

  /// <summary>Holder for reflection information generated from teltetix_tap.proto</summary>
  public static class TeltetixTapReflection {
    /// <summary>
    /// Backing store for Descriptor, assigned only by the static constructor. There is no setter,
    /// so every caller sees the same FileDescriptor instance once type initialization has finished.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading this property is what pulls in the descriptor. The first access to any static member
    /// runs the static constructor, which fully builds the descriptor before this getter returns,
    /// so callers never see a half-built value.
    /// </summary>
    public static pbr::FileDescriptor Descriptor
    {
      // Returns the field directly with no lazy build or null check. The static constructor
      // guarantees the field is already set, or that type initialization failed and the type
      // cannot be used at all.
      get => descriptor;
    }

    /// <summary>
    /// The runtime runs this once per application domain and blocks other threads until it
    /// finishes, so no extra locking is needed. If any step throws, the exception surfaces as a
    /// TypeInitializationException. Examples are invalid base64, dependencies that do not match the
    /// imports, or a type list out of step with the descriptor. Every later access to this class
    /// then fails the same way. Reading each dependency's Descriptor runs that class's own static
    /// constructor first, so dependencies are always built before this file.
    /// </summary>
    static TeltetixTapReflection()
    {
      // The pieces are all string constants, so together they form one constant string. This
      // string is the base64 form of the serialized descriptor bytes that FromGeneratedCode
      // expects. It cannot be edited on its own. Messages, fields, oneofs and nested types inside
      // it must stay in the same order and count as the GeneratedClrTypeInfo list below, or the
      // binding fails or maps names to the wrong fields. Convert.FromBase64String throws
      // FormatException if the text is not valid base64.
      string x = "Ci13aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV90YXAucHJv"
+ "dG8SCndoY29tbV90YXAaMHdoY29tbV9ibHVlY29udHJvbC9wcm90b19nZW4v"
+ "d2hjb21tX2NvbW1vbi5wcm90bxo0d2hjb21tX2JsdWVjb250cm9sL3Byb3Rv"
+ "X2dlbi93aGNvbW1fY29ubmVjdGlvbi5wcm90bxovd2hjb21tX2JsdWVjb250"
+ "cm9sL3Byb3RvX2dlbi93aGNvbW1fZW51bXMucHJvdG8aMHdoY29tbV9ibHVl"
+ "Y29udHJvbC9wcm90b19nZW4vd2hjb21tX2Vycm9ycy5wcm90bxowd2hjb21t"
+ "X2JsdWVjb250cm9sL3Byb3RvX2dlbi93aGNvbW1fZXhwZXJ0LnByb3RvGjB3"
+ "aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3doY29tbV9ldmVudHMucHJv"
+ "dG8aNXdoY29tbV9ibHVlY29udHJvbC9wcm90b19nZW4vd2hjb21tX3BpbnRl"
+ "cm1pbmFsLnByb3RvGjd3aGNvbW1fYmx1ZWNvbnRyb2wvcHJvdG9fZ2VuL3do"
+ "Y29tbV9zdGV1ZXJlaW5oZWl0LnByb3RvGjV3aGNvbW1fYmx1ZWNvbnRyb2wv"
+ "cHJvdG9fZ2VuL3doY29tbV90cmFuc3BvbmRlci5wcm90bxofZ29vZ2xlL3By"
+ "b3RvYnVmL3RpbWVzdGFtcC5wcm90byJlChVSZXNldENvbVNlcnZlclJlcXVl"
+ "c3QSKAoKY29ubmVjdGlvbhgBIAEoCzIULkNvbVNlcnZlckNvbm5lY3Rpb24S"
+ "FQoIcGFzc3dvcmQYAiABKAlIAIgBAUILCglfcGFzc3dvcmQizxQKC1N5bmNS"
+ "ZXF1ZXN0EiIKCmNvbm5lY3Rpb24YASABKAsyDi5UYXBDb25uZWN0aW9uEhIK"
+ "CnJlcXVlc3RfaWQYAiABKAQSFQoNYW5sYWdlbm51bW1lchgDIAEoCRI7Cg90"
+ "ZXN0X2NvbV9zZXJ2ZXIYBCABKAsyIC53aGNvbW1fdGFwLlRlc3RDb21TZXJ2"
+ "ZXJDb21tYW5kSAASQwoTcmVhZF9jb21wb25lbnRfaW5mbxgFIAEoCzIkLndo"
+ "Y29tbV90YXAuUmVhZENvbXBvbmVudEluZm9Db21tYW5kSAASNAoLcmVhZF9l"
+ "dmVudHMYBiABKAsyHS53aGNvbW1fdGFwLlJlYWRFdmVudHNDb21tYW5kSAAS"
+ "WAoidmFsaWRhdGVfdmlydHVhbF9uZXR3b3JrX3Jlc3BvbnNlcxgbIAEoCzIq"
+ "LndoY29tbV90YXAuVmFsaWRhdGVSVm5UcmFuc2FjdGlvbnNDb21tYW5kSAAS"
+ "SwoYbWFya19ldmVudHNfYXNfcGlja2VkX3VwGAcgASgLMicud2hjb21tX3Rh"
+ "cC5NYXJrRXZlbnRzQXNQaWNrZWRVcENvbW1hbmRIABI1CgxzZXRfdGltZV91"
+ "dGMYCCABKAsyHS53aGNvbW1fdGFwLlNldFRpbWVVdGNDb21tYW5kSAASQwoT"
+ "d3JpdGVfdGltZV9wcm9maWxlcxgJIAEoCzIkLndoY29tbV90YXAuV3JpdGVU"
+ "aW1lUHJvZmlsZXNDb21tYW5kSAASQQoSd3JpdGVfZGF5X2NoYW5naW5nGAog"
+ "ASgLMiMud2hjb21tX3RhcC5Xcml0ZURheUNoYW5naW5nQ29tbWFuZEgAEkEK"
+ "EndyaXRlX2RzdF9pbnRlcnZhbBgLIAEoCzIjLndoY29tbV90YXAuV3JpdGVE"
+ "c3RJbnRlcnZhbENvbW1hbmRIABJBChJ3cml0ZV9kZmdfY2FsZW5kYXIYDCAB"
+ "KAsyIy53aGNvbW1fdGFwLldyaXRlRGZnQ2FsZW5kYXJDb21tYW5kSAASSQoU"
+ "d3JpdGVfYXBwX2ZjdF9jb25maWcYDSABKAsyKS53aGNvbW1fdGFwLldyaXRl"
+ "QXBwRnVuY3Rpb25Db25maWdDb21tYW5kSAASQQoSd3JpdGVfdGFwX2NhbGVu"
+ "ZGFyGA4gASgLMiMud2hjb21tX3RhcC5Xcml0ZVRhcENhbGVuZGFyQ29tbWFu"
+ "ZEgAEj8KEXdyaXRlX21hc3Rlcl9kYXRhGA8gASgLMiIud2hjb21tX3RhcC5X"
+ "cml0ZU1hc3RlckRhdGFDb21tYW5kSAASPQoQd3JpdGVfYXBwX2NvbmZpZxgQ"
+ "IAEoCzIhLndoY29tbV90YXAuV3JpdGVBcHBDb25maWdDb21tYW5kSAASPgoR"
+ "aW5pdF9hbGxfc3RkX2xpc3QYESABKAsyIS53aGNvbW1fdGFwLkluaXRBbGxT"
+ "dGRMaXN0Q29tbWFuZEgAEkQKF3VwZGF0ZV9maXJtd2FyZV9jb21tYW5kGBIg"
+ "ASgLMiEud2hjb21tX3RhcC5VcGRhdGVGaXJtd2FyZUNvbW1hbmRIABJoCip1"
+ "cGRhdGVfYXR0YWNoZWRfY29tcG9uZW50X2Zpcm13YXJlX2NvbW1hbmQYEyAB"
+ "KAsyMi53aGNvbW1fdGFwLlVwZGF0ZUF0dGFjaGVkQ29tcG9uZW50RmlybXdh"
+ "cmVDb21tYW5kSAASPwoRd3JpdGVfZGV2aWNlX2RhdGEYFCABKAsyIi53aGNv"
+ "bW1fdGFwLldyaXRlRGV2aWNlRGF0YUNvbW1hbmRIABIpCgVyZXNldBgVIAEo"
+ "CzIYLndoY29tbV90YXAuUmVzZXRDb21tYW5kSAASVQodd3JpdGVfdmlyYWxf"
+ "Y192bl90cmFuc2FjdGlvbnMYFiABKAsyLC53aGNvbW1fdGFwLldyaXRlVmly"
+ "YWxDVm5UcmFuc2FjdGlvbnNDb21tYW5kSAASSAoWcmVhZF9waW5fdGVybWlu"
+ "YWxfaW5mbxgXIAEoCzImLndoY29tbV90YXAuUmVhZFBpblRlcm1pbmFsSW5m"
+ "b0NvbW1hbmRIABJDChNhdHRhY2hfcGluX3Rlcm1pbmFsGBggASgLMiQud2hj"
+ "b21tX3RhcC5BdHRhY2hQaW5UZXJtaW5hbENvbW1hbmRIABJDChN1cGRhdGVf"
+ "cGluX3Rlcm1pbmFsGBkgASgLMiQud2hjb21tX3RhcC5VcGRhdGVQaW5UZXJt"
+ "aW5hbENvbW1hbmRIABJDChNyZW1vdmVfcGluX3Rlcm1pbmFsGBogASgLMiQu"
+ "d2hjb21tX3RhcC5SZW1vdmVQaW5UZXJtaW5hbENvbW1hbmRIABJIChZ3cml0"
+ "ZV90YXBfbG9ja2VyX25hbWVzGBwgASgLMiYud2hjb21tX3RhcC5Xcml0ZVRh"
+ "cExvY2tlck5hbWVzQ29tbWFuZEgAEjgKDXNlc3Npb25fc3RhcnQYHSABKAsy"
+ "Hy53aGNvbW1fdGFwLlNlc3Npb25TdGFydENvbW1hbmRIABI0CgtzZXNzaW9u"
+ "X2VuZBgeIAEoCzIdLndoY29tbV90YXAuU2Vzc2lvbkVuZENvbW1hbmRIABJY"
+ "Ch5zZXNzaW9uX3JlYWRfaWRlbnRtZWRpdW1fd2h1aWQYHyABKAsyLi53aGNv"
+ "bW1fdGFwLlNlc3Npb25SZWFkSWRlbnRtZWRpdW1XaHVpZENvbW1hbmRIABJW"
+ "Ch1zZXNzaW9uX3JlYWRfaWRlbnRtZWRpdW1fZGF0YRggIAEoCzItLndoY29t"
+ "bV90YXAuU2Vzc2lvblJlYWRJZGVudG1lZGl1bURhdGFDb21tYW5kSAASZAok"
+ "c2Vzc2lvbl93cml0ZV9pZGVudG1lZGl1bV9tYXN0ZXJkYXRhGCEgASgLMjQu"
+ "d2hjb21tX3RhcC5TZXNzaW9uV3JpdGVJZGVudG1lZGl1bU1hc3RlcmRhdGFD"
+ "b21tYW5kSAASUAoaZ2V0X2V4cGVydF9tb2RlX3BhcmFtZXRlcnMYIiABKAsy"
+ "Ki53aGNvbW1fdGFwLkdldEV4cGVydE1vZGVQYXJhbWV0ZXJzQ29tbWFuZEgA"
+ "ElkKH2dldF9leHBlcnRfbW9kZV90dDM1X3BhcmFtZXRlcnMYIyABKAsyLi53"
+ "aGNvbW1fdGFwLkdldEV4cGVydE1vZGVUdDM1UGFyYW1ldGVyc0NvbW1hbmRI"
+ "ABJWCh11cGRhdGVfZXhwZXJ0X21vZGVfcGFyYW1ldGVycxgkIAEoCzItLndo"
+ "Y29tbV90YXAuVXBkYXRlRXhwZXJ0TW9kZVBhcmFtZXRlcnNDb21tYW5kSAAS"
+ "XwoidXBkYXRlX2V4cGVydF9tb2RlX3R0MzVfcGFyYW1ldGVycxglIAEoCzIx"
+ "LndoY29tbV90YXAuVXBkYXRlRXhwZXJ0TW9kZVR0MzVQYXJhbWV0ZXJzQ29t"
+ "bWFuZEgAEjAKCW9wZW5fZG9vchgmIAEoCzIbLndoY29tbV90YXAuT3BlbkRv"
+ "b3JDb21tYW5kSABCCQoHY29tbWFuZCIXChVJbml0QWxsU3RkTGlzdENvbW1h"
+ "bmQiFgoUVGVzdENvbVNlcnZlckNvbW1hbmQiOwoRUmVhZEV2ZW50c0NvbW1h"
+ "bmQSJgoEdHlwZRgBIAEoDjIYLndoY29tbV90YXAuVGFwRXZlbnRUeXBlImEK"
+ "G01hcmtFdmVudHNBc1BpY2tlZFVwQ29tbWFuZBImCgR0eXBlGAEgASgOMhgu"
+ "d2hjb21tX3RhcC5UYXBFdmVudFR5cGUSGgoScGlja191cF9zZXNzaW9uX2lk"
+ "GAIgASgMIhMKEVNldFRpbWVVdGNDb21tYW5kIhoKGFJlYWRDb21wb25lbnRJ"
+ "bmZvQ29tbWFuZCJCChVXcml0ZUFwcENvbmZpZ0NvbW1hbmQSKQoKYXBwX2Nv"
+ "bmZpZxgBIAEoCzIVLndoY29tbV90YXAuQXBwQ29uZmlnIlMKGFdyaXRlVGlt"
+ "ZVByb2ZpbGVzQ29tbWFuZBIOCgZvZmZzZXQYASABKAUSJwoRdGltZV9wcm9m"
+ "aWxlX2xpc3QYAiADKAsyDC5UaW1lUHJvZmlsZSJCChdXcml0ZURheUNoYW5n"
+ "aW5nQ29tbWFuZBInChFkYXlfY2hhbmdpbmdfbGlzdBgBIAMoCzIMLkRheUNo"
+ "YW5naW5nIj0KF1dyaXRlRHN0SW50ZXJ2YWxDb21tYW5kEiIKDGRzdF9pbnRl"
+ "cnZhbBgBIAMoCzIMLkRzdEludGVydmFsIkIKF1dyaXRlRGZnQ2FsZW5kYXJD"
+ "b21tYW5kEicKEWRmZ19jYWxlbmRhcl9saXN0GAEgAygLMgwuRGZnQ2FsZW5k"
+ "YXIiWwodV3JpdGVBcHBGdW5jdGlvbkNvbmZpZ0NvbW1hbmQSOgoTYXBwX2Z1"
+ "bmN0aW9uX2NvbmZpZxgBIAEoCzIdLndoY29tbV90YXAuQXBwRnVuY3Rpb25D"
+ "b25maWciSQoXV3JpdGVUYXBDYWxlbmRhckNvbW1hbmQSLgoNY2FsZW5kYXJf"
+ "bGlzdBgBIAMoCzIXLndoY29tbV90YXAuVGFwQ2FsZW5kYXIi2AEKGldyaXRl"
+ "VGFwTG9ja2VyTmFtZXNDb21tYW5kEmYKHWRvb3JfY29tcG9uZW50X2lkX3Rv"
+ "X25hbWVfbWFwGAEgAygLMj8ud2hjb21tX3RhcC5Xcml0ZVRhcExvY2tlck5h"
+ "bWVzQ29tbWFuZC5Eb29yQ29tcG9uZW50SWRUb05hbWVNYXAaUgoYRG9vckNv"
+ "bXBvbmVudElkVG9OYW1lTWFwEhkKEWRvb3JfY29tcG9uZW50X2lkGAEgASgN"
+ "EhsKE2Rvb3JfY29tcG9uZW50X25hbWUYAiABKAkiRQoWV3JpdGVNYXN0ZXJE"
+ "YXRhQ29tbWFuZBIrCgttYXN0ZXJfZGF0YRgBIAEoCzIWLndoY29tbV90YXAu"
+ "TWFzdGVyRGF0YSIsChVVcGRhdGVGaXJtd2FyZUNvbW1hbmQSEwoLdXBkYXRl"
+ "X2ZpbGUYASABKAwipwIKJlVwZGF0ZUF0dGFjaGVkQ29tcG9uZW50RmlybXdh"
+ "cmVDb21tYW5kEhMKC3VwZGF0ZV9maWxlGAEgASgMEiAKGGF0dGFjaGVkX2Nv"
+ "bXBvbmVudF93aHVpZBgCIAEoDRJpChdhdHRhY2hlZF9jb21wb25lbnRfdHlw"
+ "ZRgDIAEoDjJILndoY29tbV90YXAuVXBkYXRlQXR0YWNoZWRDb21wb25lbnRG"
+ "aXJtd2FyZUNvbW1hbmQuQXR0YWNoZWRDb21wb25lbnRUeXBlIlsKFUF0dGFj"
+ "aGVkQ29tcG9uZW50VHlwZRINCglVTkRFRklORUQQABIRCg1TVEVVRVJFSU5I"
+ "RUlUEAESEAoMUElOX1RBU1RBVFVSEAISDgoKUkVMQUlTX0JPWBADIkUKFldy"
+ "aXRlRGV2aWNlRGF0YUNvbW1hbmQSKwoLZGV2aWNlX2RhdGEYASABKAsyFi53"
+ "aGNvbW1fdGFwLkRldmljZURhdGEiDgoMUmVzZXRDb21tYW5kIlMKIFdyaXRl"
+ "VmlyYWxDVm5UcmFuc2FjdGlvbnNDb21tYW5kEi8KEXZpcmFsX3ZuX2NvbW1h"
+ "bmRzGAEgAygLMhQuVmlyYWxDVm5UcmFuc2FjdGlvbiIrChpSZWFkUGluVGVy"
+ "bWluYWxJbmZvQ29tbWFuZBINCgV3aHVpZBgBIAEoDSKZAQoYQXR0YWNoUGlu"
+ "VGVybWluYWxDb21tYW5kEg0KBXdodWlkGAEgASgNEjMKBXRleHRzGAIgASgL"
+ "MiQud2hjb21tX3BpbnRlcm1pbmFsLlBpblRlcm1pbmFsVGV4dHMSOQoIc2V0"
+ "dGluZ3MYAyABKAsyJy53aGNvbW1fcGludGVybWluYWwuUGluVGVybWluYWxT"
+ "ZXR0aW5ncyKKAQoYVXBkYXRlUGluVGVybWluYWxDb21tYW5kEjMKBXRleHRz"
+ "GAEgASgLMiQud2hjb21tX3BpbnRlcm1pbmFsLlBpblRlcm1pbmFsVGV4dHMS"
+ "OQoIc2V0dGluZ3MYAiABKAsyJy53aGNvbW1fcGludGVybWluYWwuUGluVGVy"
+ "bWluYWxTZXR0aW5ncyI7ChhSZW1vdmVQaW5UZXJtaW5hbENvbW1hbmQSHwoX"
+ "cmVzZXRfdG9fcm9obGluZ19hbmxhZ2UYASABKAgiLgoTU2Vzc2lvblN0YXJ0"
+ "Q29tbWFuZBIXCg90aW1lb3V0X3NlY29uZHMYASABKA0iEwoRU2Vzc2lvbkVu"
+ "ZENvbW1hbmQiJAoiU2Vzc2lvblJlYWRJZGVudG1lZGl1bVdodWlkQ29tbWFu"
+ "ZCJZCiFTZXNzaW9uUmVhZElkZW50bWVkaXVtRGF0YUNvbW1hbmQSHgoRaWRl"
+ "bnRtZWRpdW1fd2h1aWQYASABKA1IAIgBAUIUChJfaWRlbnRtZWRpdW1fd2h1"
+ "aWQicgooU2Vzc2lvbldyaXRlSWRlbnRtZWRpdW1NYXN0ZXJkYXRhQ29tbWFu"
+ "ZBIZChFpZGVudG1lZGl1bV93aHVpZBgBIAEoDRIrCgttYXN0ZXJfZGF0YRgC"
+ "IAEoCzIWLndoY29tbV90YXAuTWFzdGVyRGF0YSKsBwoMU3luY1Jlc3BvbnNl"
+ "Eg8KBXdodWlkGAEgASgNSAASFgoMd3NzcF9hZGRyZXNzGAIgASgFSAASEgoK"
+ "cmVxdWVzdF9pZBgDIAEoBBI3Cg5jb21wb25lbnRfaW5mbxgEIAEoCzIdLndo"
+ "Y29tbV90YXAuUmVhZENvbXBvbmVudEluZm9IARIvCgVldmVudBgFIAEoCzIe"
+ "LndoY29tbV90YXAuUmVhZEV2ZW50c1Jlc3BvbnNlSAESOwoYZmlybXdhcmVf"
+ "dXBkYXRlX3Byb2dyZXNzGAYgASgLMhcuRmlybXdhcmVVcGRhdGVQcm9ncmVz"
+ "c0gBEkAKEXdyaXRlX21hc3Rlcl9kYXRhGAcgASgLMiMud2hjb21tX3RhcC5X"
+ "cml0ZU1hc3RlckRhdGFSZXNwb25zZUgBEjsKC3BpbnRlcm1pbmFsGAggASgL"
+ "MiQud2hjb21tX3BpbnRlcm1pbmFsLklkZW50aWZ5UmVzcG9uc2VIARJeCiFy"
+ "ZWFkX2V2ZW50c19uZWVkc19jbWFjX3ZhbGlkYXRpb24YCSABKAsyMS53aGNv"
+ "bW1fdGFwLlJlYWRFdmVudHNOZWVkc0NtYWNWYWxpZGF0aW9uUmVzcG9uc2VI"
+ "ARJZCh5zZXNzaW9uX3JlYWRfaWRlbnRtZWRpdW1fd2h1aWQYCiABKAsyLy53"
+ "aGNvbW1fdGFwLlNlc3Npb25SZWFkSWRlbnRtZWRpdW1XaHVpZFJlc3BvbnNl"
+ "SAESVwodc2Vzc2lvbl9yZWFkX2lkZW50bWVkaXVtX2RhdGEYCyABKAsyLi53"
+ "aGNvbW1fdGFwLlNlc3Npb25SZWFkSWRlbnRtZWRpdW1EYXRhUmVzcG9uc2VI"
+ "ARJlCiRzZXNzaW9uX3dyaXRlX2lkZW50bWVkaXVtX21hc3RlcmRhdGEYDCAB"
+ "KAsyNS53aGNvbW1fdGFwLlNlc3Npb25Xcml0ZUlkZW50bWVkaXVtTWFzdGVy"
+ "ZGF0YVJlc3BvbnNlSAESVAoaZ2V0X2V4cGVydF9tb2RlX3BhcmFtZXRlcnMY"
+ "DSABKAsyLi53aGNvbW1fZXhwZXJ0LkdldEV4cGVydE1vZGVQYXJhbWV0ZXJz"
+ "UmVzcG9uc2VIARIkCgJvaxhiIAEoCzIWLndoY29tbV90YXAuT2tSZXNwb25z"
+ "ZUgBEh8KBWVycm9yGGMgASgLMg4uRXJyb3JSZXNwb25zZUgBQhcKFXdodWlk"
+ "X29yX3dzc3BfYWRkcmVzc0IICgZyZXN1bHQi/gMKEVJlYWRDb21wb25lbnRJ"
+ "bmZvEi4KEm1hbnVmYWN0dXJpbmdfZGF0YRgBIAEoCzISLk1hbnVmYWN0dXJp"
+ "bmdEYXRhEioKEGFwcF9jYXBhYmlsaXRpZXMYAiABKAsyEC5BcHBDYXBhYmls"
+ "aXRpZXMSKgoQc3lzdGVtX3BhcmFtZXRlchgDIAEoCzIQLlN5c3RlbVBhcmFt"
+ "ZXRlchI6ChNhcHBfZnVuY3Rpb25fY29uZmlnGAQgASgLMh0ud2hjb21tX3Rh"
+ "cC5BcHBGdW5jdGlvbkNvbmZpZxIZCgd2ZXJzaW9uGAUgASgLMgguVmVyc2lv"
+ "bhIpCgphcHBfY29uZmlnGAYgASgLMhUud2hjb21tX3RhcC5BcHBDb25maWcS"
+ "KwoLZGV2aWNlX2RhdGEYByABKAsyFi53aGNvbW1fdGFwLkRldmljZURhdGES"
+ "SQoNc3RldWVyZWluaGVpdBgIIAEoCzItLndoY29tbV9zdGV1ZXJlaW5oZWl0"
+ "LklkZW50aWZ5UmVzcG9uc2VPckVycm9ySACIAQESRQoLcGludGVybWluYWwY"
+ "CSABKAsyKy53aGNvbW1fcGludGVybWluYWwuSWRlbnRpZnlSZXNwb25zZU9y"
+ "RXJyb3JIAYgBAUIQCg5fc3RldWVyZWluaGVpdEIOCgxfcGludGVybWluYWwi"
+ "jwMKElJlYWRFdmVudHNSZXNwb25zZRIaChJwaWNrX3VwX3Nlc3Npb25faWQY"
+ "ASABKAwSIgoabnVtYmVyX29mX3JlbWFpbmluZ19ldmVudHMYAiABKAUSOAoK"
+ "ZXZlbnRfbGlzdBgDIAMoCzIkLndoY29tbV90YXAuUmVhZEV2ZW50c1Jlc3Bv"
+ "bnNlLkV2ZW50EiQKHGV2ZW50X2xpc3RfcmVzZXRfYWZ0ZXJfZXJyb3IYBCAB"
+ "KAga2AEKBUV2ZW50EiwKCHRpbWVfdXRjGAEgASgLMhouZ29vZ2xlLnByb3Rv"
+ "YnVmLlRpbWVzdGFtcBIWCg5ldmVudF9yYXdfZGF0YRgCIAEoDBIVCgR0aW1l"
+ "GAMgASgLMgUuVGltZUgAEhkKBnVwZGF0ZRgEIAEoCzIHLlVwZGF0ZUgAEiAK"
+ "CnRhcF9ldmVudHMYBSABKAsyCi5UYXBFdmVudHNIABIaCg1pc19jbWFjX3Zh"
+ "bGlkGAYgASgISAGIAQFCBwoFZXZlbnRCEAoOX2lzX2NtYWNfdmFsaWQiXwol"
+ "UmVhZEV2ZW50c05lZWRzQ21hY1ZhbGlkYXRpb25SZXNwb25zZRIbChN0cmFu"
+ "c2FjdGlvbl9pZF9saXN0GAEgAygNEhkKEWNvbXBvbmVudF9pZF9saXN0GAIg"
+ "AygNIhkKF1dyaXRlTWFzdGVyRGF0YVJlc3BvbnNlIkAKI1Nlc3Npb25SZWFk"
+ "SWRlbnRtZWRpdW1XaHVpZFJlc3BvbnNlEhkKEWlkZW50bWVkaXVtX3dodWlk"
+ "GAEgASgNItoBCiJTZXNzaW9uUmVhZElkZW50bWVkaXVtRGF0YVJlc3BvbnNl"
+ "EkIKDWlkZW50aWZ5X2RhdGEYASABKAsyKy53aGNvbW1fdHJhbnNwb25kZXIu"
+ "VHJhbnNwb25kZXJJZGVudGlmeURhdGESQQoQdHJhbnNwb25kZXJfZGF0YRgC"
+ "IAEoCzInLndoY29tbV90cmFuc3BvbmRlci5UcmFuc3BvbmRlckZpbGVEYXRh"
+ "EhUKDXN5c3RlbV9udW1iZXIYAyABKAkSFgoOYXVmYnVjaHVuZ3NfaWQYBCAB"
+ "KA0inwEKKVNlc3Npb25Xcml0ZUlkZW50bWVkaXVtTWFzdGVyZGF0YVJlc3Bv"
+ "bnNlEj4KEXdyaXRlX21hc3Rlcl9kYXRhGAEgASgLMiMud2hjb21tX3RhcC5X"
+ "cml0ZU1hc3RlckRhdGFSZXNwb25zZRIWCg5ib29rZWRfdXBfZGF0YRgCIAEo"
+ "CBIaChJib29rZWRfdXBfaW50ZXJ2YWwYAyABKAgiDAoKT2tSZXNwb25zZSKj"
+ "AwoRQXBwRnVuY3Rpb25Db25maWcSIAoYdGltZV96b25lX29mZnNldF9taW51"
+ "dGVzGAEgASgFEhoKEmlnbm9yZV92YWxpZF91bnRpbBgCIAEoCBIbChNtYXhf"
+ "b2ZmbGluZV9taW51dGVzGAMgASgFEj8KDGV2ZW50X2NvbmZpZxgEIAEoCzIp"
+ "LndoY29tbV90YXAuQXBwRnVuY3Rpb25Db25maWcuRXZlbnRDb25maWcSPQoa"
+ "cGVybWFuZW50X3VubG9ja2luZ19jb25maWcYBSABKAsyGS5QZXJtYW5lbnRV"
+ "bmxvY2tpbmdDb25maWcSHgoKZW1hX2NvbmZpZxgGIAEoCzIKLkVtYUNvbmZp"
+ "ZxIdChV1bmxvY2tfdGltZV9tc19hY3RvcjEYByABKAUSHQoVdW5sb2NrX3Rp"
+ "bWVfbXNfYWN0b3IyGAggASgFEhsKE3VzZV9rZXlfdW5sb2NrX3RpbWUYCSAB"
+ "KAgaOAoLRXZlbnRDb25maWcSDAoEdGltZRgBIAEoCBIOCgZ1cGRhdGUYAiAB"
+ "KAgSCwoDdGFwGAMgASgIIqkDCglBcHBDb25maWcSOgoNY29uZmlnX2FjY2Vz"
+ "cxgBIAEoCzIjLndoY29tbV90YXAuQXBwQ29uZmlnLkFjY2Vzc0NvbnRyb2wS"
+ "GwoTbnVtYmVyX29mX2FjdHVhdG9ycxgDIAEoBRITCgtlbWFfc3VwcG9ydBgC"
+ "IAEoCBIaChJhY291c3RpY19zaWduYWxpbmcYBCABKAgSGQoRb3B0aWNhbF9z"
+ "aWduYWxpbmcYBSABKAgSGgoSY29udHJvbF91bml0X3VzYWdlGAYgASgIEhoK"
+ "EnBpbl90ZXJtaW5hbF91c2FnZRgHIAEoCBIXCg9yZWxheV9ib3hfdXNhZ2UY"
+ "CCABKAgSHgoWcHJlc2VuY2VfYXV0aG9yaXNhdGlvbhgJIAEoCBIbChNwZXJt"
+ "YW5lbnRfdW5sb2NraW5nGAogASgIEiAKGHRyYW5zcG9uZGVyX3JlYWRfdGlt"
+ "ZW91dBgLIAEoBRpHCg1BY2Nlc3NDb250cm9sEhcKD3RhcF93aXRoX2FjY2Vz"
+ "cxgBIAEoCBIdChV0YXBfd2l0aF9jb250cm9sX3VuaXQYAiABKAgi4QEKCkRl"
+ "dmljZURhdGESPgoPYWN0dWF0b3JfY29uZmlnGAEgASgLMiUud2hjb21tX3Rh"
+ "cC5EZXZpY2VEYXRhLkFjdHVhdG9yQ29uZmlnGpIBCg5BY3R1YXRvckNvbmZp"
+ "ZxI/Ch9yZWxheTFfZGVmaW5pdGlvbl9kZWZhdWx0X3N0YXRlGAEgASgOMhYu"
+ "QWN0dWF0b3JDb25maWd1cmF0aW9uEj8KH3JlbGF5Ml9kZWZpbml0aW9uX2Rl"
+ "ZmF1bHRfc3RhdGUYAiABKA4yFi5BY3R1YXRvckNvbmZpZ3VyYXRpb24ieAoL"
+ "VGFwQ2FsZW5kYXISDQoFdmFsaWQYASABKAgSDAoEeWVhchgCIAEoBRIxCgpt"
+ "b250aF9saXN0GAMgAygLMh0ud2hjb21tX3RhcC5UYXBDYWxlbmRhci5Nb250"
+ "aBoZCgVNb250aBIQCghkYXlfbGlzdBgBIAMoBSKTGgoKTWFzdGVyRGF0YRIt"
+ "CgZoZWFkZXIYASABKAsyHS53aGNvbW1fdGFwLk1hc3RlckRhdGEuSGVhZGVy"
+ "EikKBGJvZHkYAiABKAsyGy53aGNvbW1fdGFwLk1hc3RlckRhdGEuQm9keRIW"
+ "Cg5ib29raW5nX21lZGl1bRgDIAEoCBqzAgoGSGVhZGVyEhEKCW1lZGl1bV9p"
+ "ZBgBIAEoBRIQCghjYWxlbmRhchgCIAEoBRIsCgx0eXBlX2Jvb2tfdXAYAyAB"
+ "KA4yFi53aGNvbW1fdGFwLkJvb2tVcFR5cGUSFQoNdmFsdWVfYm9va191cBgE"
+ "IAEoBRIuCgp2YWxpZF9mcm9tGAUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp"
+ "bWVzdGFtcBIsCgh2YWxpZF90bxgGIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5U"
+ "aW1lc3RhbXASPgoLYXBwbGljYXRpb24YByABKA4yKS53aGNvbW1fdGFwLk1h"
+ "c3RlckRhdGEuSGVhZGVyLkFwcGxpY2F0aW9uIiEKC0FwcGxpY2F0aW9uEgcK"
+ "A0JJRxAAEgkKBVNNQUxMEAEa3BYKBEJvZHkSFgoOYXVmYnVjaHVuZ3NfaWQY"
+ "AiABKA0SVQoVc2NobHVlc3NlbGd1ZWx0aWdrZWl0GAMgASgLMjEud2hjb21t"
+ "X3RhcC5NYXN0ZXJEYXRhLkJvZHkuU2NobHVlc3NlbGd1ZWx0aWdrZWl0SACI"
+ "AQESWQoXYmVyZWNodGlndW5nc3ZlcndhbHR1bmcYBCABKAsyMy53aGNvbW1f"
+ "dGFwLk1hc3RlckRhdGEuQm9keS5CZXJlY2h0aWd1bmdzdmVyd2FsdHVuZ0gB"
+ "iAEBElQKFXRpbWVwcm9maWxlX3JlZmVyZW5jZRgFIAEoCzIwLndoY29tbV90"
+ "YXAuTWFzdGVyRGF0YS5Cb2R5LlRpbWVwcm9maWxlUmVmZXJlbmNlSAKIAQES"
+ "TgoSYWRkaXRpb25hbF9vcHRpb25zGAYgASgLMi0ud2hjb21tX3RhcC5NYXN0"
+ "ZXJEYXRhLkJvZHkuQWRkaXRpb25hbE9wdGlvbnNIA4gBARIUCgdoaW53ZWlz"
+ "GAcgASgJSASIAQESJgoLemVpdHByb2ZpbGUYCCABKAsyDC5aZWl0cHJvZmls"
+ "ZUgFiAEBEjYKE2VpbnplbHNjaGxpZXNzdW5nZW4YCSABKAsyFC5FaW56ZWxz"
+ "Y2hsaWVzc3VuZ2VuSAaIAQESOAoUZ3J1cHBlbnNjaGxpZXNzdW5nZW4YCiAB"
+ "KAsyFS5HcnVwcGVuc2NobGllc3N1bmdlbkgHiAEBEjUKEWxvY2FsX3ZuX2Nv"
+ "bW1hbmRzGAsgASgLMhUuTG9jYWxDVm5UcmFuc2FjdGlvbnNICIgBARJGCg5h"
+ "Y2Nlc3NfY29udHJvbBgNIAEoCzIpLndoY29tbV90YXAuTWFzdGVyRGF0YS5C"
+ "b2R5LkFjY2Vzc0NvbnRyb2xICYgBARJQChNtYXRyaXhfYmVyZWNodGlndW5n"
+ "GA4gAygLMjMud2hjb21tX3RhcC5NYXN0ZXJEYXRhLkJvZHkuTWF0cml4QmVy"
+ "ZWNodGlndW5nRW50cnkaUwoXTWF0cml4QmVyZWNodGlndW5nRW50cnkSCwoD"
+ "a2V5GAEgASgNEicKBXZhbHVlGAIgASgOMhguQWt0b3JNYXRyaXhCZXJlY2h0"
+ "aWd1bmc6AjgBGnUKFVNjaGx1ZXNzZWxndWVsdGlna2VpdBIuCgp2YWxpZF9m"
+ "cm9tGAEgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIsCgh2YWxp"
+ "ZF90bxgCIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAapQQKF0Jl"
+ "cmVjaHRpZ3VuZ3N2ZXJ3YWx0dW5nEl0KEG1hdHJpeF9zdHJ1Y3R1cmUYASAB"
+ "KA4yQy53aGNvbW1fdGFwLk1hc3RlckRhdGEuQm9keS5CZXJlY2h0aWd1bmdz"
+ "dmVyd2FsdHVuZy5NYXRyaXhTdHJ1Y3R1cmUSJwofY291bnRfYm9va2VkX2Vp"
+ "bnplbGJlcmVjaHRpZ3VuZxgCIAEoBRInCh9jb3VudF9ib29rZWRfZ3J1cHBl"
+ "bnNjaGxpZXNzdW5nGAMgASgFEioKImNvdW50X21lZGl1bV9zcGVjaWZpY190"
+ "aW1lcHJvZmlsZXMYBCABKAUSEQoJc3BlcnJmbGFnGAUgASgIEhkKEWZyZWll"
+ "X3NjaHJhbmt3YWhsGAYgASgIEhQKDGZyZWlnYWJlemVpdBgHIAEoBRIWCg5k"
+ "ZmdfYmVyZWNodGlndBgIIAEoCBIWCg5lbWFfYmVyZWNodGlndBgJIAEoCBIi"
+ "ChpmZXJuYmVyZWNodGlndW5nX2FrdGl2aWVydBgKIAEoCBIZChFnZW5lcmFs"
+ "c2NobHVlc3NlbBgLIAEoCBInCh9iZXJlY2h0aWd1bmdzbWF0cml4X2RlYWt0"
+ "aXZpZXJ0GAwgASgIEiQKHHRrX2JlcmVjaHRpZ3VuZ2VuX2lnbm9yaWVyZW4Y"
+ "DSABKAgiKwoPTWF0cml4U3RydWN0dXJlEgsKB09ORV9CSVQQABILCgdUV09f"
+ "QklUEAEaZwoUVGltZXByb2ZpbGVSZWZlcmVuY2USGQoRdGltZXByb2ZpbGVf"
+ "cmVmXzEYASABKAUSGQoRdGltZXByb2ZpbGVfcmVmXzIYAiABKAUSGQoRdGlt"
+ "ZXByb2ZpbGVfcmVmXzMYAyABKAUaiAEKEUFkZGl0aW9uYWxPcHRpb25zEhYK"
+ "DmZsYWdfaGludF90ZXh0GAEgASgIEhgKEGZsYWdfbG9ja19ldmVudHMYAiAB"
+ "KAgSHAoUZmxhZ19zdGF0dXNfbWVzc2FnZXMYAyABKAgSIwobZmxhZ19ib29r"
+ "aW5nX3Byb2Nlc3NfYWN0aXZlGAQgASgIGp0HCg1BY2Nlc3NDb250cm9sEkwK"
+ "CXN0YXR1c19kYhgBIAEoDjI5LndoY29tbV90YXAuTWFzdGVyRGF0YS5Cb2R5"
+ "LkFjY2Vzc0NvbnRyb2wuU3RhdHVzRGF0ZW5iYW5rEhkKEWxlbl9hdXN3ZWlz"
+ "bnVtbWVyGAIgASgFEhUKDWF1c3dlaXNudW1tZXIYAyABKAwSHgoWdGltZXBy"
+ "b2ZpbGVfcmVmX2FjdG9yMRgEIAEoBRIeChZ0aW1lcHJvZmlsZV9yZWZfYWN0"
+ "b3IyGAUgASgFEhQKDHVzZV9waW5fY29kZRgGIAEoCBIWCg5yZXNldF9waW5f"
+ "Y29kZRgHIAEoCBIxChJwaW5fY29kZV9oYXNoX2RhdGEYCCABKAsyEC5QaW5D"
+ "b2RlSGFzaERhdGFIAIgBARIkChxwaW5fY29kZV93cm9uZ19lbnRyaWVzX2Nv"
+ "dW50GAkgASgFEhUKDWFudGlfcGFzc2JhY2sYCiABKAUSLgoKdmFsaWRfZnJv"
+ "bRgLIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASLAoIdmFsaWRf"
+ "dG8YDCABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEjcKE2xhc3Rf"
+ "ZXJyb3JfYXBwZWFyZWQYDSABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0"
+ "YW1wEh4KEXZhbGlkX2Zyb21fYWN0b3IxGA4gASgFSAGIAQESHAoPdmFsaWRf"
+ "dG9fYWN0b3IxGA8gASgFSAKIAQESHgoRdmFsaWRfZnJvbV9hY3RvcjIYECAB"
+ "KAVIA4gBARIcCg92YWxpZF90b19hY3RvcjIYESABKAVIBIgBARIaChJlbWFf"
+ "YXJtX2F1dGhvcml6ZWQYEiABKAgSHQoVZW1hX2Rpc2FybV9hdXRob3JpemVk"
+ "GBMgASgIEhsKE2NoZWNrX3ZhbGlkX2Zyb21fdG8YFCABKAgiWAoPU3RhdHVz"
+ "RGF0ZW5iYW5rEhYKEkRhdGVuc2F0ekdlbG9lc2NodBAAEhYKEkRhdGVuc2F0"
+ "elZvcmhhbmRlbhABEhUKEUFrdG9yYmVyZWNodGlndW5nEAJCFQoTX3Bpbl9j"
+ "b2RlX2hhc2hfZGF0YUIUChJfdmFsaWRfZnJvbV9hY3RvcjFCEgoQX3ZhbGlk"
+ "X3RvX2FjdG9yMUIUChJfdmFsaWRfZnJvbV9hY3RvcjJCEgoQX3ZhbGlkX3Rv"
+ "X2FjdG9yMkIYChZfc2NobHVlc3NlbGd1ZWx0aWdrZWl0QhoKGF9iZXJlY2h0"
+ "aWd1bmdzdmVyd2FsdHVuZ0IYChZfdGltZXByb2ZpbGVfcmVmZXJlbmNlQhUK"
+ "E19hZGRpdGlvbmFsX29wdGlvbnNCCgoIX2hpbndlaXNCDgoMX3plaXRwcm9m"
+ "aWxlQhYKFF9laW56ZWxzY2hsaWVzc3VuZ2VuQhcKFV9ncnVwcGVuc2NobGll"
+ "c3N1bmdlbkIUChJfbG9jYWxfdm5fY29tbWFuZHNCEQoPX2FjY2Vzc19jb250"
+ "cm9sIrIBCh5WYWxpZGF0ZVJWblRyYW5zYWN0aW9uc0NvbW1hbmQSSQoldHJh"
+ "bnNhY3Rpb25faWRfdG9fY29tcG9uZW50X3dodWlkX21hcBgBIAMoCzIaLlRy"
+ "YW5zYWN0aW9uSWRBbmRXaHVpZFBhaXISRQojY29tcG9uZW50X2lkX3RvX2Nv"
+ "bXBvbmVudF93aHVpZF9tYXAYAiADKAsyGC5Db21wb25lbnRJZEFuZFdodWlk"
+ "UGFpciIgCh5HZXRFeHBlcnRNb2RlUGFyYW1ldGVyc0NvbW1hbmQiMwoiR2V0"
+ "RXhwZXJ0TW9kZVR0MzVQYXJhbWV0ZXJzQ29tbWFuZBINCgV3aHVpZBgBIAEo"
+ "DSJTCiFVcGRhdGVFeHBlcnRNb2RlUGFyYW1ldGVyc0NvbW1hbmQSLgoGcGFy"
+ "YW1zGAEgAygLMh4ud2hjb21tX2V4cGVydC5QYXJhbWV0ZXJVcGRhdGUiZgol"
+ "VXBkYXRlRXhwZXJ0TW9kZVR0MzVQYXJhbWV0ZXJzQ29tbWFuZBINCgV3aHVp"
+ "ZBgBIAEoDRIuCgZwYXJhbXMYAiADKAsyHi53aGNvbW1fZXhwZXJ0LlBhcmFt"
+ "ZXRlclVwZGF0ZSKdAgoPT3BlbkRvb3JDb21tYW5kEi4KBG1vZGUYASABKA4y"
+ "IC53aGNvbW1fdGFwLk9wZW5Eb29yQ29tbWFuZC5Nb2RlEhQKDGFjdG9yX251"
+ "bWJlchgCIAEoDRIkChdhY3Rvcl9keW5hbWljX3RpbWVfc2VjcxgDIAEoDUgA"
+ "iAEBIoEBCgRNb2RlEg0KCVVOREVGSU5FRBAAEg8KC1JFU0VUX0FDVE9SEAES"
+ "EgoOT1BFTl9QRVJNQU5FTlQQAhIjCh9PUEVOX1dJVEhfU1RBTkRBUkRfUkVM"
+ "RUFTRV9USU1FEAMSIAocT1BFTl9XSVRIX0FDVE9SX0RZTkFNSUNfVElNRRAE"
+ "QhoKGF9hY3Rvcl9keW5hbWljX3RpbWVfc2VjcypCCgxUYXBFdmVudFR5cGUS"
+ "DQoJVW5kZWZpbmVkEAASCAoEVGltZRABEgoKBlVwZGF0ZRAHEg0KCVRhcEV2"
+ "ZW50cxAUKn8KCkJvb2tVcFR5cGUSHgoaS2VpbmVJbnRlcnZhbGxhdWZidWNo"
+ "dW5nZW4QABIZChVBdWZidWNodW5nZW5JblN0dW5kZW4QARIXChNBdWZidWNo"
+ "dW5nZW5JblRhZ2VuEAISHQoZQXVmYnVjaHVuZ2VuSW5Xb2NoZW50YWdlbhAD"
+ "MpEBCgNUYXASSQoOUmVzZXRDb21TZXJ2ZXISIS53aGNvbW1fdGFwLlJlc2V0"
+ "Q29tU2VydmVyUmVxdWVzdBoSLk9rUmVzcG9uc2VPckVycm9yIgASPwoEU3lu"
+ "YxIXLndoY29tbV90YXAuU3luY1JlcXVlc3QaGC53aGNvbW1fdGFwLlN5bmNS"
+ "ZXNwb25zZSIAKAEwAUIcqgIZYmx1ZUNvbnRyb2xBUEkuV2hDb21tLlRhcGIG"
+ "cHJvdG8z";
      // FromGeneratedCode takes the descriptor bytes, the dependency descriptors and the CLR type
      // tree. The dependency list must name the imported files in the order the bytes list them,
      // or the library throws. The top-level info lists the file's enums (TapEventType,
      // BookUpType), has no extensions, and holds one entry per message in declaration order. Each
      // entry gives the CLR type, its parser, property names in field order, oneof names, nested
      // enums, extensions and nested messages. For example, SyncRequest routes all its command
      // properties through one oneof named Command. SyncResponse has two oneofs,
      // LanbenexOrWsspAddress and Result. A name shown both as a property and as a oneof, like
      // Password, marks a field with explicit presence. The leading null in MasterData.Body's
      // nested list holds the place of a nested type with no CLR class, as protobuf uses for map
      // entries. Removing it would shift every later nested type by one.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(
          global::System.Convert.FromBase64String(x), new pbr::FileDescriptor[] { blueControlAPI.WhComm.Common.TeltetixCommonReflection.Descriptor, blueControlAPI.WhComm.Connection.TeltetixConnectionReflection.Descriptor, blueControlAPI.WhComm.Common.TeltetixEnumsReflection.Descriptor, blueControlAPI.WhComm.Common.TeltetixErrorsReflection.Descriptor, blueControlAPI.WhComm.Expert.TeltetixExpertReflection.Descriptor, blueControlAPI.WhComm.Events.TeltetixEventsReflection.Descriptor, blueControlAPI.WhComm.PinTerminal.TeltetixPinterminalReflection.Descriptor, blueControlAPI.WhComm.Steuereinheit.TeltetixSteuereinheitReflection.Descriptor, blueControlAPI.WhComm.Transponder.TeltetixTransponderReflection.Descriptor, pb::WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::blueControlAPI.WhComm.Tap.TapEventType), typeof(global::blueControlAPI.WhComm.Tap.BookUpType), }, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ResetComServerRequest), global::blueControlAPI.WhComm.Tap.ResetComServerRequest.Parser, new[]{ "Connection", "Password" }, new[]{ "Password" }, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SyncRequest), global::blueControlAPI.WhComm.Tap.SyncRequest.Parser, new[]{ "Connection", "RequestId", "Anlagennummer", "TestComServer", "ReadComponentInfo", "ReadEvents", "ValidateVirtualNetworkResponses", "MarkEventsAsPickedUp", "SetTimeUtc", "WriteTimeProfiles", "WriteDayChanging", "WriteDstInterval", "WriteDfgCalendar", "WriteAppFctConfig", "WriteTapCalendar", "WriteMasterData", "WriteAppConfig", "InitAllStdList", "UpdateFirmwareCommand", "UpdateAttachedComponentFirmwareCommand", "WriteDeviceData", "Reset", "WriteViralCVnTransactions", "ReadPinTerminalInfo", "AttachPinTerminal", "UpdatePinTerminal", "RemovePinTerminal", "WriteTapLockerNames", "SessionStart", "SessionEnd", "SessionReadIdentmediumLanbenex", "SessionReadIdentmediumData", "SessionWriteIdentmediumMasterdata", "GetExpertModeParameters", "GetExpertModeTt35Parameters", "UpdateExpertModeParameters", "UpdateExpertModeTt35Parameters", "OpenDoor" }, new[]{ "Command" }, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.InitAllStdListCommand), global::blueControlAPI.WhComm.Tap.InitAllStdListCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.TestComServerCommand), global::blueControlAPI.WhComm.Tap.TestComServerCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadEventsCommand), global::blueControlAPI.WhComm.Tap.ReadEventsCommand.Parser, new[]{ "Type" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MarkEventsAsPickedUpCommand), global::blueControlAPI.WhComm.Tap.MarkEventsAsPickedUpCommand.Parser, new[]{ "Type", "PickUpSessionId" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SetTimeUtcCommand), global::blueControlAPI.WhComm.Tap.SetTimeUtcCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadComponentInfoCommand), global::blueControlAPI.WhComm.Tap.ReadComponentInfoCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteAppConfigCommand), global::blueControlAPI.WhComm.Tap.WriteAppConfigCommand.Parser, new[]{ "AppConfig" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteTimeProfilesCommand), global::blueControlAPI.WhComm.Tap.WriteTimeProfilesCommand.Parser, new[]{ "Offset", "TimeProfileList" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteDayChangingCommand), global::blueControlAPI.WhComm.Tap.WriteDayChangingCommand.Parser, new[]{ "DayChangingList" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteDstIntervalCommand), global::blueControlAPI.WhComm.Tap.WriteDstIntervalCommand.Parser, new[]{ "DstInterval" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteDfgCalendarCommand), global::blueControlAPI.WhComm.Tap.WriteDfgCalendarCommand.Parser, new[]{ "DfgCalendarList" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteAppFunctionConfigCommand), global::blueControlAPI.WhComm.Tap.WriteAppFunctionConfigCommand.Parser, new[]{ "AppFunctionConfig" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteTapCalendarCommand), global::blueControlAPI.WhComm.Tap.WriteTapCalendarCommand.Parser, new[]{ "CalendarList" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteTapLockerNamesCommand), global::blueControlAPI.WhComm.Tap.WriteTapLockerNamesCommand.Parser, new[]{ "DoorComponentIdToNameMap" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteTapLockerNamesCommand.Types.DoorComponentIdToNameMap), global::blueControlAPI.WhComm.Tap.WriteTapLockerNamesCommand.Types.DoorComponentIdToNameMap.Parser, new[]{ "DoorComponentId", "DoorComponentName" }, null, null, null, null)}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteMasterDataCommand), global::blueControlAPI.WhComm.Tap.WriteMasterDataCommand.Parser, new[]{ "MasterData" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.UpdateFirmwareCommand), global::blueControlAPI.WhComm.Tap.UpdateFirmwareCommand.Parser, new[]{ "UpdateFile" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.UpdateAttachedComponentFirmwareCommand), global::blueControlAPI.WhComm.Tap.UpdateAttachedComponentFirmwareCommand.Parser, new[]{ "UpdateFile", "AttachedComponentLanbenex", "AttachedComponentType" }, null, new[]{ typeof(global::blueControlAPI.WhComm.Tap.UpdateAttachedComponentFirmwareCommand.Types.AttachedComponentType) }, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteDeviceDataCommand), global::blueControlAPI.WhComm.Tap.WriteDeviceDataCommand.Parser, new[]{ "DeviceData" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ResetCommand), global::blueControlAPI.WhComm.Tap.ResetCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteViralCVnTransactionsCommand), global::blueControlAPI.WhComm.Tap.WriteViralCVnTransactionsCommand.Parser, new[]{ "ViralVnCommands" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadPinTerminalInfoCommand), global::blueControlAPI.WhComm.Tap.ReadPinTerminalInfoCommand.Parser, new[]{ "Lanbenex" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.AttachPinTerminalCommand), global::blueControlAPI.WhComm.Tap.AttachPinTerminalCommand.Parser, new[]{ "Lanbenex", "Texts", "Settings" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.UpdatePinTerminalCommand), global::blueControlAPI.WhComm.Tap.UpdatePinTerminalCommand.Parser, new[]{ "Texts", "Settings" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.RemovePinTerminalCommand), global::blueControlAPI.WhComm.Tap.RemovePinTerminalCommand.Parser, new[]{ "ResetToRohlingAnlage" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionStartCommand), global::blueControlAPI.WhComm.Tap.SessionStartCommand.Parser, new[]{ "TimeoutSeconds" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionEndCommand), global::blueControlAPI.WhComm.Tap.SessionEndCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumLanbenexCommand), global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumLanbenexCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumDataCommand), global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumDataCommand.Parser, new[]{ "IdentmediumLanbenex" }, new[]{ "IdentmediumLanbenex" }, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionWriteIdentmediumMasterdataCommand), global::blueControlAPI.WhComm.Tap.SessionWriteIdentmediumMasterdataCommand.Parser, new[]{ "IdentmediumLanbenex", "MasterData" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SyncResponse), global::blueControlAPI.WhComm.Tap.SyncResponse.Parser, new[]{ "Lanbenex", "WsspAddress", "RequestId", "ComponentInfo", "Event", "FirmwareUpdateProgress", "WriteMasterData", "Pinterminal", "ReadEventsNeedsCmacValidation", "SessionReadIdentmediumLanbenex", "SessionReadIdentmediumData", "SessionWriteIdentmediumMasterdata", "GetExpertModeParameters", "Ok", "Error" }, new[]{ "LanbenexOrWsspAddress", "Result" }, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadComponentInfo), global::blueControlAPI.WhComm.Tap.ReadComponentInfo.Parser, new[]{ "ManufacturingData", "AppCapabilities", "SystemParameter", "AppFunctionConfig", "Version", "AppConfig", "DeviceData", "Steuereinheit", "Pinterminal" }, new[]{ "Steuereinheit", "Pinterminal" }, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadEventsResponse), global::blueControlAPI.WhComm.Tap.ReadEventsResponse.Parser, new[]{ "PickUpSessionId", "NumberOfRemainingEvents", "EventList", "EventListResetAfterError" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadEventsResponse.Types.Event), global::blueControlAPI.WhComm.Tap.ReadEventsResponse.Types.Event.Parser, new[]{ "TimeUtc", "EventRawData", "Time", "Update", "TapEvents", "IsCmacValid" }, new[]{ "Event", "IsCmacValid" }, null, null, null)}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ReadEventsNeedsCmacValidationResponse), global::blueControlAPI.WhComm.Tap.ReadEventsNeedsCmacValidationResponse.Parser, new[]{ "TransactionIdList", "ComponentIdList" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.WriteMasterDataResponse), global::blueControlAPI.WhComm.Tap.WriteMasterDataResponse.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumLanbenexResponse), global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumLanbenexResponse.Parser, new[]{ "IdentmediumLanbenex" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumDataResponse), global::blueControlAPI.WhComm.Tap.SessionReadIdentmediumDataResponse.Parser, new[]{ "IdentifyData", "TransponderData", "SystemNumber", "AufbuchungsId" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.SessionWriteIdentmediumMasterdataResponse), global::blueControlAPI.WhComm.Tap.SessionWriteIdentmediumMasterdataResponse.Parser, new[]{ "WriteMasterData", "BookedUpData", "BookedUpInterval" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.OkResponse), global::blueControlAPI.WhComm.Tap.OkResponse.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.AppFunctionConfig), global::blueControlAPI.WhComm.Tap.AppFunctionConfig.Parser, new[]{ "TimeZoneOffsetMinutes", "IgnoreValidUntil", "MaxOfflineMinutes", "EventConfig", "PermanentUnlockingConfig", "EmaConfig", "UnlockTimeMsActor1", "UnlockTimeMsActor2", "UseKeyUnlockTime" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.AppFunctionConfig.Types.EventConfig), global::blueControlAPI.WhComm.Tap.AppFunctionConfig.Types.EventConfig.Parser, new[]{ "Time", "Update", "Tap" }, null, null, null, null)}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.AppConfig), global::blueControlAPI.WhComm.Tap.AppConfig.Parser, new[]{ "ConfigAccess", "NumberOfActuators", "EmaSupport", "AcousticSignaling", "OpticalSignaling", "ControlUnitUsage", "PinTerminalUsage", "RelayBoxUsage", "PresenceAuthorisation", "PermanentUnlocking", "TransponderReadTimeout" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.AppConfig.Types.AccessControl), global::blueControlAPI.WhComm.Tap.AppConfig.Types.AccessControl.Parser, new[]{ "TapWithAccess", "TapWithControlUnit" }, null, null, null, null)}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.DeviceData), global::blueControlAPI.WhComm.Tap.DeviceData.Parser, new[]{ "ActuatorConfig" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.DeviceData.Types.ActuatorConfig), global::blueControlAPI.WhComm.Tap.DeviceData.Types.ActuatorConfig.Parser, new[]{ "Relay1DefinitionDefaultState", "Relay2DefinitionDefaultState" }, null, null, null, null)}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.TapCalendar), global::blueControlAPI.WhComm.Tap.TapCalendar.Parser, new[]{ "Valid", "Year", "MonthList" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.TapCalendar.Types.Month), global::blueControlAPI.WhComm.Tap.TapCalendar.Types.Month.Parser, new[]{ "DayList" }, null, null, null, null)}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData), global::blueControlAPI.WhComm.Tap.MasterData.Parser, new[]{ "Header", "Body", "BookingMedium" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Header), global::blueControlAPI.WhComm.Tap.MasterData.Types.Header.Parser, new[]{ "MediumId", "Calendar", "TypeBookUp", "ValueBookUp", "ValidFrom", "ValidTo", "Application" }, null, new[]{ typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Header.Types.Application) }, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body), global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Parser, new[]{ "AufbuchungsId", "Schluesselgueltigkeit", "Berechtigungsverwaltung", "TimeprofileReference", "AdditionalOptions", "Hinweis", "Zeitprofile", "Einzelschliessungen", "Gruppenschliessungen", "LocalVnCommands", "AccessControl", "MatrixBerechtigung" }, new[]{ "Schluesselgueltigkeit", "Berechtigungsverwaltung", "TimeprofileReference", "AdditionalOptions", "Hinweis", "Zeitprofile", "Einzelschliessungen", "Gruppenschliessungen", "LocalVnCommands", "AccessControl" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.Schluesselgueltigkeit), global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.Schluesselgueltigkeit.Parser, new[]{ "ValidFrom", "ValidTo" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.Berechtigungsverwaltung), global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.Berechtigungsverwaltung.Parser, new[]{ "MatrixStructure", "CountBookedEinzelberechtigung", "CountBookedGruppenschliessung", "CountMediumSpecificTimeprofiles", "Sperrflag", "FreieSchrankwahl", "Freigabezeit", "DfgBerechtigt", "EmaBerechtigt", "FernberechtigungAktiviert", "Generalschluessel", "BerechtigungsmatrixDeaktiviert", "TkBerechtigungenIgnorieren" }, null, new[]{ typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.Berechtigungsverwaltung.Types.MatrixStructure) }, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.TimeprofileReference), global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.TimeprofileReference.Parser, new[]{ "TimeprofileRef1", "TimeprofileRef2", "TimeprofileRef3" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.AdditionalOptions), global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.AdditionalOptions.Parser, new[]{ "FlagHintText", "FlagLockEvents", "FlagStatusMessages", "FlagBookingProcessActive" }, null, null, null, null),
                    new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.AccessControl), global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.AccessControl.Parser, new[]{ "StatusDb", "LenAusweisnummer", "Ausweisnummer", "TimeprofileRefActor1", "TimeprofileRefActor2", "UsePinCode", "ResetPinCode", "PinCodeHashData", "PinCodeWrongEntriesCount", "AntiPassback", "ValidFrom", "ValidTo", "LastErrorAppeared", "ValidFromActor1", "ValidToActor1", "ValidFromActor2", "ValidToActor2", "EmaArmAuthorized", "EmaDisarmAuthorized", "CheckValidFromTo" }, new[]{ "PinCodeHashData", "ValidFromActor1", "ValidToActor1", "ValidFromActor2", "ValidToActor2" }, new[]{ typeof(global::blueControlAPI.WhComm.Tap.MasterData.Types.Body.Types.AccessControl.Types.StatusDatenbank) }, null, null)})}),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.ValidateRVnTransactionsCommand), global::blueControlAPI.WhComm.Tap.ValidateRVnTransactionsCommand.Parser, new[]{ "TransactionIdToComponentLanbenexMap", "ComponentIdToComponentLanbenexMap" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.GetExpertModeParametersCommand), global::blueControlAPI.WhComm.Tap.GetExpertModeParametersCommand.Parser, null, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.GetExpertModeTt35ParametersCommand), global::blueControlAPI.WhComm.Tap.GetExpertModeTt35ParametersCommand.Parser, new[]{ "Lanbenex" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.UpdateExpertModeParametersCommand), global::blueControlAPI.WhComm.Tap.UpdateExpertModeParametersCommand.Parser, new[]{ "Params" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.UpdateExpertModeTt35ParametersCommand), global::blueControlAPI.WhComm.Tap.UpdateExpertModeTt35ParametersCommand.Parser, new[]{ "Lanbenex", "Params" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::blueControlAPI.WhComm.Tap.OpenDoorCommand), global::blueControlAPI.WhComm.Tap.OpenDoorCommand.Parser, new[]{ "Mode", "ActorNumber", "ActorDynamicTimeSecs" }, new[]{ "ActorDynamicTimeSecs" }, new[]{ typeof(global::blueControlAPI.WhComm.Tap.OpenDoorCommand.Types.Mode) }, null, null)
          }));
    }
  }
}

#endregion Designer generated code
