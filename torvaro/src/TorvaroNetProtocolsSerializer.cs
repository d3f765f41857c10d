using System;
using System.IO;
using ProtoBuf.Meta;

/// <summary>
/// The protobuf-net model of the torvaro messages: NetMsg writes and reads every message through it.
/// </summary>
public sealed class TorvaroNetProtocolsSerializer
{
	public void Serialize(Stream dest, object value)
	{
		RuntimeTypeModel.Default.Serialize(dest, value);
	}

	public object Deserialize(Stream source, object value, Type type)
	{
		return RuntimeTypeModel.Default.Deserialize(source, value, type);
	}
}
