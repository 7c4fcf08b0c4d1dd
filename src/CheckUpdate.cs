/*
 * Runs a startup update check with its own UI: it loads the check UI asset bundle into a FairyGUI
 * package, shows a background panel, passes the version URL to the update manager, and on
 * completion switches the resource manager to outer resources before invoking the caller's
 * callback. Errors reported by the update manager open a message box whose only button quits the
 * application. A lazily created single instance keeps the package, resource manager and panel
 * between Check and DestoryResource, which tears them down.
 */
using System.Collections;
using System;
using UnityEngine;
using LuaFramework;
using FairyGUI;

public class CheckUpdate {
    private delegate void CommonCallback(params object[] args);
    private static CheckUpdate _inst;
    public static CheckUpdate inst {
        get {
            if(_inst == null)
                _inst = new CheckUpdate();

            return _inst;
        }
    }

    private const string m_abName = "ui/check.unity3d";
    private string[] m_errorWords;
    private UIPackage m_checkPackage;
    private ResourceManager m_resMgr;
    private GObject m_openNode;

    /// <summary>
    /// Three known codes map to the first three error words, so checkErrorWords needs at least
    /// three entries; any other code opens the box with empty text.
    /// </summary>
    private void OnUpdateEvent(UpdateEventCode errorCode, string message) {
        string str = string.Empty;
        if(errorCode == UpdateEventCode.URLRequreFail) {
            str = m_errorWords[0];
        } else if(errorCode == UpdateEventCode.VersionAnalyseFail) {
            str = m_errorWords[1];
        } else if(errorCode == UpdateEventCode.NotFindLocalVersion) {
            str = m_errorWords[2];
        }

        OpenMessageBox(str);
    }

    private GObject OpenCheckPanel() {
        // Lays out against a 1024x576 design size before the panel is created and measured.
        GRoot.inst.SetContentScaleFactor(1024, 576);
        GObject node = m_checkPackage.CreateObject("bg");
        if(node != null) {
            // Scales the panel to fill the screen height, e.g. screen 1080, node 576, content
            // scale 1.875 gives 1.0; it is then centred horizontally on a whole pixel.
            float scale = Screen.height / node.height / GRoot.contentScaleFactor;
            node.SetScale(scale, scale);
            node.SetXY(Mathf.Floor((GRoot.inst.width - node.actualWidth) / 2), 0);
            node.SetSize(node.sourceWidth, GRoot.inst.height);
            GRoot.inst.AddChild(node);
        }

        return node;
    }

    private void OpenMessageBox(string message) {
        GComponent node = m_checkPackage.CreateObject("messageBox").asCom;
        if(node != null) {
            GRoot.inst.AddChild(node);
            node.Center();

            node.GetChild("content").text = message;
            // An update error is final here: the button quits the application.
            node.GetChild("btn0").onClick.Add(() => {
                Application.Quit();
            });
        }
    }

    private void InitCheckResource() {
        m_resMgr = LuaHelper.GetResManager();
        AssetBundle ab = m_resMgr.LoadAssetBundleFromFile(m_abName);
        m_checkPackage = UIPackage.AddPackage(ab);
    }

    /// <summary>
    /// Expects Check to have run, since it removes the panel, package and bundle that Check
    /// created.
    /// </summary>
    public void DestoryResource() {
        GRoot.inst.RemoveChild(m_openNode, true);
        UIPackage.RemovePackage(m_checkPackage.name, true);
        m_resMgr.UnloadAssetBundle(m_abName);
    }

    /// <summary>
    /// Words are stored and the package loaded before checking, because the panel and any message
    /// box are built from that package.
    /// </summary>
    public void Check(string versionURL, string[] checkErrorWords,Action checkFinish) {
        m_errorWords = checkErrorWords;
        InitCheckResource();
        checkResource(versionURL, checkFinish);
    }

    /// <summary>
    /// Coroutine that waits for the end of the frame and then runs the same check.
    /// </summary>
    IEnumerator checkStart(string versionURL, Action checkFinish) {
        yield return new WaitForEndOfFrame();
        checkResource(versionURL, checkFinish);
    }

    private void checkResource(string versionURL, Action checkFinish) {
        m_openNode = OpenCheckPanel();
        UpdateManager checkManager = LuaHelperEx.GetUpdateManager();
        checkManager.onUpdateEvent = OnUpdateEvent;
        // The completion callback ignores the result code and always refreshes resources and calls
        // checkFinish.
        checkManager.CheckUpdate(versionURL, (code) => {
            m_resMgr.readOuter = true;
            m_resMgr.RefreshBigData();
            checkFinish.Invoke();
        });
    }
}
