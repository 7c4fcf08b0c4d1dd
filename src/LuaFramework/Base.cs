using UnityEngine;

/// <summary>
/// Base of the framework's behaviours and managers (BaseWrap and ManagerWrap expose them to Lua).
/// </summary>
public class Base : MonoBehaviour
{
}

/// <summary>
/// A manager: one component on the GameManager object, registered with AppFacade under its name.
/// </summary>
public class Manager : Base
{
}
