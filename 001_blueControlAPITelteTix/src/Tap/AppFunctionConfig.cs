using System.CodeDom.Compiler;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace blueControlAPI.WhComm.Tap
{
    [DebuggerDisplay("{ToString(),nq}")]
    public sealed class AppFunctionConfig : IMessage<AppFunctionConfig>, IBufferMessage
    {
        private static readonly MessageParser<AppFunctionConfig> _parser = new MessageParser<AppFunctionConfig>(() => new AppFunctionConfig());

        private UnknownFieldSet _unknownFields;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageParser<AppFunctionConfig> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor
        {
            get { return TeltetixTapReflection.Descriptor.MessageTypes[40]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AppFunctionConfig()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AppFunctionConfig(AppFunctionConfig other) : this()
        {
            timeZoneOffsetMinutes_ = other.timeZoneOffsetMinutes_;
            ignoreValidUntil_ = other.ignoreValidUntil_;
            maxOfflineMinutes_ = other.maxOfflineMinutes_;
            eventConfig_ = other.eventConfig_ != null ? other.eventConfig_.Clone() : null;
            permanentUnlockingConfig_ = other.permanentUnlockingConfig_ != null ? other.permanentUnlockingConfig_.Clone() : null;
            emaConfig_ = other.emaConfig_ != null ? other.emaConfig_.Clone() : null;
            unlockTimeMsActor1_ = other.unlockTimeMsActor1_;
            unlockTimeMsActor2_ = other.unlockTimeMsActor2_;
            useKeyUnlockTime_ = other.useKeyUnlockTime_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public AppFunctionConfig Clone()
        {
            return new AppFunctionConfig(this);
        }

        public const int TimeZoneOffsetMinutesFieldNumber = 1;
        private int timeZoneOffsetMinutes_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int TimeZoneOffsetMinutes
        {
            get { return timeZoneOffsetMinutes_; }
            set { timeZoneOffsetMinutes_ = value; }
        }

        public const int IgnoreValidUntilFieldNumber = 2;
        private bool ignoreValidUntil_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IgnoreValidUntil
        {
            get { return ignoreValidUntil_; }
            set { ignoreValidUntil_ = value; }
        }

        public const int MaxOfflineMinutesFieldNumber = 3;
        private int maxOfflineMinutes_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int MaxOfflineMinutes
        {
            get { return maxOfflineMinutes_; }
            set { maxOfflineMinutes_ = value; }
        }

        public const int EventConfigFieldNumber = 4;
        private Types.EventConfig eventConfig_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public Types.EventConfig EventConfig
        {
            get { return eventConfig_; }
            set { eventConfig_ = value; }
        }

        public const int PermanentUnlockingConfigFieldNumber = 5;
        private global::blueControlAPI.WhComm.Common.PermanentUnlockingConfig permanentUnlockingConfig_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Common.PermanentUnlockingConfig PermanentUnlockingConfig
        {
            get { return permanentUnlockingConfig_; }
            set { permanentUnlockingConfig_ = value; }
        }

        public const int EmaConfigFieldNumber = 6;
        private global::blueControlAPI.WhComm.Common.EmaConfig emaConfig_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::blueControlAPI.WhComm.Common.EmaConfig EmaConfig
        {
            get { return emaConfig_; }
            set { emaConfig_ = value; }
        }

        public const int UnlockTimeMsActor1FieldNumber = 7;
        private int unlockTimeMsActor1_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int UnlockTimeMsActor1
        {
            get { return unlockTimeMsActor1_; }
            set { unlockTimeMsActor1_ = value; }
        }

        public const int UnlockTimeMsActor2FieldNumber = 8;
        private int unlockTimeMsActor2_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int UnlockTimeMsActor2
        {
            get { return unlockTimeMsActor2_; }
            set { unlockTimeMsActor2_ = value; }
        }

        public const int UseKeyUnlockTimeFieldNumber = 9;
        private bool useKeyUnlockTime_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool UseKeyUnlockTime
        {
            get { return useKeyUnlockTime_; }
            set { useKeyUnlockTime_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as AppFunctionConfig);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(AppFunctionConfig other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (TimeZoneOffsetMinutes != other.TimeZoneOffsetMinutes) return false;
            if (IgnoreValidUntil != other.IgnoreValidUntil) return false;
            if (MaxOfflineMinutes != other.MaxOfflineMinutes) return false;
            if (!object.Equals(EventConfig, other.EventConfig)) return false;
            if (!object.Equals(PermanentUnlockingConfig, other.PermanentUnlockingConfig)) return false;
            if (!object.Equals(EmaConfig, other.EmaConfig)) return false;
            if (UnlockTimeMsActor1 != other.UnlockTimeMsActor1) return false;
            if (UnlockTimeMsActor2 != other.UnlockTimeMsActor2) return false;
            if (UseKeyUnlockTime != other.UseKeyUnlockTime) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (TimeZoneOffsetMinutes != 0) hash ^= TimeZoneOffsetMinutes.GetHashCode();
            if (IgnoreValidUntil != false) hash ^= IgnoreValidUntil.GetHashCode();
            if (MaxOfflineMinutes != 0) hash ^= MaxOfflineMinutes.GetHashCode();
            if (eventConfig_ != null) hash ^= EventConfig.GetHashCode();
            if (permanentUnlockingConfig_ != null) hash ^= PermanentUnlockingConfig.GetHashCode();
            if (emaConfig_ != null) hash ^= EmaConfig.GetHashCode();
            if (UnlockTimeMsActor1 != 0) hash ^= UnlockTimeMsActor1.GetHashCode();
            if (UnlockTimeMsActor2 != 0) hash ^= UnlockTimeMsActor2.GetHashCode();
            if (UseKeyUnlockTime != false) hash ^= UseKeyUnlockTime.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output)
        {
            if (TimeZoneOffsetMinutes != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(TimeZoneOffsetMinutes);
            }
            if (IgnoreValidUntil != false)
            {
                output.WriteRawTag(16);
                output.WriteBool(IgnoreValidUntil);
            }
            if (MaxOfflineMinutes != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(MaxOfflineMinutes);
            }
            if (eventConfig_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(EventConfig);
            }
            if (permanentUnlockingConfig_ != null)
            {
                output.WriteRawTag(42);
                output.WriteMessage(PermanentUnlockingConfig);
            }
            if (emaConfig_ != null)
            {
                output.WriteRawTag(50);
                output.WriteMessage(EmaConfig);
            }
            if (UnlockTimeMsActor1 != 0)
            {
                output.WriteRawTag(56);
                output.WriteInt32(UnlockTimeMsActor1);
            }
            if (UnlockTimeMsActor2 != 0)
            {
                output.WriteRawTag(64);
                output.WriteInt32(UnlockTimeMsActor2);
            }
            if (UseKeyUnlockTime != false)
            {
                output.WriteRawTag(72);
                output.WriteBool(UseKeyUnlockTime);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (TimeZoneOffsetMinutes != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(TimeZoneOffsetMinutes);
            }
            if (IgnoreValidUntil != false)
            {
                size += 1 + 1;
            }
            if (MaxOfflineMinutes != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(MaxOfflineMinutes);
            }
            if (eventConfig_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(EventConfig);
            }
            if (permanentUnlockingConfig_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(PermanentUnlockingConfig);
            }
            if (emaConfig_ != null)
            {
                size += 1 + CodedOutputStream.ComputeMessageSize(EmaConfig);
            }
            if (UnlockTimeMsActor1 != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(UnlockTimeMsActor1);
            }
            if (UnlockTimeMsActor2 != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(UnlockTimeMsActor2);
            }
            if (UseKeyUnlockTime != false)
            {
                size += 1 + 1;
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(AppFunctionConfig other)
        {
            if (other == null)
            {
                return;
            }
            if (other.TimeZoneOffsetMinutes != 0)
            {
                TimeZoneOffsetMinutes = other.TimeZoneOffsetMinutes;
            }
            if (other.IgnoreValidUntil != false)
            {
                IgnoreValidUntil = other.IgnoreValidUntil;
            }
            if (other.MaxOfflineMinutes != 0)
            {
                MaxOfflineMinutes = other.MaxOfflineMinutes;
            }
            if (other.eventConfig_ != null)
            {
                if (eventConfig_ == null)
                {
                    EventConfig = new Types.EventConfig();
                }
                EventConfig.MergeFrom(other.EventConfig);
            }
            if (other.permanentUnlockingConfig_ != null)
            {
                if (permanentUnlockingConfig_ == null)
                {
                    PermanentUnlockingConfig = new global::blueControlAPI.WhComm.Common.PermanentUnlockingConfig();
                }
                PermanentUnlockingConfig.MergeFrom(other.PermanentUnlockingConfig);
            }
            if (other.emaConfig_ != null)
            {
                if (emaConfig_ == null)
                {
                    EmaConfig = new global::blueControlAPI.WhComm.Common.EmaConfig();
                }
                EmaConfig.MergeFrom(other.EmaConfig);
            }
            if (other.UnlockTimeMsActor1 != 0)
            {
                UnlockTimeMsActor1 = other.UnlockTimeMsActor1;
            }
            if (other.UnlockTimeMsActor2 != 0)
            {
                UnlockTimeMsActor2 = other.UnlockTimeMsActor2;
            }
            if (other.UseKeyUnlockTime != false)
            {
                UseKeyUnlockTime = other.UseKeyUnlockTime;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                if ((tag & 7) == 4)
                {
                    return;
                }
                switch (tag)
                {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        TimeZoneOffsetMinutes = input.ReadInt32();
                        break;
                    case 16:
                        IgnoreValidUntil = input.ReadBool();
                        break;
                    case 24:
                        MaxOfflineMinutes = input.ReadInt32();
                        break;
                    case 34:
                        if (eventConfig_ == null)
                        {
                            EventConfig = new Types.EventConfig();
                        }
                        input.ReadMessage(EventConfig);
                        break;
                    case 42:
                        if (permanentUnlockingConfig_ == null)
                        {
                            PermanentUnlockingConfig = new global::blueControlAPI.WhComm.Common.PermanentUnlockingConfig();
                        }
                        input.ReadMessage(PermanentUnlockingConfig);
                        break;
                    case 50:
                        if (emaConfig_ == null)
                        {
                            EmaConfig = new global::blueControlAPI.WhComm.Common.EmaConfig();
                        }
                        input.ReadMessage(EmaConfig);
                        break;
                    case 56:
                        UnlockTimeMsActor1 = input.ReadInt32();
                        break;
                    case 64:
                        UnlockTimeMsActor2 = input.ReadInt32();
                        break;
                    case 72:
                        UseKeyUnlockTime = input.ReadBool();
                        break;
                }
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static class Types
        {
            [DebuggerDisplay("{ToString(),nq}")]
            public sealed class EventConfig : IMessage<EventConfig>, IBufferMessage
            {
                private static readonly MessageParser<EventConfig> _parser = new MessageParser<EventConfig>(() => new EventConfig());

                private UnknownFieldSet _unknownFields;

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public static MessageParser<EventConfig> Parser
                {
                    get { return _parser; }
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public static MessageDescriptor Descriptor
                {
                    get { return AppFunctionConfig.Descriptor.NestedTypes[0]; }
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                MessageDescriptor IMessage.Descriptor
                {
                    get { return Descriptor; }
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public EventConfig()
                {
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public EventConfig(EventConfig other) : this()
                {
                    time_ = other.time_;
                    update_ = other.update_;
                    tap_ = other.tap_;
                    _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public EventConfig Clone()
                {
                    return new EventConfig(this);
                }

                public const int TimeFieldNumber = 1;
                private bool time_;

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public bool Time
                {
                    get { return time_; }
                    set { time_ = value; }
                }

                public const int UpdateFieldNumber = 2;
                private bool update_;

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public bool Update
                {
                    get { return update_; }
                    set { update_ = value; }
                }

                public const int TapFieldNumber = 3;
                private bool tap_;

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public bool Tap
                {
                    get { return tap_; }
                    set { tap_ = value; }
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public override bool Equals(object other)
                {
                    return Equals(other as EventConfig);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public bool Equals(EventConfig other)
                {
                    if (ReferenceEquals(other, null))
                    {
                        return false;
                    }
                    if (ReferenceEquals(other, this))
                    {
                        return true;
                    }
                    if (Time != other.Time) return false;
                    if (Update != other.Update) return false;
                    if (this.Tap != other.Tap) return false;
                    return object.Equals(_unknownFields, other._unknownFields);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public override int GetHashCode()
                {
                    int hash = 1;
                    if (Time != false) hash ^= Time.GetHashCode();
                    if (Update != false) hash ^= Update.GetHashCode();
                    if (this.Tap != false) hash ^= this.Tap.GetHashCode();
                    if (_unknownFields != null)
                    {
                        hash ^= _unknownFields.GetHashCode();
                    }
                    return hash;
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public override string ToString()
                {
                    return JsonFormatter.ToDiagnosticString(this);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public void WriteTo(CodedOutputStream output)
                {
                    output.WriteRawMessage(this);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                void IBufferMessage.InternalWriteTo(ref WriteContext output)
                {
                    if (Time != false)
                    {
                        output.WriteRawTag(8);
                        output.WriteBool(Time);
                    }
                    if (Update != false)
                    {
                        output.WriteRawTag(16);
                        output.WriteBool(Update);
                    }
                    if (this.Tap != false)
                    {
                        output.WriteRawTag(24);
                        output.WriteBool(this.Tap);
                    }
                    if (_unknownFields != null)
                    {
                        _unknownFields.WriteTo(ref output);
                    }
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public int CalculateSize()
                {
                    int size = 0;
                    if (Time != false)
                    {
                        size += 1 + 1;
                    }
                    if (Update != false)
                    {
                        size += 1 + 1;
                    }
                    if (this.Tap != false)
                    {
                        size += 1 + 1;
                    }
                    if (_unknownFields != null)
                    {
                        size += _unknownFields.CalculateSize();
                    }
                    return size;
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public void MergeFrom(EventConfig other)
                {
                    if (other == null)
                    {
                        return;
                    }
                    if (other.Time != false)
                    {
                        Time = other.Time;
                    }
                    if (other.Update != false)
                    {
                        Update = other.Update;
                    }
                    if (other.Tap != false)
                    {
                        this.Tap = other.Tap;
                    }
                    _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                public void MergeFrom(CodedInputStream input)
                {
                    input.ReadRawMessage(this);
                }

                [DebuggerNonUserCode]
                [GeneratedCode("protoc", null)]
                void IBufferMessage.InternalMergeFrom(ref ParseContext input)
                {
                    uint tag;
                    while ((tag = input.ReadTag()) != 0)
                    {
                        if ((tag & 7) == 4)
                        {
                            return;
                        }
                        switch (tag)
                        {
                            default:
                                _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                                break;
                            case 8:
                                Time = input.ReadBool();
                                break;
                            case 16:
                                Update = input.ReadBool();
                                break;
                            case 24:
                                this.Tap = input.ReadBool();
                                break;
                        }
                    }
                }
            }
        }
    }
}
