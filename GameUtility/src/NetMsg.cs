/*
 * Turns game actions into outgoing wire messages and incoming packets into typed notifications.
 * Each Send method fills a new torvaro Ca...Rpt object, encoding strings as UTF-8 bytes and
 * copying int lists into its repeated field. It then serializes the object into a MemoryStream
 * with a fresh TorvaroNetProtocolsSerializer and passes the message id, narrowed to ushort, with
 * the stream's bytes to Packet.SendPacket. Each On method wraps packet.content in a stream,
 * deserializes the matching Ca...Ntf type and forwards it to the NetMsgImpl method of the same
 * name. The class holds no fields, so calls share no state inside it and it imposes no call order.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

public class NetMsg
{
    /// <summary>
    /// Sends a CaAccountStateRpt carrying step. It returns nothing and waits for nothing; no code
    /// in this class pairs a sent message with a later incoming packet.
    /// </summary>
    public static void SendAccountStateRpt( int step ) {
        // A new message object on each call, so values from an earlier send cannot carry over into
        // this one.
        var req = new torvaro.CaAccountStateRpt();
        // This must be set before Serialize below; a field changed after serialization would not
        // appear in the bytes that are sent.
        req.step = step;

        // A new serializer is built on each call rather than kept in a field, which is why the
        // class needs no static state or initialisation step.
        var serializer = new TorvaroNetProtocolsSerializer();
        // The using block disposes the stream even if Serialize or SendPacket throws; the
        // exception itself still propagates to the caller.
        using (var ms = new System.IO.MemoryStream())
        {
            // Writes the encoded message starting at the stream's current position, which is 0 for
            // a new MemoryStream.
            serializer.Serialize(ms, req);
            // ToArray copies exactly Length bytes into a new array rather than exposing the larger
            // internal buffer, so the payload has the encoded size and outlives the disposed
            // stream. In the default unchecked context the (ushort) cast keeps only the low 16
            // bits of id: an id of 70000 would go out as 4464, so ids must stay within 0 to 65535.
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Copies mode unchanged into a CaActivityBaozouAttrRewardRpt; any int, negative included, is
    /// serialized as given.
    /// </summary>
    public static void SendActivityBaozouAttrRewardRpt( int mode ) {
        var req = new torvaro.CaActivityBaozouAttrRewardRpt();
        // The parameter and the field share a name and type, so no conversion happens between
        // caller and wire.
        req.mode = mode;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends a CaActivityBaozouRankingsRpt with no fields set here, so the payload holds only what
    /// the message type carries by default and the packet id is what sets it apart.
    /// </summary>
    public static void SendActivityBaozouRankingsRpt(  ) {
        var req = new torvaro.CaActivityBaozouRankingsRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Same empty-message shape as the rankings request, but a different message type and therefore
    /// a different id handed to SendPacket.
    /// </summary>
    public static void SendActivityBaozouRpt(  ) {
        var req = new torvaro.CaActivityBaozouRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Puts mode, is_success and star into one message; all three are assigned on each call, so
    /// star is sent as passed even when is_success is false.
    /// </summary>
    public static void SendActivityBaozouStartRpt( int mode, bool is_success, int star ) {
        var req = new torvaro.CaActivityBaozouStartRpt();
        req.mode = mode;
        req.is_success = is_success;
        req.star = star;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Forwards the action code unchanged in a CaActivityDongzhuoRpt; this class gives no meaning
    /// to particular action values.
    /// </summary>
    public static void SendActivityDongzhuoRpt( int action ) {
        var req = new torvaro.CaActivityDongzhuoRpt();
        req.action = action;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends an argument-free CaActivityFirstRechargeRewardRpt. It shares a base name with
    /// SendActivityFirstRechargeRpt below, but the two are separate message types with separate
    /// ids.
    /// </summary>
    public static void SendActivityFirstRechargeRewardRpt(  ) {
        var req = new torvaro.CaActivityFirstRechargeRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free counterpart of the reward sender above, built, serialized and sent the same
    /// way.
    /// </summary>
    public static void SendActivityFirstRechargeRpt(  ) {
        var req = new torvaro.CaActivityFirstRechargeRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Each call allocates its own message, serializer and stream, so two calls in a row send two
    /// identical packets; nothing here suppresses duplicates.
    /// </summary>
    public static void SendActivityGuanyuRewardRpt(  ) {
        var req = new torvaro.CaActivityGuanyuRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends an empty CaActivityGuanyuRpt; no static data is touched, so the only shared resource
    /// this call reaches is whatever Packet.SendPacket uses.
    /// </summary>
    public static void SendActivityGuanyuRpt(  ) {
        var req = new torvaro.CaActivityGuanyuRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaActivityMenghuoRewardRpt; if serialization throws, SendPacket is not reached
    /// and no partial packet is sent.
    /// </summary>
    public static void SendActivityMenghuoRewardRpt(  ) {
        var req = new torvaro.CaActivityMenghuoRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends a CaActivityMenghuoRpt with no payload fields assigned; the call completes as soon as
    /// SendPacket returns.
    /// </summary>
    public static void SendActivityMenghuoRpt(  ) {
        var req = new torvaro.CaActivityMenghuoRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaActivityTaoyuanRewardRpt, sent through the same serialize-then-ToArray path
    /// as the other senders.
    /// </summary>
    public static void SendActivityTaoyuanRewardRpt(  ) {
        var req = new torvaro.CaActivityTaoyuanRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Empty CaActivityTaoyuanRpt; the stream is disposed before the method returns, but the array
    /// handed to SendPacket is an independent copy.
    /// </summary>
    public static void SendActivityTaoyuanRpt(  ) {
        var req = new torvaro.CaActivityTaoyuanRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// reward_index is not checked against any list here; it is copied verbatim, so an out-of-range
    /// index still produces a packet.
    /// </summary>
    public static void SendActivityTotalRechargeRewardRpt( int reward_index ) {
        var req = new torvaro.CaActivityTotalRechargeRewardRpt();
        req.reward_index = reward_index;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaActivityTotalRechargeRpt, paired by name with the indexed reward sender
    /// above.
    /// </summary>
    public static void SendActivityTotalRechargeRpt(  ) {
        var req = new torvaro.CaActivityTotalRechargeRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Carries index and is_success together; both fields are assigned on each call, false
    /// included.
    /// </summary>
    public static void SendActivityYiQiDangXianRewardRpt( int index, bool is_success ) {
        var req = new torvaro.CaActivityYiQiDangXianRewardRpt();
        req.index = index;
        req.is_success = is_success;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends an empty CaActivityYiQiDangXianRpt; unlike the reward sender above, it takes no index
    /// or result flag.
    /// </summary>
    public static void SendActivityYiQiDangXianRpt(  ) {
        var req = new torvaro.CaActivityYiQiDangXianRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaActivityZhaoyunRewardRpt, built with a fresh serializer like the rest.
    /// </summary>
    public static void SendActivityZhaoyunRewardRpt(  ) {
        var req = new torvaro.CaActivityZhaoyunRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Forwards action unchanged; the same int shape as SendActivityDongzhuoRpt but a different
    /// message type and id.
    /// </summary>
    public static void SendActivityZhaoyunRpt( int action ) {
        var req = new torvaro.CaActivityZhaoyunRpt();
        req.action = action;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Reports an enemy by name; the name travels as UTF-8 bytes, not as a string field.
    /// </summary>
    public static void SendAddEnemyRpt( string enemy_name ) {
        var req = new torvaro.CaAddEnemyRpt();
        // Encoding.UTF8.GetBytes throws ArgumentNullException for a null name, so nothing is sent
        // then. A name such as "Ab" becomes 2 bytes, while each non-ASCII character takes 2 to 4
        // bytes.
        req.enemy_name = System.Text.Encoding.UTF8.GetBytes(enemy_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Encodes friend_name the same way as the enemy senders, so a null name throws before
    /// serialization.
    /// </summary>
    public static void SendAddFriendRpt( string friend_name ) {
        var req = new torvaro.CaAddFriendRpt();
        req.friend_name = System.Text.Encoding.UTF8.GetBytes(friend_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// count is forwarded as given; a count of 0 or below still builds and sends a packet, since
    /// nothing here returns early.
    /// </summary>
    public static void SendBuyActionPointRpt( int count ) {
        var req = new torvaro.CaBuyActionPointRpt();
        req.count = count;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaBuyQunyingPvpCountRpt; calling it twice sends two packets.
    /// </summary>
    public static void SendBuyQunyingPvpCountRpt(  ) {
        var req = new torvaro.CaBuyQunyingPvpCountRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends shop_id as a plain int in a CaBuyShopItemRpt; the item price or stock is not consulted
    /// here.
    /// </summary>
    public static void SendBuyShopItemRpt( int shop_id ) {
        var req = new torvaro.CaBuyShopItemRpt();
        req.shop_id = shop_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// tiger_tally is copied into the field of the same name without change.
    /// </summary>
    public static void SendBuyTigerTallyRpt( int tiger_tally ) {
        var req = new torvaro.CaBuyTigerTallyRpt();
        req.tiger_tally = tiger_tally;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// vip_level is copied as given; it is not compared against any current level in this class.
    /// </summary>
    public static void SendBuyVipChestRpt( int vip_level ) {
        var req = new torvaro.CaBuyVipChestRpt();
        req.vip_level = vip_level;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Four values go into one CaChallengeBossRpt: regional_id, the is_success flag, star and
    /// option, all assigned before serialization.
    /// </summary>
    public static void SendChallengeBossRpt( int regional_id, bool is_success, int star, int option ) {
        var req = new torvaro.CaChallengeBossRpt();
        req.regional_id = regional_id;
        req.is_success = is_success;
        req.star = star;
        req.option = option;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// target_name is sent as UTF-8 bytes together with is_success; a null name throws before any
    /// packet is built.
    /// </summary>
    public static void SendChallengeManorsOwnerRpt( string target_name, bool is_success ) {
        var req = new torvaro.CaChallengeManorsOwnerRpt();
        // Byte length, not character count, ends up in the message, e.g. 3 characters of 3 bytes
        // each yield 9 bytes.
        req.target_name = System.Text.Encoding.UTF8.GetBytes(target_name);
        req.is_success = is_success;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Combines an encoded target_name, the item_id and the is_success flag in one
    /// CaChallengePiecesOwnerRpt.
    /// </summary>
    public static void SendChallengePiecesOwnerRpt( string target_name, int item_id, bool is_success ) {
        var req = new torvaro.CaChallengePiecesOwnerRpt();
        req.target_name = System.Text.Encoding.UTF8.GetBytes(target_name);
        req.item_id = item_id;
        req.is_success = is_success;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Same shape as the manor-owner challenge, name plus flag, but a different message type and
    /// id.
    /// </summary>
    public static void SendChallengeQunyingPlayerRpt( string target_name, bool is_success ) {
        var req = new torvaro.CaChallengeQunyingPlayerRpt();
        req.target_name = System.Text.Encoding.UTF8.GetBytes(target_name);
        req.is_success = is_success;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends only regional_id; unlike SendEnterRegionalRpt it carries no result, star or sweep
    /// flag.
    /// </summary>
    public static void SendChallengeRegionalRpt( int regional_id ) {
        var req = new torvaro.CaChallengeRegionalRpt();
        req.regional_id = regional_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Parameter order is rank first, then target_name; the name is UTF-8 encoded and must not be
    /// null.
    /// </summary>
    public static void SendChallengeTiantiPlayerRpt( int rank, string target_name ) {
        var req = new torvaro.CaChallengeTiantiPlayerRpt();
        req.rank = rank;
        req.target_name = System.Text.Encoding.UTF8.GetBytes(target_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends one chat line on the given channel number with content and receiver_name as UTF-8
    /// bytes.
    /// </summary>
    public static void SendChatRpt( int channel, string content, string receiver_name ) {
        var req = new torvaro.CaChatRpt();
        req.channel = channel;
        // A 10-character text made of 3-byte characters becomes 30 bytes here; the encoded length
        // is what the message carries.
        req.content = System.Text.Encoding.UTF8.GetBytes(content);
        // receiver_name is encoded whatever the channel, so it must be non-null even where no
        // receiver applies, or GetBytes throws before anything is sent.
        req.receiver_name = System.Text.Encoding.UTF8.GetBytes(receiver_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends item_id in a CaComposeItemRpt; no inventory check happens in this method.
    /// </summary>
    public static void SendComposeItemRpt( int item_id ) {
        var req = new torvaro.CaComposeItemRpt();
        req.item_id = item_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Both account and password are converted to UTF-8 bytes exactly as passed; a null in either
    /// throws before the packet is built.
    /// </summary>
    public static void SendCreateAccountRpt( string account, string password ) {
        var req = new torvaro.CaCreateAccountRpt();
        req.account = System.Text.Encoding.UTF8.GetBytes(account);
        // The password bytes are taken from the string as given; this method applies no other
        // transformation to them.
        req.password = System.Text.Encoding.UTF8.GetBytes(password);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_id is copied unchanged; note it is an id, not one of the uuid values used by the
    /// equip senders.
    /// </summary>
    public static void SendCreateGeneralRpt( int general_id ) {
        var req = new torvaro.CaCreateGeneralRpt();
        req.general_id = general_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Both name and invite_code go through UTF8.GetBytes, so a caller without an invite code must
    /// still pass a non-null string.
    /// </summary>
    public static void SendCreateRoleRpt( string name, string invite_code ) {
        var req = new torvaro.CaCreateRoleRpt();
        req.name = System.Text.Encoding.UTF8.GetBytes(name);
        // Encoding the second string after the first means a null invite_code throws even when
        // name was valid; no packet is sent in that case.
        req.invite_code = System.Text.Encoding.UTF8.GetBytes(invite_code);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Encodes enemy_name exactly as SendAddEnemyRpt does, so the same string yields the same bytes
    /// in both messages.
    /// </summary>
    public static void SendDelEnemyRpt( string enemy_name ) {
        var req = new torvaro.CaDelEnemyRpt();
        req.enemy_name = System.Text.Encoding.UTF8.GetBytes(enemy_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Encodes friend_name like SendAddFriendRpt, keeping add and delete byte-identical for the
    /// same string.
    /// </summary>
    public static void SendDelFriendRpt( string friend_name ) {
        var req = new torvaro.CaDelFriendRpt();
        req.friend_name = System.Text.Encoding.UTF8.GetBytes(friend_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaDrawCardInfoRpt; it carries no kind or count.
    /// </summary>
    public static void SendDrawCardInfoRpt(  ) {
        var req = new torvaro.CaDrawCardInfoRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// kind is forwarded as an int without validation in this class.
    /// </summary>
    public static void SendDrawCardRpt( int kind ) {
        var req = new torvaro.CaDrawCardRpt();
        req.kind = kind;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// count is copied as given, so a count of 1 here still differs from SendDrawCardRpt by message
    /// type and id.
    /// </summary>
    public static void SendDrawMultiCardsRpt( int count ) {
        var req = new torvaro.CaDrawMultiCardsRpt();
        req.count = count;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// enemy_name is UTF-8 encoded; a null name throws ArgumentNullException before serialization.
    /// </summary>
    public static void SendEnemyInfoRpt( string enemy_name ) {
        var req = new torvaro.CaEnemyInfoRpt();
        req.enemy_name = System.Text.Encoding.UTF8.GetBytes(enemy_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends regional_id, is_success, star and the saodang flag together; each is assigned on every
    /// call, false values included.
    /// </summary>
    public static void SendEnterRegionalRpt( int regional_id, bool is_success, int star, bool saodang ) {
        var req = new torvaro.CaEnterRegionalRpt();
        req.regional_id = regional_id;
        req.is_success = is_success;
        req.star = star;
        req.saodang = saodang;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Three ints in order: general_uuid, assistant_uuid and pos; swapping the first two at the
    /// call site would not be caught here.
    /// </summary>
    public static void SendEquipAssistantRpt( int general_uuid, int assistant_uuid, int pos ) {
        var req = new torvaro.CaEquipAssistantRpt();
        req.general_uuid = general_uuid;
        req.assistant_uuid = assistant_uuid;
        req.pos = pos;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_uuid plus formation_id; the formation is an id while the general is a uuid.
    /// </summary>
    public static void SendEquipFormationRpt( int general_uuid, int formation_id ) {
        var req = new torvaro.CaEquipFormationRpt();
        req.general_uuid = general_uuid;
        req.formation_id = formation_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends only general_uuid; the unequip counterpart below takes the same single value.
    /// </summary>
    public static void SendEquipGeneralRpt( int general_uuid ) {
        var req = new torvaro.CaEquipGeneralRpt();
        req.general_uuid = general_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Pairs general_uuid with item_uuid in a CaEquipMoloBookRpt, the same two-int layout as the
    /// mount and weapon senders.
    /// </summary>
    public static void SendEquipMoloBookRpt( int general_uuid, int item_uuid ) {
        var req = new torvaro.CaEquipMoloBookRpt();
        req.general_uuid = general_uuid;
        req.item_uuid = item_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Same general_uuid and item_uuid layout as the book sender, but a CaEquipMountRpt with its
    /// own id.
    /// </summary>
    public static void SendEquipMountRpt( int general_uuid, int item_uuid ) {
        var req = new torvaro.CaEquipMountRpt();
        req.general_uuid = general_uuid;
        req.item_uuid = item_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Uses soldier_id, not an item uuid, as its second value.
    /// </summary>
    public static void SendEquipSoldierRpt( int general_uuid, int soldier_id ) {
        var req = new torvaro.CaEquipSoldierRpt();
        req.general_uuid = general_uuid;
        req.soldier_id = soldier_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_uuid and item_uuid go into a CaEquipWeaponRpt; no local inventory is read.
    /// </summary>
    public static void SendEquipWeaponRpt( int general_uuid, int item_uuid ) {
        var req = new torvaro.CaEquipWeaponRpt();
        req.general_uuid = general_uuid;
        req.item_uuid = item_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// friend_name is UTF-8 encoded for the search; an empty string becomes a zero-length byte
    /// array rather than throwing.
    /// </summary>
    public static void SendFindFriendRpt( string friend_name ) {
        var req = new torvaro.CaFindFriendRpt();
        req.friend_name = System.Text.Encoding.UTF8.GetBytes(friend_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Puts four uuids into separate fields; this method does not check that they differ, so
    /// repeated values are sent as given.
    /// </summary>
    public static void SendGeneralAddStarRpt( int general_uuid, int general1_uuid, int general2_uuid, int general3_uuid ) {
        var req = new torvaro.CaGeneralAddStarRpt();
        req.general_uuid = general_uuid;
        req.general1_uuid = general1_uuid;
        req.general2_uuid = general2_uuid;
        req.general3_uuid = general3_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Takes only the target general_uuid, unlike SendGeneralAddStarRpt which also lists three
    /// other generals.
    /// </summary>
    public static void SendGeneralQuickAddStarRpt( int general_uuid ) {
        var req = new torvaro.CaGeneralQuickAddStarRpt();
        req.general_uuid = general_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// achievement_id is copied unchanged into CaGetAchievementRewardRpt.
    /// </summary>
    public static void SendGetAchievementRewardRpt( int achievement_id ) {
        var req = new torvaro.CaGetAchievementRewardRpt();
        req.achievement_id = achievement_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaGetLoginRewardRpt; repeat calls send repeat packets.
    /// </summary>
    public static void SendGetLoginRewardRpt(  ) {
        var req = new torvaro.CaGetLoginRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaGetTiantiRewardRpt, built and sent like the other empty requests.
    /// </summary>
    public static void SendGetTiantiRewardRpt(  ) {
        var req = new torvaro.CaGetTiantiRewardRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends account, password and channel as UTF-8 bytes and client_version as an int. A null in
    /// any of the three strings throws before anything is sent.
    /// </summary>
    public static void SendLoginRpt( string account, string password, int client_version, string channel ) {
        var req = new torvaro.CaLoginRpt();
        req.account = System.Text.Encoding.UTF8.GetBytes(account);
        // Encoded from the string exactly as passed, like the account line above.
        req.password = System.Text.Encoding.UTF8.GetBytes(password);
        req.client_version = client_version;
        // channel is a string here, unlike the int channel of SendChatRpt, so it is encoded rather
        // than copied.
        req.channel = System.Text.Encoding.UTF8.GetBytes(channel);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Serializes and sends an empty CaLogoutRpt; returning from this method says nothing about the
    /// connection state.
    /// </summary>
    public static void SendLogoutRpt(  ) {
        var req = new torvaro.CaLogoutRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// protoid is sent as an int field without the ushort narrowing applied to the packet's own id,
    /// so a value like 70000 is kept whole in the payload. This class has no On handler with the
    /// same base name.
    /// </summary>
    public static void SendLostPacketRpt( int protoid ) {
        var req = new torvaro.CaLostPacketRpt();
        req.protoid = protoid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// target_name is UTF-8 encoded; an empty string is encoded to zero bytes rather than rejected.
    /// </summary>
    public static void SendManorRevengeRpt( string target_name ) {
        var req = new torvaro.CaManorRevengeRpt();
        req.target_name = System.Text.Encoding.UTF8.GetBytes(target_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends mail_id as given in a CaReadMailRpt.
    /// </summary>
    public static void SendReadMailRpt( int mail_id ) {
        var req = new torvaro.CaReadMailRpt();
        req.mail_id = mail_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// manor_id is copied unchanged; no local manor state is read or changed.
    /// </summary>
    public static void SendReapManorRpt( int manor_id ) {
        var req = new torvaro.CaReapManorRpt();
        req.manor_id = manor_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaRecommendFriendsRpt.
    /// </summary>
    public static void SendRecommendFriendsRpt(  ) {
        var req = new torvaro.CaRecommendFriendsRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// The code is encoded byte for byte as typed; letter case and surrounding spaces are not
    /// altered here.
    /// </summary>
    public static void SendRedeemCodeRpt( string redeem_code ) {
        var req = new torvaro.CaRedeemCodeRpt();
        req.redeem_code = System.Text.Encoding.UTF8.GetBytes(redeem_code);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaRefreshManorsOwnerListRpt; unlike the pieces refresh below it takes no
    /// item_id.
    /// </summary>
    public static void SendRefreshManorsOwnerListRpt(  ) {
        var req = new torvaro.CaRefreshManorsOwnerListRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends item_id to scope the refresh; the other three refresh senders take no argument.
    /// </summary>
    public static void SendRefreshPiecesOwnerListRpt( int item_id ) {
        var req = new torvaro.CaRefreshPiecesOwnerListRpt();
        req.item_id = item_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaRefreshQunyingPlayerListRpt.
    /// </summary>
    public static void SendRefreshQunyingPlayerListRpt(  ) {
        var req = new torvaro.CaRefreshQunyingPlayerListRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Argument-free CaRefreshTiantiPlayerListRpt.
    /// </summary>
    public static void SendRefreshTiantiPlayerListRpt(  ) {
        var req = new torvaro.CaRefreshTiantiPlayerListRpt();

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Carries one key and one value; saving three pairs takes three calls and three packets. No On
    /// handler in this class shares its base name.
    /// </summary>
    public static void SendSaveCustomDataRpt( int key, int value ) {
        var req = new torvaro.CaSaveCustomDataRpt();
        req.key = key;
        req.value = value;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends a list of general uuids in one message rather than one packet per uuid.
    /// </summary>
    public static void SendSellGeneralRpt( List<int> general_uuids ) {
        var req = new torvaro.CaSellGeneralRpt();
        // AddRange appends each element in order with duplicates kept, so [4, 4, 7] is sent as
        // three entries. The elements are copied at this point, so later changes to the caller's
        // list do not affect the packet. A null list throws ArgumentNullException before
        // serialization, and an empty list still sends a packet with no uuids.
        req.general_uuids.AddRange(general_uuids);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// friend_name is UTF-8 encoded; a null name throws before serialization.
    /// </summary>
    public static void SendSendFlowerToFriendRpt( string friend_name ) {
        var req = new torvaro.CaSendFlowerToFriendRpt();
        req.friend_name = System.Text.Encoding.UTF8.GetBytes(friend_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Three uuids fill three fixed fields, so their order at the call site is the order carried in
    /// the message. This class has no matching On handler.
    /// </summary>
    public static void SendSetGeneralOrderRpt( int general1_uuid, int general2_uuid, int general3_uuid ) {
        var req = new torvaro.CaSetGeneralOrderRpt();
        req.general1_uuid = general1_uuid;
        req.general2_uuid = general2_uuid;
        req.general3_uuid = general3_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Same three-uuid layout as SendSetGeneralOrderRpt, but a CaSetManorGeneralRpt with its own
    /// id.
    /// </summary>
    public static void SendSetManorGeneralRpt( int general1_uuid, int general2_uuid, int general3_uuid ) {
        var req = new torvaro.CaSetManorGeneralRpt();
        req.general1_uuid = general1_uuid;
        req.general2_uuid = general2_uuid;
        req.general3_uuid = general3_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// rank first, then the encoded target_name, the same pair as the tianti challenge sender but a
    /// different message type.
    /// </summary>
    public static void SendTiantiPlayerDetailInfoRpt( int rank, string target_name ) {
        var req = new torvaro.CaTiantiPlayerDetailInfoRpt();
        req.rank = rank;
        req.target_name = System.Text.Encoding.UTF8.GetBytes(target_name);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Takes only assistant_uuid, unlike the equip sender, which also needs a general and a
    /// position.
    /// </summary>
    public static void SendUnequipAssistantRpt( int assistant_uuid ) {
        var req = new torvaro.CaUnequipAssistantRpt();
        req.assistant_uuid = assistant_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Mirrors SendEquipGeneralRpt with the same single general_uuid.
    /// </summary>
    public static void SendUnequipGeneralRpt( int general_uuid ) {
        var req = new torvaro.CaUnequipGeneralRpt();
        req.general_uuid = general_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Takes both general_uuid and item_uuid, mirroring the equip call's layout.
    /// </summary>
    public static void SendUnequipMoloBookRpt( int general_uuid, int item_uuid ) {
        var req = new torvaro.CaUnequipMoloBookRpt();
        req.general_uuid = general_uuid;
        req.item_uuid = item_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_uuid and item_uuid in a CaUnequipMountRpt.
    /// </summary>
    public static void SendUnequipMountRpt( int general_uuid, int item_uuid ) {
        var req = new torvaro.CaUnequipMountRpt();
        req.general_uuid = general_uuid;
        req.item_uuid = item_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_uuid and item_uuid in a CaUnequipWeaponRpt.
    /// </summary>
    public static void SendUnequipWeaponRpt( int general_uuid, int item_uuid ) {
        var req = new torvaro.CaUnequipWeaponRpt();
        req.general_uuid = general_uuid;
        req.item_uuid = item_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Same general_uuid and formation_id pair as the equip call, sent as a different message type.
    /// </summary>
    public static void SendUpgradeFormationRpt( int general_uuid, int formation_id ) {
        var req = new torvaro.CaUpgradeFormationRpt();
        req.general_uuid = general_uuid;
        req.formation_id = formation_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends only general_uuid in a CaUpgradeGeneralRpt.
    /// </summary>
    public static void SendUpgradeGeneralRpt( int general_uuid ) {
        var req = new torvaro.CaUpgradeGeneralRpt();
        req.general_uuid = general_uuid;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// use_yuanbao is sent as the given bool, so false is assigned and serialized along with
    /// manor_id.
    /// </summary>
    public static void SendUpgradeManorRpt( int manor_id, bool use_yuanbao ) {
        var req = new torvaro.CaUpgradeManorRpt();
        req.manor_id = manor_id;
        req.use_yuanbao = use_yuanbao;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// Sends one book uuid plus a list of item uuids in a single message.
    /// </summary>
    public static void SendUpgradeMoloBookRpt( int molobook_uuid, List<int> item_uuids ) {
        var req = new torvaro.CaUpgradeMoloBookRpt();
        req.molobook_uuid = molobook_uuid;
        // Elements are appended in the caller's order and copied, so the list can be reused after
        // the call; a null list throws before serialization.
        req.item_uuids.AddRange(item_uuids);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// mount_uuid plus item_uuids appended in order; an empty list still produces a packet.
    /// </summary>
    public static void SendUpgradeMountRpt( int mount_uuid, List<int> item_uuids ) {
        var req = new torvaro.CaUpgradeMountRpt();
        req.mount_uuid = mount_uuid;
        req.item_uuids.AddRange(item_uuids);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_uuid with skill_id, an id rather than a uuid.
    /// </summary>
    public static void SendUpgradeSkillRpt( int general_uuid, int skill_id ) {
        var req = new torvaro.CaUpgradeSkillRpt();
        req.general_uuid = general_uuid;
        req.skill_id = skill_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// general_uuid with soldier_id, the same pair as the equip soldier sender but a different
    /// message type.
    /// </summary>
    public static void SendUpgradeSoldierRpt( int general_uuid, int soldier_id ) {
        var req = new torvaro.CaUpgradeSoldierRpt();
        req.general_uuid = general_uuid;
        req.soldier_id = soldier_id;

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }
    /// <summary>
    /// weapon_uuid plus a list of item uuids, like the mount and book upgrade senders.
    /// </summary>
    public static void SendUpgradeWeaponRpt( int weapon_uuid, List<int> item_uuids ) {
        var req = new torvaro.CaUpgradeWeaponRpt();
        req.weapon_uuid = weapon_uuid;
        // Duplicates are kept: [9, 9] goes out as two entries.
        req.item_uuids.AddRange(item_uuids);

        var serializer = new TorvaroNetProtocolsSerializer();
        using (var ms = new System.IO.MemoryStream())
        {
            serializer.Serialize(ms, req);
            Packet.SendPacket((ushort)req.id, ((System.IO.MemoryStream)ms).ToArray());
        }

    }

    /// <summary>
    /// Decodes packet.content as a CaActivityBaozouAttrRewardNtf and hands it to NetMsgImpl. The
    /// packet's id is not read here, so whatever routes packets to this method must already have
    /// matched the id to this type.
    /// </summary>
    public static void OnActivityBaozouAttrRewardNtf(Packet packet)
    {
        // A fresh serializer per packet, as on the sending side.
        var serializer = new TorvaroNetProtocolsSerializer();
        // The MemoryStream wraps packet.content without copying it and starts at position 0; a
        // null content throws ArgumentNullException here, before the serializer runs.
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            // Passing typeof requests this exact type; the as-cast turns any other returned type
            // into null instead of throwing, so the handler can be called with null.
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityBaozouAttrRewardNtf)) as torvaro.CaActivityBaozouAttrRewardNtf;
            // The handler runs while the stream is still open; the stream is disposed when it
            // returns or throws, and any exception from decoding or the handler propagates to this
            // method's caller.
            NetMsgImpl.OnActivityBaozouAttrRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityBaozouNtf and forwards it to NetMsgImpl.OnActivityBaozouNtf; a null
    /// content throws before decoding.
    /// </summary>
    public static void OnActivityBaozouNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityBaozouNtf)) as torvaro.CaActivityBaozouNtf;
            NetMsgImpl.OnActivityBaozouNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityBaozouRankingsNtf; the handler receives null if the deserializer returns
    /// an object of another type.
    /// </summary>
    public static void OnActivityBaozouRankingsNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityBaozouRankingsNtf)) as torvaro.CaActivityBaozouRankingsNtf;
            NetMsgImpl.OnActivityBaozouRankingsNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityBaozouStartNtf and passes it on inside the using block.
    /// </summary>
    public static void OnActivityBaozouStartNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityBaozouStartNtf)) as torvaro.CaActivityBaozouStartNtf;
            NetMsgImpl.OnActivityBaozouStartNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityDongzhuoInfoNtf; no Send method in this class shares its base name.
    /// </summary>
    public static void OnActivityDongzhuoInfoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityDongzhuoInfoNtf)) as torvaro.CaActivityDongzhuoInfoNtf;
            NetMsgImpl.OnActivityDongzhuoInfoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityDongzhuoNtf, the same base name as SendActivityDongzhuoRpt.
    /// </summary>
    public static void OnActivityDongzhuoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityDongzhuoNtf)) as torvaro.CaActivityDongzhuoNtf;
            NetMsgImpl.OnActivityDongzhuoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityDongzhuoResultNtf; no sender with this base name exists in the class.
    /// </summary>
    public static void OnActivityDongzhuoResultNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityDongzhuoResultNtf)) as torvaro.CaActivityDongzhuoResultNtf;
            NetMsgImpl.OnActivityDongzhuoResultNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityFirstRechargeNtf; exceptions from decoding reach the caller, and the
    /// handler is then not called.
    /// </summary>
    public static void OnActivityFirstRechargeNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityFirstRechargeNtf)) as torvaro.CaActivityFirstRechargeNtf;
            NetMsgImpl.OnActivityFirstRechargeNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityFirstRechargeRewardNtf and forwards it unchanged.
    /// </summary>
    public static void OnActivityFirstRechargeRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityFirstRechargeRewardNtf)) as torvaro.CaActivityFirstRechargeRewardNtf;
            NetMsgImpl.OnActivityFirstRechargeRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityGuanyuNtf from the packet's content bytes.
    /// </summary>
    public static void OnActivityGuanyuNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityGuanyuNtf)) as torvaro.CaActivityGuanyuNtf;
            NetMsgImpl.OnActivityGuanyuNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityGuanyuRewardNtf; the stream is closed only after the handler returns.
    /// </summary>
    public static void OnActivityGuanyuRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityGuanyuRewardNtf)) as torvaro.CaActivityGuanyuRewardNtf;
            NetMsgImpl.OnActivityGuanyuRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityMenghuoNtf and forwards it.
    /// </summary>
    public static void OnActivityMenghuoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityMenghuoNtf)) as torvaro.CaActivityMenghuoNtf;
            NetMsgImpl.OnActivityMenghuoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityMenghuoRewardNtf; the packet array is read in place, not copied.
    /// </summary>
    public static void OnActivityMenghuoRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityMenghuoRewardNtf)) as torvaro.CaActivityMenghuoRewardNtf;
            NetMsgImpl.OnActivityMenghuoRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityTaoyuanNtf and forwards it.
    /// </summary>
    public static void OnActivityTaoyuanNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityTaoyuanNtf)) as torvaro.CaActivityTaoyuanNtf;
            NetMsgImpl.OnActivityTaoyuanNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityTaoyuanRewardNtf; a mismatched result type reaches the handler as null.
    /// </summary>
    public static void OnActivityTaoyuanRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityTaoyuanRewardNtf)) as torvaro.CaActivityTaoyuanRewardNtf;
            NetMsgImpl.OnActivityTaoyuanRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityTotalRechargeNtf and forwards it.
    /// </summary>
    public static void OnActivityTotalRechargeNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityTotalRechargeNtf)) as torvaro.CaActivityTotalRechargeNtf;
            NetMsgImpl.OnActivityTotalRechargeNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityTotalRechargeRewardNtf, the same base name as the indexed reward sender.
    /// </summary>
    public static void OnActivityTotalRechargeRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityTotalRechargeRewardNtf)) as torvaro.CaActivityTotalRechargeRewardNtf;
            NetMsgImpl.OnActivityTotalRechargeRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityYiQiDangXianNtf and forwards it.
    /// </summary>
    public static void OnActivityYiQiDangXianNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityYiQiDangXianNtf)) as torvaro.CaActivityYiQiDangXianNtf;
            NetMsgImpl.OnActivityYiQiDangXianNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityYiQiDangXianRewardNtf; decoding errors propagate out of this method.
    /// </summary>
    public static void OnActivityYiQiDangXianRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityYiQiDangXianRewardNtf)) as torvaro.CaActivityYiQiDangXianRewardNtf;
            NetMsgImpl.OnActivityYiQiDangXianRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityZhaoyunNtf and forwards it.
    /// </summary>
    public static void OnActivityZhaoyunNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityZhaoyunNtf)) as torvaro.CaActivityZhaoyunNtf;
            NetMsgImpl.OnActivityZhaoyunNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaActivityZhaoyunRewardNtf and forwards it inside the using block.
    /// </summary>
    public static void OnActivityZhaoyunRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaActivityZhaoyunRewardNtf)) as torvaro.CaActivityZhaoyunRewardNtf;
            NetMsgImpl.OnActivityZhaoyunRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaAddEnemyNtf; any name fields stay in whatever form the message type holds them,
    /// and no UTF-8 decoding happens here.
    /// </summary>
    public static void OnAddEnemyNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaAddEnemyNtf)) as torvaro.CaAddEnemyNtf;
            NetMsgImpl.OnAddEnemyNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaAddFriendNtf; like the other handlers it converts no byte fields back into
    /// strings.
    /// </summary>
    public static void OnAddFriendNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaAddFriendNtf)) as torvaro.CaAddFriendNtf;
            NetMsgImpl.OnAddFriendNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaAddManorsChallengerNtf; no Send method in this class shares its base name.
    /// </summary>
    public static void OnAddManorsChallengerNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaAddManorsChallengerNtf)) as torvaro.CaAddManorsChallengerNtf;
            NetMsgImpl.OnAddManorsChallengerNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaAddPiecesChallengerNtf; no sender with this base name exists here.
    /// </summary>
    public static void OnAddPiecesChallengerNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaAddPiecesChallengerNtf)) as torvaro.CaAddPiecesChallengerNtf;
            NetMsgImpl.OnAddPiecesChallengerNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaBasicInfoNtf and hands it to NetMsgImpl.OnBasicInfoNtf.
    /// </summary>
    public static void OnBasicInfoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaBasicInfoNtf)) as torvaro.CaBasicInfoNtf;
            NetMsgImpl.OnBasicInfoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaBuyActionPointNtf, the same base name as SendBuyActionPointRpt.
    /// </summary>
    public static void OnBuyActionPointNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaBuyActionPointNtf)) as torvaro.CaBuyActionPointNtf;
            NetMsgImpl.OnBuyActionPointNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaBuyQunyingPvpCountNtf and forwards it.
    /// </summary>
    public static void OnBuyQunyingPvpCountNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaBuyQunyingPvpCountNtf)) as torvaro.CaBuyQunyingPvpCountNtf;
            NetMsgImpl.OnBuyQunyingPvpCountNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaBuyShopItemNtf and forwards it.
    /// </summary>
    public static void OnBuyShopItemNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaBuyShopItemNtf)) as torvaro.CaBuyShopItemNtf;
            NetMsgImpl.OnBuyShopItemNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaBuyTigerTallyNtf; the separate OnUpdateTigerTallyNtf below handles a different
    /// message type.
    /// </summary>
    public static void OnBuyTigerTallyNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaBuyTigerTallyNtf)) as torvaro.CaBuyTigerTallyNtf;
            NetMsgImpl.OnBuyTigerTallyNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaBuyVipChestNtf and forwards it.
    /// </summary>
    public static void OnBuyVipChestNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaBuyVipChestNtf)) as torvaro.CaBuyVipChestNtf;
            NetMsgImpl.OnBuyVipChestNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChallengeBossNtf and forwards it.
    /// </summary>
    public static void OnChallengeBossNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChallengeBossNtf)) as torvaro.CaChallengeBossNtf;
            NetMsgImpl.OnChallengeBossNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChallengeManorsOwnerNtf and forwards it.
    /// </summary>
    public static void OnChallengeManorsOwnerNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChallengeManorsOwnerNtf)) as torvaro.CaChallengeManorsOwnerNtf;
            NetMsgImpl.OnChallengeManorsOwnerNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChallengePiecesOwnerNtf and forwards it.
    /// </summary>
    public static void OnChallengePiecesOwnerNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChallengePiecesOwnerNtf)) as torvaro.CaChallengePiecesOwnerNtf;
            NetMsgImpl.OnChallengePiecesOwnerNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChallengeQunyingPlayerNtf and forwards it.
    /// </summary>
    public static void OnChallengeQunyingPlayerNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChallengeQunyingPlayerNtf)) as torvaro.CaChallengeQunyingPlayerNtf;
            NetMsgImpl.OnChallengeQunyingPlayerNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChallengeRegionalNtf; OnEnterRegionalNtf below handles a separate type.
    /// </summary>
    public static void OnChallengeRegionalNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChallengeRegionalNtf)) as torvaro.CaChallengeRegionalNtf;
            NetMsgImpl.OnChallengeRegionalNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChallengeTiantiPlayerNtf and forwards it.
    /// </summary>
    public static void OnChallengeTiantiPlayerNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChallengeTiantiPlayerNtf)) as torvaro.CaChallengeTiantiPlayerNtf;
            NetMsgImpl.OnChallengeTiantiPlayerNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaChatNtf; chat text stays as the message type holds it, with no decoding in this
    /// method.
    /// </summary>
    public static void OnChatNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaChatNtf)) as torvaro.CaChatNtf;
            NetMsgImpl.OnChatNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaComposeItemNtf and forwards it.
    /// </summary>
    public static void OnComposeItemNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaComposeItemNtf)) as torvaro.CaComposeItemNtf;
            NetMsgImpl.OnComposeItemNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaContinueLoginInfoNtf; no Send method here shares its base name.
    /// </summary>
    public static void OnContinueLoginInfoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaContinueLoginInfoNtf)) as torvaro.CaContinueLoginInfoNtf;
            NetMsgImpl.OnContinueLoginInfoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaCreateAccountNtf and forwards it.
    /// </summary>
    public static void OnCreateAccountNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaCreateAccountNtf)) as torvaro.CaCreateAccountNtf;
            NetMsgImpl.OnCreateAccountNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaCreateGeneralNtf and forwards it.
    /// </summary>
    public static void OnCreateGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaCreateGeneralNtf)) as torvaro.CaCreateGeneralNtf;
            NetMsgImpl.OnCreateGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaCreateRoleNtf and forwards it.
    /// </summary>
    public static void OnCreateRoleNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaCreateRoleNtf)) as torvaro.CaCreateRoleNtf;
            NetMsgImpl.OnCreateRoleNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaDelEnemyNtf and forwards it.
    /// </summary>
    public static void OnDelEnemyNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaDelEnemyNtf)) as torvaro.CaDelEnemyNtf;
            NetMsgImpl.OnDelEnemyNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaDelFriendNtf and forwards it.
    /// </summary>
    public static void OnDelFriendNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaDelFriendNtf)) as torvaro.CaDelFriendNtf;
            NetMsgImpl.OnDelFriendNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaDrawCardInfoNtf and forwards it.
    /// </summary>
    public static void OnDrawCardInfoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaDrawCardInfoNtf)) as torvaro.CaDrawCardInfoNtf;
            NetMsgImpl.OnDrawCardInfoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaDrawCardNtf; the multi-draw result arrives through a separate handler below.
    /// </summary>
    public static void OnDrawCardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaDrawCardNtf)) as torvaro.CaDrawCardNtf;
            NetMsgImpl.OnDrawCardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaDrawMultiCardsNtf and forwards it.
    /// </summary>
    public static void OnDrawMultiCardsNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaDrawMultiCardsNtf)) as torvaro.CaDrawMultiCardsNtf;
            NetMsgImpl.OnDrawMultiCardsNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEnemyInfoNtf and forwards it.
    /// </summary>
    public static void OnEnemyInfoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEnemyInfoNtf)) as torvaro.CaEnemyInfoNtf;
            NetMsgImpl.OnEnemyInfoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEnterRegionalNtf and forwards it.
    /// </summary>
    public static void OnEnterRegionalNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEnterRegionalNtf)) as torvaro.CaEnterRegionalNtf;
            NetMsgImpl.OnEnterRegionalNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipAssistantNtf and forwards it.
    /// </summary>
    public static void OnEquipAssistantNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipAssistantNtf)) as torvaro.CaEquipAssistantNtf;
            NetMsgImpl.OnEquipAssistantNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipFormationNtf and forwards it.
    /// </summary>
    public static void OnEquipFormationNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipFormationNtf)) as torvaro.CaEquipFormationNtf;
            NetMsgImpl.OnEquipFormationNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipGeneralNtf and forwards it.
    /// </summary>
    public static void OnEquipGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipGeneralNtf)) as torvaro.CaEquipGeneralNtf;
            NetMsgImpl.OnEquipGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipMoloBookNtf and forwards it.
    /// </summary>
    public static void OnEquipMoloBookNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipMoloBookNtf)) as torvaro.CaEquipMoloBookNtf;
            NetMsgImpl.OnEquipMoloBookNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipMountNtf and forwards it.
    /// </summary>
    public static void OnEquipMountNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipMountNtf)) as torvaro.CaEquipMountNtf;
            NetMsgImpl.OnEquipMountNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipSoldierNtf and forwards it.
    /// </summary>
    public static void OnEquipSoldierNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipSoldierNtf)) as torvaro.CaEquipSoldierNtf;
            NetMsgImpl.OnEquipSoldierNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaEquipWeaponNtf and forwards it.
    /// </summary>
    public static void OnEquipWeaponNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaEquipWeaponNtf)) as torvaro.CaEquipWeaponNtf;
            NetMsgImpl.OnEquipWeaponNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaFindFriendNtf and forwards it.
    /// </summary>
    public static void OnFindFriendNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaFindFriendNtf)) as torvaro.CaFindFriendNtf;
            NetMsgImpl.OnFindFriendNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaGeneralAddStarNtf and forwards it.
    /// </summary>
    public static void OnGeneralAddStarNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaGeneralAddStarNtf)) as torvaro.CaGeneralAddStarNtf;
            NetMsgImpl.OnGeneralAddStarNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaGeneralQuickAddStarNtf and forwards it.
    /// </summary>
    public static void OnGeneralQuickAddStarNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaGeneralQuickAddStarNtf)) as torvaro.CaGeneralQuickAddStarNtf;
            NetMsgImpl.OnGeneralQuickAddStarNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaGetAchievementRewardNtf and forwards it.
    /// </summary>
    public static void OnGetAchievementRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaGetAchievementRewardNtf)) as torvaro.CaGetAchievementRewardNtf;
            NetMsgImpl.OnGetAchievementRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaGetLoginRewardNtf and forwards it.
    /// </summary>
    public static void OnGetLoginRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaGetLoginRewardNtf)) as torvaro.CaGetLoginRewardNtf;
            NetMsgImpl.OnGetLoginRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaGetTiantiRewardNtf and forwards it.
    /// </summary>
    public static void OnGetTiantiRewardNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaGetTiantiRewardNtf)) as torvaro.CaGetTiantiRewardNtf;
            NetMsgImpl.OnGetTiantiRewardNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaHeartBeatNtf; no heartbeat sender exists in this class, so any reply to it would
    /// have to come from NetMsgImpl or elsewhere.
    /// </summary>
    public static void OnHeartBeatNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaHeartBeatNtf)) as torvaro.CaHeartBeatNtf;
            NetMsgImpl.OnHeartBeatNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaLeftLoginRewardsNtf; no sender shares its base name.
    /// </summary>
    public static void OnLeftLoginRewardsNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaLeftLoginRewardsNtf)) as torvaro.CaLeftLoginRewardsNtf;
            NetMsgImpl.OnLeftLoginRewardsNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaLoginNtf and forwards it; this class keeps no login state of its own.
    /// </summary>
    public static void OnLoginNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaLoginNtf)) as torvaro.CaLoginNtf;
            NetMsgImpl.OnLoginNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaLogoutNtf and forwards it.
    /// </summary>
    public static void OnLogoutNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaLogoutNtf)) as torvaro.CaLogoutNtf;
            NetMsgImpl.OnLogoutNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaMailListNtf; no Send method here shares its base name.
    /// </summary>
    public static void OnMailListNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaMailListNtf)) as torvaro.CaMailListNtf;
            NetMsgImpl.OnMailListNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaManorRevengeNtf and forwards it.
    /// </summary>
    public static void OnManorRevengeNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaManorRevengeNtf)) as torvaro.CaManorRevengeNtf;
            NetMsgImpl.OnManorRevengeNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaNewMailNtf; it is a separate type from the mail list handler above.
    /// </summary>
    public static void OnNewMailNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaNewMailNtf)) as torvaro.CaNewMailNtf;
            NetMsgImpl.OnNewMailNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaReadMailNtf and forwards it.
    /// </summary>
    public static void OnReadMailNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaReadMailNtf)) as torvaro.CaReadMailNtf;
            NetMsgImpl.OnReadMailNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaReapManorNtf and forwards it.
    /// </summary>
    public static void OnReapManorNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaReapManorNtf)) as torvaro.CaReapManorNtf;
            NetMsgImpl.OnReapManorNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaRecommendFriendsNtf and forwards it.
    /// </summary>
    public static void OnRecommendFriendsNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaRecommendFriendsNtf)) as torvaro.CaRecommendFriendsNtf;
            NetMsgImpl.OnRecommendFriendsNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaRedeemCodeNtf and forwards it.
    /// </summary>
    public static void OnRedeemCodeNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaRedeemCodeNtf)) as torvaro.CaRedeemCodeNtf;
            NetMsgImpl.OnRedeemCodeNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaRefreshManorsOwnerListNtf and forwards it.
    /// </summary>
    public static void OnRefreshManorsOwnerListNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaRefreshManorsOwnerListNtf)) as torvaro.CaRefreshManorsOwnerListNtf;
            NetMsgImpl.OnRefreshManorsOwnerListNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaRefreshPiecesOwnerListNtf and forwards it.
    /// </summary>
    public static void OnRefreshPiecesOwnerListNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaRefreshPiecesOwnerListNtf)) as torvaro.CaRefreshPiecesOwnerListNtf;
            NetMsgImpl.OnRefreshPiecesOwnerListNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaRefreshQunyingPlayerListNtf and forwards it.
    /// </summary>
    public static void OnRefreshQunyingPlayerListNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaRefreshQunyingPlayerListNtf)) as torvaro.CaRefreshQunyingPlayerListNtf;
            NetMsgImpl.OnRefreshQunyingPlayerListNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaRefreshTiantiPlayerListNtf and forwards it.
    /// </summary>
    public static void OnRefreshTiantiPlayerListNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaRefreshTiantiPlayerListNtf)) as torvaro.CaRefreshTiantiPlayerListNtf;
            NetMsgImpl.OnRefreshTiantiPlayerListNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaSellGeneralNtf and forwards it.
    /// </summary>
    public static void OnSellGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaSellGeneralNtf)) as torvaro.CaSellGeneralNtf;
            NetMsgImpl.OnSellGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaSendFlowerToFriendNtf and forwards it.
    /// </summary>
    public static void OnSendFlowerToFriendNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaSendFlowerToFriendNtf)) as torvaro.CaSendFlowerToFriendNtf;
            NetMsgImpl.OnSendFlowerToFriendNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaSetManorGeneralNtf; there is no handler for the general-order sender's base
    /// name.
    /// </summary>
    public static void OnSetManorGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaSetManorGeneralNtf)) as torvaro.CaSetManorGeneralNtf;
            NetMsgImpl.OnSetManorGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaStartGameNtf; no Send method in this class shares its base name.
    /// </summary>
    public static void OnStartGameNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaStartGameNtf)) as torvaro.CaStartGameNtf;
            NetMsgImpl.OnStartGameNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaTiantiPlayerDetailInfoNtf and forwards it.
    /// </summary>
    public static void OnTiantiPlayerDetailInfoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaTiantiPlayerDetailInfoNtf)) as torvaro.CaTiantiPlayerDetailInfoNtf;
            NetMsgImpl.OnTiantiPlayerDetailInfoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUnequipAssistantNtf and forwards it.
    /// </summary>
    public static void OnUnequipAssistantNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUnequipAssistantNtf)) as torvaro.CaUnequipAssistantNtf;
            NetMsgImpl.OnUnequipAssistantNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUnequipGeneralNtf and forwards it.
    /// </summary>
    public static void OnUnequipGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUnequipGeneralNtf)) as torvaro.CaUnequipGeneralNtf;
            NetMsgImpl.OnUnequipGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUnequipMoloBookNtf and forwards it.
    /// </summary>
    public static void OnUnequipMoloBookNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUnequipMoloBookNtf)) as torvaro.CaUnequipMoloBookNtf;
            NetMsgImpl.OnUnequipMoloBookNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUnequipMountNtf and forwards it.
    /// </summary>
    public static void OnUnequipMountNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUnequipMountNtf)) as torvaro.CaUnequipMountNtf;
            NetMsgImpl.OnUnequipMountNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUnequipWeaponNtf and forwards it.
    /// </summary>
    public static void OnUnequipWeaponNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUnequipWeaponNtf)) as torvaro.CaUnequipWeaponNtf;
            NetMsgImpl.OnUnequipWeaponNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateActionPointNtf; like the other Update handlers below, it has no matching
    /// sender here.
    /// </summary>
    public static void OnUpdateActionPointNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateActionPointNtf)) as torvaro.CaUpdateActionPointNtf;
            NetMsgImpl.OnUpdateActionPointNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateCrystalNtf and forwards it.
    /// </summary>
    public static void OnUpdateCrystalNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateCrystalNtf)) as torvaro.CaUpdateCrystalNtf;
            NetMsgImpl.OnUpdateCrystalNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateExpNtf and forwards it.
    /// </summary>
    public static void OnUpdateExpNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateExpNtf)) as torvaro.CaUpdateExpNtf;
            NetMsgImpl.OnUpdateExpNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateExploitNtf and forwards it.
    /// </summary>
    public static void OnUpdateExploitNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateExploitNtf)) as torvaro.CaUpdateExploitNtf;
            NetMsgImpl.OnUpdateExploitNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateFriendshipNtf and forwards it.
    /// </summary>
    public static void OnUpdateFriendshipNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateFriendshipNtf)) as torvaro.CaUpdateFriendshipNtf;
            NetMsgImpl.OnUpdateFriendshipNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateGeneralNtf and forwards it.
    /// </summary>
    public static void OnUpdateGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateGeneralNtf)) as torvaro.CaUpdateGeneralNtf;
            NetMsgImpl.OnUpdateGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateItemNtf and forwards it.
    /// </summary>
    public static void OnUpdateItemNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateItemNtf)) as torvaro.CaUpdateItemNtf;
            NetMsgImpl.OnUpdateItemNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateLevelNtf and forwards it.
    /// </summary>
    public static void OnUpdateLevelNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateLevelNtf)) as torvaro.CaUpdateLevelNtf;
            NetMsgImpl.OnUpdateLevelNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateManorNtf and forwards it.
    /// </summary>
    public static void OnUpdateManorNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateManorNtf)) as torvaro.CaUpdateManorNtf;
            NetMsgImpl.OnUpdateManorNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateManorSaveTimeNtf, a separate type from the manor update above.
    /// </summary>
    public static void OnUpdateManorSaveTimeNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateManorSaveTimeNtf)) as torvaro.CaUpdateManorSaveTimeNtf;
            NetMsgImpl.OnUpdateManorSaveTimeNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateMoneyNtf and forwards it.
    /// </summary>
    public static void OnUpdateMoneyNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateMoneyNtf)) as torvaro.CaUpdateMoneyNtf;
            NetMsgImpl.OnUpdateMoneyNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdatePlayerBattleDataNtf and forwards it.
    /// </summary>
    public static void OnUpdatePlayerBattleDataNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdatePlayerBattleDataNtf)) as torvaro.CaUpdatePlayerBattleDataNtf;
            NetMsgImpl.OnUpdatePlayerBattleDataNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdatePlayerFlagNtf and forwards it.
    /// </summary>
    public static void OnUpdatePlayerFlagNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdatePlayerFlagNtf)) as torvaro.CaUpdatePlayerFlagNtf;
            NetMsgImpl.OnUpdatePlayerFlagNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateTiantiRankNtf and forwards it.
    /// </summary>
    public static void OnUpdateTiantiRankNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateTiantiRankNtf)) as torvaro.CaUpdateTiantiRankNtf;
            NetMsgImpl.OnUpdateTiantiRankNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateTigerTallyNtf and forwards it.
    /// </summary>
    public static void OnUpdateTigerTallyNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateTigerTallyNtf)) as torvaro.CaUpdateTigerTallyNtf;
            NetMsgImpl.OnUpdateTigerTallyNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateVipLevelNtf and forwards it.
    /// </summary>
    public static void OnUpdateVipLevelNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateVipLevelNtf)) as torvaro.CaUpdateVipLevelNtf;
            NetMsgImpl.OnUpdateVipLevelNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpdateYuanbaoNtf and forwards it.
    /// </summary>
    public static void OnUpdateYuanbaoNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpdateYuanbaoNtf)) as torvaro.CaUpdateYuanbaoNtf;
            NetMsgImpl.OnUpdateYuanbaoNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeFormationNtf and forwards it.
    /// </summary>
    public static void OnUpgradeFormationNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeFormationNtf)) as torvaro.CaUpgradeFormationNtf;
            NetMsgImpl.OnUpgradeFormationNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeGeneralNtf and forwards it.
    /// </summary>
    public static void OnUpgradeGeneralNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeGeneralNtf)) as torvaro.CaUpgradeGeneralNtf;
            NetMsgImpl.OnUpgradeGeneralNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeManorNtf and forwards it.
    /// </summary>
    public static void OnUpgradeManorNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeManorNtf)) as torvaro.CaUpgradeManorNtf;
            NetMsgImpl.OnUpgradeManorNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeMoloBookNtf and forwards it.
    /// </summary>
    public static void OnUpgradeMoloBookNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeMoloBookNtf)) as torvaro.CaUpgradeMoloBookNtf;
            NetMsgImpl.OnUpgradeMoloBookNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeMountNtf and forwards it.
    /// </summary>
    public static void OnUpgradeMountNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeMountNtf)) as torvaro.CaUpgradeMountNtf;
            NetMsgImpl.OnUpgradeMountNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeSkillNtf and forwards it.
    /// </summary>
    public static void OnUpgradeSkillNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeSkillNtf)) as torvaro.CaUpgradeSkillNtf;
            NetMsgImpl.OnUpgradeSkillNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeSoldierNtf and forwards it.
    /// </summary>
    public static void OnUpgradeSoldierNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeSoldierNtf)) as torvaro.CaUpgradeSoldierNtf;
            NetMsgImpl.OnUpgradeSoldierNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaUpgradeWeaponNtf and forwards it.
    /// </summary>
    public static void OnUpgradeWeaponNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaUpgradeWeaponNtf)) as torvaro.CaUpgradeWeaponNtf;
            NetMsgImpl.OnUpgradeWeaponNtf(rpt);
        }
    }
    /// <summary>
    /// Decodes a CaWaitInLineNtf; no Send method in this class shares its base name, and the
    /// handler gets null if a different type comes back.
    /// </summary>
    public static void OnWaitInLineNtf(Packet packet)
    {
        var serializer = new TorvaroNetProtocolsSerializer();
        using (var stream = new System.IO.MemoryStream(packet.content))
        {
            var rpt = serializer.Deserialize(stream, null, typeof(torvaro.CaWaitInLineNtf)) as torvaro.CaWaitInLineNtf;
            NetMsgImpl.OnWaitInLineNtf(rpt);
        }
    }
}
