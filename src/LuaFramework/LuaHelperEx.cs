/*
 * Static accessors that fetch manager instances from AppFacade.Instance by registered name, so
 * callers need no stored references. Each passes the manager's class name as the lookup key, so
 * the result depends on a manager having been registered under that exact name.
 */
using UnityEngine;

namespace LuaFramework
{
    /// <summary>
    /// Lua帮助类
    /// </summary>
    public static class LuaHelperEx
    {
        public static GameManager GetGameManager()
        {
            return AppFacade.Instance.GetManager<GameManager>("GameManager");
        }

        public static PomeloManager GetPomeloManager()
        {
            return AppFacade.Instance.GetManager<PomeloManager>("PomeloManager");
        }

        public static UpdateManager GetUpdateManager()
        {
            return AppFacade.Instance.GetManager<UpdateManager>("UpdateManager");
        }

        public static CameraManager GetCameraManager()
        {
            return AppFacade.Instance.GetManager<CameraManager>("CameraManager");
        }

        public static AudioVisualizationManager GetAudioVisualizationManager()
        {
            return AppFacade.Instance.GetManager<AudioVisualizationManager>("AudioVisualizationManager");
        }
    }

}
