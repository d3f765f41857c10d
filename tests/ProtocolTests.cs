/*
 * Round-trips a login message through the protocol serializer and checks that each set field,
 * including the raw byte fields, comes back equal and that the message still reports its login id.
 */
using System.IO;
using System.Text;
using torvaro;
using Xunit;

public class ProtocolTests
{
	[Fact]
	public void MessageKeepsItsFieldsAndItsIdThroughTheSerializer()
	{
		var serializer = new TorvaroNetProtocolsSerializer();
		var sent = new CaLoginNtf { errcode = 11, time = 1700000000, secret_key = new byte[] { 1, 2, 3 }, account = Encoding.UTF8.GetBytes("guest") };
		byte[] body;
		using (var ms = new MemoryStream())
		{
			serializer.Serialize(ms, sent);
			body = ms.ToArray();
		}
		// Deserialize is given the target type explicitly. The id is not read from the wire but
		// restored as the type's default.
		var got = serializer.Deserialize(new MemoryStream(body), null, typeof(CaLoginNtf)) as CaLoginNtf;

		Assert.Equal(11, got.errcode);
		Assert.Equal(1700000000, got.time);
		Assert.Equal(new byte[] { 1, 2, 3 }, got.secret_key);
		Assert.Equal("guest", Encoding.UTF8.GetString(got.account));
		Assert.Equal(AsClMessageId.PID_CaLoginNtf, got.id);
		Assert.NotEqual(0x08, body[0]); // field 1 (id) is left off the wire: it is the default
	}
}
