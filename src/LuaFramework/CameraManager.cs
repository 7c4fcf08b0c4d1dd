/*
 * Drives the main camera through preset configurations. Entering a preset copies its data onto the
 * camera and may play an enter clip; leaving plays a leave clip and then restores the transform,
 * field of view and culling mask captured at startup. A clip reports completion through an
 * animation event, or at once when it cannot be played, and the clip type picks which subscriber
 * callback fires. When a preset allows movement, activeMovable builds a motion driver and connects
 * either touch gestures or a joystick to it, with _state deciding which gestures still reach the
 * camera. initCameraConfig must run before enter, and enter before activeMovable.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using HedgehogTeam.EasyTouch;

namespace LuaFramework
{
    /// <summary>
    /// 相机管理
    /// </summary>
    public class CameraManager : Manager
    {
        // 交互回调
        public CameraActionHodler<string> onTouchObject;
        // 交互开始条件的接口
        public Func<string, bool> onTouchObjectStart;
        // 返回运镜
        public System.Action onBackMove;
        // 运镜回调(被调用时,需要重置镜头回调)
        public TweenCallback onCameraMove;
        #region 自定义对外部事件
        /// <summary>
        /// Private multicast delegates that outside code reaches through the add/remove methods
        /// below; the int passed is the current config id, or -1 when no config is current.
        /// </summary>
        private System.Action<int> onEnterEnd;
        private System.Action<int> onLeaveEnd;
        private System.Action onPlayEnd;
        #endregion
        #region 变量
        // 相机
        private Camera _camera;
        // 动画
        private Animation _animation;
        // 动画状态机的接受器
        private CameraAnimationEventReciver _animationEventReciver;

        // 配置表
        private CameraConfigTable _configTable;
        // 当前配置
        private CameraConfigTable.CameraConfig _currentConfig;
        // 当前动画类型
        private ClipType _currentClipType;

        // 默认相机位置
        private Vector3 _defaultPosition;
        // 默认相机角度
        private Vector3 _defaultRotation;
        // 默认相机视野
        private float _defaultFov;
        // 默认相机层遮罩
        private int _defaultCullingMask;

        /// <summary>
        /// ENTER, LEAVE and COMMON select the completion callback in _onClipEndImmediately; NONE
        /// means no clip is tracked, which turns stop() into a no-op.
        /// </summary>
        public enum ClipType
        {
            NONE,
            ENTER,
            LEAVE,
            COMMON
        }

        // ---------
        // 移动相关
        // ---------
        // 移动相关字段
        public enum MoveType
        {
            NONE,
            DRIVER,
            JOYSTICK
        }

        /// <summary>
        /// Starts as NONE; activeMovable reads it to tear down the previous scheme before
        /// installing the new one.
        /// </summary>
        private MoveType _moveType;
        // 摇杆模块
        private JoystickModule _joystickModule;
        // 移动速度
        private float _speed = 1.0f;
        // 摇杆移动
        private bool _joystickMove = false;

        // 水平移动开关
        private bool _horizontalMovable;
        // 垂直移动开关
        private bool _verticalMovable;
        // 镜头拉伸开关
        private bool _zoomMovable;
        // 状态管理
        public enum CameraPositionState
        {
            NOMAL,
            FOCUS_TO_OBJECT,
            MOVE,
            MOVE_BACK,
            ZOOMING,
            ZOOMEND
        }
        // 水平移动系数
        private float _factorX = 0;
        // 垂直移动系数
        private float _factorY = 0;
        // 镜头系数
        private float _factorZoom = 0;
        // Y轴触发最低距离
        private float _minTriggerZoom = 0;

        /// <summary>
        /// Install and teardown actions keyed by move scheme; NONE has no entry, so switching from
        /// or to it runs nothing for that side.
        /// </summary>
        Dictionary<MoveType, System.Action> _activeMoveFuncs = new Dictionary<MoveType, System.Action>();
        Dictionary<MoveType, System.Action> _closeMoveFuncs = new Dictionary<MoveType, System.Action>();
        // 摄像机运动驱动
        private CameraMotionDriver _driver;

        private Vector2 _lastTouchPosition;
        private Vector2 _lastTouchBeginPosition;
        // 当前聚焦的对象
        private Transform _currentFocusTransform;


        // 上一个悬停位置
        private Vector3 _lastStayPosition;

        // 默认水平交互速度
        private float _touchSpeedX = 1.0f;
        // 默认垂直交互速度
        private float _touchSpeedY = 1.0f;
        // 默认镜头交互
        private float _touchSpeedZoom = 1.0f;

        /// <summary>
        /// Threshold in screen units separating a tap from a drag: a release within 10 of the start
        /// counts as a tap, and a pan only moves the camera once the finger is further away than
        /// this.
        /// </summary>
        private float _minTriggerDistance = 10.0f;
        /// <summary>
        /// Gates gestures: panning and pinching act only in NOMAL, and in FOCUS_TO_OBJECT a release
        /// that began on empty space sends the camera back.
        /// </summary>
        private CameraManager.CameraPositionState _state;
        // 单指滑动
        private bool _swipeActive;
        // 双指伸缩
        private bool _pinchActive;
        // 上一次的缩放值
        private float _lastPinchScale;

        // 触摸物体
        private GameObject _touchObject;

        // 各个特写位置或者物体相关偏移值缓存,key是物体的名字 用于控制相机离焦距值
        private Dictionary<string, Vector3> _focusOffsets = new Dictionary<string, Vector3>();
        // 离物体的距离
        private float _centerZoomDvalue = -5.0f;

        private Transform _cameraHook;

        #endregion

        /// <summary>
        /// Captures the main camera's starting pose, field of view and culling mask so reset() can
        /// restore them after a preset is left, and registers the install/teardown pair for each
        /// move scheme.
        /// </summary>
        void Awake()
        {
            _camera = Camera.main;
            _defaultPosition = _camera.transform.position;
            _defaultRotation = _camera.transform.eulerAngles;
            _defaultFov = _camera.fieldOfView;
            _defaultCullingMask = _camera.cullingMask;

            _activeMoveFuncs.Add(MoveType.DRIVER, _activeDriver);
            _activeMoveFuncs.Add(MoveType.JOYSTICK, _activeJoystick);
            _closeMoveFuncs.Add(MoveType.DRIVER, _shutDownDriver);
            _closeMoveFuncs.Add(MoveType.JOYSTICK, _shutDownJoystick);
        }

        // Awake中的设置层运行有时候会失效，暂时改到Start中
        private void Start()
        {
            // Gesture picking uses the camera's culling mask, so any layer the camera draws can be
            // tapped.
            EasyTouch.Set3DPickableLayer(_camera.cullingMask);

            _animation = _camera.GetComponent<Animation>();
            _animationEventReciver = _camera.GetComponent<CameraAnimationEventReciver>();
            // Without this receiver, a playing clip's completion callback fires only through
            // stop().
            if (_animationEventReciver != null)
            {
                _animationEventReciver.onEnterEnd += () => _onClipEndImmediately(ClipType.ENTER);
                _animationEventReciver.onLeaveEnd += () => _onClipEndImmediately(ClipType.LEAVE);
                _animationEventReciver.onPlayEnd += () => _onClipEndImmediately(ClipType.COMMON);
            }
        }

        void FixedUpdate()
        {
            // Joystick motion runs per physics step; the axis vector is normalized so diagonals
            // are no faster, then scaled by frame time and _speed, e.g. axes (1,1) become about
            // (0.707,0,0.707), and with _speed 2 and a step of 0.02 the driver moves by about
            // (0.028,0,0.028).
            if (_joystickMove)
            {
                var horizontalAxis = InputManager.GetAxis("Horizontal");
                var verticalAxis = InputManager.GetAxis("Vertical");
                if (horizontalAxis.Equals(0f) && verticalAxis.Equals(0f)) return; // 水平垂直移动值均为0 返回不执行移动
                var motionVector = new Vector3(horizontalAxis, 0f, verticalAxis).normalized;
                var realMotionVector = motionVector * Time.deltaTime * _speed;
                _driver.move(realMotionVector); // 移动相机
            }
        }

        // 初始化相机配置配置文件预制
        public void initCameraConfig(GameObject configTablePrefab)
        {
            // The table prefab is instantiated under the camera and its component serves every
            // later lookup; a missing component is only logged and leaves _configTable null.
            var instantiatePrefab = Instantiate(configTablePrefab, _camera.transform);
            _configTable = instantiatePrefab.GetComponent<CameraConfigTable>();
            if (_configTable == null)
            {
                Debug.LogError("CameraConfigPrefab is not exsit CameraConfigTable component! please check the prefab!");
            }
        }

        #region 相机进入、离开流程
        /// <summary>
        /// 进入配置方案
        /// </summary>
        /// <param name="configId"></param>
        public void enter(int configId)
        {
            enter(configId, true);
        }

        public void enter(int configId, bool isNeedPlayAnimation)
        {
            enter(configId, isNeedPlayAnimation, null);
        }

        /// <summary>
        /// Stores the preset and optional hook, then plays the enter clip or, with animation off,
        /// passes a null name so the enter completes at once; the hook is applied in _enterEnd.
        /// </summary>
        public void enter(int configId, bool isNeedPlayAnimation,Transform cameraHook)
        {
            var config = _configTable.getConfig(configId);
            _currentConfig = config;
            _cameraHook = cameraHook;
            if (isNeedPlayAnimation)
            {
                _playClip(_currentConfig.enterClipName, ClipType.ENTER);
            }
            else
            {
                _playClip(null, ClipType.ENTER);
            }
        }

        /// <summary>
        /// 进入配置方案(名字)
        /// </summary>
        /// <param name="name"></param>
        public void enter(string name)
        {
            // The name is resolved to an id and the preset is fetched again by id.
            var config = _configTable.getConfig(name);
            enter(config.id);
        }

        public void enter(string name, bool isNeedPlayAnimation)
        {
            var config = _configTable.getConfig(name);
            enter(config.id, isNeedPlayAnimation);
        }

        /// <summary>
        /// 离开配置方案
        /// </summary>
        public void leave()
        {
            leave(false);
        }

        /// <summary>
        /// Plays the leave clip unless isImmediately is set or no preset is current; completion,
        /// now or when the clip ends, runs reset(), while the hook is cleared immediately.
        /// </summary>
        public void leave(bool isImmediately)
        {
            if (!isImmediately && _currentConfig != null)
            {
                _playClip(_currentConfig.leaveClipName, ClipType.LEAVE);
            }
            else
            {
                _playClip(null, ClipType.LEAVE);
            }
            _cameraHook = null;
        }

        public void stop()
        {
            // When a clip is tracked, it is halted and its completion callback fired early, so
            // subscribers still receive their end event.
            if (_currentClipType == ClipType.NONE) return;
            _animation.Stop();
            _onClipEndImmediately(_currentClipType);
        }

        /// <summary>
        /// 播放直接配置里面的动作
        /// </summary>
        /// <param name="clipName"></param>
        public void playClip(string clipName)
        {
            _playClip(clipName, ClipType.COMMON);
        }

        public void addEnterEndEvent(System.Action<int> callback)
        {
            onEnterEnd += callback;
        }

        public void removeEnterEndEvent(System.Action<int> callback)
        {
            onEnterEnd -= callback;
        }

        public void addLeaveEndEvent(System.Action<int> callback)
        {
            onLeaveEnd += callback;
        }

        public void removeLeaveEndEvent(System.Action<int> callback)
        {
            onLeaveEnd -= callback;
        }

        public void addPlayEndEvent(System.Action callback)
        {
            onPlayEnd += callback;
        }

        public void removePlayEndEvent(System.Action callback)
        {
            onPlayEnd -= callback;
        }

        /// <summary>
        /// 滑动、移动镜头到某个位置
        /// </summary>
        /// <param name="position"></param>
        public void moveTo(Vector3 position)
        {
            // Any running clip is completed first, so its end handling runs before the jump rather
            // than after; needs the driver that activeMovable creates.
            stop();
            _driver.moveToPositionImmediately(position);
        }
        #endregion

        /// <summary>
        /// 重置
        /// </summary>
        public void reset()
        {
            // The camera's pose, properties and image effect are restored only when a preset was
            // entered, but movement is always shut off and the joystick module dropped, so
            // setJoystick must be called again before the next joystick use.
            if (_currentConfig != null)
            {
                _resetCameraTransform();
                _resetCameraProperty();
                _resetImageEffect();
            }
            closeMovable();
            _joystickModule = null;
        }

        public void backToNormal()
        {
            backToNormal(false);
        }

        /// <summary>
        /// 返回一般情况下相机位置
        /// </summary>
        /// <param name="isAni"></param>
        public void backToNormal(bool isAni)
        {
            //从聚焦物体到返回一般情况下镜头位置	
            if (isAni)
            {
                // _lastStayPosition is the preset position after an enter, or the spot recorded
                // just before the last focus; with animation, NOMAL returns only when the move
                // finishes, so gestures stay gated until then.
                _driver.playBackwards(_lastStayPosition, () =>
                {
                    _state = CameraPositionState.NOMAL;
                });
            }
            else
            {
                _driver.setCameraPosition(_lastStayPosition);
                _state = CameraPositionState.NOMAL;
            }

            // 清空缓存
            _touchObject = null;
        }

        // 播放动画
        private void _playClip(string clipName, ClipType clipType)
        {
            // 动画播放前一定要先设置好相机位置 且获取当前的动画状态机
            if (_currentConfig != null)
                _currentConfig.copyDataToCamera(_camera);
            // 检查clipName
            if (!string.IsNullOrEmpty(clipName) && _animation.GetClip(clipName) != null)
            {
                // The type is remembered so the animation event or stop() can report the right
                // completion later.
                _currentClipType = clipType;
                _animation.Play(clipName);
            }
            else
            {
                // A null, empty or unknown clip name completes in the same call, so the end
                // callbacks run before _playClip returns.
                _onClipEndImmediately(clipType);
            }
            // Fires after playback starts or immediate completion; for an immediate enter it
            // therefore runs twice, once inside _enterEnd and once here.
            if (onCameraMove != null)
                onCameraMove();
        }

        // 立即完成回调
        private void _onClipEndImmediately(ClipType clipType)
        {
            // Cleared before dispatch, so a callback that starts a new clip keeps that clip's type
            // and stop() no longer reports the finished one.
            _currentClipType = ClipType.NONE;
            switch (clipType)
            {
                case ClipType.ENTER:
                    _enterEnd();
                    break;
                case ClipType.LEAVE:
                    _leaveEnd();
                    break;
                case ClipType.COMMON:
                    _playEnd();
                    break;
                default:
                    break;
            }
        }

        // 进入结束的回调
        private void _enterEnd()
        {
            // -1 is reported when no preset is current; otherwise the animation is stopped and the
            // preset applied again, now with the hook, and _lastStayPosition is reset to the
            // preset position for later backToNormal calls.
            var configId = -1;
            if (_currentConfig != null)
            {
                _animation.Stop();
                _currentConfig.copyDataToCamera(_camera, _cameraHook);
                configId = _currentConfig.id;
                // 每次进入logo的时候 更改镜头视角为logo视图 减少后期连续操作造成的不必要多动画播放
                _lastStayPosition = _currentConfig.position;
            }
            if (onEnterEnd != null)
                onEnterEnd(configId);
            if (onCameraMove != null)
                onCameraMove();
        }

        // 离开结束的回调
        private void _leaveEnd()
        {
            // The id is read before reset(); reset leaves _currentConfig in place, so later calls
            // still see the same preset.
            var configId = -1;
            if (_currentConfig != null)
            {
                configId = _currentConfig.id;
            }
            reset();
            if (onLeaveEnd != null)
                onLeaveEnd(configId);
        }

        // 播放结束
        private void _playEnd()
        {
            if (onPlayEnd != null)
                onPlayEnd();
        }

        // 重置相机的目标角度
        private void _resetCameraTransform()
        {
            _camera.transform.position = _defaultPosition;
            _camera.transform.eulerAngles = _defaultRotation;
        }

        // 重置相机属性
        private void _resetCameraProperty()
        {
            _camera.fieldOfView = _defaultFov;
            _camera.cullingMask = _defaultCullingMask;
        }

        // 重置图像效果
        private void _resetImageEffect()
        {
            // The preset keeps its imageEffect so that entering it again applies the profile again.
            UnityEngine.PostProcessing.PostProcessingBehaviour postProcessing = _camera.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>();
            if (postProcessing != null)
                postProcessing.enabled = false;
        }
        #region 镜头移动

        /// <summary>
        /// 摇杆方案设置摇杆模块并且激活可移动功能,默认速度1
        /// </summary>
        public void setJoystick(JoystickModule joystickModule)
        {
            setJoystick(joystickModule, 1.0f);
        }

        /// <summary>
        /// 摇杆方案设置摇杆模块并且激活可移动功能,自定义速度
        /// </summary>
        public void setJoystick(JoystickModule joystickModule, float speed)
        {
            // 摇杆模块是否变化
            if (_joystickModule != joystickModule)
            {
                // 发现已存在摇杆监听作用在相机上,则将其关闭
                if (_moveType == MoveType.JOYSTICK && _joystickModule != null)
                {
                    // Listeners come off the old module while it is still stored, because
                    // _shutDownJoystick works on _joystickModule.
                    _shutDownJoystick();
                }
                _joystickModule = joystickModule;
                // 若其他操作中没有设置摇杆监听或者设置与添加摇杆监听与绑定设置/添加无关
                if (_moveType == MoveType.JOYSTICK)
                {
                    // Listeners attach to the new module only when the joystick scheme is already
                    // active; otherwise activeJoystick attaches them later.
                    _activeJoystick();
                }
            }
            // Speed is updated even when the module is unchanged.
            _speed = speed;
        }

        /// <summary>
        /// 激活可移动功能，默认方案
        /// </summary>
        public void activeMovable()
        {
            activeMovable(MoveType.DRIVER);
        }

        /// <summary>
        /// 激活可移动功能，摇杆方案
        /// </summary>
        public void activeJoystick()
        {
            activeMovable(MoveType.JOYSTICK);
        }

        /// <summary>
        /// Needs a current preset with moveOpen set, otherwise it logs and changes nothing. A new
        /// driver replaces any previous one and takes bounds, rotation, axis switches, touch speeds
        /// and zoom distance from the preset; the old scheme's listeners are removed before the new
        /// scheme's are added, so repeated calls do not register twice.
        /// </summary>
        private void activeMovable(MoveType moveType)
        {
            if (!_currentConfig.moveOpen)
            {
                Debug.LogError("相机当前配置方案不允许移动");
                return;
            }
            // 驱动器
            _driver = new CameraMotionDriver(_camera, onCameraMove);
            _setMoveBoundary(_currentConfig.formatStartBond, _currentConfig.formatEndBond);
            // 相机角度
            _camera.transform.eulerAngles = _currentConfig.rotation;
            _horizontalMovable = _currentConfig.horizontalMovable;
            _verticalMovable = _currentConfig.verticalMovable;
            _zoomMovable = _currentConfig.zoomMovable;
            _touchSpeedX = _currentConfig.touchSpeedX;
            _touchSpeedY = _currentConfig.touchSpeedY;
            _touchSpeedZoom = _currentConfig.touchSpeedZoom;
            _centerZoomDvalue = _currentConfig.zoomDValue;

            if (_closeMoveFuncs.ContainsKey(_moveType))
            {
                _closeMoveFuncs[_moveType]();
            }
            _moveType = moveType;
            if (_activeMoveFuncs.ContainsKey(_moveType))
            {
                _activeMoveFuncs[_moveType]();
            }
        }

        /// <summary>
        /// 关闭可移动功能
        /// </summary>
        public void closeMovable()
        {
            //相机状态重置
            _state = CameraPositionState.NOMAL;
            // 取消手势监听
            if (_closeMoveFuncs.ContainsKey(_moveType))
            {
                // Teardown runs only for a scheme with an entry; resetting _moveType to NONE
                // leaves the next activeMovable nothing to tear down, and dropping the driver
                // makes moveable false.
                _closeMoveFuncs[_moveType]();
                _moveType = MoveType.NONE;
            }
            _driver = null;
        }

        /// <summary>
        /// 相机能否移动
        /// </summary>
        public bool moveable
        {
            get { return _driver != null; }
        }

        // 获取目标物体偏移值,基于缓存没有则默认为中间值
        private Vector3 _getFocusOffset(string name)
        {
            // A cached offset for the object's name wins; otherwise the camera sits straight back
            // on z by _centerZoomDvalue, e.g. (0,0,-5) with the default value.
            Vector3 offset;
            if (_focusOffsets.TryGetValue(name, out offset))
            {
                return offset;
            }
            return new Vector3(0, 0, _centerZoomDvalue);
        }

        // 设置目标物体偏移值
        private void _setFocusOffset(string name, Vector3 offset)
        {
            _focusOffsets[name] = offset;
        }

        // 设置移动边界
        private void _setMoveBoundary(Vector3 mininum, Vector3 maxinum)
        {
            // Factors convert screen movement to world units: the x and y spans of the bounds are
            // divided by the stage size and the z span scaled by 0.01. For bounds from (0,0,0) to
            // (20,10,4) on a 1000x500 stage, d is (-20,-10,-4), so _factorX = -0.02, _factorY =
            // -0.02 and _factorZoom = -0.04, negative because d is start minus end.
            _driver.startBond = mininum;
            _driver.endBond = maxinum;
            Vector3 d = _driver.startBond - _driver.endBond;
            _factorX = d.x / Stage.inst.stageWidth;
            _factorY = d.y / Stage.inst.stageHeight;
            _factorZoom = d.z * 0.01f;
        }

        #region 摇杆版相机镜头移动
        // 加载摇杆模块
        private void _activeJoystick()
        {
            // Does nothing until setJoystick supplies a module.
            if (_joystickModule != null)
            {
                _joystickModule.onMove.Add(onJoystickMove);
                _joystickModule.onEnd.Add(onJoystickEnd);
            }
        }

        // 关闭摇杆模块
        private void _shutDownJoystick()
        {
            if (_joystickModule != null)
            {
                // 镜头若在动弹不得,关闭摇杆版的移动监听前,人工调用结束的监听,将其解锁
                onJoystickEnd();
                _joystickModule.onMove.Remove(onJoystickMove);
                _joystickModule.onEnd.Remove(onJoystickEnd);
            }
        }

        // 调用摇杆开始移动的具体方法
        private void onJoystickMove()
        {
            // The joystick events only start and stop the driver and toggle the flag; FixedUpdate
            // does the actual moving while the flag is set.
            _driver.startMove();
            _joystickMove = true;
        }

        // 调用摇杆结束移动的具体方法
        private void onJoystickEnd()
        {
            _joystickMove = false;
            _driver.endMove();
        }
        #endregion
        #region 手势版相机镜头移动
        // 激活常规手势驱动版
        private void _activeDriver()
        {
            // 因为切换移动控制方案时会调用这里,在有赋值的情况下移除监听
            _shutDownDriver();
            // These EasyTouch events are static, so the handlers stay attached until
            // _shutDownDriver removes them.
            EasyTouch.On_TouchStart += touchBegin;
            EasyTouch.On_TouchDown += touchMove;
            EasyTouch.On_TouchUp += touchEnd;
            EasyTouch.On_PinchIn += _pinchBegin;
            EasyTouch.On_Pinch += _pinchAction;
            EasyTouch.On_PinchOut += _pinchEnd;
        }

        // 关闭常规手势驱动版
        private void _shutDownDriver()
        {
            EasyTouch.On_TouchStart -= touchBegin;
            EasyTouch.On_TouchDown -= touchMove;
            EasyTouch.On_TouchUp -= touchEnd;
            EasyTouch.On_PinchIn -= _pinchBegin;
            EasyTouch.On_Pinch -= _pinchAction;
            EasyTouch.On_PinchOut -= _pinchEnd;
        }

        // 触碰开始
        private void touchBegin(Gesture gesture)
        {
            // The driver is told a move starts even for taps; the picked object is kept so
            // touchEnd can check whether the finger lifted on that same object.
            if (_isTouchOnUI(gesture)) //如果是在UI上不执行
                return;
            // 触发者(可能是捏合 也可能是单指滑动)
            _driver.startMove();
            // 开始触碰目标物体
            _touchObject = gesture.pickedObject;
        }

        // 触碰中
        private void touchMove(Gesture gesture)
        {
            // Multi-touch is left to the pinch handlers. A single finger moves the camera only in
            // NOMAL and once it is more than _minTriggerDistance from its start; each frame's
            // delta is then converted to world units.
            if (_isTouchOnUI(gesture) || EasyTouch.GetTouchCount() > 1) //如果是在UI上或大于1个点触屏不执行
                return;
            var dPosition = gesture.deltaPosition; // 滑动距离
            if (_state == CameraPositionState.NOMAL && gesture.touchCount == 1 && Vector2.Distance(gesture.position, gesture.startPosition) > _minTriggerDistance)
            {
                _driver.move(_caculateMoveVector(dPosition, 0f));
            }
        }

        // 触碰结束
        private void touchEnd(Gesture gesture)
        {
            if (_isTouchOnUI(gesture)) //如果是在UI上不执行
                return;
            var endObject = gesture.pickedObject; // 滑动结束时选中的物体
            // A release within the tap threshold in NOMAL is a tap, and it focuses only when the
            // same object was under the finger at start and end and onTouchObjectStart accepts its
            // name.
            if (_state == CameraPositionState.NOMAL && Vector2.Distance(gesture.position, gesture.startPosition) <= _minTriggerDistance)
            {
                if (_touchObject != null && _touchObject == endObject && onTouchObjectStart(_touchObject.transform.name))
                {
                    //点击
                    cameraMove(_touchObject);
                }
            }
            else if (_state == CameraPositionState.FOCUS_TO_OBJECT)
            {
                // After a focus, a release that began on no object sends the camera back:
                // MOVE_BACK gates gestures until the return sets NOMAL, and onBackMove is raised.
                if (_touchObject == null) //点击空白处
                {
                    _state = CameraPositionState.MOVE_BACK;
                    backToNormal(true);
                    // 调用返回运镜接口
                    if (onBackMove != null)
                        onBackMove();
                }
            }
            else if (_state == CameraPositionState.NOMAL)
            {
                // A drag released in NOMAL ends the driver's move here.
                _driver.endMove();
            }
        }

        // 判断手势选中的物体是否为FGUI控件
        private bool _isTouchOnUI(Gesture gesture)
        {
            //FGUI有内置的方法
            Vector2 p = gesture.position;
            // Gesture positions count y from the bottom and FairyGUI's stage counts from the top,
            // so y is flipped, e.g. 100 on a 1080-high stage becomes 980; a hit on anything but
            // the stage itself counts as UI.
            p.y = Stage.inst.stageHeight - p.y;
            DisplayObject hit = Stage.inst.HitTest(p, true);
            return hit != null && hit != Stage.inst;
        }

#region 捏合
        // 捏合开始
        private void _pinchBegin(Gesture gesture)
        {
            // Pinch handlers use FairyGUI's own touch-on-UI flag instead of the hit test used for
            // single touches.
            if (Stage.isTouchOnUI)
                return;
            _driver.startMove();
        }

        // 捏合中
        private void _pinchAction(Gesture gesture)
        {
            if (Stage.isTouchOnUI)
                return;
            //捏合的操作一旦被聚焦接管后,就不能影响相机
            if (_state == CameraPositionState.NOMAL)
            {
                // The pinch delta drives only the z component, and only in NOMAL.
                float pinchScale = gesture.deltaPinch;
                _driver.move(_caculateMoveVector(Vector2.zero, pinchScale));
            }
        }

        // 捏合结束
        private void _pinchEnd(Gesture gesture)
        {
            if (Stage.isTouchOnUI)
                return;
            _driver.endMove();
        }
#endregion
#endregion

        // 计算转换实际移动值
        private Vector3 _caculateMoveVector(Vector2 dValue, float pinchScale)
        {
            // Each axis is zeroed when its switch is off, otherwise scaled by its boundary factor
            // and touch speed, and zoom gets an extra 0.1. With _factorX -0.02, a 50-unit x drag
            // at speed 1 moves -1 on x; with _factorZoom -0.04, a pinch delta of 10 at speed 1
            // gives -0.04 on z.
            var dX = _horizontalMovable ? dValue.x * _factorX * _touchSpeedX : 0;
            var dY = _verticalMovable ? dValue.y * _factorY * _touchSpeedY : 0;
            var dZoom = _zoomMovable ? pinchScale * _factorZoom * _touchSpeedZoom * 0.1f : 0; // 整体的灵敏度取决于这里的数值
            return new Vector3(dX, dY, dZoom);
        }
#endregion

        /// <summary>
        /// The current position is saved first so backToNormal can return here. MOVE gates gestures
        /// during the flight; on arrival the state becomes FOCUS_TO_OBJECT and onTouchObject
        /// receives the focused transform's name.
        /// </summary>
        public void cameraMove(GameObject currentGameObject)
        {
            // 运动前记录此时镜头位置
            _lastStayPosition = _camera.transform.position;
            _state = CameraPositionState.MOVE;
            _driver.focusToObject(currentGameObject.transform, _getFocusOffset(currentGameObject.transform.name),
                t =>
                    {
                        _state = CameraPositionState.FOCUS_TO_OBJECT;
                        // 使用手势驱动的镜头才触发点击回调
                        onTouchObject(t.name);
                    });
        }

        public void cameraMove(Vector3 position, float time, CameraActionHodler<Vector3> moveCompleteCallback)
        {
            // Passes straight to the driver without changing _state; needs the driver created by
            // activeMovable.
            _driver.moveToPosition(position, time, moveCompleteCallback);
        }

        public CameraConfigTable.CameraConfig getCurrentCameraConfig()
        {
            return _currentConfig;
        }
    }
}
