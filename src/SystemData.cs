/*
 * Server response types share a status flag, numeric code and error text from one base class, and
 * each subclass adds its own RESDATA payload type.
 */
using UnityEngine;


public class Server_BaseHeader{
	public bool status { get; set; }
	public int code { get; set; }
	public string error;
};

public class Server_BasicHeader : Server_BaseHeader{
    /// <summary>
    /// Here the payload is a plain integer.
    /// </summary>
    public int RESDATA;
}

public class LorvoroKeyHeader : Server_BaseHeader {
    public LorvoroKey RESDATA;
};

public class LorvoroKey
{
    public string weneekey { get; set; }
};

public class Server_PlayerDataHeader : Server_BaseHeader{
	public Server_PlayerData RESDATA;
};
