/*
 * String constants giving the names of four managers, kept in one place for callers to share.
 */
using UnityEngine;

namespace LuaFramework
{
    public class ManagerNameEx
    {
        public const string Pomelo = "PomeloManager";
        public const string Update = "UpdateManager";
        public const string Camera = "CameraManager";
        public const string AudioVisualization = "AudioVisualizationManager";
    }
}
