using System;
using ProtoBuf;

namespace TorvaRoServerNetProtocol
{
    /// <summary>
    /// Values are implicit 0-5, so inserting or reordering members changes what serialized numbers
    /// mean.
    /// </summary>
    [Serializable]
    public enum RewardType
    {
        NONE,
        PROP,	/*道具*/
        MONEY,	/*铜钱*/
        INGOT,	/*金元宝*/
        GENERAL,	/*武将*/
        CRYSTAL,	/*神格*/
    }
}
