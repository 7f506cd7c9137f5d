using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// When no existing value is supplied, Activator.CreateInstance produces the enum's default,
    /// which is the member with underlying value zero; that default is what Read starts from.
    /// </summary>
    internal static object _214(object value, ProtoBuf.ProtoReader reader) { return (value == null) ? Read((SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)Activator.CreateInstance(typeof(SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)), reader) : Read((SoulProtocol.HeroSoulRaidActivateOrUpgradAltarResult.Error)value, reader); }
	/// <summary>
	/// Same pattern as _214: a null value becomes the zero-valued enum before reading.
	/// </summary>
	internal static object _221(object value, ProtoBuf.ProtoReader reader) { return (value == null) ? Read((SoulProtocol.HeroSoulRaidDoRaidStart.Error)Activator.CreateInstance(typeof(SoulProtocol.HeroSoulRaidDoRaidStart.Error)), reader) : Read((SoulProtocol.HeroSoulRaidDoRaidStart.Error)value, reader); }
	/// <summary>
	/// Same null-to-default handling, here for a raid record's type.
	/// </summary>
	internal static object _223(object value, ProtoBuf.ProtoReader reader) { return (value == null) ? Read((SoulProtocol.HeroSoulRaidRecord.Type)Activator.CreateInstance(typeof(SoulProtocol.HeroSoulRaidRecord.Type)), reader) : Read((SoulProtocol.HeroSoulRaidRecord.Type)value, reader); }
}
