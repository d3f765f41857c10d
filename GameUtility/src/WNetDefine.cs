/*
 * Holds the single server address that YBWWW posts every request to.
 */
using UnityEngine;

public class WNetDefine {
	public const string SERVER_ADDERSS = "http://game-server.example/universe/";
}
