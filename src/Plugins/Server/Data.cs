using System.Collections.Generic;
using ProtoBuf;

namespace Server.Data
{
    /// <summary>
    /// The role as the server sends it at login.
    /// </summary>
    [ProtoContract]
    public class RoleData
    {
        [ProtoMember(1)] public int RoleID;
        [ProtoMember(2)] public string RoleName;
        [ProtoMember(3)] public int Level;
        [ProtoMember(4)] public int ChangeLifeCount;
        [ProtoMember(5)] public long Experience;
        [ProtoMember(6)] public int Occupation;
        [ProtoMember(7)] public int MapCode;
        [ProtoMember(8)] public int PosX;
        [ProtoMember(9)] public int PosY;
        [ProtoMember(10)] public int RoleDirection;
        [ProtoMember(11)] public int ZoneID;
        [ProtoMember(12)] public int PTID;
        [ProtoMember(13)] public int CompletedMainTaskID;
        [ProtoMember(14)] public int SpouseId;
        [ProtoMember(15)] public int JunTuanId;
        [ProtoMember(16)] public string JunTuanName;
        [ProtoMember(17)] public int Faction;
        [ProtoMember(18)] public string BHName;
        [ProtoMember(19)] public int TeamID;
        [ProtoMember(20)] public int TeamLeaderRoleID;
        [ProtoMember(21)] public int VIPLevel;
        [ProtoMember(22)] public int IsVIP;
        [ProtoMember(23)] public int InstallRolePartNumber;
        [ProtoMember(24)] public int Money;
        [ProtoMember(25)] public int BindGold;
        [ProtoMember(26)] public int UnBindGold;
        [ProtoMember(27)] public int Energy;
        [ProtoMember(28)] public int GuildCoin;
        [ProtoMember(29)] public int YuanSu;
        [ProtoMember(31)] public List<int> HuiJis = new List<int>();
        [ProtoMember(32)] public List<GoodsData> GoodsDataList = new List<GoodsData>();
        [ProtoMember(33)] public List<TaskData> TaskDataList = new List<TaskData>();
    }

    /// <summary>
    /// A task the role is doing.
    /// </summary>
    [ProtoContract]
    public class TaskData
    {
        [ProtoMember(1)] public int TaskID;
        /// <summary>1 for the main task.</summary>
        [ProtoMember(2)] public int TaskType;
        /// <summary>How far the role has got in it.</summary>
        [ProtoMember(3)] public int ProcessNumber;
    }

    /// <summary>
    /// One goods the role holds.
    /// </summary>
    [ProtoContract]
    public class GoodsData
    {
        /// <summary>The goods' own ID in the role's bags.</summary>
        [ProtoMember(1)] public int Id;
        /// <summary>The goods table's ID.</summary>
        [ProtoMember(2)] public int GoodsID;
        [ProtoMember(3)] public int GCount;
        [ProtoMember(4)] public int Binding;
        /// <summary>The bag it lies in: 0 the ordinary bag, 1 worn.</summary>
        [ProtoMember(5)] public int Using;
        [ProtoMember(6)] public int Strong;
    }
}
