// Stand-in for EasyTouch (HedgehogTeam.EasyTouch, a touch-gesture library; outside code, a working
// replacement). Its Update turns the engine's Input touches (or the mouse as one finger) into the
// gesture events: touch start/down/up, simple and double tap, drag (a finger that started on a
// picked object) and swipe with deltas, and two-finger pinch in/out/end. The settings are kept
// as they are set.
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public int fingerIndex;
        public int touchCount;
        public Vector2 startPosition;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float actionTime;
        public float deltaTime;
        public Vector2 swipeVector;
        public float swipeLength;
        public float deltaPinch;
        public float twistAngle;
        public float twoFingerDistance;
        public GameObject pickedObject;
        public Camera pickedCamera;
        public GameObject pickedUIElement;
        public bool isOverGui;
        public Gesture Clone() { return (Gesture)MemberwiseClone(); }
    }

    public class ECamera
    {
        public Camera camera;
        public bool guiCamera;
        public ECamera(Camera cam, bool gui) { camera = cam; guiCamera = gui; }
    }

    public class EasyTouch : MonoBehaviour
    {
        public enum GesturePriority { Tap, Slips }
        public enum DoubleTapDetection { BySystem, ByTime }
        public enum TwoFingerPickMethod { Finger, Average }

        public delegate void TouchCancelHandler(Gesture gesture);
        public static event TouchCancelHandler On_Cancel;
        public delegate void Cancel2FingersHandler(Gesture gesture);
        public static event Cancel2FingersHandler On_Cancel2Fingers;
        public delegate void TouchStartHandler(Gesture gesture);
        public static event TouchStartHandler On_TouchStart;
        public delegate void TouchDownHandler(Gesture gesture);
        public static event TouchDownHandler On_TouchDown;
        public delegate void TouchUpHandler(Gesture gesture);
        public static event TouchUpHandler On_TouchUp;
        public delegate void SimpleTapHandler(Gesture gesture);
        public static event SimpleTapHandler On_SimpleTap;
        public delegate void DoubleTapHandler(Gesture gesture);
        public static event DoubleTapHandler On_DoubleTap;
        public delegate void LongTapStartHandler(Gesture gesture);
        public static event LongTapStartHandler On_LongTapStart;
        public delegate void LongTapHandler(Gesture gesture);
        public static event LongTapHandler On_LongTap;
        public delegate void LongTapEndHandler(Gesture gesture);
        public static event LongTapEndHandler On_LongTapEnd;
        public delegate void DragStartHandler(Gesture gesture);
        public static event DragStartHandler On_DragStart;
        public delegate void DragHandler(Gesture gesture);
        public static event DragHandler On_Drag;
        public delegate void DragEndHandler(Gesture gesture);
        public static event DragEndHandler On_DragEnd;
        public delegate void SwipeStartHandler(Gesture gesture);
        public static event SwipeStartHandler On_SwipeStart;
        public delegate void SwipeHandler(Gesture gesture);
        public static event SwipeHandler On_Swipe;
        public delegate void SwipeEndHandler(Gesture gesture);
        public static event SwipeEndHandler On_SwipeEnd;
        public delegate void TouchStart2FingersHandler(Gesture gesture);
        public static event TouchStart2FingersHandler On_TouchStart2Fingers;
        public delegate void TouchDown2FingersHandler(Gesture gesture);
        public static event TouchDown2FingersHandler On_TouchDown2Fingers;
        public delegate void TouchUp2FingersHandler(Gesture gesture);
        public static event TouchUp2FingersHandler On_TouchUp2Fingers;
        public delegate void SimpleTap2FingersHandler(Gesture gesture);
        public static event SimpleTap2FingersHandler On_SimpleTap2Fingers;
        public delegate void DoubleTap2FingersHandler(Gesture gesture);
        public static event DoubleTap2FingersHandler On_DoubleTap2Fingers;
        public delegate void LongTapStart2FingersHandler(Gesture gesture);
        public static event LongTapStart2FingersHandler On_LongTapStart2Fingers;
        public delegate void LongTap2FingersHandler(Gesture gesture);
        public static event LongTap2FingersHandler On_LongTap2Fingers;
        public delegate void LongTapEnd2FingersHandler(Gesture gesture);
        public static event LongTapEnd2FingersHandler On_LongTapEnd2Fingers;
        public delegate void TwistHandler(Gesture gesture);
        public static event TwistHandler On_Twist;
        public delegate void TwistEndHandler(Gesture gesture);
        public static event TwistEndHandler On_TwistEnd;
        public delegate void PinchHandler(Gesture gesture);
        public static event PinchHandler On_Pinch;
        public delegate void PinchInHandler(Gesture gesture);
        public static event PinchInHandler On_PinchIn;
        public delegate void PinchOutHandler(Gesture gesture);
        public static event PinchOutHandler On_PinchOut;
        public delegate void PinchEndHandler(Gesture gesture);
        public static event PinchEndHandler On_PinchEnd;
        public delegate void DragStart2FingersHandler(Gesture gesture);
        public static event DragStart2FingersHandler On_DragStart2Fingers;
        public delegate void Drag2FingersHandler(Gesture gesture);
        public static event Drag2FingersHandler On_Drag2Fingers;
        public delegate void DragEnd2FingersHandler(Gesture gesture);
        public static event DragEnd2FingersHandler On_DragEnd2Fingers;
        public delegate void SwipeStart2FingersHandler(Gesture gesture);
        public static event SwipeStart2FingersHandler On_SwipeStart2Fingers;
        public delegate void Swipe2FingersHandler(Gesture gesture);
        public static event Swipe2FingersHandler On_Swipe2Fingers;
        public delegate void SwipeEnd2FingersHandler(Gesture gesture);
        public static event SwipeEnd2FingersHandler On_SwipeEnd2Fingers;
        public delegate void EasyTouchIsReadyHandler();
        public static event EasyTouchIsReadyHandler On_EasyTouchIsReady;
        public delegate void OverUIElementHandler(Gesture gesture);
        public static event OverUIElementHandler On_OverUIElement;
        public delegate void UIElementTouchUpHandler(Gesture gesture);
        public static event UIElementTouchUpHandler On_UIElementTouchUp;

        public static EasyTouch instance { get; private set; }
        public static Gesture current { get; private set; }

        public bool enable = true;
        public bool enableRemote;
        public GesturePriority gesturePriority = GesturePriority.Tap;
        public float StationaryTolerance = 15f;
        public float longTapTime = 1f;
        public float swipeTolerance = 0.85f;
        public float minPinchLength;
        public float minTwistAngle;
        public DoubleTapDetection doubleTapDetection = DoubleTapDetection.BySystem;
        public float doubleTapTime = 0.3f;
        public bool alwaysSendSwipe;
        public bool enable2FingersGesture = true;
        public bool enableTwist = true;
        public bool enablePinch = true;
        public bool enable2FingersSwipe = true;
        public TwoFingerPickMethod twoFingerPickMethod = TwoFingerPickMethod.Finger;
        public List<ECamera> touchCameras = new List<ECamera>();
        public bool autoSelect = true;
        public LayerMask pickableLayers3D = -1;
        public bool enable2D;
        public LayerMask pickableLayers2D = -1;
        public bool autoUpdatePickedObject = true;
        public bool allowUIDetection = true;
        public bool enableUIMode = true;
        public bool autoUpdatePickedUI = true;
        public bool enabledNGuiMode;
        public LayerMask nGUILayers;
        public List<Camera> nGUICameras = new List<Camera>();
        public bool enableSimulation = true;
        public KeyCode twistKey = KeyCode.LeftAlt;
        public KeyCode swipeKey = KeyCode.LeftControl;
        public bool showGuiInspector;
        public bool showSelectInspector;
        public bool showGestureInspector;
        public bool showTwoFingerInspector;
        public bool showSecondFingerInspector;
        public Texture secondFingerTexture;
        public bool secondFingerSimulation;

        Gesture one;
        bool moved, dragging;
        float lastTapTime = -10f, pinchDistance;
        bool pinching;

        static EasyTouch Instance { get { if (instance == null) new GameObject("EasyTouch").AddComponent<EasyTouch>(); return instance; } }

        // A fresh world (Engine.Reset) drops the listeners of the old one.
        static EasyTouch()
        {
            Engine.OnReset += () =>
            {
                foreach (System.Reflection.FieldInfo f in typeof(EasyTouch).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
                    if (typeof(System.Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
            };
        }

        void Awake() { instance = this; }
        void Start() { On_EasyTouchIsReady?.Invoke(); }

        static void Raise(string evt, Gesture g)
        {
            current = g;
            switch (evt)
            {
                case "Cancel": On_Cancel?.Invoke(g); break;
                case "Cancel2Fingers": On_Cancel2Fingers?.Invoke(g); break;
                case "TouchStart": On_TouchStart?.Invoke(g); break;
                case "TouchDown": On_TouchDown?.Invoke(g); break;
                case "TouchUp": On_TouchUp?.Invoke(g); break;
                case "SimpleTap": On_SimpleTap?.Invoke(g); break;
                case "DoubleTap": On_DoubleTap?.Invoke(g); break;
                case "LongTapStart": On_LongTapStart?.Invoke(g); break;
                case "LongTap": On_LongTap?.Invoke(g); break;
                case "LongTapEnd": On_LongTapEnd?.Invoke(g); break;
                case "DragStart": On_DragStart?.Invoke(g); break;
                case "Drag": On_Drag?.Invoke(g); break;
                case "DragEnd": On_DragEnd?.Invoke(g); break;
                case "SwipeStart": On_SwipeStart?.Invoke(g); break;
                case "Swipe": On_Swipe?.Invoke(g); break;
                case "SwipeEnd": On_SwipeEnd?.Invoke(g); break;
                case "TouchStart2Fingers": On_TouchStart2Fingers?.Invoke(g); break;
                case "TouchDown2Fingers": On_TouchDown2Fingers?.Invoke(g); break;
                case "TouchUp2Fingers": On_TouchUp2Fingers?.Invoke(g); break;
                case "SimpleTap2Fingers": On_SimpleTap2Fingers?.Invoke(g); break;
                case "DoubleTap2Fingers": On_DoubleTap2Fingers?.Invoke(g); break;
                case "LongTapStart2Fingers": On_LongTapStart2Fingers?.Invoke(g); break;
                case "LongTap2Fingers": On_LongTap2Fingers?.Invoke(g); break;
                case "LongTapEnd2Fingers": On_LongTapEnd2Fingers?.Invoke(g); break;
                case "Twist": On_Twist?.Invoke(g); break;
                case "TwistEnd": On_TwistEnd?.Invoke(g); break;
                case "Pinch": On_Pinch?.Invoke(g); break;
                case "PinchIn": On_PinchIn?.Invoke(g); break;
                case "PinchOut": On_PinchOut?.Invoke(g); break;
                case "PinchEnd": On_PinchEnd?.Invoke(g); break;
                case "DragStart2Fingers": On_DragStart2Fingers?.Invoke(g); break;
                case "Drag2Fingers": On_Drag2Fingers?.Invoke(g); break;
                case "DragEnd2Fingers": On_DragEnd2Fingers?.Invoke(g); break;
                case "SwipeStart2Fingers": On_SwipeStart2Fingers?.Invoke(g); break;
                case "Swipe2Fingers": On_Swipe2Fingers?.Invoke(g); break;
                case "SwipeEnd2Fingers": On_SwipeEnd2Fingers?.Invoke(g); break;
                case "OverUIElement": On_OverUIElement?.Invoke(g); break;
                case "UIElementTouchUp": On_UIElementTouchUp?.Invoke(g); break;
            }
        }

        static Touch[] Touches()
        {
            Touch[] t = Input.touches;
            if (t.Length > 0 || !Input.mousePresent) return t;
            if (Input.GetMouseButtonDown(0)) return new[] { new Touch { position = Input.mousePosition, phase = TouchPhase.Began } };
            if (Input.GetMouseButtonUp(0)) return new[] { new Touch { position = Input.mousePosition, phase = TouchPhase.Ended } };
            if (Input.GetMouseButton(0)) return new[] { new Touch { position = Input.mousePosition, phase = TouchPhase.Moved } };
            return t;
        }

        /// <summary>
        /// Only one- and two-finger touches become gestures here. No long-tap, twist, cancel or UI
        /// event, and no two-finger tap, drag or swipe, is ever raised, though EasyTouch raises
        /// them. longTapTime, swipeTolerance, gesturePriority and minTwistAngle are stored but
        /// never read.
        /// </summary>
        void Update()
        {
            if (!enable) return;
            Touch[] touches = Touches();
            if (touches.Length >= 2 && enable2FingersGesture) { TwoFingers(touches[0], touches[1]); return; }
            if (pinching) { pinching = false; Raise("PinchEnd", new Gesture { touchCount = 2 }); }
            if (touches.Length == 1) OneFinger(touches[0]);
        }

        void OneFinger(Touch t)
        {
            if (t.phase == TouchPhase.Began || one == null)
            {
                one = new Gesture { touchCount = 1, startPosition = t.position, position = t.position, actionTime = 0f, pickedObject = Pick(t.position) };
                moved = dragging = false;
                Raise("TouchStart", Copy());
                return;
            }
            one.deltaPosition = t.position - one.position;
            one.position = t.position;
            one.deltaTime = Time.deltaTime;
            one.actionTime += Time.deltaTime;
            one.swipeVector = one.position - one.startPosition;
            one.swipeLength = one.swipeVector.magnitude;
            // A release without movement counts as a double tap if it comes within doubleTapTime
            // of the last simple tap; doubleTapDetection is ignored. For example, taps at 1.0 s
            // and 1.25 s with doubleTapTime 0.3 give SimpleTap, then DoubleTap.
            if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
            {
                Raise("TouchUp", Copy());
                if (moved) Raise(dragging ? "DragEnd" : "SwipeEnd", Copy());
                else if (Time.time - lastTapTime <= doubleTapTime) { Raise("DoubleTap", Copy()); lastTapTime = -10f; }
                else { Raise("SimpleTap", Copy()); lastTapTime = Time.time; }
                one = null;
                return;
            }
            Raise("TouchDown", Copy());
            if (!moved && one.swipeLength > StationaryTolerance)
            {
                moved = true;
                dragging = one.pickedObject != null;
                Raise(dragging ? "DragStart" : "SwipeStart", Copy());
            }
            else if (moved) Raise(dragging ? "Drag" : "Swipe", Copy());
        }

        void TwoFingers(Touch a, Touch b)
        {
            float distance = Vector2.Distance(a.position, b.position);
            Gesture g = new Gesture { touchCount = 2, position = (a.position + b.position) / 2f, twoFingerDistance = distance };
            if (!pinching) { pinching = true; pinchDistance = distance; one = null; Raise("TouchStart2Fingers", g); return; }
            g.deltaPinch = distance - pinchDistance;
            pinchDistance = distance;
            if (!enablePinch || Mathf.Abs(g.deltaPinch) <= minPinchLength) return;
            Raise(g.deltaPinch < 0 ? "PinchIn" : "PinchOut", g);
            Raise("Pinch", g);
        }

        Gesture Copy() { return one.Clone(); }

        /// <summary>The object under the point, through the touch cameras (the main camera when none is added).</summary>
        GameObject Pick(Vector2 position)
        {
            // Only 3D colliders are tried. enable2D and pickableLayers2D are kept but never used
            // here, whereas EasyTouch also picks 2D colliders when enable2D is set.
            if (!autoSelect) return null;
            List<Camera> cams = new List<Camera>();
            foreach (ECamera c in touchCameras) if (c.camera != null) cams.Add(c.camera);
            if (cams.Count == 0 && Camera.main != null) cams.Add(Camera.main);
            foreach (Camera cam in cams)
                if (Physics.Raycast(cam.ScreenPointToRay(position), out RaycastHit hit) && ((1 << hit.collider.gameObject.layer) & pickableLayers3D) != 0)
                    return hit.collider.gameObject;
            return null;
        }

        public static void SetEnabled(bool value) { Instance.enable = value; }
        public static bool GetEnabled() { return Instance.enable; }
        public static void SetEnableUIDetection(bool value) { Instance.allowUIDetection = value; }
        public static bool GetEnableUIDetection() { return Instance.allowUIDetection; }
        public static void SetUICompatibily(bool value) { Instance.enableUIMode = value; }
        public static bool GetUIComptability() { return Instance.enableUIMode; }
        public static void SetAutoUpdateUI(bool value) { Instance.autoUpdatePickedUI = value; }
        public static bool GetAutoUpdateUI() { return Instance.autoUpdatePickedUI; }
        public static void SetNGUICompatibility(bool value) { Instance.enabledNGuiMode = value; }
        public static bool GetNGUICompatibility() { return Instance.enabledNGuiMode; }
        public static void SetEnableAutoSelect(bool value) { Instance.autoSelect = value; }
        public static bool GetEnableAutoSelect() { return Instance.autoSelect; }
        public static void SetAutoUpdatePickedObject(bool value) { Instance.autoUpdatePickedObject = value; }
        public static bool GetAutoUpdatePickedObject() { return Instance.autoUpdatePickedObject; }
        public static void Set3DPickableLayer(LayerMask mask) { Instance.pickableLayers3D = mask; }
        public static LayerMask Get3DPickableLayer() { return Instance.pickableLayers3D; }
        public static void AddCamera(Camera cam, bool guiCam = false) { Instance.touchCameras.Add(new ECamera(cam, guiCam)); }
        public static void RemoveCamera(Camera cam) { Instance.touchCameras.RemoveAll(c => c.camera == cam); }
        public static Camera GetCamera(int index = 0) { return index < Instance.touchCameras.Count ? Instance.touchCameras[index].camera : null; }
        public static void SetEnable2DCollider(bool value) { Instance.enable2D = value; }
        public static bool GetEnable2DCollider() { return Instance.enable2D; }
        public static void Set2DPickableLayer(LayerMask mask) { Instance.pickableLayers2D = mask; }
        public static LayerMask Get2DPickableLayer() { return Instance.pickableLayers2D; }
        public static void SetGesturePriority(GesturePriority value) { Instance.gesturePriority = value; }
        public static GesturePriority GetGesturePriority() { return Instance.gesturePriority; }
        public static void SetStationaryTolerance(float tolerance) { Instance.StationaryTolerance = tolerance; }
        public static float GetStationaryTolerance() { return Instance.StationaryTolerance; }
        public static void SetLongTapTime(float time) { Instance.longTapTime = time; }
        public static float GetlongTapTime() { return Instance.longTapTime; }
        public static void SetDoubleTapTime(float time) { Instance.doubleTapTime = time; }
        public static float GetDoubleTapTime() { return Instance.doubleTapTime; }
        public static void SetDoubleTapMethod(DoubleTapDetection detection) { Instance.doubleTapDetection = detection; }
        public static DoubleTapDetection GetDoubleTapMethod() { return Instance.doubleTapDetection; }
        public static void SetSwipeTolerance(float tolerance) { Instance.swipeTolerance = tolerance; }
        public static float GetSwipeTolerance() { return Instance.swipeTolerance; }
        public static void SetEnable2FingersGesture(bool enable) { Instance.enable2FingersGesture = enable; }
        public static bool GetEnable2FingersGesture() { return Instance.enable2FingersGesture; }
        public static void SetTwoFingerPickMethod(TwoFingerPickMethod pickMethod) { Instance.twoFingerPickMethod = pickMethod; }
        public static TwoFingerPickMethod GetTwoFingerPickMethod() { return Instance.twoFingerPickMethod; }
        public static void SetEnablePinch(bool enable) { Instance.enablePinch = enable; }
        public static bool GetEnablePinch() { return Instance.enablePinch; }
        public static void SetMinPinchLength(float length) { Instance.minPinchLength = length; }
        public static float GetMinPinchLength() { return Instance.minPinchLength; }
        public static void SetEnableTwist(bool enable) { Instance.enableTwist = enable; }
        public static bool GetEnableTwist() { return Instance.enableTwist; }
        public static void SetMinTwistAngle(float angle) { Instance.minTwistAngle = angle; }
        public static float GetMinTwistAngle() { return Instance.minTwistAngle; }
        public static void SetSecondFingerSimulation(bool value) { Instance.secondFingerSimulation = value; }
        public static bool GetSecondeFingerSimulation() { return Instance.secondFingerSimulation; }
        public static int GetTouchCount() { return Input.touchCount > 0 ? Input.touchCount : (Input.GetMouseButton(0) ? 1 : 0); }
        /// <summary>
        /// The finger index is ignored: the one tracked finger is dropped whatever index is given.
        /// </summary>
        public static void ResetTouch(int fingerIndex) { if (instance != null) instance.one = null; }
        /// <summary>
        /// Always false here, since no UI hit is tested; EasyTouch checks the EventSystem under the
        /// finger.
        /// </summary>
        public static bool IsFingerOverUIElement(int fingerIndex) { return false; }
        /// <summary>
        /// Always null here for the same reason, whichever finger or mode is asked.
        /// </summary>
        public static GameObject GetCurrentPickedUIElement(int fingerIndex, bool isTwoFinger) { return null; }
        /// <summary>
        /// Both arguments are ignored: this gives the picked object of the last gesture raised, or
        /// null before any gesture.
        /// </summary>
        public static GameObject GetCurrentPickedObject(int fingerIndex, bool isTwoFinger) { return current != null ? current.pickedObject : null; }
        public static GameObject GetGameObjectAt(Vector2 position, bool isTwoFinger = false) { return Instance.Pick(position); }
    }
}
