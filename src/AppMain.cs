using LuaFramework;
using UnityEngine;

/// <summary>
/// The start component: creates the managers on the GameManager object, registers each under its
/// name, then starts Lua (Main.lua's Main()). While the log is switched on, screenLog is shown on
/// screen.
/// </summary>
public class AppMain : MonoBehaviour
{
    public static string screenLog = string.Empty;
    static bool logOn;

    public static void LogSwitch()
    {
        logOn = !logOn;
    }

    void Awake()
    {
        Util.utilEx = new LuaFrameworkUtilEx();
        AppFacade.Instance.AddManager<GameManager>("GameManager");
        AppFacade.Instance.AddManager<LuaManager>("LuaManager");
        AppFacade.Instance.AddManager<PomeloManager>(ManagerNameEx.Pomelo);
        AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        AppFacade.Instance.AddManager<UpdateManager>(ManagerNameEx.Update);
        AppFacade.Instance.AddManager<AudioVisualizationManager>(ManagerNameEx.AudioVisualization);
        AppFacade.Instance.AddManager<CameraManager>(ManagerNameEx.Camera);
        new GameObject("PlatformListener").AddComponent<PlatformListener>();
    }

    void Start()
    {
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").InitStart();
    }

    void OnGUI()
    {
        if (logOn)
        {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), screenLog);
        }
    }
}
