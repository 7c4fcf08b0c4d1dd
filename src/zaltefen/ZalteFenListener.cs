/*
 * Lets the native channel SDK deliver events as JSON strings, which this class turns into calls to
 * typed abstract callbacks. Each public string method is an entry point that parses its payload,
 * builds ErrorMsg, UserInfo, PayResult or role objects, or pulls out single string fields, then
 * calls the typed overload a subclass implements. Parse turns a null or empty payload into an
 * empty object, so lookups always have a node to read, and values are read as strings through
 * SimpleJSON's Value.
 */
using UnityEngine;

namespace zaltefen
{
    /// <summary>
    /// The channel SDK's listener object. The native side calls the string receivers by name
    /// (SendMessage) with JSON; each parses it and calls the typed callback that a game listener
    /// overrides. JSON keys are the field or parameter names.
    /// </summary>
    public abstract class ZalteFenListener : MonoBehaviour
    {
        public abstract void onInitSuccess();
        public abstract void onInitFailed(ErrorMsg errMsg);
        public abstract void onLoginSuccess(UserInfo userInfo);
        public abstract void onSwitchAccountSuccess(UserInfo userInfo);
        public abstract void onLoginFailed(ErrorMsg errMsg);
        public abstract void onLogoutSuccess();
        public abstract void onCreateOrUpdateRoleSuccess(ZalteFenGameRoleInfo roleInfo);
        public abstract void onPaySuccess(PayResult payResult);
        public abstract void onPayFailed(PayResult payResult);
        public abstract void onPayCancel(PayResult payResult);
        public abstract void onExitSuccess();
        public abstract void onEntranceChange();
        public abstract void onReceiveMessage(string type);
        public abstract void closeVoice(string isClose);
        public abstract void onInviteFriend(string type, string roomId, string roomOwnerId, string password);
        public abstract void onShareSucceed(string shareType);
        public abstract void onShareFailed(string shareType, string err);
        public abstract void onShareCancel(string shareType);

        /// <summary>
        /// The payloads of the init, logout and exit success entries are ignored.
        /// </summary>
        public void onInitSuccess(string json)
        {
            onInitSuccess();
        }

        public void onInitFailed(string json)
        {
            onInitFailed(onCreateErrorMsg(json));
        }

        public void onLoginSuccess(string json)
        {
            onLoginSuccess(onCreateUserInfo(json));
        }

        public void onSwitchAccountSuccess(string json)
        {
            onSwitchAccountSuccess(onCreateUserInfo(json));
        }

        public void onLoginFailed(string json)
        {
            onLoginFailed(onCreateErrorMsg(json));
        }

        public void onLogoutSuccess(string json)
        {
            onLogoutSuccess();
        }

        public void onCreateOrUpdateRoleSuccess(string json)
        {
            // Every public field of ZalteFenGameRoleInfo is filled from the key with the same
            // name, using reflection.
            SimpleJSON.JSONNode node = Parse(json);
            ZalteFenGameRoleInfo roleInfo = new ZalteFenGameRoleInfo();
            foreach (System.Reflection.FieldInfo field in typeof(ZalteFenGameRoleInfo).GetFields())
            {
                // The string value is assigned as is, so every public field of the role type must
                // be a string or SetValue throws an ArgumentException.
                field.SetValue(roleInfo, node[field.Name].Value);
            }
            onCreateOrUpdateRoleSuccess(roleInfo);
        }

        public void onPaySuccess(string json)
        {
            onPaySuccess(onCreatePayResult(json));
        }

        public void onPayFailed(string json)
        {
            onPayFailed(onCreatePayResult(json));
        }

        public void onPayCancel(string json)
        {
            onPayCancel(onCreatePayResult(json));
        }

        public void onExitSuccess(string json)
        {
            onExitSuccess();
        }

        /// <summary>
        /// Public, so other code can parse a user payload the same way. Each field reads the key
        /// spelled exactly like the field.
        /// </summary>
        public UserInfo onCreateUserInfo(string json)
        {
            SimpleJSON.JSONNode node = Parse(json);
            UserInfo userInfo = new UserInfo();
            userInfo.uid = node["uid"].Value;
            userInfo.userName = node["userName"].Value;
            userInfo.token = node["token"].Value;
            userInfo.channelToken = node["channelToken"].Value;
            userInfo.srverMessage = node["srverMessage"].Value;
            userInfo.userToken = node["userToken"].Value;
            userInfo.errMsg = node["errMsg"].Value;
            return userInfo;
        }

        /// <summary>
        /// The hero-prefixed entries carry their own JSON shapes: a few named string keys passed on
        /// as separate arguments.
        /// </summary>
        public void heroOnEntranceChange(string json)
        {
            onEntranceChange();
        }

        public void heroOnReceiveMessage(string json)
        {
            onReceiveMessage(Parse(json)["type"].Value);
        }

        public void heroCloseVoice(string json)
        {
            closeVoice(Parse(json)["isClose"].Value);
        }

        public void heroOnInviteFriend(string json)
        {
            SimpleJSON.JSONNode node = Parse(json);
            // Arguments are passed in the payload's key order of type, roomId, roomOwnerId and
            // password, matching the abstract signature.
            onInviteFriend(node["type"].Value, node["roomId"].Value, node["roomOwnerId"].Value, node["password"].Value);
        }

        public void heroOnShareSucceed(string json)
        {
            onShareSucceed(Parse(json)["shareType"].Value);
        }

        public void heroOnShareFailed(string json)
        {
            SimpleJSON.JSONNode node = Parse(json);
            onShareFailed(node["shareType"].Value, node["err"].Value);
        }

        public void heroOnShareCancel(string json)
        {
            onShareCancel(Parse(json)["shareType"].Value);
        }

        /// <summary>
        /// Used by both the init and login failure entries; only the errMsg key is read.
        /// </summary>
        ErrorMsg onCreateErrorMsg(string json)
        {
            ErrorMsg errorMsg = new ErrorMsg();
            errorMsg.errMsg = Parse(json)["errMsg"].Value;
            return errorMsg;
        }

        /// <summary>
        /// Shared by the success, failure and cancel pay entries, so all three get the same four
        /// fields.
        /// </summary>
        PayResult onCreatePayResult(string json)
        {
            SimpleJSON.JSONNode node = Parse(json);
            PayResult payResult = new PayResult();
            payResult.orderId = node["orderId"].Value;
            payResult.cpOrderId = node["cpOrderId"].Value;
            payResult.extraParam = node["extraParam"].Value;
            payResult.errMsg = node["errMsg"].Value;
            return payResult;
        }

        /// <summary>
        /// An empty message is an empty object.
        /// </summary>
        static SimpleJSON.JSONNode Parse(string json)
        {
            // Without this substitution a null or empty payload would leave no node to index, and
            // every entry above would fail.
            return SimpleJSON.JSONNode.Parse(string.IsNullOrEmpty(json) ? "{}" : json);
        }
    }
}
