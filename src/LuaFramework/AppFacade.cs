/*
 * AppFacade is made on first access and keeps a name-to-manager map; AddManager adds a component
 * to the lazily created, persistent GameManager object and stores it under the given name for
 * GetManager.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the managers by name; each lives as a component on the GameManager object.
/// </summary>
public class AppFacade
{
    static AppFacade _instance;
    readonly Dictionary<string, object> managers = new Dictionary<string, object>();
    GameObject managerObject;

    public static AppFacade Instance
    {
        get { return _instance ?? (_instance = new AppFacade()); }
    }

    public GameObject ManagerObject
    {
        get
        {
            if (managerObject == null)
            {
                managerObject = new GameObject("GameManager");
                Object.DontDestroyOnLoad(managerObject);
            }
            return managerObject;
        }
    }

    public T AddManager<T>(string typeName) where T : Component
    {
        T manager = ManagerObject.AddComponent<T>();
        // Adding under an existing name replaces the entry, but the earlier component stays on the
        // object.
        managers[typeName] = manager;
        return manager;
    }

    public T GetManager<T>(string typeName) where T : class
    {
        object manager;
        managers.TryGetValue(typeName, out manager);
        return manager as T;
    }
}
