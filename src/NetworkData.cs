/*
 * Plain data types that mirror server responses, plus a static holder for the latest data. Each
 * Server_*Header derives from Server_BaseHeader and carries its payload in RESDATA, as a list or
 * as a single record. Each record class names the fields a deserializer fills by name. Timestamps,
 * Y/N flags and cash amounts stay strings here, and a few fields are typed Object to accept
 * whatever value the deserializer produces. NetworkData's static fields are shared by the whole
 * program and stay null until other code assigns them.
 */
using System;
using System.Collections.Generic;

// 玩家信息.

public class Server_PlayerData
{
	/// <summary>
	/// These are public fields, not auto-properties like the record classes below. A serializer
	/// that binds only one kind treats the two differently.
	/// </summary>
	public string useruid;
	public string friendassignuseruid;
	public int    level;
	public int    exp;
	public int    gold;
	public int    moonstone;
	public int    post;
	public int    lastscore;
	public int    termscore;
	public int    termmissionsuccesscount;
	public int    totalmissioncount;
	public int    termfriendgold;
	public int    termfriendassigncount;
	public int    friendtotal;
	public string lastgamedatetime;
	public int    loginbonus;
	public string createdate;
	public string userkey;
	public string userid;
	public string nickname;
	public string email;
	public string updateposttime;
	/// <summary>
	/// Typed int, not bool, so it holds whatever number the server sends.
	/// </summary>
	public int    ShouChongLiBao_BuyFlag;
	/// <summary>
	/// Date strings like this one are not parsed here. Any comparison or arithmetic must parse them
	/// first.
	/// </summary>
	public string last_resurrection_paydate;
};

public class Server_PetObjectHeader : Server_BaseHeader
{
	public List<Server_PetObject> RESDATA;
};

public class Server_PetObject
{
	public int    spriteuid {set; get;}
	public string spritediv {set; get;}
	public int    spritelevel {set; get;}
	/// <summary>
	/// value1 to value3 are doubles, so fractional values in the payload are kept.
	/// </summary>
	public double value1 {set; get;}
	public double value2 {set; get;}
	public double value3 {set; get;}
	public string spritename {set; get;}
	public string defaultproperty {set; get;}
	public string unit {set; get;}
	public string createdate {set; get;}
}

public class Server_UserPetObjectHeader : Server_BaseHeader
{
	public List<Server_UserPetObject> RESDATA;
};

/// <summary>
/// Same record type as Server_UserPetObjectHeader, but RESDATA is a single object. A response must
/// be read with the header that matches its shape.
/// </summary>
public class Server_UserPetSingleObjectHeader : Server_BaseHeader
{
	public Server_UserPetObject RESDATA ;
};

public class Server_UserPetObject
{
	public int    userspriteuidseq {set; get;}
	public int    userspriteuid {set; get;}
	public int    spriteuid {set; get;}
	public string useruid {set; get;}
	public int    productuid {set; get;}
	public string spriteclass {set; get;}
	public string spritename {set; get;}
	public string spritedesc {set; get;}
	public string spritediv {set; get;}
	public string spritediv2 {set; get;}
	public string spritediv2_x {set; get;}
	public int    level {set; get;}
	public int    value {set; get;}
	public string createdate {set; get;}
	public string propertycode {set; get;}
}

public class Server_CharacterObjectHeader : Server_BaseHeader
{
	public List<Server_CharacterObject> RESDATA;
};

public class Server_CharacterObject
{
	public int          characteruid {set; get;}
	public int          productuid {set; get;}
	public int          goldenbonus {set; get;}
	public int          unlocklevel {set; get;}
	/// <summary>
	/// scorebonus and property are Object here, while Server_UserCharacterObject types scorebonus
	/// as int. Code that reads these must check the runtime type first.
	/// </summary>
	public Object       scorebonus {set; get;}
	public int          airresist {set; get;}
	public int          weight {set; get;}
	public string       description { set; get; }
	public string       name { get; set; }
  	public string       image1 { get; set; }
	public string       image2 { get; set; }
	public string       createdate { get; set; }
	public Object         property { get; set; }
};

public class Server_UserCharacterObjectHeader : Server_BaseHeader
{
	public List<Server_UserCharacterObject> RESDATA;
};

public class Server_UserCharacterObject
{
	public int    usercharacteruid {set; get;}
	public string useruid {set; get;}
	public int    characteruid {set; get;}
	public int    marup {set; get;}
	public int    mpup {set; get;}
	public int    postup {set; get;}
	public int    goldenbonus {set; get;}
	public int    scorebonus {set; get;}
	public string description { set; get; }
	public string name { get; set; }
  	/// <summary>
  	/// deleteYN differs in case from deleteyn in Server_Receipt. Whether both bind depends on how
  	/// the deserializer matches names.
  	/// </summary>
  	public string deleteYN { get; set; }
	public string createdate { get; set; }
};

public class Server_ProductHeader : Server_BaseHeader
{
	public List<Server_Product> RESDATA;
};

public class Server_Product
{
	public int    productuid {set; get;}
	public string productname {set; get;}
	public string productdiv {set; get;}
	public string productdesc {set; get;}
	public int    moonstone {set; get;}
	public int    gold {set; get;}
	public int    sellgold {set; get;}
	public string marketdiv { set; get; }
	public string createdate { get; set; }
};

public class Server_UserRankHeader : Server_BaseHeader
{
	public List<Server_UserRank> RESDATA;
};

public class Server_UserRank
{
	/// <summary>
	/// ROWNUM is upper-case while the other names are lower-case. friendassignuseruid is Object
	/// here but string in Server_PlayerData.
	/// </summary>
	public int    ROWNUM { set; get; }
	public string useruid {set; get;}
	public string nickname {set; get;}
	public Object friendassignuseruid { set; get; }
	public int    level { set; get; }
	public int    exp { set; get; }
	public int    gold { set; get; }
	public int    moonstone { set; get; }
	public int    post { set; get; }
	public int    lastscore { set; get; }
	public int    termscore { set; get; }
	public int    termmissionsuccesscount { set; get; }
	public int    totalmissioncount { set; get; }
	public int    termfriendgold { set; get; }
	public int    termfriendassigncount { set; get; }
	public int    friendtotal { set; get; }
	public string lastgamedatetime { set; get; }
	public int    loginbonus { set; get; }
	public string updateposttime { set; get; }
	public string lastposttime { set; get; }
	public string createdate { get; set; }
};


public class Server_UserFriendPossbleHeader : Server_BaseHeader
{
	public List<Server_UserFriendPossble> RESDATA;
};

public class Server_UserFriendPossble
{
	public string useruid {set; get;}
	public string nickname {set; get;}
};


public class Server_ReceiptHeader : Server_BaseHeader
{
	public List<Server_Receipt> RESDATA;
};

/// <summary>
/// readyn and deleteyn are string flags and receiptdiv is an int code. None of them is interpreted
/// here.
/// </summary>
public class Server_Receipt
{
	public int    receiptlistseq {set; get;}
	public string senduseruid {set; get;}
	public string useruid {set; get;}
	public int    productuid {set; get;}
	public int    receiptdiv {set; get;}
	public int    qty {set; get;}
	public string readyn {set; get;}
	public string deleteyn {set; get;}
	public string content {set; get;}
	public string createdate { get; set; }
};

public class Server_UserInventoryHeader : Server_BaseHeader
{
	public List<Server_UserInventory> RESDATA;
};

public class Server_UserInventory
{
	public string     useruid { set; get; }
    public int        productuid { set; get; }
    public int        qty { set; get; }
    /// <summary>
    /// wearyn is typed Object, unlike the string Y/N flags elsewhere, so it accepts any value type.
    /// </summary>
    public Object     wearyn { set; get; }
    public string     productname { set; get; }
    public string     productdiv { set; get; }
    public string     productdesc { set; get; }
    public int        moonstone{ set; get;}
    public int        gold { set; get; }
    public int        sellgold { set; get; }
    public string     marketdiv { set; get; }
    public string     createdate { set; get; }
};

public class Server_ProductCashHeader : Server_BaseHeader
{
	public List<Server_ProductCash> RESDATA;
};

public class Server_ProductCash
{
    public int     productuid { set; get; }
    public int     marketid { set; get; }
    public string  marketdiv { set; get; }
    /// <summary>
    /// cash is a string, so amounts must be parsed before any arithmetic. currency is sent
    /// alongside it.
    /// </summary>
    public string  cash { set; get; }
    public string  currency { set; get; }
    public string  createdate { set; get; }
};

public class Server_ExperienceHeader : Server_BaseHeader
{
	public List<Server_Experience> RESDATA;
};

public class Server_Experience
{
    /// <summary>
    /// One row per level, giving the exp amount and the gold and moonstone gifts for that level.
    /// </summary>
    public int     level { get; set; }
    public int     amountexp { get; set; }
    public int     lvgiftgold { get; set; }
    public int     lvgiftmoonstone { get; set; }
};

public class Server_GroupCodeHeader : Server_BaseHeader
{
	public List<Server_GroupCode> RESDATA;
};

public class Server_GroupCode
{
    public string     groupdiv { set; get; }
    public string     groupcode { set; get; }
    public string     groupdivname { set; get; }
    public string     propertyvalue { set; get; }
    public string     name { set; get; }
    public string     description { set; get; }
};


public class Server_ServerTimeHeader : Server_BaseHeader
{
	/// <summary>
	/// RESDATA is a single record here. servertime is kept as the server's string.
	/// </summary>
	public Server_ServerTime RESDATA;
};

public class Server_ServerTime
{
    public string servertime{ set; get; }
}


public class NetworkData
{
	/// <summary>
	/// Program-wide storage for the latest responses. Each field is null until assigned, and any
	/// code may replace the lists or change their contents.
	/// </summary>
	public static Server_PlayerData             server_PlayerData;
	public static List<Server_PetObject>        server_petObjectList;
	public static List<Server_CharacterObject>  server_characterList;
	public static List<Server_Product>          server_productList;
	public static List<Server_ProductCash>      server_productCashList;
    public static List<Server_Experience>       server_experience;
    /// <summary>
    /// Holds Server_GroupCode entries, not pet records.
    /// </summary>
    public static List<Server_GroupCode>        server_spriteAttrList;    
    public static List<Server_UserRank>         server_rankList;
    public static List<Server_UserFriendPossble> server_friendPossble;
    public static List<Server_Receipt> server_receiptList;
    public static List<Server_UserCharacterObject> server_userCharacterList;
    public static List<Server_UserInventory> server_userInventoryList;
    public static List<Server_UserPetObject> server_userPetObjectList;
    /// <summary>
    /// An array of product lists, one list per slot. The array's size is set wherever it is
    /// created.
    /// </summary>
    public static List<Server_Product>[] upgradeItem;
}
