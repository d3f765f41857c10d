// Stand-in for the game server, not a rebuilt one: it frames messages with the client's Packet and
// keeps accounts and roles in memory for the run. Login, account, role and first-general requests,
// chat, an enemy's info, the recommended friends, a stage challenge's helpers and a sweep's reward
// get their real answers; any other request gets its paired notification: the one a test has set,
// or else error code 0 with the fields of the same name copied back. It keeps the requests it has
// answered for the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using torvaro;

public class GameServer
{
	class Role
	{
		public string password;
		public string name = string.Empty;
		public List<GeneralSavedData> generals = new List<GeneralSavedData>();
	}

	class Client
	{
		public TcpClient tcp;
		public string account;
		public RC4 sendKey;
		public RC4 recvKey;
	}

	TcpListener listener;
	readonly Dictionary<string, Role> roles = new Dictionary<string, Role>();
	readonly List<Client> clients = new List<Client>();
	readonly List<KeyValuePair<string, object>> received = new List<KeyValuePair<string, object>>();
	readonly Dictionary<Type, object> answers = new Dictionary<Type, object>();
	readonly TorvaroNetProtocolsSerializer serializer = new TorvaroNetProtocolsSerializer();
	int lastUuid;

	public int Port
	{
		get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
	}

	public static void Main(string[] args)
	{
		GameServer server = Start(int.Parse(args[0]));
		Console.WriteLine("Listening on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}

	// Port 0 takes a free one.
	public static GameServer Start(int port)
	{
		GameServer server = new GameServer();
		server.listener = new TcpListener(IPAddress.Loopback, port);
		server.listener.Start();
		new Thread(server.Accept) { IsBackground = true }.Start();
		return server;
	}

	public void Stop()
	{
		listener.Stop();
		lock (clients)
		{
			foreach (Client c in clients)
			{
				c.tcp.Close();
			}
		}
	}

	// An account with its role and generals (equipped, level 1, one star).
	public void AddAccount(string account, string password, string roleName, params int[] generalIds)
	{
		Role role = new Role { password = password, name = roleName };
		foreach (int id in generalIds)
		{
			role.generals.Add(NewGeneral(id));
		}
		lock (roles)
		{
			roles[account] = role;
		}
	}

	GeneralSavedData NewGeneral(int id)
	{
		GeneralSavedData general = new GeneralSavedData();
		general.uuid = Interlocked.Increment(ref lastUuid);
		general.id = id;
		general.level = 1;
		general.star = 1;
		general.is_equipped = true;
		return general;
	}

	public bool HasAccount(string account)
	{
		lock (roles)
		{
			return roles.ContainsKey(account);
		}
	}

	// The last request of the type, or null; a push made after this arrives after its answer.
	public T Received<T>() where T : class
	{
		lock (received)
		{
			return received.FindLast(r => r.Value is T).Value as T;
		}
	}

	// The requests of a type that the account sent once logged in, oldest first.
	public List<T> Received<T>(string account)
	{
		List<T> found = new List<T>();
		lock (received)
		{
			foreach (KeyValuePair<string, object> r in received)
			{
				if (r.Key == account && r.Value is T)
				{
					found.Add((T)r.Value);
				}
			}
		}
		return found;
	}

	// The answer that the next request of its pair gets in place of the plain one: what a server
	// decides, such as a list of players or a battle's result.
	public void SetAnswer(object ntf)
	{
		lock (answers)
		{
			answers[ntf.GetType()] = ntf;
		}
	}

	// Sends a message to the client logged in as the account; false when there is none.
	public bool Push(string account, object message)
	{
		Client target;
		lock (clients)
		{
			target = clients.Find(c => c.account == account);
		}
		if (target == null)
		{
			return false;
		}
		Send(target, message);
		return true;
	}

	void Accept()
	{
		try
		{
			while (true)
			{
				Client c = new Client { tcp = listener.AcceptTcpClient() };
				lock (clients)
				{
					clients.Add(c);
				}
				new Thread(() => Serve(c)) { IsBackground = true }.Start();
			}
		}
		catch (SocketException)
		{
		}
		catch (InvalidOperationException)
		{
			// stopped between two accepts
		}
	}

	void Serve(Client c)
	{
		byte[] data = new byte[Packet.HEAD_SIZE + 65536];
		int len = 0;
		Packet packet = null;
		List<Packet> done = new List<Packet>();
		try
		{
			NetworkStream stream = c.tcp.GetStream();
			int n;
			while ((n = stream.Read(data, len, data.Length - len)) > 0)
			{
				len += n;
				packet = Packet.Read(packet, data, ref len, done);
				foreach (Packet p in done)
				{
					if (c.recvKey != null)
					{
						c.recvKey.EnDecrypt(p.content, p.content.Length);
					}
					Handle(c, (AsClMessageId)p.id, p.content);
				}
				done.Clear();
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("client closed: " + e.Message);
		}
		lock (clients)
		{
			clients.Remove(c);
		}
		c.tcp.Close();
	}

	static Type MessageType(AsClMessageId id)
	{
		return typeof(AsClMessageId).Assembly.GetType("torvaro." + id.ToString().Substring(4));
	}

	void Handle(Client c, AsClMessageId id, byte[] body)
	{
		Type type = MessageType(id);
		if (type == null)
		{
			Console.WriteLine("recv unknown message " + (int)id);
			return;
		}
		object rpt = serializer.Deserialize(new MemoryStream(body), null, type);
		Console.WriteLine("recv " + type.Name);
		// Recorded before its answer, and a push to this client waits until the answer is sent.
		lock (c)
		{
			lock (received)
			{
				received.Add(new KeyValuePair<string, object>(c.account, rpt));
			}
			Reply(c, type, rpt);
		}
	}

	void Reply(Client c, Type type, object rpt)
	{
		if (rpt is CaLoginRpt)
		{
			Login(c, (CaLoginRpt)rpt);
		}
		else if (rpt is CaChatRpt)
		{
			Chat(c, (CaChatRpt)rpt);
		}
		else if (rpt is CaEnemyInfoRpt)
		{
			Role enemy = Named(Encoding.UTF8.GetString(((CaEnemyInfoRpt)rpt).enemy_name));
			CaEnemyInfoNtf ntf = new CaEnemyInfoNtf();
			if (enemy == null)
			{
				ntf.errcode = (int)AsClErrorCode.ERR_ROLE_NOT_EXIST;
			}
			else
			{
				ntf.enemy = Target(enemy);
			}
			Send(c, ntf);
		}
		else if (rpt is CaRecommendFriendsRpt)
		{
			CaRecommendFriendsNtf ntf = new CaRecommendFriendsNtf();
			foreach (Role other in Others(c))
			{
				ntf.friends.Add(new FriendSavedData { name = Encoding.UTF8.GetBytes(other.name), level = 1 });
			}
			Send(c, ntf);
		}
		else if (rpt is CaChallengeRegionalRpt)
		{
			// The three helper slots, from the other roles; a slot without one has no name.
			List<Role> others = Others(c);
			TargetBasicInfo[] slots = new TargetBasicInfo[3];
			for (int i = 0; i < slots.Length; i++)
			{
				slots[i] = i < others.Count ? Target(others[i]) : new TargetBasicInfo();
			}
			Send(c, new CaChallengeRegionalNtf { regional_id = ((CaChallengeRegionalRpt)rpt).regional_id, reinforcements1 = slots[0], reinforcements2 = slots[1], reinforcements3 = slots[2] });
		}
		else if (rpt is CaEnterRegionalRpt && ((CaEnterRegionalRpt)rpt).saodang)
		{
			// A sweep's extra reward: silver.
			Send(c, new CaEnterRegionalNtf { reward_type = (int)TorvaRoServerNetProtocol.RewardType.MONEY, reward_count = 100 });
		}
		else if (rpt is CaCreateAccountRpt)
		{
			CaCreateAccountRpt r = (CaCreateAccountRpt)rpt;
			string account = Encoding.UTF8.GetString(r.account);
			CaCreateAccountNtf ntf = new CaCreateAccountNtf();
			lock (roles)
			{
				if (roles.ContainsKey(account))
				{
					ntf.errcode = (int)AsClErrorCode.ERR_INVALID_ACCOUNT_OR_PASSWORD;
				}
				else
				{
					roles[account] = new Role { password = Encoding.UTF8.GetString(r.password) };
				}
			}
			Send(c, ntf);
		}
		else if (rpt is CaCreateRoleRpt)
		{
			string name = Encoding.UTF8.GetString(((CaCreateRoleRpt)rpt).name);
			CaCreateRoleNtf ntf = new CaCreateRoleNtf();
			Role role = RoleOf(c);
			lock (roles)
			{
				if (role == null || name == string.Empty)
				{
					ntf.errcode = (int)AsClErrorCode.ERR_INVALID_ROLE_NAME;
				}
				else
				{
					foreach (Role other in roles.Values)
					{
						if (other.name == name)
						{
							ntf.errcode = (int)AsClErrorCode.ERR_DUPLICATE_ROLE_NAME;
						}
					}
				}
				if (ntf.errcode == 0)
				{
					role.name = name;
				}
			}
			Send(c, ntf);
			if (ntf.errcode == 0)
			{
				Send(c, BasicInfo(role));
			}
		}
		else if (rpt is CaCreateGeneralRpt)
		{
			Role role = RoleOf(c);
			CaCreateGeneralNtf ntf = new CaCreateGeneralNtf();
			if (role == null)
			{
				ntf.errcode = (int)AsClErrorCode.ERR_ROLE_NOT_EXIST;
				Send(c, ntf);
				return;
			}
			GeneralSavedData general = NewGeneral(((CaCreateGeneralRpt)rpt).general_id);
			lock (roles)
			{
				role.generals.Add(general);
			}
			ntf.general_uuid = general.uuid;
			Send(c, ntf);
			Send(c, new CaUpdateGeneralNtf { pet = general });
		}
		else
		{
			Answer(c, type, rpt);
		}
	}

	void Login(Client c, CaLoginRpt r)
	{
		string account = Encoding.UTF8.GetString(r.account);
		Role role;
		CaLoginNtf ntf = new CaLoginNtf();
		lock (roles)
		{
			if (!roles.TryGetValue(account, out role))
			{
				ntf.errcode = (int)AsClErrorCode.ERR_ACCOUNT_NOT_EXIST;
			}
			else if (role.password != Encoding.UTF8.GetString(r.password))
			{
				ntf.errcode = (int)AsClErrorCode.ERR_INVALID_ACCOUNT_OR_PASSWORD;
			}
		}
		if (ntf.errcode != 0)
		{
			Send(c, ntf);
			return;
		}
		byte[] key = new byte[16];
		new Random().NextBytes(key);
		ntf.time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		ntf.secret_key = key;
		ntf.account = r.account;
		lock (c)
		{
			Send(c, ntf);
			c.account = account;
			c.sendKey = new RC4();
			c.sendKey.initialize(key);
			c.recvKey = new RC4();
			c.recvKey.initialize(key);
		}
		Send(c, BasicInfo(role));
		Send(c, new CaStartGameNtf());
	}

	Role RoleOf(Client c)
	{
		lock (roles)
		{
			Role role;
			return c.account != null && roles.TryGetValue(c.account, out role) ? role : null;
		}
	}

	// The other roles with a name.
	List<Role> Others(Client c)
	{
		List<Role> others = new List<Role>();
		Role self = RoleOf(c);
		lock (roles)
		{
			foreach (Role other in roles.Values)
			{
				if (other != self && other.name != string.Empty)
				{
					others.Add(other);
				}
			}
		}
		return others;
	}

	// The line goes back to its sender, and to the receiver when one is named and logged in.
	void Chat(Client c, CaChatRpt r)
	{
		Role sender = RoleOf(c);
		CaChatNtf ntf = new CaChatNtf { channel = r.channel, content = r.content };
		ntf.sender_name = Encoding.UTF8.GetBytes(sender == null ? string.Empty : sender.name);
		Send(c, ntf);
		Role receiver = Named(Encoding.UTF8.GetString(r.receiver_name ?? new byte[0]));
		if (receiver == null)
		{
			return;
		}
		Client[] others;
		lock (clients)
		{
			others = clients.ToArray();
		}
		foreach (Client other in others)
		{
			if (other != c && RoleOf(other) == receiver)
			{
				Send(other, ntf);
			}
		}
	}

	Role Named(string name)
	{
		lock (roles)
		{
			foreach (Role role in roles.Values)
			{
				if (name != string.Empty && role.name == name)
				{
					return role;
				}
			}
		}
		return null;
	}

	// Another player as a battle sees them: the name and the first three generals.
	TargetBasicInfo Target(Role role)
	{
		TargetBasicInfo target = new TargetBasicInfo { name = Encoding.UTF8.GetBytes(role.name), level = 1 };
		lock (roles)
		{
			GeneralBasicData[] slots = new GeneralBasicData[3];
			for (int i = 0; i < slots.Length && i < role.generals.Count; i++)
			{
				GeneralSavedData g = role.generals[i];
				slots[i] = new GeneralBasicData { id = g.id, level = g.level, star = g.star };
			}
			target.general1 = slots[0];
			target.general2 = slots[1];
			target.general3 = slots[2];
		}
		return target;
	}

	CaBasicInfoNtf BasicInfo(Role role)
	{
		CaBasicInfoNtf ntf = new CaBasicInfoNtf();
		lock (roles)
		{
			ntf.is_new_character = role.name == string.Empty;
			ntf.role_name = Encoding.UTF8.GetBytes(role.name);
			ntf.level = 1;
			ntf.generals.AddRange(role.generals);
		}
		return ntf;
	}

	// The paired notification, with the request's fields of the same name.
	void Answer(Client c, Type type, object rpt)
	{
		AsClMessageId ntfId;
		if (!type.Name.EndsWith("Rpt") || !Enum.TryParse("PID_" + type.Name.Substring(0, type.Name.Length - 3) + "Ntf", out ntfId))
		{
			return;
		}
		Type ntfType = MessageType(ntfId);
		object set;
		lock (answers)
		{
			answers.Remove(ntfType, out set);
		}
		if (set != null)
		{
			Send(c, set);
			return;
		}
		object ntf = Activator.CreateInstance(ntfType);
		foreach (PropertyInfo p in ntfType.GetProperties())
		{
			PropertyInfo q = type.GetProperty(p.Name);
			if (p.Name != "id" && p.CanWrite && q != null && q.PropertyType == p.PropertyType)
			{
				p.SetValue(ntf, q.GetValue(rpt));
			}
		}
		Send(c, ntf);
	}

	void Send(Client c, object message)
	{
		MemoryStream ms = new MemoryStream();
		serializer.Serialize(ms, message);
		byte[] body = ms.ToArray();
		ushort id = (ushort)(AsClMessageId)message.GetType().GetProperty("id").GetValue(message);
		lock (c)
		{
			if (c.sendKey != null)
			{
				c.sendKey.EnDecrypt(body, body.Length);
			}
			c.tcp.GetStream().Write(Packet.Frame(id, body));
		}
		Console.WriteLine("send " + message.GetType().Name);
	}
}
