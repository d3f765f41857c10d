using System;
using System.Collections.Generic;

/// <summary>
/// One message on the wire: a frame is the body length (int, little-endian), the id (ushort,
/// little-endian), then the body.
/// </summary>
public class Packet
{
	public const int HEAD_SIZE = 6;

	// Takes each framed message to the socket; NetworkManager sets it.
	public static Action<ushort, byte[]> sender;

	public ushort id;
	public byte[] content;		// body, without the head
	int received;				// body bytes read so far

	public Packet(ushort id, byte[] content)
	{
		this.id = id;
		this.content = content;
	}

	public static void SendPacket(ushort id, byte[] body)
	{
		if (sender != null)
		{
			sender(id, body);
		}
	}

	public static byte[] Frame(ushort id, byte[] body)
	{
		byte[] data = new byte[HEAD_SIZE + body.Length];
		BitConverter.GetBytes(body.Length).CopyTo(data, 0);
		BitConverter.GetBytes(id).CopyTo(data, 4);
		body.CopyTo(data, HEAD_SIZE);
		return data;
	}

	/// <summary>
	/// Reads data[0..len) on from the unfinished packet: whole packets go to done, the unfinished
	/// one is returned, and the bytes of a head not yet whole stay at the front of data (len tells
	/// how many).
	/// </summary>
	public static Packet Read(Packet packet, byte[] data, ref int len, List<Packet> done)
	{
		int offset = 0;
		while (true)
		{
			if (packet != null)
			{
				int n = Math.Min(packet.content.Length - packet.received, len - offset);
				Buffer.BlockCopy(data, offset, packet.content, packet.received, n);
				packet.received += n;
				offset += n;
				if (packet.received < packet.content.Length)
				{
					break;
				}
				done.Add(packet);
				packet = null;
			}
			else if (len - offset >= HEAD_SIZE)
			{
				int size = BitConverter.ToInt32(data, offset);
				packet = new Packet(BitConverter.ToUInt16(data, offset + 4), new byte[size]);
				offset += HEAD_SIZE;
			}
			else
			{
				break;
			}
		}
		Buffer.BlockCopy(data, offset, data, 0, len - offset);
		len -= offset;
		return packet;
	}
}
