using System;
using UnityEngine;
using System.Collections.Generic;
using FairyGUI;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Ionic.Zlib;
	
public static partial class DelegateFactory {
    /// <summary>
    /// Shared map from delegate type to its factory; null until populated elsewhere.
    /// </summary>
    public static Dictionary<Type, DelegateValue> dict;
}
