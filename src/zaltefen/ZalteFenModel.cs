using UnityEngine;

namespace zaltefen
{
/** 订单信息 */
public class ZalteFenOrderInfo
{
    /// <summary>
    /// These are plain fields with no validation. Any field left unset stays null and is forwarded
    /// as null.
    /// </summary>
    public string goodsId;
    public string cpOrderId;
    public string extraParams;
}

/** 角色信息 */
public class ZalteFenGameRoleInfo
{
    /** 玩家角色ID */
    public string roleId;
    /** 玩家角色名 */
    public string roleName;
    /** 服务器ID */
    public string serverId;
    /** 服务器名称 */
    public string serverName;
    /** 角色等级 */
    public string roleLevel;
    /** 角色VIP等级 */
    public string vipLevel;
    /** 角色游戏币余额 */
    public string roleBalance;
    /** 角色所在帮派 */
    public string partyName;
    /** 角色创建时间 */
    public string roleCreateTime;
    /** 游戏自有余额1 */
    public string balanceLevelOne;
    /** 游戏自有余额2 */
    public string balanceLevelTwo;
    /** 累计付费 */
    public string sumPay;
    /** 帮派ID */
    public string partyId;
    /** 角色性别 */
    public string roleGender;
    /** 角色职业 */
    public string rolePower;
    /** partyRoleId */
    public string partyRoleId;
    /** partyRoleName */
    public string partyRoleName;
    /** 角色职业ID */
    public string professionId;
    /** 角色职业名称 */
    public string profession;
    /** 好友关系列表 */
    public string friendList;
}

public class ErrorMsg
{
    public string errMsg;
}

/** 登录回调 */
public class UserInfo : ErrorMsg
{
    /// <summary>
    /// errMsg is inherited from ErrorMsg.
    /// </summary>
    public string uid;
    public string userName;
    public string token;
    public string channelToken;
    public string srverMessage;
    public string userToken;
}

/** 支付回调 */
public class PayResult
{
    public string orderId;
    public string cpOrderId;
    /// <summary>
    /// The name is extraParam here, while ZalteFenOrderInfo uses extraParams.
    /// </summary>
    public string extraParam;
    /// <summary>
    /// PayResult declares its own errMsg and is not an ErrorMsg.
    /// </summary>
    public string errMsg;
}

public class ShareInfo
{
    /// <summary>
    /// Role and share fields are all strings, so numeric values must be passed as text.
    /// </summary>
    public string title;
    public string text;
    public string imagePath;
    public string url;
}

}
