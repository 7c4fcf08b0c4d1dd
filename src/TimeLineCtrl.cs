/*
 * Runs an interactive timeline editor drawn with Vectrosity lines, viewed through a camera that
 * init creates: tracks are stacked along one axis, events sit as segments on their track, and a
 * ruler and a play pointer run along the time axis. After init, a repeating TimersEx callback
 * (_update) polls mouse or touch input, redraws the lines and blinks the borders of tracks that
 * hold overlapping events. A press is hit-tested against events first and then against track
 * titles. Dragging then reorders a track, moves an event by its middle, or scales an event by an
 * edge (Alt cuts instead), and release reports the result through the single registered delegate
 * of each kind. Time and pixels convert by pixel = time * timeFactor + trackTitleLength, corrected
 * by the time-axis scroll timeOffsetLength. createTimeMark has to run before addTrack, because
 * addTrack reads the ruler's bounding box.
 */
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;
using UnityEngine;
using Vectrosity;
using Event = timeLineCtrl.Event;

public class TimeLineCtrl
{
    /// <summary>
    /// Receives the itemId of a track whose title strip was pressed; _getSelectedTrackLine raises
    /// it.
    /// </summary>
    public delegate void TrackClick(int itemId);

    /// <summary>
    /// Receives an ItemData built from the pressed event's times, its parent track id and which
    /// zone (left edge, centre, right edge) was hit.
    /// </summary>
    public delegate void EventClick(ItemData itemData);

    /// <summary>
    /// Receives pixel-derived times from setMoveOrScaleCallBackData on every drag step (isFinish
    /// false) and once more on release (isFinish true).
    /// </summary>
    public delegate void EventMove(ItemData itemData);

    /// <summary>
    /// Same data shape as EventMove, raised while an event edge is dragged without Alt and on
    /// release.
    /// </summary>
    public delegate void EventScale(ItemData itemData);

    /// <summary>
    /// Receives trackOffset, which the move, scale and pointer paths set to plus or minus
    /// _fastMovingValue when something is pushed past the visible edge, so the host can scroll.
    /// </summary>
    public delegate void PlayMarkerMoveToOutside(float offsetValue);

    /// <summary>
    /// Receives the pointer's time and whether the mouse is down or up, from ruler drags, ruler
    /// release and pause.
    /// </summary>
    public delegate void PlayMarkerStopMove(PlayMarkerData playMarkerData);

    /// <summary>
    /// Receives the current selection: events caught by the selection box, the modifier-click
    /// collection, or every event for select-all.
    /// </summary>
    public delegate void EventSelected(ItemData[] itemDatas);

    /// <summary>
    /// Same data shape as EventMove, raised when an event edge is dragged while Alt is held.
    /// </summary>
    public delegate void EventCut(ItemData itemData);

    /// <summary>
    /// Raised when a press inside the events area misses every event and the multi-select modifier
    /// is not held.
    /// </summary>
    public delegate void EventCancelSelcet();

    /// <summary>
    /// Receives the parent track id of the item under the mouse, but only when that item differs
    /// from the previous one found.
    /// </summary>
    public delegate void EventUnderTheMouse(int itemId);

    /// <summary>
    /// Raised after track order in _trackList changes, both during a drag swap and on drag release.
    /// </summary>
    public delegate void TrackIndexChange();

    /// <summary>
    /// Kind of object a press hit; it decides what the following drag does.
    /// </summary>
    public enum LineType
    {
        trackLine = 0,
        eventLine = 1,
    }

    /// <summary>
    /// Result of a press. lineId holds the hit item's itemId, and trackIndex is filled only for
    /// track hits and is kept current while the dragged track swaps places.
    /// </summary>
    public class HitTestInfo
    {
        public LineType lineType;
        public int lineId;
        public ClickPointRelativeLinePosition clickPointRelativeLinePosition;
        public int trackIndex;
    }

    /// <summary>
    /// 0 sets the ruler's barValue to 5 in changeTimeLineType; any other value sets 4.
    /// </summary>
    private int _timeLineType = 0;

    private GameObject _object;

    private Transform _transform;

    private Camera _camera;

    private Rect _cameraRect;
    private TrackClick _trackClick;

    private EventClick _eventClick;

    private EventMove _eventMoveCallBack;

    private EventScale _eventScaleCallBack;

    private PlayMarkerMoveToOutside _playMarkerMoveToOutside;

    private PlayMarkerStopMove _playMarkerStopMove;

    private EventSelected _eventSelected;

    private EventCut _eventCutCallBack;

    private EventCancelSelcet _eventCancelSelcet;

    private EventUnderTheMouse _eventUnderTheMouse;

    private TrackIndexChange _trackIndexChange;
    private ItemBaseVectorLine _itemBaseVectorLine;


    private int _trackId = 0;
    private int _eventLineId = 0;
    private Vector2 _timeLinePosition;
    private Vector2 _timeLineSize;

    /// <summary>
    /// Tracks in display order; the list index decides each track's stacking slot in _moveTrackY
    /// and _moveTrackX.
    /// </summary>
    private List<Track> _trackList;
    /// <summary>
    /// Flat list of every event across all tracks, searched by id; each event also lives as a child
    /// of its track.
    /// </summary>
    private List<Event> _eventList;
    /// <summary>
    /// Events collected while the multi-select modifier is held; set back to null when the modifier
    /// is released.
    /// </summary>
    private List<ItemData> _itemDatas;
    /// <summary>
    /// Every overlap marker made by _judgeEventOverlap, kept so they can be depth-sorted each frame
    /// and destroyed by related event id.
    /// </summary>
    private List<EventOverlapArea> _eventOverlapTipList;
    /// <summary>
    /// Ids of tracks holding at least one type-0 overlap marker; their borders blink through
    /// _makePromptOfTrack.
    /// </summary>
    private List<int> _needTipTrackIdList;
    /// <summary>
    /// True from a button press until release; while true, _onMouseMoving runs the drag logic.
    /// </summary>
    private bool _mouseDown = false;
    /// <summary>
    /// Slot position the dragged track goes back to on release; every swap moves it to the slot the
    /// other track left.
    /// </summary>
    private Vector3 _dragLineOldPosition;

    private bool _landscapeMode = true;
    /// <summary>
    /// Non-null from a press that hit an event or track title until release; while null, a drag
    /// draws the selection box instead.
    /// </summary>
    private HitTestInfo _hitTestInfo;
    /// <summary>
    /// Camera-local press position with the half-track-height shift, refreshed on each drag frame
    /// so _MouseDelta is a per-frame delta.
    /// </summary>
    private Vector3 _preMousePosition;
    /// <summary>
    /// Last camera-local pointer position, using the same shift as _preMousePosition.
    /// </summary>
    private Vector3 _currentMousePosition;

    private Track _currentDragTrack;
    private Event _currentDragEventLine;
    /// <summary>
    /// Accumulated drag position of the dragged item: its bounding-box position at grab time plus
    /// every frame delta since.
    /// </summary>
    private Vector3 _currentDragLinePosition;
    /// <summary>
    /// Bounding-box position of the dragged event at grab time;
    /// _moveAndScaleEventlineFinishSetPosition moves the event back here when it would fully
    /// overlap another.
    /// </summary>
    private Vector3 _currentDragLineStartPosition;
    private Vector3 _MouseDelta;
    private float _trackLength;

    private float _trackHeight = 20f;
    /// <summary>
    /// False while a track-swap tween runs; it blocks both moving the dragged track and starting
    /// another swap until the tween's OnComplete.
    /// </summary>
    private bool _isChangeTrackPositionFinish = true;
    private Material _trackMaterial;
    private Material _eventMaterial;
    private Material _timeMarkMaterial;
    private Material _timeMarkBgMaterial;
    private Material _timeMarkPointerMaterial;
    private Color _trackColor;
    private Color _eventColor;
    private Color _timeMarkColor;
    private Color _timeMarkBgColor;
    private Color _timeMarkPointerColor;

    private int _timer = 0;
    /// <summary>
    /// Pixels per time unit along the time axis.
    /// </summary>
    private float _timeFactor = 10f;
    /// <summary>
    /// Scroll request in pixels: set to plus or minus _fastMovingValue when a drag reaches an edge,
    /// reset to 0 by redrawViewWhenBarCountChange.
    /// </summary>
    private float _trackOffset = 0f;
    /// <summary>
    /// Time-axis scroll in pixels, set by setScrollOffset. Conversions back to time add its
    /// absolute value, so a scroll of -50 at factor 10 counts as 5 time units.
    /// </summary>
    private float _timeOffsetLength;
    /// <summary>
    /// Cross-axis scroll added to every track's stacking position.
    /// </summary>
    private float _trackOffsetY = 0f;
    /// <summary>
    /// Width (landscape) or height (portrait) of the column of track titles; time zero starts at
    /// its edge when unscrolled.
    /// </summary>
    private float _trackTitleLength = 100f;
    /// <summary>
    /// While true, _moveTimeMarkPointer rebuilds the pointer position from its stored time instead
    /// of shifting it by trackOffset.
    /// </summary>
    private bool _isChangeTimeFactor = true;
    private TimeMark _timeMark;
    private int _barLineCount = 0;
    private float _timeMarkHeight = 50f;
    private TimeMarkPosition _timeMarkPosition;
    private TimeMarkPointer _timeMarkPointer;
    private bool _isPlay = false;
    /// <summary>
    /// Time units per second that the pointer advances while playing.
    /// </summary>
    private float _timeMarkPointerSpeed = 0f;
    /// <summary>
    /// Pointer time as last derived from its pixel position or set by setTimeMarkPointerTime.
    /// </summary>
    private float _timeMarkPointerStartTime = 0f;
    /// <summary>
    /// Pointer time captured when play starts or when the pointer state is reported; pause returns
    /// the pointer here.
    /// </summary>
    private float _timeMarkPointerPlayTime = 0f;

    /// <summary>
    /// Set when a press lands on the ruler band and cleared on release; while set, drags move the
    /// pointer instead of tracks or events.
    /// </summary>
    private bool _isClickInTimeMarkArea = false;
    /// <summary>
    /// Camera-local rect right of (landscape) or below (portrait) the title column, where events
    /// are hit and the selection box is drawn.
    /// </summary>
    private Rect _eventsAreaRect;
    /// <summary>
    /// Camera-local rect of the title column, where track presses are hit.
    /// </summary>
    private Rect _tracksAreaRect;
    private bool _visible = true;
    private bool _active = true;
    /// <summary>
    /// True once _moveEvent has run in the current drag; _resetCurrentEvent then puts the event
    /// back on its track.
    /// </summary>
    private bool _isMoveItem = false;
    /// <summary>
    /// Set after an edge drag has sent an interim scale or cut. It stops _setEventTime from
    /// scrolling and makes release send the final callback.
    /// </summary>
    private bool _isCutOrScale = false;
    private TimeLineFairyGUIImage fairyGUIZoomIcon;
    private TimeLineFairyGUIImage fairyGUICutIcon;
    private TimeLineFairyGUIImage fairyGUIInIcon;
    private int _vectorLineMaxPoints = 16383;
    /// <summary>
    /// Last item found under the mouse by _GetEventForShowIcon; the tool icons are positioned
    /// through it and it is not cleared when the mouse leaves.
    /// </summary>
    private ItemBase _currentItemBase;
    /// <summary>
    /// Alt state on the previous drag frame, used to spot a switch between scaling and cutting
    /// mid-drag.
    /// </summary>
    private bool _preAltState;
    /// <summary>
    /// Multi-select modifier state on the previous frame, used to act only on press and release.
    /// </summary>
    private bool _preCtrlState;
    /// <summary>
    /// Seconds accumulated for the border blink; reset every full second.
    /// </summary>
    private float _timeTotal;
    /// <summary>
    /// Current blink phase of the borders of tracks with overlaps.
    /// </summary>
    private bool _trackShowPrompt;
    private bool _isShowIconToEvent = true;
    /// <summary>
    /// Pixel amount placed in trackOffset whenever a drag or the pointer pushes past an edge.
    /// </summary>
    private float _fastMovingValue = 20;
    /// <summary>
    /// Set by a modifier click on an unselected event so that _throughTheCtrkKeyToSelectTheEvent
    /// reports the selection at once.
    /// </summary>
    private bool _isClickSelectedEvent;
    /// <summary>
    /// Set when a scroll was requested during a drag; it defers _resetCurrentEvent from release to
    /// the next _moveTrackX run with the button up.
    /// </summary>
    private bool _isScrollbarMove;
    /// <summary>
    /// Set by setPosition so that the next _updateSize rebuilds the viewport from the stored
    /// position rather than keeping its origin.
    /// </summary>
    private bool _isSetTimeLinePosition;
    private TimeLineFairyGUIObjectFactory _timeLineFairyGUIObjectFactory;
    private SelectionBox _selectionBox;

    /// <summary>
    /// True puts time along x and stacks tracks along y; false swaps the axes. The setter only
    /// stores the flag, so area rects and existing lines change only when later calls recompute
    /// them.
    /// </summary>
    public bool landscapeMode
    {
        get
        {
            return _landscapeMode;
        }
        set
        {
            if (_landscapeMode != value)
            {
                _landscapeMode = value;
            }
        }
    }

    /// <summary>
    /// Resizes every track and restacks them, since each slot is one trackHeight apart.
    /// </summary>
    public float trackHeight
    {
        get
        {
            return _trackHeight;
        }
        set
        {
            if (_trackHeight != value)
            {
                _trackHeight = value;
                _setTrackHeight();
            }
        }
    }

    /// <summary>
    /// Zoom. A new factor recomputes trackLength as barLineCount * factor (60 bars at 10 gives 600
    /// pixels), flags isChangeTimeFactor so the pointer is rebuilt from its time, and re-lays the
    /// tracks once the ruler exists.
    /// </summary>
    public float timeFactor
    {
        get
        {
            return _timeFactor;
        }
        set
        {
            if (_timeFactor != value)
            {
                _timeFactor = value;
                isChangeTimeFactor = true;
                trackLength = barLineCount * _timeFactor;
                if (_timeMark != null)
                {
                    _moveTrackX();
                }
            }
        }
    }


    /// <summary>
    /// Camera viewport in screen pixels; a new value recomputes both area rects.
    /// </summary>
    public Rect cameraRect
    {
        get
        {
            return _cameraRect;
        }
        set
        {
            if (_cameraRect != value)
            {
                _cameraRect = value;
                _getEventsAreaRect();
                _getTrackTitleAreaRect();
            }
        }
    }

    /// <summary>
    /// Viewport size in pixels; a change in either axis recomputes the camera rect and the layout
    /// through _updateSize.
    /// </summary>
    public Vector2 timeLineSize
    {
        get
        {
            return _timeLineSize;
        }
        set
        {
            if (_timeLineSize.x != value.x || _timeLineSize.y != value.y)
            {
                _timeLineSize = value;
                _updateSize();
            }
        }
    }

    /// <summary>
    /// Pixel length of each track along the time axis; setting it recomputes the events area rect.
    /// </summary>
    public float trackLength
    {
        get
        {
            return _trackLength;
        }
        set
        {
            if (_trackLength != value)
            {
                _trackLength = value;
                _getEventsAreaRect();
            }
        }
    }

    public Material trackMaterial
    {
        get
        {
            return _trackMaterial;
        }
        set
        {
            if (_trackMaterial != value)
            {
                _trackMaterial = value;
                _setTrackMaterial();
            }
        }
    }

    public Material eventMaterial
    {
        get
        {
            return _eventMaterial;
        }
        set
        {
            if (_eventMaterial != value)
            {
                _eventMaterial = value;
                _setEventMaterial();
            }
        }
    }

    public Material timeMarkMaterial
    {
        get
        {
            return _timeMarkMaterial;
        }
        set
        {
            if (_timeMarkMaterial != value)
            {
                _timeMarkMaterial = value;
                _timeMark.setLineMaterial(timeMarkMaterial);
            }
        }
    }

    public Material timeMarkBgMaterial
    {
        get
        {
            return _timeMarkBgMaterial;
        }
        set
        {
            if (_timeMarkBgMaterial != value)
            {
                _timeMarkBgMaterial = value;
                _timeMark.setLineMaterial(_timeMarkBgMaterial);
            }
        }
    }

    public Material timeMarkPointerMaterial
    {
        get
        {
            return _timeMarkPointerMaterial;
        }
        set
        {
            if (_timeMarkPointerMaterial != value)
            {
                _timeMarkPointerMaterial = value;
                _timeMarkPointer.setLineMaterial(_timeMarkPointerMaterial);
            }
        }
    }

    public Color trackColor
    {
        get
        {
            return _trackColor;
        }
        set
        {
            if (_trackColor != value)
            {
                _trackColor = value;
                _setTrackColor();
            }
        }
    }

    public Color eventColor
    {
        get
        {
            return _eventColor;
        }
        set
        {
            if (_eventColor != value)
            {
                _eventColor = value;
                _setEventColor();
            }
        }
    }

    public Color timeMarkColor
    {
        get
        {
            return _timeMarkColor;
        }
        set
        {
            if (this._timeMarkColor != value)
            {
                this._timeMarkColor = value;
                _timeMark.setTimeMarkColor(this.timeMarkColor);
            }
        }
    }

    public Color timeMarkBgColor
    {
        get
        {
            return _timeMarkBgColor;
        }
        set
        {
            if (this._timeMarkBgColor != value)
            {
                this._timeMarkBgColor = value;
                _timeMark.setLineColor(this.timeMarkBgColor);
            }
        }
    }

    public Color timeMarkPointerColor
    {
        get
        {
            return _timeMarkPointerColor;
        }
        set
        {
            if (_timeMarkPointerColor != value)
            {
                _timeMarkPointerColor = value;
                _timeMarkPointer.setLineColor(this.timeMarkPointerColor);
            }
        }
    }

    /// <summary>
    /// Read by _moveTimeMarkPointer to choose between rebuilding and shifting the pointer.
    /// </summary>
    public bool isChangeTimeFactor
    {
        get
        {
            return _isChangeTimeFactor;
        }
        set
        {
            if (_isChangeTimeFactor != value)
            {
                _isChangeTimeFactor = value;
            }
        }
    }

    /// <summary>
    /// Read by _moveTimeMarkPointer when not zooming, and passed to PlayMarkerMoveToOutside
    /// listeners.
    /// </summary>
    public float trackOffset
    {
        get
        {
            return _trackOffset;
        }
        set
        {
            if (_trackOffset != value)
            {
                _trackOffset = value;
            }
        }
    }

    public float timeOffsetLength
    {
        get
        {
            return _timeOffsetLength;
        }
        set
        {
            if (_timeOffsetLength != value)
            {
                _timeOffsetLength = value;
            }
        }
    }

    /// <summary>
    /// A new width recomputes the title-area rect; existing track lines are not moved here.
    /// </summary>
    public float trackTitleLength
    {
        get
        {
            return _trackTitleLength;
        }
        set
        {
            if (_trackTitleLength != value)
            {
                _trackTitleLength = value;
                _getTrackTitleAreaRect();
            }
        }
    }

    /// <summary>
    /// TOP reserves timeMarkHeight at the start of the stacking axis; changing it restacks the
    /// tracks.
    /// </summary>
    public TimeMarkPosition timeMarkPosition
    {
        get
        {
            return _timeMarkPosition;
        }
        set
        {
            if (_timeMarkPosition != value)
            {
                _timeMarkPosition = value;
                _moveTrackY();
            }
        }
    }

    /// <summary>
    /// Number of ruler bars. A change rescales trackLength and, once the ruler exists, rebuilds the
    /// ruler and the tracks; init sets it from the option's totalTime.
    /// </summary>
    public int barLineCount
    {
        get
        {
            return _barLineCount;
        }
        set
        {
            if (_barLineCount != value)
            {
                isChangeTimeFactor = true;
                _barLineCount = value;
                trackLength = _barLineCount * _timeFactor;
                redrawViewWhenBarCountChange();
            }
        }
    }

    /// <summary>
    /// Space the ruler takes when it is on top; changing it restacks the tracks.
    /// </summary>
    public float timeMarkHeight
    {
        get
        {
            return _timeMarkHeight;
        }
        set
        {
            if (_timeMarkHeight != value)
            {
                _timeMarkHeight = value;
                _moveTrackY();
            }
        }
    }

    public float timeMarkPointerSpeed
    {
        get
        {
            return _timeMarkPointerSpeed;
        }
        set
        {
            if (_timeMarkPointerSpeed != value)
            {
                _timeMarkPointerSpeed = value;
            }
        }
    }

    public Camera camera
    {
        get
        {
            return _camera;
        }
    }

    /// <summary>
    /// Also drives active, so a hidden timeline stops polling input and drawing, and enables or
    /// disables the camera to match.
    /// </summary>
    public bool visible
    {
        get
        {
            return _visible;
        }
        set
        {
            if (_visible != value)
            {
                _visible = value;
                active = value;
                if (camera != null)
                {
                    camera.enabled = value;
                }
            }
        }
    }

    /// <summary>
    /// While false, _update returns at once: no input, no drawing and no border blink.
    /// </summary>
    public bool active
    {
        get
        {
            return _active;
        }
        set
        {
            if (_active != value)
            {
                _active = value;
            }
        }
    }

    public int vectorLineMaxPoints
    {
        get
        {
            return _vectorLineMaxPoints;
        }
    }

    public int timeLineType
    {
        get
        {
            return _timeLineType;
        }
        set
        {
            if (_timeLineType != value)
            {
                this._timeLineType = value;
            }
        }
    }

    public bool isShowIconToEvent
    {
        get
        {
            return _isShowIconToEvent;
        }
        set
        {
            if (_isShowIconToEvent != value)
            {
                _isShowIconToEvent = value;
            }
        }
    }


    /// <summary>
    /// Returns a copy, so callers cannot change the blink list.
    /// </summary>
    public int[] needTipTrackIdList
    {
        get
        {
            return _needTipTrackIdList.ToArray();
        }
    }

    public TimeLineFairyGUIObjectFactory timeLineFairyGUIObjectFactory
    {
        get
        {
            return _timeLineFairyGUIObjectFactory;
        }
        set
        {
            if (this._timeLineFairyGUIObjectFactory != value)
            {
                this._timeLineFairyGUIObjectFactory = value;
            }
        }
    }

    /// <summary>
    /// Builds the camera object only on the first call; any later call keeps it but replaces every
    /// list, so earlier tracks and events are no longer referenced. Property setters run in an
    /// order that needs the lists and the pointer to exist first.
    /// </summary>
    public void init(TimeLineCtrlOption timeLineCtrlOption)
    {
        if (_object == null)
        {
            _object = new GameObject("TimeLineCtrlObject");
            // The camera clears only depth, so it draws over whatever rendered before it, and it
            // renders only the named layer.
            _camera = _object.AddComponent<Camera>();
            _transform = _object.transform;
            _camera.clearFlags = CameraClearFlags.Depth;
            _camera.cullingMask = 1 << LayerMask.NameToLayer("Water");
            _camera.depth = 0;
            // The Vectrosity canvas is bound to this camera, moved to the same layer and parented
            // under the camera object, so the lines fall in what this camera renders.
            VectorLine.SetCanvasCamera(this._camera);
            VectorLine.canvas.gameObject.layer = LayerMask.NameToLayer("Water");
            VectorLine.canvas.transform.SetParent(this._object.transform, false);
            this._transform.localPosition = new Vector3(0f, 0f, -10f);
        }

        _itemBaseVectorLine = new ItemBaseVectorLine();
        _trackList = new List<Track>();
        _eventList = new List<Event>();
        _eventOverlapTipList = new List<EventOverlapArea>();
        _needTipTrackIdList = new List<int>();
        // Runs before the ruler exists, so redrawViewWhenBarCountChange only resets trackOffset
        // here.
        barLineCount = timeLineCtrlOption.totalTime;
        timeLineSize = new Vector2(timeLineCtrlOption.width, timeLineCtrlOption.height);
        _timeMarkPosition = TimeMarkPosition.TOP;
        // The pointer has to exist before the pointer material and colour setters below, since
        // those setters call into it.
        _createTimeMarkPointer();
        // The lists and the pointer exist now; the time mark takes its materials and colours when
        // createTimeMark makes it.
        trackMaterial = timeLineCtrlOption.trackMaterial;
        eventMaterial = timeLineCtrlOption.eventMaterial;
        _timeMarkMaterial = timeLineCtrlOption.timeMarkMaterial;
        _timeMarkBgMaterial = timeLineCtrlOption.timeMarkBgMaterial;
        timeMarkPointerMaterial = timeLineCtrlOption.timeMarkPointerMaterial;
        trackColor = timeLineCtrlOption.trackColor;
        eventColor = timeLineCtrlOption.eventColor;
        _timeMarkColor = timeLineCtrlOption.timeMarkColor;
        _timeMarkBgColor = timeLineCtrlOption.timeMarkBgColor;
        timeMarkPointerColor = timeLineCtrlOption.timeMarkPointerColor;
        // Registers _update as the repeating driver of input and drawing; the returned id is kept
        // in _timer.
        _timer = TimersEx.Add(0, -1, _update);
    }

    /// <summary>
    /// Places the viewport with y measured from the screen top. Unity's viewport counts from the
    /// bottom, so y is flipped: on a 1080-pixel screen, y 100 and height 300 give a viewport y of
    /// (1080-100-300)/1080, and cameraRect.y becomes 680 pixels.
    /// </summary>
    public void setPosition(Vector2 timeLineCtrlPosition)
    {
        _isSetTimeLinePosition = true;
        _timeLinePosition = timeLineCtrlPosition;
        _camera.rect = new Rect(timeLineCtrlPosition.x / Screen.width, (Screen.height - timeLineCtrlPosition.y - timeLineSize.y) / Screen.height, this.timeLineSize.x / Screen.width, this.timeLineSize.y / Screen.height);
        this.cameraRect = new Rect(_camera.rect.x * Screen.width, _camera.rect.y * Screen.height, _camera.rect.width * Screen.width, _camera.rect.height * Screen.height);
    }

    public Vector2 getPosition()
    {
        return _timeLinePosition;
    }

    /// <summary>
    /// Resizes the viewport. It keeps the current origin unless setPosition asked for one, then
    /// refreshes cameraRect, restacks the tracks and re-lays the ruler and pointer once they exist.
    /// </summary>
    private void _updateSize()
    {
        if (!_isSetTimeLinePosition)
        {
            _camera.rect = new Rect(this._camera.rect.x, this._camera.rect.y, this.timeLineSize.x / Screen.width, this.timeLineSize.y / Screen.height);
        }
        else
        {
            _isSetTimeLinePosition = false;
            _camera.rect = new Rect(this._timeLinePosition.x / Screen.width, (Screen.height - this._timeLinePosition.y - this.timeLineSize.y) / Screen.height, this.timeLineSize.x / Screen.width, this.timeLineSize.y / Screen.height);
        }
        this.cameraRect = new Rect(this._camera.rect.x * Screen.width, this._camera.rect.y * Screen.height, this._camera.rect.width * Screen.width, this._camera.rect.height * Screen.height);
        this._setTrackHeight();
        if (this._timeMark != null)
        {
            _moveTimeMarkPointer();
            this._timeMark.judguTimeMarkLinePosition();
        }
    }

    /// <summary>
    /// Events area in camera-local pixels, e.g. a width of 800 with a title column of 100 gives
    /// Rect(100, 0, 700, height) in landscape.
    /// </summary>
    private void _getEventsAreaRect()
    {
        if (landscapeMode)
        {
            _eventsAreaRect = new Rect(trackTitleLength, 0, timeLineSize.x - trackTitleLength, timeLineSize.y);
        }
        else
        {
            _eventsAreaRect = new Rect(0, trackTitleLength, timeLineSize.x, timeLineSize.y - trackTitleLength);
        }
    }

    /// <summary>
    /// The title column spans the whole camera extent across the time axis.
    /// </summary>
    private void _getTrackTitleAreaRect()
    {
        if (landscapeMode)
        {
            _tracksAreaRect = new Rect(0, 0, trackTitleLength, this._cameraRect.height);
        }
        else
        {
            _tracksAreaRect = new Rect(0, 0, this._cameraRect.width, trackTitleLength);
        }
    }

    /// <summary>
    /// Input runs before drawing so that changes from this frame's drag appear in the same frame.
    /// </summary>
    private void _update(System.Object param)
    {
        if (!this.active)
        {
            return;
        }
        this._checkInput();
        this._drawLine();
        this._makePromptOfTrack();
    }

    /// <summary>
    /// Redraws tracks and raises the depth of the dragged event and of every overlap marker. The
    /// pointer advances only while playing, and the ruler updates only once created.
    /// </summary>
    private void _drawLine()
    {
        this._drawTrackLine();
        if (_currentDragEventLine != null)
        {
            _currentDragEventLine.setDepth();
        }
        if (_selectionBox != null)
        {
            _selectionBox.update();
        }
        for (int i = _eventOverlapTipList.Count, j = 0; j < i; j++)
        {
            _eventOverlapTipList[j].setDepth();
        }
        if (_isPlay)
        {
            _runTimeMarkPointer();
        }
        if (this._timeMark != null)
        {
            this._timeMark.update();
        }
        this._timeMarkPointer.update();
    }

    /// <summary>
    /// The Tab key's state is passed as isCtrlDown (the multi-select modifier), and either Alt key
    /// selects cutting. Moving is handled every frame even with no button held, so hover icons
    /// follow the mouse; on touch devices only the first touch is read.
    /// </summary>
    private void _checkInput()
    {
        if (Input.mousePresent)
        {

            if (Input.GetMouseButtonDown(0))
            {
                _mouseDown = true;
                _onMouseDown(Input.mousePosition, Input.GetKey(KeyCode.Tab),
                             Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
            }
            else if (Input.GetMouseButtonUp(0))
            {
                _onMouseUp(Input.mousePosition, Input.GetKey(KeyCode.Tab),
                           Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
            }
            _onMouseMoving(Input.mousePosition, Input.GetKey(KeyCode.Tab), Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
        }
        else if (Input.touchSupported)
        {
            if (Input.touches.Length > 0)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    _mouseDown = true;
                    _onMouseDown(touch.position, Input.GetKey(KeyCode.Tab),
                                 Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    _onMouseUp(touch.position, Input.GetKey(KeyCode.Tab),
                           Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
                }
                _onMouseMoving(touch.position,  Input.GetKey(KeyCode.Tab), Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt));
            }
        }
        else
        {
            Debug.LogError("neither mouse nor a touch screen is presented!");
        }
    }

    /// <summary>
    /// Blinks the borders of tracks with overlaps on a one-second cycle: shown from 0.5 s, hidden
    /// again at 1 s, when the timer restarts.
    /// </summary>
    private void _makePromptOfTrack()
    {
        this._timeTotal += Time.deltaTime;
        if (this._timeTotal >= 0.5 && this._trackShowPrompt == false)
        {
            this._trackShowPrompt = true;
            this._changeTrackBorderVisible(this._trackShowPrompt);
        }
        if (this._timeTotal >= 1)
        {
            this._trackShowPrompt = false;
            this._changeTrackBorderVisible(this._trackShowPrompt);
            this._timeTotal = 0;
        }
    }

    /// <summary>
    /// Applies the blink state to every track whose id is in _needTipTrackIdList; other tracks keep
    /// their border.
    /// </summary>
    private void _changeTrackBorderVisible(bool borderVisible)
    {
        int needTipLength = this._needTipTrackIdList.Count;
        int trackLength = this._trackList.Count;
        for (int j = 0; j < needTipLength; j++)
        {
            for (int i = 0; i < trackLength; i++)
            {
                Track track = this._trackList[i];
                if (_needTipTrackIdList[j] == track.itemId)
                {
                    track.borderVisible = borderVisible;
                }
            }
        }
    }

    /// <summary>
    /// A ruler press returns early, having set _isClickInTimeMarkArea. Otherwise the screen point
    /// becomes camera-local and shifts by half a track height, e.g. cameraRect.y 200, trackHeight
    /// 20 and mouse y 250 give 250-(200-10) = 60; _onMouseMoving applies the same shift, so drag
    /// deltas line up.
    /// </summary>
    private void _onMouseDown(Vector3 clickPosition, bool isCtrlDown, bool isAltDown)
    {
        if (_clickPointInTimeMarkArea(clickPosition))
        {
            return;
        }
        if (_landscapeMode)
        {
            _preMousePosition = clickPosition - new Vector3(_cameraRect.x, _cameraRect.y - _trackHeight / 2, 0);
        }
        else
        {
            _preMousePosition = clickPosition - new Vector3(_cameraRect.x - _trackHeight / 2, _cameraRect.y, 0);
        }
        // No new hit test while a track drag is still active, so the current drag keeps its
        // _hitTestInfo.
        if (_currentDragTrack == null)
        {
            _hitTestInfo = _hitTest(_preMousePosition, isCtrlDown);
        }
    }

    /// <summary>
    /// Releases the ruler first (reporting the pointer with state UP), then finishes whatever the
    /// press hit, then evaluates the selection box, which runs on every release.
    /// </summary>
    private void _onMouseUp(Vector3 clickPosition, bool isCtrlDown, bool isAltDown)
    {
        if (_isClickInTimeMarkArea)
        {
            this._isClickInTimeMarkArea = false;
            _returnTimeMarkCell(MouseState.UP);
        }

        this._mouseDown = false;

        if (_hitTestInfo != null)
        {
            switch (this._hitTestInfo.lineType)
            {
                case LineType.trackLine:
                    // The dragged track snaps into the slot left empty by the last swap, rather
                    // than staying where the mouse left it.
                    if (_currentDragTrack != null)
                    {
                        _currentDragTrack.moveTo(_dragLineOldPosition);
                        _currentDragTrack.borderVisible = false;
                        _currentDragTrack = null;
                        if (_trackIndexChange != null)
                        {
                            _trackIndexChange();
                        }
                    }
                    break;

                // A moved centre drag sends its final move. An edge drag sends a final cut if Alt
                // is held at release and a final scale otherwise, whichever mode was used during
                // the drag.
                case LineType.eventLine:
                    if (_currentDragEventLine != null)
                    {
                        if (_hitTestInfo.clickPointRelativeLinePosition ==
                                    ClickPointRelativeLinePosition.LINE_CENTER &&
                                    _isMoveItem)
                        {
                            _eventMove(_currentDragEventLine, true);
                        }
                        else if (_isCutOrScale == true)
                        {
                            if (isAltDown)
                            {
                                _eventCut(_currentDragEventLine, true);
                            }
                            else
                            {
                                _eventScale(_currentDragEventLine, true);
                            }
                            _isCutOrScale = false;
                        }
                        // When the drag asked for scrolling, the reset waits for _moveTrackX,
                        // which runs it once the scroll arrives with the button up.
                        if (_isScrollbarMove == false)
                        {
                            _resetCurrentEvent();
                        }
                    }
                    break;

                default:
                    Debug.Log("There is no this type of line");
                    break;
            }
            _isMoveItem = false;
            _hitTestInfo = null;
        }
        _getSelectionBoxContainTheEvents();
    }

    private void _mouseClickTrack(int trackId)
    {
        if (_trackClick != null)
        {
            _trackClick(trackId);
        }
    }

    /// <summary>
    /// ItemData is built only when a listener exists; the times are the event's stored times, not
    /// derived from pixels.
    /// </summary>
    private void _mouseClickEvent(ItemBase item, HitTestInfo hitTestInfo)
    {
        if (_eventClick != null)
        {
            ItemData itemData = new ItemData();
            itemData.startTime = item.startTime;
            itemData.endTime = item.endTime;
            itemData.itemId = item.itemId;
            itemData.parentId = item.parent.itemId;
            itemData.clickPointRelativeLinePosition = hitTestInfo.clickPointRelativeLinePosition;
            _eventClick(itemData);
        }
    }

    private void _eventMove(Event eventLine, bool isFinish)
    {
        if (_eventMoveCallBack != null)
        {
            _eventMoveCallBack(setMoveOrScaleCallBackData(eventLine, isFinish));
        }
    }

    /// <summary>
    /// Converts the event's current line ends back to times. With timeOffsetLength -50, a start x
    /// of 300, a title column of 100 and factor 10: (50 + 300 - 100) / 10 = 25.
    /// </summary>
    private ItemData setMoveOrScaleCallBackData(Event eventLine, bool isFinish)
    {
        ItemData itemData = new ItemData();
        if (landscapeMode)
        {
            itemData.startTime = (Mathf.Abs(timeOffsetLength) + eventLine.startPostion.x - trackTitleLength) / timeFactor;
            itemData.endTime = (Mathf.Abs(timeOffsetLength) + eventLine.endPosition.x - trackTitleLength) / timeFactor;
        }
        else
        {
            itemData.startTime = (Mathf.Abs(timeOffsetLength) + eventLine.startPostion.y - trackTitleLength) / timeFactor;
            itemData.endTime = (Mathf.Abs(timeOffsetLength) + eventLine.endPosition.y - trackTitleLength) / timeFactor;
        }
        itemData.itemId = eventLine.itemId;
        itemData.parentId = eventLine.parent.itemId;
        itemData.isFinish = isFinish;
        return itemData;
    }

    private void _eventScale(Event eventLine, bool isFinish)
    {
        if (_eventScaleCallBack != null)
        {
            _eventScaleCallBack(setMoveOrScaleCallBackData(eventLine, isFinish));
        }
    }

    private void _eventCut(Event eventLine, bool isFinish)
    {
        if (_eventCutCallBack != null)
        {
            _eventCutCallBack(setMoveOrScaleCallBackData(eventLine, isFinish));
        }
    }

    /// <summary>
    /// Each add method replaces the one stored listener of its kind; listeners are not combined.
    /// </summary>
    public void addTrackClickCallback(TrackClick trackClick)
    {
        this._trackClick = trackClick;
    }

    public void clearTrackClickCallback()
    {
        _trackClick = null;
    }

    public void addEventClickCallback(EventClick eventClick)
    {
        this._eventClick = eventClick;
    }

    public void clearEventClickCallback()
    {
        _eventClick = null;
    }


    public void addEventMoveCallbadk(EventMove eventMoveCallbadk)
    {
        this._eventMoveCallBack = eventMoveCallbadk;
    }

    public void clearEventMoveCallback()
    {
        _eventMoveCallBack = null;
    }

    public void addEventScaleCallbadk(EventScale eventScaleCallbadk)
    {
        this._eventScaleCallBack = eventScaleCallbadk;
    }

    public void clearEventScaleCallback()
    {
        _eventScaleCallBack = null;
    }

    public void addPlayMarkerMoveToOutside(PlayMarkerMoveToOutside playMarkerMoveToOutsideCallback)
    {
        this._playMarkerMoveToOutside = playMarkerMoveToOutsideCallback;
    }

    public void clearPlayMarkerMoveToOutside()
    {
        _playMarkerMoveToOutside = null;
    }

    public void addPlayMarkerStopMove(PlayMarkerStopMove playMarkerStopMoveCallback)
    {
        _playMarkerStopMove = playMarkerStopMoveCallback;
    }

    public void clearPlayMarkerStopMove()
    {
        _playMarkerStopMove = null;
    }



    public void addEventSelectedCallback(EventSelected eventSelected)
    {
        _eventSelected = eventSelected;
    }

    public void clearEventSelectedCallback()
    {
        _eventSelected = null;
    }

    public void addEventCutCallback(EventCut eventCutCallBack)
    {
        this._eventCutCallBack = eventCutCallBack;
    }

    public void clearEventCutCallback()
    {
        this._eventCutCallBack = null;
    }

    public void addEventCancelSelcetCallback(EventCancelSelcet eventCancelSelcet)
    {
        this._eventCancelSelcet = eventCancelSelcet;
    }

    public void clearEventCancelSelcetCallback()
    {
        this._eventCancelSelcet = null;
    }

    public void addEventUnderTheMouseCallback(EventUnderTheMouse eventUnderTheMouse)
    {
        this._eventUnderTheMouse = eventUnderTheMouse;
    }

    public void clearEventUnderTheMouseCallback()
    {
        this._eventUnderTheMouse = null;
    }


    public void addTrackIndexChangeCallback(TrackIndexChange trackIndexChange)
    {
        this._trackIndexChange = trackIndexChange;
    }

    public void clearTrackReplaceThePositionWithEachOtherCallback()
    {
        this._trackIndexChange = null;
    }

    /// <summary>
    /// Events take priority: track titles are tested only when no event was hit, and lineType is
    /// filled in by this method, not by the helpers.
    /// </summary>
    private HitTestInfo _hitTest(Vector3 currentClickPosition, bool isCtrlDown)
    {
        HitTestInfo hitTestInfo = _getSelectEventLine(currentClickPosition, isCtrlDown);
        if (hitTestInfo != null)
        {
            hitTestInfo.lineType = LineType.eventLine;
        }
        if (hitTestInfo == null)
        {
            hitTestInfo = _getSelectedTrackLine(currentClickPosition);

            if (hitTestInfo != null)
            {
                hitTestInfo.lineType = LineType.trackLine;
            }
        }
        return hitTestInfo;
    }

    /// <summary>
    /// Without the modifier, a press in the events area first clears every event's border. It then
    /// finds the first track whose box holds the point, sorts its children by start time and scans
    /// from the end, so the latest-starting event wins where events overlap; children that are not
    /// exactly Event are skipped.
    /// </summary>
    private HitTestInfo _getSelectEventLine(Vector3 clickPosition, bool isCtrlDown)
    {
        HitTestInfo hitTestInfo = null;
        if (this._eventsAreaRect.Contains(clickPosition))
        {
            _hideFairyGUIInIcon();
            if (isCtrlDown == false)
            {
                for (int k = _eventList.Count, i = 0; i < k; i++)
                {
                    _eventList[i].borderVisible = false;
                }
            }

            for (int n = _trackList.Count, j = 0; j < n; j++)
            {
                Track track = _trackList[j];
                if (track.getBoundingBox().Contains(clickPosition))
                {
                    List<ItemBase> childList = track.getChildren();
                    childList.Sort(delegate (ItemBase itemBase1, ItemBase itemBase2)
                    {
                        return itemBase1.startTime.CompareTo(itemBase2.startTime);
                    });
                    int leng = childList.Count - 1;
                    for (int i = leng; i >= 0; i--)
                    {
                        ItemBase item = childList[i];
                        if (typeof(Event) != item.GetType())
                        {
                            continue;
                        }
                        Rect rect = item.getBoundingBox();
                        hitTestInfo = _getSelectLine(clickPosition, rect, item.itemId);
                        if (hitTestInfo != null)
                        {
                            // The pressed event's overlap markers are removed before anything
                            // else; _resetCurrentEvent rebuilds them after the drag.
                            _destoryEventOverlap(item);
                            _eventShowClickStateIcon(item, clickPosition);
                            // With the modifier, a press toggles the event in and out of the
                            // collected selection. Without it, the press records the drag origin,
                            // raises EventClick and marks the event as selected.
                            if (isCtrlDown)
                            {
                                this._isClickSelectedEvent = true;
                                if (item.borderVisible)
                                {
                                    item.borderVisible = false;
                                    _RemoveDateWhenSelectingByCtrlKeyEvent(item.itemId);
                                }
                                else
                                {
                                    _throughTheCtrkKeyToSelectTheEvent(item);
                                    item.borderVisible = true;
                                }
                            }
                            else
                            {
                                _dragLineOldPosition = rect.position;
                                _mouseClickEvent(item, hitTestInfo);
                                item.borderVisible = true;
                            }
                            break;
                        }
                    }
                    // Only the first track holding the point is searched, even when no event in it
                    // was hit.
                    break;
                }
            }
            // A miss in the events area without the modifier raises the cancel-selection callback.
            if (hitTestInfo == null)
            {
                if (isCtrlDown == false)
                {
                    if (this._eventCancelSelcet != null)
                    {
                        this._eventCancelSelcet();
                    }
                }
            }
        }
        return hitTestInfo;
    }

    /// <summary>
    /// Tests each track's title strip, built as Rect(0, track.y, trackTitleLength, track.height) in
    /// landscape. The first hit raises TrackClick, records the slot the track came from and the
    /// list index that later swaps update.
    /// </summary>
    private HitTestInfo _getSelectedTrackLine(Vector3 clickPosition)
    {
        HitTestInfo hitTestInfo = null;
        if (_tracksAreaRect.Contains(clickPosition))
        {
            for (int i = _trackList.Count, j = 0; j < i; j++)
            {
                Track track = _trackList[j];
                Rect container = track.getBoundingBox();
                if (landscapeMode)
                {
                    hitTestInfo = _getSelectLine(clickPosition, new Rect(0, container.y, trackTitleLength, container.height), track.itemId);
                }
                else
                {
                    hitTestInfo = _getSelectLine(clickPosition, new Rect(container.x, 0, container.width, trackTitleLength), track.itemId);
                }
                if (hitTestInfo != null)
                {
                    _dragLineOldPosition = container.position;
                    _mouseClickTrack(track.itemId);
                    track.borderVisible = true;
                    hitTestInfo.trackIndex = j;
                    break;
                }
            }
        }
        return hitTestInfo;
    }

    /// <summary>
    /// Returns null when the point is outside lineRect; otherwise it fills lineId and the hit zone.
    /// </summary>
    private HitTestInfo _getSelectLine(Vector3 clickPosition, Rect lineRect, int lineId)
    {
        HitTestInfo hitTestInfo = null;
        if (lineRect.Contains(clickPosition))
        {
            hitTestInfo = new HitTestInfo();
            hitTestInfo.lineId = lineId;
            hitTestInfo = _getClickPointRelativeLinePosition(lineRect, clickPosition, hitTestInfo);
        }
        return hitTestInfo;
    }

    /// <summary>
    /// Each end of a line has a 5-pixel edge zone. In landscape, a rect at x 100 and width 50 gives
    /// LEFT for x 103, RIGHT for 147 and CENTER for 120. A rect 10 pixels wide or less has no
    /// centre and is split in half: at width 8, a click 3 pixels in is LEFT.
    /// </summary>
    private HitTestInfo _getClickPointRelativeLinePosition(Rect lineRect, Vector3 clickPosition, HitTestInfo hitTestInfo)
    {
        if (_landscapeMode)
        {
            if (lineRect.width <= 10)
            {
                if (lineRect.x <= clickPosition.x && clickPosition.x <= (lineRect.x + lineRect.width * 0.5f))
                {
                    hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_LEFT;
                }
                else
                {
                    hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_RIGHT;
                }
            }
            else if (lineRect.x <= clickPosition.x && clickPosition.x <= (lineRect.x + 5))
            {
                hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_LEFT;
            }
            else if ((lineRect.x + lineRect.width - 5) <= clickPosition.x && clickPosition.x <= (lineRect.x + lineRect.width))
            {
                hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_RIGHT;
            }
            else
            {
                hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_CENTER;
            }
        }
        else
        {
            if (lineRect.width <= 10)
            {
                if (lineRect.y <= clickPosition.y && clickPosition.y <= (lineRect.y + lineRect.height * 0.5f))
                {
                    hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_LEFT;
                }
                else
                {
                    hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_RIGHT;
                }
            }
            else if (lineRect.y <= clickPosition.y && clickPosition.y <= (lineRect.y + 5))
            {
                hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_LEFT;
            }
            else if ((lineRect.y + lineRect.height - 5) <= clickPosition.y && clickPosition.y <= (lineRect.y + lineRect.height))
            {
                hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_RIGHT;
            }
            else
            {
                hitTestInfo.clickPointRelativeLinePosition = ClickPointRelativeLinePosition.LINE_CENTER;
            }
        }

        return hitTestInfo;
    }

    /// <summary>
    /// Shows the marker icon only when the press lands on an edge zone (non-zero position). The
    /// icon is made on first use and attached to _currentItemBase just while setPosition runs, then
    /// detached again; its y is placed one item height past the event's y.
    /// </summary>
    private void _eventShowClickStateIcon(ItemBase currentevent, Vector3 position)
    {
        Vector2 vector2 = this._GetPositionForEventToolsIcon(currentevent.getBoundingBox(), position);
        if (vector2 != Vector2.zero)
        {
            if (this.fairyGUIInIcon == null)
            {
                timeLineFairyGUIObjectFactory.iconType = IconType.ABOVE;
                UIObject uIObject = timeLineFairyGUIObjectFactory.createImage();
                this.fairyGUIInIcon = new TimeLineFairyGUIImage();
                this.fairyGUIInIcon.iconType = IconType.ABOVE;
                this.fairyGUIInIcon.timeLineCtrl = this;
                this.fairyGUIInIcon.uIObject = uIObject;
            }
            if (this._currentItemBase != null)
            {
                this._currentItemBase.addChild(this.fairyGUIInIcon);
                this.fairyGUIInIcon.visible = this.isShowIconToEvent;
                this.fairyGUIInIcon.setPosition(new Vector2(vector2.x, currentevent.getBoundingBox().y + this._currentItemBase.getBoundingBox().height));
                this._currentItemBase.removeChild(this.fairyGUIInIcon);
            }
        }
    }

    /// <summary>
    /// The ruler's hit band is timeMarkHeight thick and centred on the ruler line, e.g. a line at y
    /// 480 with height 50 covers 455 to 505. In landscape it starts at the ruler's x, or at 0 when
    /// the ruler has scrolled left of the view.
    /// </summary>
    private bool _clickPointInTimeMarkArea(Vector3 clickPosition)
    {
        if (_timeMark == null)
        {
            return false;
        }
        // The ruler test uses plain camera-local coordinates, without the half-track shift that
        // the other hit tests use.
        Vector2 clickPoint = new Vector2(clickPosition.x - _cameraRect.x, clickPosition.y - _cameraRect.y);
        Rect rect;
        rect = new Rect();
        if (_landscapeMode)
        {
            if (_timeMark.startPostion.x < 0)
            {
                rect = new Rect(0, _timeMark.startPostion.y - timeMarkHeight * 0.5f, cameraRect.width, timeMarkHeight);
            }
            else
            {
                rect = new Rect(_timeMark.startPostion.x, _timeMark.startPostion.y - timeMarkHeight * 0.5f, cameraRect.width, timeMarkHeight);
            }
        }
        else
        {
            rect = new Rect(_timeMark.startPostion.x - timeMarkHeight * 0.5f, _timeMark.startPostion.y, timeMarkHeight, cameraRect.height);
        }
        if (rect.Contains(clickPoint))
        {
            this._isClickInTimeMarkArea = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The shifted position is stored for getTrackRelativeToCurrentMousePosition and for the
    /// selection box. Drag logic runs only while the button is held; hover icons and shortcuts run
    /// every frame.
    /// </summary>
    private void _onMouseMoving(Vector3 clickPosition, bool isCtrlDown, bool isAltDown)
    {
        if (_landscapeMode)
        {
            clickPosition -= new Vector3(_cameraRect.x, _cameraRect.y - _trackHeight / 2, 0);
        }
        else
        {
            clickPosition -= new Vector3(_cameraRect.x - _trackHeight / 2, _cameraRect.y, 0);
        }
        _currentMousePosition = clickPosition;

        if (_mouseDown)
        {
            _judgeMoveOnMouseDown(clickPosition, isAltDown);
        }

        _judgeMouseMove(clickPosition, isAltDown);

        //快捷键
        _shortcutsToJudge(isCtrlDown);
    }

    /// <summary>
    /// _MouseDelta is measured against the previous frame. In a ruler drag the pointer follows the
    /// mouse on the time axis, and any movement reports the pointer with state DOWN.
    /// </summary>
    private void _judgeMoveOnMouseDown(Vector3 clickPosition, bool isAltDown)
    {
        _MouseDelta = clickPosition - _preMousePosition;
        if (_isClickInTimeMarkArea)
        {
            if (_landscapeMode)
            {
                _drawTimeMarkPointer(new Vector2(clickPosition.x, _timeMarkPointer.startPostion.y));
                if (Mathf.Abs(_MouseDelta.x) > 0)
                {
                    _returnTimeMarkCell(MouseState.DOWN);
                }
            }
            else
            {
                _drawTimeMarkPointer(new Vector2(_timeMarkPointer.startPostion.x, clickPosition.y));
                if (Mathf.Abs(_MouseDelta.y) > 0)
                {
                    _returnTimeMarkCell(MouseState.DOWN);
                }
            }
            _preMousePosition = clickPosition;
            return;
        }

        if (_hitTestInfo != null)
        {
            // Updated before the switch, so the next frame's delta starts from here.
            this._preMousePosition = clickPosition;
            switch (_hitTestInfo.lineType)
            {
                case LineType.trackLine:
                    // On the first drag frame the pressed track is looked up by id and its
                    // position becomes the starting point of the accumulated drag position.
                    if (_currentDragTrack == null)
                    {
                        for (int n = _trackList.Count, i = 0; i < n; i++)
                        {
                            Track track = _trackList[i];
                            if (track.itemId == _hitTestInfo.lineId)
                            {
                                this._currentDragTrack = track;
                                this._currentDragLinePosition = this._currentDragTrack.getBoundingBox().position;
                                break;
                            }
                        }
                    }
                    break;

                case LineType.eventLine:
                    // On the first drag frame the pressed event is looked up by id; its grab
                    // position is stored for both the running drag and a possible return.
                    if (_currentDragEventLine == null)
                    {
                        for (int n = _eventList.Count, i = 0; i < n; i++)
                        {
                            Event eventLine = _eventList[i];
                            if (eventLine.itemId == _hitTestInfo.lineId)
                            {
                                this._currentDragEventLine = eventLine;
                                this._currentDragLinePosition = eventLine.getBoundingBox().position;
                                this._currentDragLineStartPosition = this._currentDragLinePosition;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // If Alt changes during an edge drag, the previous mode is closed with a
                        // final callback: pressing Alt ends scaling, releasing it ends cutting.
                        // The next edge step then reports in the new mode.
                        if (_isCutOrScale == true)
                        {
                            if (this._preAltState != isAltDown)
                            {
                                if (isAltDown)
                                {
                                    _eventScale(_currentDragEventLine, true);
                                }
                                else
                                {
                                    _eventCut(_currentDragEventLine, true);
                                }
                                this._isCutOrScale = false;
                            }
                        }

                        this._preAltState = isAltDown;
                    }
                    break;
                default:
                    Debug.Log("There is no this type of line");
                    break;
            }
            // Movement is applied only when the mouse actually moved, and every frame delta adds
            // to _currentDragLinePosition.
            if (Mathf.Abs(_MouseDelta.x) > 0 || Mathf.Abs(_MouseDelta.y) > 0)
            {
                _hideFairyGUIInIcon();
                _currentDragLinePosition += _MouseDelta;
                switch (_hitTestInfo.lineType)
                {
                    case LineType.trackLine:
                        // The dragged track follows the mouse only along the stacking axis and
                        // only when no swap tween is running; its position on the time axis is
                        // kept.
                        if (_isChangeTrackPositionFinish)
                        {
                            if (_landscapeMode)
                            {
                                _currentDragTrack.moveTo(new Vector2(_currentDragTrack.startPostion.x, _currentDragLinePosition.y));
                            }
                            else
                            {
                                _currentDragTrack.moveTo(new Vector2(_currentDragLinePosition.x, _currentDragTrack.startPostion.y));
                            }
                            _judgeLineMoveDirectionAndChangePosition();
                        }
                        break;

                    case LineType.eventLine:
                        Rect currentDragEventLineRect = _currentDragEventLine.getBoundingBox();
                        switch (_hitTestInfo.clickPointRelativeLinePosition)
                        {
                            // A left-edge drag sets the start from the accumulated drag position
                            // and keeps the end at the current right edge.
                            case ClickPointRelativeLinePosition.LINE_LEFT:
                                if (_landscapeMode)
                                {
                                    _scaleOrCutEvent(_currentDragEventLine,
                                                     (_currentDragLinePosition.x + Mathf.Abs(timeOffsetLength) -
                                                      trackTitleLength) / timeFactor,
                                                     (currentDragEventLineRect.x + currentDragEventLineRect.width +
                                                      Mathf.Abs(timeOffsetLength) - trackTitleLength) / timeFactor,
                                                     isAltDown);
                                }
                                else
                                {
                                    _scaleOrCutEvent(_currentDragEventLine,
                                                     (_currentDragLinePosition.y + Mathf.Abs(timeOffsetLength) -
                                                      trackTitleLength) / timeFactor,
                                                     (currentDragEventLineRect.y + currentDragEventLineRect.height +
                                                      Mathf.Abs(timeOffsetLength) - trackTitleLength) / timeFactor,
                                                     isAltDown);
                                }
                                break;

                            // A centre drag moves the whole event to the accumulated position and
                            // reports an interim move.
                            case ClickPointRelativeLinePosition.LINE_CENTER:
                                if (_landscapeMode)
                                {
                                    _moveEventAndSendEventInfo(_currentDragEventLine, _currentDragLinePosition.x);
                                }
                                else
                                {
                                    _moveEventAndSendEventInfo(_currentDragEventLine, _currentDragLinePosition.y);
                                }
                                break;

                            // A right-edge drag keeps the start and extends the end by this
                            // frame's delta. With a rect at x 200 and width 100, no scroll, a
                            // title column of 100, factor 10 and a delta of 5: start 10 and end
                            // (300 + 5 - 100) / 10 = 20.5.
                            case ClickPointRelativeLinePosition.LINE_RIGHT:
                                if (_landscapeMode)
                                {
                                    _scaleOrCutEvent(_currentDragEventLine,
                                                     (currentDragEventLineRect.x + Mathf.Abs(timeOffsetLength) -
                                                      trackTitleLength) / timeFactor,
                                                     (currentDragEventLineRect.x + currentDragEventLineRect.width +
                                                      Mathf.Abs(timeOffsetLength) + _MouseDelta.x -
                                                      trackTitleLength) / timeFactor,
                                                     isAltDown);
                                }
                                else
                                {
                                    _scaleOrCutEvent(_currentDragEventLine,
                                                     (currentDragEventLineRect.y + Mathf.Abs(timeOffsetLength) -
                                                      trackTitleLength) / timeFactor,
                                                     (currentDragEventLineRect.y + currentDragEventLineRect.height +
                                                      Mathf.Abs(timeOffsetLength) + _MouseDelta.y -
                                                      trackTitleLength) / timeFactor,
                                                     isAltDown);
                                }
                                break;
                            default:
                                Debug.Log("There is no this position of line");
                                break;
                        }
                        break;
                    default:
                        Debug.Log("There is no this type of line");
                        break;
                }
            }
        }
        else
        {
            // A drag that began on nothing draws the selection box.
            _drawSelectionBox();
        }
    }

    /// <summary>
    /// Both corners have to lie in the events area. The first qualifying frame only creates the
    /// box, and drawing starts on the next one; each corner is shifted back by half a track height
    /// to undo the input shift.
    /// </summary>
    private void _drawSelectionBox()
    {
        if (this._eventsAreaRect.Contains(_preMousePosition) && this._eventsAreaRect.Contains(this._currentMousePosition) && _hitTestInfo == null)
        {
            if (this._selectionBox == null)
            {
                this._selectionBox = new SelectionBox();
                this._selectionBox.parent = this._itemBaseVectorLine;
                this._itemBaseVectorLine.addChild(this._selectionBox);
            }
            else
            {
                this._selectionBox.visible = true;
                if (landscapeMode)
                {
                    this._selectionBox.drawSelectionBox(this.cameraRect, (Vector2)this._preMousePosition - new Vector2(0, this._trackHeight * 0.5f), (Vector2)this._currentMousePosition - new Vector2(0, this._trackHeight * 0.5f));
                }
                else
                {
                    this._selectionBox.drawSelectionBox(this.cameraRect, (Vector2)this._preMousePosition - new Vector2(this._trackHeight * 0.5f, 0), (Vector2)this._currentMousePosition - new Vector2(this._trackHeight * 0.5f, 0));
                }

            }
        }
    }


    /// <summary>
    /// Swaps with any other track whose slot the dragged position has entered: in landscape when
    /// the dragged y lies strictly between that track's y and y + trackHeight, in portrait when the
    /// dragged x lies strictly between x - trackHeight and x.
    /// </summary>
    private void _judgeLineMoveDirectionAndChangePosition()
    {
        for (int n = _trackList.Count, i = 0; i < n; i++)
        {
            Track compareTrack = _trackList[i];
            if (compareTrack == _currentDragTrack)
            {
                continue;
            }
            Vector3 position = compareTrack.getBoundingBox().position;

            if (_landscapeMode)
            {
                if ((_currentDragLinePosition.y < position.y + _trackHeight) &&
                    (_currentDragLinePosition.y > position.y))
                {
                    _changeTrackPosition(compareTrack, i);
                }
            }
            else
            {
                if ((_currentDragLinePosition.x + _trackHeight > position.x) &&
                    (_currentDragLinePosition.x < position.x))
                {
                    _changeTrackPosition(compareTrack, i);
                }
            }
        }
    }

    /// <summary>
    /// Tweens the other track over 0.08 s into the slot the dragged track left. The dragged track's
    /// home slot becomes the other track's old slot, and the two list entries are swapped so list
    /// order matches the display. The guard flag blocks further swaps until the tween completes.
    /// </summary>
    private void _changeTrackPosition(Track doCompareLineInfo, int doCompareTrackIndex)
    {
        if (_isChangeTrackPositionFinish)
        {
            Vector3 trackOldPosition = this._dragLineOldPosition;
            this._isChangeTrackPositionFinish = false;
            Vector3 trackPosition = doCompareLineInfo.getBoundingBox().position;
            Vector3 trackNewPosition = new Vector3(trackPosition.x, trackPosition.y, trackPosition.z);

            DOTween.To(() =>
            {
                return trackNewPosition;
            },
            x =>
            {
                trackNewPosition = x;
            },
            trackOldPosition,
            0.08f).OnUpdate(() =>
            {
                doCompareLineInfo.moveTo(trackNewPosition);
            }).OnComplete(() =>
            {
                _trackLineChangePositionFinish();
            });

            this._dragLineOldPosition = trackPosition;
            _trackList[_hitTestInfo.trackIndex] = doCompareLineInfo;
            _trackList[doCompareTrackIndex] = _currentDragTrack;
            _hitTestInfo.trackIndex = doCompareTrackIndex;
            if (_trackIndexChange != null)
            {
                _trackIndexChange();
            }
        }
    }

    private void _trackLineChangePositionFinish()
    {
        this._isChangeTrackPositionFinish = true;
    }

    /// <summary>
    /// Renames the first track with this id and returns false when none matches.
    /// </summary>
    public bool setTrackLineName(int trackLineId, string trackLineName)
    {
        bool setOrNo = false;
        for (int i = _trackList.Count, j = 0; j < i; j++)
        {
            Track track = _trackList[j];
            if (track.itemId == trackLineId)
            {
                track.setName(trackLineName);
                setOrNo = true;
                break;
            }
        }
        return setOrNo;
    }

    /// <summary>
    /// Renames the first event with this id and returns false when none matches.
    /// </summary>
    public bool setEventLineName(int eventLineId, string eventLineName)
    {
        bool setOrNo = false;
        for (int i = _eventList.Count, j = 0; j < i; j++)
        {
            Event eventLine = _eventList[j];
            if (eventLine.itemId == eventLineId)
            {
                eventLine.setName(eventLineName);
                setOrNo = true;
                break;
            }
        }
        return setOrNo;
    }

    private void _judgeMouseMove(Vector3 clickPosition, bool isAltDown)
    {
        _EventShowToolIcon(clickPosition, isAltDown);
    }

    /// <summary>
    /// The moment the modifier goes down, every already-bordered event joins the collection;
    /// without a modifier click in progress this does not raise EventSelected. Release drops the
    /// collection. Select-all needs the modifier (the Tab state passed as isCtrlDown) together with
    /// A pressed this frame.
    /// </summary>
    private void _shortcutsToJudge(bool isCtrlDown)
    {
        //ctrl键，按住选择多个，放开则清除
        if (_preCtrlState != isCtrlDown)
        {
            if (isCtrlDown == true)
            {
                for (int n = _eventList.Count, i = 0; i < n; i++)
                {
                    Event eventLine = _eventList[i];
                    if (eventLine.borderVisible == true)
                    {
                        _throughTheCtrkKeyToSelectTheEvent(eventLine);
                    }
                }
            }
            else
            {
                _itemDatas = null;
            }
        }
        _preCtrlState = isCtrlDown;
        //ctrl+A 全选
        if (isCtrlDown && Input.GetKeyDown(KeyCode.A))
        {
            selectAllEvent();
        }
    }

    /// <summary>
    /// Hovering an edge zone shows the cut icon when Alt is held and the scale icon otherwise,
    /// hiding the other one. Off any edge zone both icons are hidden. Each icon is made on first
    /// use and positioned through _currentItemBase in the same attach, position, detach way as the
    /// marker icon.
    /// </summary>
    private void _EventShowToolIcon(Vector3 clickPosition, bool isAltDown)
    {
        Vector2 vector2 = this._GetEventForShowIcon(clickPosition);
        if (vector2 != Vector2.zero)
        {
            if (isAltDown == true)
            {
                _hideFairyGUIZoomIcon();

                if (fairyGUICutIcon == null)
                {
                    timeLineFairyGUIObjectFactory.iconType = IconType.CUT;
                    UIObject uIObject = timeLineFairyGUIObjectFactory.createImage();
                    this.fairyGUICutIcon = new TimeLineFairyGUIImage();
                    this.fairyGUICutIcon.iconType = IconType.CUT;
                    this.fairyGUICutIcon.timeLineCtrl = this;
                    this.fairyGUICutIcon.uIObject = uIObject;
                }
                _currentItemBase.addChild(fairyGUICutIcon);
                this.fairyGUICutIcon.visible = this.isShowIconToEvent;
                fairyGUICutIcon.setPosition(vector2);
                _currentItemBase.removeChild(fairyGUICutIcon);
            }
            else
            {
                _hideFairyGUICutIcon();

                if (fairyGUIZoomIcon == null)
                {
                    timeLineFairyGUIObjectFactory.iconType = IconType.SCALE;
                    UIObject uIObject = timeLineFairyGUIObjectFactory.createImage();
                    this.fairyGUIZoomIcon = new TimeLineFairyGUIImage();
                    this.fairyGUIZoomIcon.iconType = IconType.SCALE;
                    this.fairyGUIZoomIcon.timeLineCtrl = this;
                    this.fairyGUIZoomIcon.uIObject = uIObject;
                }

                _currentItemBase.addChild(fairyGUIZoomIcon);
                this.fairyGUIZoomIcon.visible = this.isShowIconToEvent;
                fairyGUIZoomIcon.setPosition(vector2);
                _currentItemBase.removeChild(fairyGUIZoomIcon);
            }
        }
        else
        {
            _hideFairyGUICutIcon();

            _hideFairyGUIZoomIcon();
        }
    }

    private void _hideFairyGUICutIcon()
    {
        if (fairyGUICutIcon != null)
        {
            this.fairyGUICutIcon.visible = false;
        }
    }

    private void _hideFairyGUIZoomIcon()
    {
        if (fairyGUIZoomIcon != null)
        {
            this.fairyGUIZoomIcon.visible = false;
        }
    }

    private void _hideFairyGUIInIcon()
    {
        if (fairyGUIInIcon != null)
        {
            this.fairyGUIInIcon.visible = false;
        }
    }

    /// <summary>
    /// Scans every child of the track under the mouse in list order, of any type, and stops at the
    /// first one containing the point. It raises EventUnderTheMouse with that child's parent track
    /// id only when the child differs from the previous hover. It returns the edge-icon position,
    /// or zero when the point is inside but not on an edge.
    /// </summary>
    private Vector2 _GetEventForShowIcon(Vector3 clickPosition)
    {
        Vector2 vector2 = Vector2.zero;
        if (_eventsAreaRect.Contains(clickPosition))
        {
            for (int n = _trackList.Count, j = 0; j < n; j++)
            {
                Track track = _trackList[j];
                if (track.getBoundingBox().Contains(clickPosition))
                {
                    List<ItemBase> childList = track.getChildren();
                    for (int m = childList.Count, i = 0; i < m; i++)
                    {
                        ItemBase item = childList[i];
                        float timeLength = (item.endTime - item.startTime) * timeFactor;
                        Rect rect = item.getBoundingBox();
                        if (rect.Contains(clickPosition))
                        {
                            vector2 = _GetPositionForEventToolsIcon(rect, clickPosition);
                            if (_currentItemBase == null)
                            {
                                if (_eventUnderTheMouse != null)
                                {
                                    _eventUnderTheMouse(item.parent.itemId);
                                }
                            }
                            else if (_currentItemBase.itemId != item.itemId && _eventUnderTheMouse != null)
                            {
                                _eventUnderTheMouse(item.parent.itemId);
                            }
                            _currentItemBase = item;
                            return vector2;
                        }
                    }
                }
            }
        }
        return vector2;
    }

    /// <summary>
    /// Returns where an edge icon goes, or Vector2.zero when the point is in neither 5-pixel edge
    /// zone. In landscape, a rect at x 100 with width 50 gives (100, y) for x 102 and (150, y) for
    /// x 148; a rect 10 pixels wide or less always gives its midpoint.
    /// </summary>
    private Vector2 _GetPositionForEventToolsIcon(Rect itemBaseRect, Vector3 clickPosition)
    {
        Vector2 vector2 = Vector2.zero;
        if (landscapeMode)
        {
            if (itemBaseRect.width <= 10)
            {
                vector2 = new Vector2(itemBaseRect.x + itemBaseRect.width * 0.5f, itemBaseRect.y);
            }
            else if (itemBaseRect.x <= clickPosition.x && clickPosition.x <= (itemBaseRect.x + 5))
            {
                vector2 = new Vector2(itemBaseRect.x, itemBaseRect.y);
            }
            else if ((itemBaseRect.x + itemBaseRect.width - 5) <= clickPosition.x && clickPosition.x <= (itemBaseRect.x + itemBaseRect.width))
            {
                vector2 = new Vector2(itemBaseRect.x + itemBaseRect.width, itemBaseRect.y);
            }
        }
        else
        {
            if (itemBaseRect.width <= 10)
            {
                vector2 = new Vector2(itemBaseRect.x, itemBaseRect.y + itemBaseRect.width * 0.5f);
            }
            else if (itemBaseRect.y <= clickPosition.y && clickPosition.y <= (itemBaseRect.y + 5))
            {
                vector2 = new Vector2(itemBaseRect.x, itemBaseRect.y);
            }
            else if ((itemBaseRect.y + itemBaseRect.height - 5) <= clickPosition.y && clickPosition.y <= (itemBaseRect.y + itemBaseRect.height))
            {
                vector2 = new Vector2(itemBaseRect.x, itemBaseRect.y + itemBaseRect.width);
            }
        }
        return vector2;
    }

    /// <summary>
    /// Uses the last shifted mouse position from _onMouseMoving. It returns null outside the events
    /// area or off every track; otherwise startTime is the mouse position converted to time, and
    /// eventId is the first child under the mouse or left unset.
    /// </summary>
    public TrackData getTrackRelativeToCurrentMousePosition()
    {
        TrackData trackData = null;
        if (_eventsAreaRect.Contains(_currentMousePosition))
        {
            for (int n = _trackList.Count, j = 0; j < n; j++)
            {
                Track track = _trackList[j];
                if (track.getBoundingBox().Contains(_currentMousePosition))
                {
                    trackData = new TrackData();
                    trackData.itemId = track.itemId;
                    if (landscapeMode)
                    {
                        trackData.startTime = (Mathf.Abs(timeOffsetLength) + _currentMousePosition.x - trackTitleLength) / timeFactor;
                    }
                    else
                    {
                        trackData.startTime = (Mathf.Abs(timeOffsetLength) + _currentMousePosition.y - trackTitleLength) / timeFactor;
                    }
                    List<ItemBase> childList = track.getChildren();
                    for (int m = childList.Count, i = 0; i < m; i++)
                    {
                        ItemBase item = childList[i];
                        if (item.getBoundingBox().Contains(_currentMousePosition))
                        {
                            trackData.eventId = item.itemId;
                            break;
                        }
                    }
                    break;
                }
            }
        }
        return trackData;
    }

    /// <summary>
    /// Needs the ruler, whose bounding box gives the track's start on the time axis. In landscape
    /// the new track goes below the existing ones: height 400, trackHeight 20, two existing tracks
    /// and a ruler of 50 on top give y = 400 - 10 - 40 - 50 = 300. The line spans trackLength
    /// pixels.
    /// </summary>
    public int addTrack(string trackName)
    {
        Vector2 startPostion;
        Vector2 endPosition;
        Rect rect = _timeMark.getBoundingBox();
        if (_landscapeMode)
        {
            float trackPosition;
            if (timeMarkPosition == TimeMarkPosition.TOP)
            {
                trackPosition = timeLineSize.y - (_trackHeight / 2) - _trackList.Count * _trackHeight - timeMarkHeight;
            }
            else
            {
                trackPosition = timeLineSize.y - (_trackHeight / 2) - _trackList.Count * _trackHeight;
            }

            startPostion = new Vector2(rect.x, trackPosition);
            endPosition = new Vector2(rect.x + _trackLength, trackPosition);
        }
        else
        {
            float trackPoisition;
            if (this.timeMarkPosition == TimeMarkPosition.TOP)
            {
                trackPoisition = _trackHeight / 2 + _trackList.Count * _trackHeight + timeMarkHeight;
            }
            else
            {
                trackPoisition = _trackHeight / 2 + _trackList.Count * _trackHeight;
            }

            startPostion = new Vector2(trackPoisition, trackTitleLength);
            endPosition = new Vector2(trackPoisition, trackTitleLength + _trackLength);
        }
        VectorLineOption vectorLineOption = new VectorLineOption();
        vectorLineOption.timeLineCtrl = this;
        vectorLineOption.lineName = trackName;
        vectorLineOption.lineMaterial = trackMaterial;
        vectorLineOption.lineColor = trackColor;
        vectorLineOption.lineHeight = _trackHeight;
        vectorLineOption.lineStartPostion = startPostion;
        vectorLineOption.lineEndPosition = endPosition;
        Track track = new Track();
        track.addTrack(vectorLineOption);
        // Track ids come from a counter that only grows, so a removed track's id is never handed
        // out again; the returned value is the id just assigned.
        track.itemId = _trackId;
        _trackList.Add(track);
        _itemBaseVectorLine.addChild(track);
        _trackId++;
        return _trackId - 1;
    }

    private void _drawTrackLine()
    {
        for (int i = _trackList.Count, j = 0; j < i; j++)
        {
            _trackList[j].update();
        }
    }

    /// <summary>
    /// Removes the track's events from the flat list, destroys the track and restacks the rest so
    /// no slot stays empty. Returns false for an unknown id.
    /// </summary>
    public bool removeTrack(int trackId)
    {
        bool setOrNo = false;
        int trackCount = _trackList.Count;
        for (int i = trackCount - 1; i >= 0; i--)
        {
            Track track = _trackList[i];
            if (track.itemId == trackId)
            {
                _trackList.Remove(track);
                _removeEventFromCollection(track);
                track.destory();
                track = null;
                setOrNo = true;
                _moveTrackY();
                break;
            }
        }
        return setOrNo;
    }

    /// <summary>
    /// Only children of exactly the Event type are taken out of _eventList; overlap markers and
    /// icons among the children are ignored.
    /// </summary>
    private void _removeEventFromCollection(ItemBase itemBase)
    {
        List<ItemBase> children = itemBase.getChildren();
        int childrenCount = children.Count;
        for (int j = childrenCount - 1; j >= 0; j--)
        {
            ItemBase item = children[j];
            if (item.GetType() == typeof(Event))
            {
                _eventList.Remove(item as Event);
            }
        }
    }

    /// <summary>
    /// After the height changes, the slots move too, so a restack follows.
    /// </summary>
    private void _setTrackHeight()
    {
        for (int i = _trackList.Count, j = 0; j < i; j++)
        {
            Track c = _trackList[j];
            c.setHeight(this.trackHeight);
        }
        this._moveTrackY();
    }

    /// <summary>
    /// Applies the time-axis scroll to every track's start, at trackTitleLength + timeOffsetLength
    /// (a title column of 100 and a scroll of -250 give -150), and recomputes each stacking
    /// position from its list index. The pointer is not moved while the ruler is being dragged. A
    /// reset deferred by a scroll during a drag runs here once the button is up.
    /// </summary>
    private void _moveTrackX()
    {
        if (this._timeMark == null)
        {
            return;
        }
        if (!this._isClickInTimeMarkArea)
        {
            this._moveTimeMarkPointer();
        }
        if (this._timeMark != null)
        {
            this._timeMark.judguTimeMarkLinePosition();
        }
        int n = this._trackList.Count;
        float length = this.trackTitleLength + this.timeOffsetLength;
        for (int i = 0; i < n; i++)
        {
            Track track = this._trackList[i];
            if (_landscapeMode)
            {
                if (this.timeMarkPosition == TimeMarkPosition.TOP)
                {
                    track.moveTo(new Vector2(length, this._cameraRect.height - (trackHeight / 2) - (i * this._trackHeight) - this.timeMarkHeight + this._trackOffsetY));
                }
                else
                {
                    track.moveTo(new Vector2(length, this._cameraRect.height - (trackHeight / 2) - (i * this._trackHeight) + this._trackOffsetY));
                }
            }
            else
            {
                if (timeMarkPosition == TimeMarkPosition.TOP)
                {
                    track.moveTo(new Vector2((trackHeight / 2) + (i * trackHeight) + this.timeMarkHeight + this._trackOffsetY, length));
                }
                else
                {
                    track.moveTo(new Vector2((trackHeight / 2) + (i * trackHeight) + this._trackOffsetY, length));
                }
            }
        }
        if (this._isScrollbarMove && _mouseDown == false)
        {
            _resetCurrentEvent();
        }
        this._isScrollbarMove = false;
    }

    /// <summary>
    /// Restacks tracks by list index and keeps each track's time-axis start. In landscape with a
    /// camera height of 400, trackHeight 20, index 1, a ruler of 50 on top and no cross scroll: y =
    /// 400 - 10 - 20 - 50 = 320.
    /// </summary>
    private void _moveTrackY()
    {

        for (int n = _trackList.Count, i = 0; i < n; i++)
        {
            Track track = _trackList[i];
            if (_landscapeMode)
            {
                if (timeMarkPosition == TimeMarkPosition.TOP)
                {
                    track.moveTo(new Vector2(track.startPostion.x, _cameraRect.height - (trackHeight / 2) - (i * this._trackHeight) - this.timeMarkHeight + this._trackOffsetY));
                }
                else
                {
                    track.moveTo(new Vector2(track.startPostion.x, _cameraRect.height - (trackHeight / 2) - (i * _trackHeight) + this._trackOffsetY));
                }
            }
            else
            {
                if (timeMarkPosition == TimeMarkPosition.TOP)
                {
                    track.moveTo(new Vector2((trackHeight / 2) + (i * this.trackHeight) + this.timeMarkHeight + this._trackOffsetY, track.startPostion.y));
                }
                else
                {
                    track.moveTo(new Vector2((trackHeight / 2) + (i * _trackHeight) + this._trackOffsetY, track.startPostion.y));
                }
            }
        }
    }

    /// <summary>
    /// Returns -1 for negative times, for an end not after the start, or for an unknown track. When
    /// the view is scrolled (offset below 0), the scrolled time is taken off before the pixel
    /// conversion: an offset of -100 at factor 10 takes 10 off, so start 15 lands at 5 * 10 + 100 =
    /// 150.
    /// </summary>
    public int addEvent(int trackLineId, string eventLineName, float startTime, float endTime)
    {
        if (startTime < 0 || endTime < 0 || Mathf.Abs(endTime) - Mathf.Abs(startTime) <= 0)
        {
            return -1;
        }
        for (int n = _trackList.Count, i = 0; i < n; i++)
        {
            Track track = _trackList[i];
            if (track.itemId == trackLineId)
            {
                Rect trackRect = track.getBoundingBox();
                Vector2 startPostion;
                Vector2 endPosition;
                // The event line is three quarters of the track height and sits one eighth of the
                // track height off the track line; offsetXRelativeParent is stored in time units.
                float marginValue = trackHeight * 0.125f;
                float offsetValue;
                if (_timeOffsetLength < 0)
                {
                    float value = Mathf.Abs(_timeOffsetLength) / timeFactor;
                    startTime -= value;
                    endTime -= value;
                }
                if (_landscapeMode)
                {
                    startPostion = new Vector2(startTime * _timeFactor + trackTitleLength, trackRect.y - marginValue);
                    endPosition = new Vector2(endTime * _timeFactor + trackTitleLength, trackRect.y - marginValue);
                    offsetValue = startPostion.x - trackRect.x;
                }
                else
                {
                    startPostion = new Vector2(trackRect.x + marginValue, startTime * _timeFactor + trackTitleLength);
                    endPosition = new Vector2(trackRect.x + marginValue, endTime * _timeFactor + trackTitleLength);
                    offsetValue = startPostion.y - trackRect.y;
                }
                Event eventLine = new Event(new VectorLineOption()
                {
                    timeLineCtrl = this,
                    lineName = eventLineName,
                    lineMaterial = this.eventMaterial,
                    lineColor = this.eventColor,
                    lineHeight = trackHeight * 0.75f,
                    lineStartPostion = startPostion,
                    lineEndPosition = endPosition,
                });
                eventLine.offsetXRelativeParent = offsetValue / timeFactor;
                eventLine.offsetYRelativeParent = marginValue;
                track.addChild(eventLine);

                // Event ids use their own growing counter, separate from track ids, and the new
                // event is checked against its track's children for overlaps right away.
                eventLine.itemId = _eventLineId;
                _eventList.Add(eventLine);
                _eventLineId++;

                //处理轨道重叠
                _judgeEventOverlap(eventLine, track.getChildren());

                return _eventLineId - 1;
            }
        }
        return -1;
    }

    /// <summary>
    /// Attaches a label sized and placed to match the item's current bounding box.
    /// </summary>
    private void _eventAddChild(ItemBase itemBase)
    {
        UIObject uIObject = timeLineFairyGUIObjectFactory.createLabel();
        TimeLineFairyGUIObject timeLineFairyGUIObject = new TimeLineFairyGUIObject();
        timeLineFairyGUIObject.timeLineCtrl = this;
        timeLineFairyGUIObject.uIObject = uIObject;
        itemBase.addChild(timeLineFairyGUIObject);
        Rect eventRect = itemBase.getBoundingBox();
        timeLineFairyGUIObject.setUIPosition(eventRect.position);
        timeLineFairyGUIObject.setWidth(eventRect.width);
        timeLineFairyGUIObject.setHeight(eventRect.height);
    }

    private Event _getEventById(int eventId)
    {
        Event eventLine = null;
        for (int i = _eventList.Count, j = 0; j < i; j++)
        {
            eventLine = _eventList[j];
            if (eventLine.itemId == eventId)
            {
                return eventLine;
            }
        }
        return null;
    }


    /// <summary>
    /// Removes the event from the flat list and its track, then destroys its overlap markers and
    /// re-evaluates the track's overlap warning. Returns false for an unknown id.
    /// </summary>
    public bool removeEvent(int eventLineId)
    {
        bool setOrNo = false;
        Event eventLine = _getEventById(eventLineId);
        if (eventLine != null)
        {
            _eventList.Remove(eventLine);
            eventLine.parent.removeChild(eventLine);
            eventLine.destory();

            _destoryEventOverlap(eventLine);
            eventLine = null;
            setOrNo = true;
        }
        return setOrNo;
    }

    /// <summary>
    /// Moves an event to a start time of 0 or more. It converts the time to pixels as start *
    /// factor + offset + title, e.g. 12 * 10 - 50 + 100 = 170, and makes the event the current drag
    /// so that _resetCurrentEvent puts it back on its track and rebuilds its overlap markers.
    /// </summary>
    public bool moveEvent(int eventId, float startTime)
    {
        bool setOrNo = false;
        Event eventLine = this._getEventById(eventId);
        if (eventLine != null)
        {
            if (startTime >= 0)
            {
                this._currentDragEventLine = eventLine;
                startTime = Mathf.Max(startTime, 0);
                this._destoryEventOverlap(eventLine);
                this._moveEvent(eventLine, (startTime * this.timeFactor) + this.timeOffsetLength + this.trackTitleLength);
                this._resetCurrentEvent();
                setOrNo = true;
            }
        }
        return setOrNo;
    }

    /// <summary>
    /// Detaches the event from its track while it moves. Moving left into the title column clamps
    /// it to the column when unscrolled, or asks for a scroll of +_fastMovingValue and holds its
    /// place when scrolled. Moving right so its end passes the viewport asks for -_fastMovingValue
    /// and holds its place. Every call then reports trackOffset.
    /// </summary>
    private void _moveEvent(Event eventLine, float startPosition)
    {
        this._isMoveItem = true;
        eventLine.parent.removeChild(eventLine);
        float startTime = (startPosition + Mathf.Abs(this.timeOffsetLength) - this.trackTitleLength) / this.timeFactor;
        float offsetTimeValue = startTime - eventLine.startTime;
        float timeWidth = (eventLine.endTime - eventLine.startTime) * this.timeFactor;

        if (landscapeMode)
        {
            if (offsetTimeValue < 0)
            {
                if (startPosition <= this.trackTitleLength)
                {
                    if (this.timeOffsetLength == 0)
                    {
                        startPosition = this.trackTitleLength;
                    }
                    else if (this.timeOffsetLength < 0)
                    {
                        this.trackOffset = this._fastMovingValue;
                        startPosition = eventLine.startPostion.x;
                    }
                }
            }
            else
            {
                if ((startPosition + timeWidth) > this.timeLineSize.x)
                {
                    this.trackOffset = -this._fastMovingValue;
                    startPosition = eventLine.startPostion.x;
                }
            }
            this._currentDragLinePosition.x = startPosition;
            eventLine.moveTo(new Vector2(startPosition, 0));
        }
        else
        {
            if (offsetTimeValue < 0)
            {
                if (startPosition <= this.trackTitleLength)
                {
                    if (this.timeOffsetLength == 0)
                    {
                        startPosition = this.trackTitleLength;
                    }
                    else if (this.timeOffsetLength < 0)
                    {
                        this.trackOffset = this._fastMovingValue;
                        startPosition = eventLine.startPostion.y;
                    }
                }
            }
            else
            {
                if ((startPosition + timeWidth) > this.timeLineSize.y)
                {
                    this.trackOffset = -this._fastMovingValue;
                    startPosition = eventLine.startPostion.y;
                }
            }
            this._currentDragLinePosition.y = startPosition;
            eventLine.moveTo(new Vector2(0, startPosition));
        }
        _returnPointMakerMoveSpeed();
    }

    /// <summary>
    /// Moves the event and raises an interim EventMove.
    /// </summary>
    private void _moveEventAndSendEventInfo(Event eventLine, float startPosition)
    {
        this._moveEvent(eventLine, startPosition);
        _eventMove(eventLine, false);
    }

    /// <summary>
    /// Rebuilds each event's line from its own stored times.
    /// </summary>
    private void _scaleAllEvent()
    {
        for (int j = _eventList.Count, i = 0; i < j; i++)
        {
            Event eventLine = _eventList[i];
            eventLine.scale(eventLine.startTime, eventLine.endTime);
        }
    }

    /// <summary>
    /// Requires the event to end after the new start; a negative start is clamped to 0. The old
    /// overlap markers are destroyed, the times set, the event put back on its track and overlaps
    /// rechecked.
    /// </summary>
    public bool setEventStartTime(int eventLineId, float startTime)
    {
        bool setOrNo = false;
        Event eventLine = _getEventById(eventLineId);
        if (eventLine != null)
        {

            if (eventLine.endTime - startTime > 0)
            {
                startTime = Mathf.Max(startTime, 0);
                _destoryEventOverlap(eventLine);
                _setEventTime(eventLine, startTime, eventLine.endTime);
                eventLine.parent.addChild(eventLine);
                _judgeEventOverlap(eventLine, eventLine.parent.getChildren());
                setOrNo = true;
            }
        }
        return setOrNo;
    }

    /// <summary>
    /// Same flow as setEventStartTime, with the end required to fall after the current start.
    /// </summary>
    public bool setEventEndTime(int eventLineId, float endTime)
    {
        bool setOrNo = false;
        Event eventLine = _getEventById(eventLineId);
        if (eventLine != null)
        {
            if (endTime - eventLine.startTime > 0)
            {
                _destoryEventOverlap(eventLine);
                _setEventTime(eventLine, eventLine.startTime, endTime);
                eventLine.parent.addChild(eventLine);
                _judgeEventOverlap(eventLine, eventLine.parent.getChildren());
                setOrNo = true;
            }
        }
        return setOrNo;
    }

    /// <summary>
    /// Rejects negative times or an end not after the start before it looks the event up.
    /// </summary>
    public bool setEventTime(int eventLineId, float startTime, float endTime)
    {
        bool setOrNo = false;
        if (startTime < 0 || endTime < 0 || Mathf.Abs(endTime) - Mathf.Abs(startTime) <= 0)
        {
            return setOrNo;
        }
        Event eventLine = _getEventById(eventLineId);
        if (eventLine != null)
        {
            _destoryEventOverlap(eventLine);
            _setEventTime(eventLine, startTime, endTime);
            eventLine.parent.addChild(eventLine);
            _judgeEventOverlap(eventLine, eventLine.parent.getChildren());
            setOrNo = true;
        }
        return setOrNo;
    }

    /// <summary>
    /// Detaches the event, then limits the new times to the view. Extending the start left of the
    /// scrolled view, or the end within 10 pixels of the viewport end, is refused during an edge
    /// drag and leaves the event detached. Otherwise it asks for a scroll, clamping the start or
    /// stretching the end by _fastMovingValue / timeFactor (20 / 10 = 2 units). The line is drawn
    /// with both times minus the scrolled time: a scroll of -50 at factor 10 subtracts 5.
    /// </summary>
    private void _setEventTime(Event eventLine, float startTime, float endTime)
    {
        eventLine.parent.removeChild(eventLine);
        float offsetValue = Mathf.Abs(timeOffsetLength) / timeFactor;
        if (startTime - offsetValue < 0)
        {
            if (startTime < eventLine.startTime)
            {
                if (_isCutOrScale)
                {
                    return;
                }
                this.trackOffset = this._fastMovingValue;
                _returnPointMakerMoveSpeed();
                startTime = offsetValue;
            }
        }
        if (landscapeMode)
        {
            if (timeFactor * endTime + trackTitleLength + this.timeOffsetLength > (this.timeLineSize.x - 10) && (endTime > eventLine.endTime))
            {
                if (_isCutOrScale)
                {
                    return;
                }
                this.trackOffset = -this._fastMovingValue;
                _returnPointMakerMoveSpeed();
                endTime = eventLine.endTime - this.trackOffset / this.timeFactor;
            }
        }
        else
        {
            if (timeFactor * endTime + trackTitleLength + this.timeOffsetLength > (this.timeLineSize.y - 10) && (endTime > eventLine.endTime))
            {
                if (_isCutOrScale)
                {
                    return;
                }
                this.trackOffset = -this._fastMovingValue;
                _returnPointMakerMoveSpeed();
                endTime = eventLine.endTime - this.trackOffset / this.timeFactor;
            }
        }
        eventLine.scale(startTime - offsetValue, endTime - offsetValue);

    }

    /// <summary>
    /// Sets _isCutOrScale so that release sends the final cut or scale, and reports an interim one
    /// now according to Alt.
    /// </summary>
    private void _scaleOrCutEvent(Event eventLine, float startTime, float endTime, bool isAltDown)
    {
        this._setEventTime(eventLine, startTime, endTime);
        if (eventLine != null)
        {
            _isCutOrScale = true;
            if (isAltDown)
            {
                _eventCut(eventLine, false);
            }
            else
            {
                _eventScale(eventLine, false);
            }
        }
    }

    /// <summary>
    /// Puts a moved event back on its track at its own line start, re-adds an edge-dragged event
    /// that _setEventTime left detached, rebuilds the overlap markers, and ends the drag.
    /// </summary>
    private void _resetCurrentEvent()
    {
        if (_currentDragEventLine != null)
        {
            if (_isMoveItem)
            {
                _currentDragEventLine.parent.addChild(_currentDragEventLine);
                _currentDragEventLine.moveTo(_currentDragEventLine.startPostion);
            }
            else if (!_currentDragEventLine.parent.getChildren().Contains(_currentDragEventLine))
            {
                // A scale or cut took the event out of its track (_setEventTime); it goes back.
                _currentDragEventLine.parent.addChild(_currentDragEventLine);
            }
            _judgeEventOverlap(_currentDragEventLine, _currentDragEventLine.parent.getChildren());
            _currentDragEventLine = null;
        }
        _isMoveItem = false;
    }


    private void _setTrackMaterial()
    {
        for (int i = _trackList.Count, j = 0; j < i; j++)
        {
            _trackList[j].setLineMaterial(this._trackMaterial);
        }
    }

    private void _setEventMaterial()
    {
        for (int i = _eventList.Count, j = 0; j < i; j++)
        {
            _eventList[j].setLineMaterial(this.eventMaterial);
        }
    }

    private void _setTrackColor()
    {
        for (int i = _trackList.Count, j = 0; j < i; j++)
        {
            _trackList[j].setLineColor(this._trackColor);
        }
    }

    private void _setEventColor()
    {
        for (int i = _eventList.Count, j = 0; j < i; j++)
        {
            _eventList[j].setLineColor(this._eventColor);
        }
    }

    /// <summary>
    /// Resolves a collision between the dragged event and one neighbour on the same track. If
    /// either fully contains the other, the dragged event goes back to its grab position. If the
    /// dragged start falls inside a neighbour, that neighbour is pushed earlier to end there: 2–6
    /// becomes 0–4 for a start at 4. If the dragged end falls inside one, that neighbour is pushed
    /// later. The children are then sorted and the cascade pass runs; only the first colliding
    /// neighbour is handled.
    /// </summary>
    private void _moveAndScaleEventlineFinishSetPosition()
    {
        ItemBase parentTrackLine = _currentDragEventLine.parent;
        List<ItemBase> childrenEvents = parentTrackLine.getChildren();
        for (int n = childrenEvents.Count, i = 0; i < n; i++)
        {
            ItemBase childEvent = childrenEvents[i];
            if (childEvent is Event)
            {
                if (childEvent == _currentDragEventLine)
                {
                    continue;
                }

                if (childEvent.startTime <= _currentDragEventLine.startTime && _currentDragEventLine.endTime <= childEvent.endTime ||
                    _currentDragEventLine.startTime <= childEvent.startTime && childEvent.endTime <= _currentDragEventLine.endTime)
                {
                    _currentDragEventLine.moveTo(this._currentDragLineStartPosition);
                    _currentDragEventLine = null;
                    return;
                }

                float itemLength = childEvent.endTime - childEvent.startTime;
                if (childEvent.startTime <= _currentDragEventLine.startTime && _currentDragEventLine.startTime <= childEvent.endTime)
                {
                    childEvent.endTime = _currentDragEventLine.startTime;
                    // A pushed-back neighbour that would begin before 0 starts at 0 instead, and
                    // the dragged event is moved to begin right after the neighbour's length.
                    if ((childEvent.endTime - itemLength) < 0)
                    {
                        childEvent.startTime = 0;
                        _currentDragEventLine.startTime = itemLength;
                        Vector2 position = new Vector2(_currentDragEventLine.startTime * _timeFactor + trackTitleLength, 0);
                        _currentDragEventLine.moveTo(position);
                    }
                    else
                    {
                        childEvent.startTime = childEvent.endTime - itemLength;
                    }

                    if (_landscapeMode)
                    {
                        childEvent.moveTo(new Vector2(childEvent.startTime * _timeFactor + trackTitleLength, 0));
                    }
                    else
                    {
                        childEvent.moveTo(new Vector2(0, childEvent.startTime * _timeFactor + trackTitleLength));
                    }
                    childrenEvents.Sort(delegate (ItemBase itemBase1, ItemBase itemBase2)
                    {
                        return itemBase1.startTime.CompareTo(itemBase2.startTime);
                    });
                    _compareWidthTheNextEventLineAndChagePosition(childrenEvents);
                    break;
                }
                else if (childEvent.startTime <= _currentDragEventLine.endTime && _currentDragEventLine.endTime <= childEvent.endTime)
                {
                    childEvent.startTime = _currentDragEventLine.endTime;
                    childEvent.endTime = childEvent.startTime + itemLength;

                    if (_landscapeMode)
                    {
                        childEvent.moveTo(new Vector2(childEvent.startTime * _timeFactor + trackTitleLength, 0));
                    }
                    else
                    {
                        childEvent.moveTo(new Vector2(0, childEvent.startTime * _timeFactor + trackTitleLength));
                    }
                    childrenEvents.Sort(delegate (ItemBase itemBase1, ItemBase itemBase2)
                    {
                        return itemBase1.startTime.CompareTo(itemBase2.startTime);
                    });
                    _compareWidthTheNextEventLineAndChagePosition(childrenEvents);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// One pass over a list sorted by start time, where each later item overlapping the one before
    /// it is pushed to start at that item's end, keeping its length. Because updated items feed the
    /// next comparison the push cascades: 0–4, 3–5, 5–7 becomes 0–4, 4–6, 6–8.
    /// </summary>
    private void _compareWidthTheNextEventLineAndChagePosition(List<ItemBase> childList)
    {
        for (int i = childList.Count, j = 0; j < i - 1; j++)
        {
            ItemBase currentItem = childList[j];
            ItemBase nextItem = childList[j + 1];
            float itemLength = nextItem.endTime - nextItem.startTime;
            if (nextItem.startTime <= currentItem.endTime && currentItem.endTime <= nextItem.endTime ||
                currentItem.startTime <= nextItem.startTime && nextItem.endTime <= currentItem.endTime)
            {
                nextItem.startTime = currentItem.endTime;
                nextItem.endTime = nextItem.startTime + itemLength;
                if (_landscapeMode)
                {
                    nextItem.moveTo(new Vector2(nextItem.startTime * _timeFactor + trackTitleLength, 0));
                }
                else
                {
                    nextItem.moveTo(new Vector2(0, nextItem.startTime * _timeFactor + trackTitleLength));
                }
            }
        }
    }

    /// <summary>
    /// Builds the ruler with the background material and colour and the mark material and colour
    /// already held in fields, then lays it out. It has to run before addTrack.
    /// </summary>
    public void createTimeMark(int barLineCount)
    {
        VectorLineOption vectorLineOption = new VectorLineOption();
        vectorLineOption.timeLineCtrl = this;
        vectorLineOption.lineName = "timeMarkBg";
        vectorLineOption.lineHeight = this.timeMarkHeight;
        vectorLineOption.lineMaterial = this.timeMarkBgMaterial;
        vectorLineOption.lineColor = this.timeMarkBgColor;
        _timeMark = new TimeMark(vectorLineOption, barLineCount * 2 + 4, this.timeMarkMaterial, this.timeMarkColor, _itemBaseVectorLine);
        _timeMark.parent = _itemBaseVectorLine;
        _itemBaseVectorLine.addChild(_timeMark);
        _timeMark.judguTimeMarkLinePosition();
    }

    /// <summary>
    /// A 2-pixel line across the whole cross extent at the edge of the title column, where time 0
    /// sits when unscrolled.
    /// </summary>
    private void _createTimeMarkPointer()
    {
        VectorLineOption vectorLineOption = new VectorLineOption();
        vectorLineOption.timeLineCtrl = this;
        vectorLineOption.lineName = "timeMarkPointer";
        vectorLineOption.lineHeight = 2;
        vectorLineOption.lineMaterial = this.timeMarkPointerMaterial;
        vectorLineOption.lineColor = this.timeMarkPointerColor;
        if (_landscapeMode)
        {
            vectorLineOption.lineStartPostion = new Vector2(trackTitleLength, 0);
            vectorLineOption.lineEndPosition = new Vector2(trackTitleLength, this.timeLineSize.y);
        }
        else
        {
            vectorLineOption.lineStartPostion = new Vector2(0, trackTitleLength);
            vectorLineOption.lineEndPosition = new Vector2(this.timeLineSize.x, trackTitleLength);
        }

        _timeMarkPointer = new TimeMarkPointer(vectorLineOption);
        _timeMarkPointer.parent = _itemBaseVectorLine;
        _itemBaseVectorLine.addChild(_timeMarkPointer);
    }

    /// <summary>
    /// Advances by speed * timeFactor pixels per second: a speed of 1 at factor 10 moves 10 pixels
    /// each second.
    /// </summary>
    private void _runTimeMarkPointer()
    {
        if (_landscapeMode)
        {
            _drawTimeMarkPointer(new Vector2(_timeMarkPointer.startPostion.x + Time.deltaTime * timeMarkPointerSpeed * _timeFactor, 0));
        }
        else
        {
            _drawTimeMarkPointer(new Vector2(0, _timeMarkPointer.startPostion.y + Time.deltaTime * timeMarkPointerSpeed * _timeFactor));
        }
    }

    /// <summary>
    /// Moves the pointer only while it stays between the title column and the camera extent (minus
    /// 10 pixels in landscape). Outside that range during a ruler drag it asks for a scroll toward
    /// the side it left, and the pointer stays put. Its start time is re-derived only while the
    /// stored time equals trackTitleLength and nothing plays.
    /// </summary>
    private void _drawTimeMarkPointer(Vector2 timeMarkPointerStartPosition)
    {
        if (landscapeMode)
        {
            if (this.trackTitleLength <= timeMarkPointerStartPosition.x && timeMarkPointerStartPosition.x <= this._cameraRect.width - 10)
            {
                _timeMarkPointer.moveTo(timeMarkPointerStartPosition);
                if (_timeMarkPointerStartTime == this.trackTitleLength && _isPlay == false)
                {
                    this._getTimeMarkPointerStartTime();
                }
            }
            else
            {
                if (this._isClickInTimeMarkArea)
                {
                    if (timeMarkPointerStartPosition.x < this.trackTitleLength)
                    {
                        this.trackOffset = this._fastMovingValue;
                    }
                    else
                    {
                        this.trackOffset = -this._fastMovingValue;
                    }
                    _returnPointMakerMoveSpeed();
                }
            }
        }
        else
        {
            if (this.trackTitleLength <= timeMarkPointerStartPosition.y && timeMarkPointerStartPosition.y <= this._cameraRect.height)
            {
                _timeMarkPointer.moveTo(timeMarkPointerStartPosition);
                if (_timeMarkPointerStartTime == this.trackTitleLength && _isPlay == false)
                {
                    _getTimeMarkPointerStartTime();
                }
            }
            else
            {
                if (this._isClickInTimeMarkArea)
                {
                    if (timeMarkPointerStartPosition.y < this.trackTitleLength)
                    {
                        this.trackOffset = this._fastMovingValue;
                    }
                    else
                    {
                        this.trackOffset = -this._fastMovingValue;
                    }
                    _returnPointMakerMoveSpeed();
                }
            }
        }
    }

    /// <summary>
    /// Captures the pointer's time only on the transition into playing; _update advances the
    /// pointer from then on.
    /// </summary>
    public void play()
    {
        if (_isPlay == false)
        {
            this._timeMarkPointerPlayTime = getTimeMarkCell();
        }
        _isPlay = true;
    }

    /// <summary>
    /// Converts the pointer's line position back to time with the same rule as the event
    /// conversions.
    /// </summary>
    private void _getTimeMarkPointerStartTime()
    {
        if (landscapeMode)
        {
            {
                this._timeMarkPointerStartTime = (Mathf.Abs(this.timeOffsetLength) + this._timeMarkPointer.startPostion.x - this.trackTitleLength) / this.timeFactor;
            }
        }
        else
        {
            this._timeMarkPointerStartTime = (Mathf.Abs(this.timeOffsetLength) + this._timeMarkPointer.startPostion.y - this.trackTitleLength) / this.timeFactor;
        }
    }

    /// <summary>
    /// Stops playback and returns the pointer to the time captured at play or at the last report,
    /// not where it ran to, then reports the pointer with state UP.
    /// </summary>
    public void pause()
    {
        _isPlay = false;
        float startPosition = this._timeMarkPointerPlayTime * this.timeFactor + this.timeOffsetLength + this.trackTitleLength;
        if (landscapeMode)
        {
            _drawTimeMarkPointer(new Vector2(startPosition, this._timeMarkPointer.startPostion.y));
        }
        else
        {
            _drawTimeMarkPointer(new Vector2(this._timeMarkPointer.startPostion.x, startPosition));
        }
        _returnTimeMarkCell(MouseState.UP);
    }

    /// <summary>
    /// When zooming, the pointer is rebuilt from its stored time; otherwise it is shifted by
    /// trackOffset. Either way _drawTimeMarkPointer can refuse a position outside the view.
    /// </summary>
    private void _moveTimeMarkPointer()
    {
        if (this._timeMarkPointer != null)
        {
            Vector2 oldPostion = this._timeMarkPointer.startPostion;
            if (_landscapeMode)
            {
                if (this.isChangeTimeFactor)
                {
                    float x = this._timeMarkPointerStartTime * this.timeFactor + this.timeOffsetLength + this.trackTitleLength;
                    _drawTimeMarkPointer(new Vector2(x, oldPostion.y));
                }
                else
                {
                    float x = oldPostion.x + this.trackOffset;
                    _drawTimeMarkPointer(new Vector2(x, oldPostion.y));
                }
            }
            else
            {
                if (this.isChangeTimeFactor)
                {
                    float y = this._timeMarkPointerStartTime * this.timeFactor + this.timeOffsetLength + this.trackTitleLength;
                    _drawTimeMarkPointer(new Vector2(oldPostion.x, y));
                }
                else
                {
                    float y = oldPostion.y + this.trackOffset;
                    _drawTimeMarkPointer(new Vector2(oldPostion.x, y));
                }
            }
        }
    }

    /// <summary>
    /// Stores the time-axis scroll and re-lays tracks, pointer and ruler at once.
    /// </summary>
    public void setScrollOffset(float scrollOffsetX)
    {
        this.timeOffsetLength = scrollOffsetX;
        this._moveTrackX();
    }

    /// <summary>
    /// Cross-axis scroll clears _isScrollbarMove, so it never triggers the deferred reset.
    /// </summary>
    public void setYScrollOffset(float scrollOffsetY)
    {
        this._isScrollbarMove = false;
        this._trackOffsetY = scrollOffsetY;
        this._moveTrackY();
    }

    /// <summary>
    /// Re-derives the pointer's time from its position, stores it and returns it.
    /// </summary>
    public float getTimeMarkCell()
    {
        this._getTimeMarkPointerStartTime();
        return this._timeMarkPointerStartTime;
    }

    /// <summary>
    /// Returns null for an unknown id; parentId is not filled here, unlike the other ItemData
    /// builders.
    /// </summary>
    public ItemData getEventData(int eventId)
    {
        ItemData itemData = null;
        Event eventLine = this._getEventById(eventId);
        if (eventLine != null)
        {
            itemData = new ItemData();
            itemData.startTime = eventLine.startTime;
            itemData.endTime = eventLine.endTime;
            itemData.itemId = eventLine.itemId;
        }
        return itemData;
    }

    /// <summary>
    /// Moves a track to a list position from 0 to count - 1 and restacks; [A, B, C] with A sent to
    /// 2 becomes [B, C, A]. An index out of range or an unknown id returns false.
    /// </summary>
    public bool setTrackIndex(int trackId, int trackIndex)
    {
        bool setOrNo = false;
        for (int n = _trackList.Count, i = 0; i < n; i++)
        {
            Track track = _trackList[i];
            if (track.itemId == trackId)
            {
                if (0 <= trackIndex && trackIndex < n)
                {
                    _trackList.Remove(track);
                    _trackList.Insert(trackIndex, track);
                    _moveTrackY();
                    setOrNo = true;
                    break;
                }
                else
                {
                    setOrNo = false;
                }
            }
        }
        return setOrNo;
    }

    /// <summary>
    /// Returns -1 for an unknown id.
    /// </summary>
    public int getTrackIndex(int trackId)
    {
        int trackIndex = -1;
        for (int n = _trackList.Count, i = 0; i < n; i++)
        {
            Track track = _trackList[i];
            if (track.itemId == trackId)
            {
                trackIndex = i;
                break;
            }
        }
        return trackIndex;
    }





    /// <summary>
    /// Destroys every track and removes its events from the flat list. The id counters keep
    /// counting, so later ids do not restart at 0.
    /// </summary>
    public void clearAll()
    {
        int tracksCount = this._trackList.Count;
        for (int i = tracksCount - 1; i >= 0; i--)
        {
            Track track = this._trackList[i];
            _trackList.Remove(track);
            _removeEventFromCollection(track);
            track.destory();
            track = null;
        }
        _needTipTrackIdList.Clear();
    }

    /// <summary>
    /// A non-zero trackOffset, read through its text form as an integer, marks that a scroll was
    /// requested. The offset goes to PlayMarkerMoveToOutside either way.
    /// </summary>
    private void _returnPointMakerMoveSpeed()
    {
        if (int.Parse(trackOffset + string.Empty) != 0)
        {
            _isScrollbarMove = true;
        }
        if (_playMarkerMoveToOutside != null)
        {
            _playMarkerMoveToOutside(trackOffset);
        }
    }

    /// <summary>
    /// The pointer's time is re-derived and stored only when a listener exists.
    /// </summary>
    private void _returnTimeMarkCell(MouseState mouseState)
    {
        if (_playMarkerStopMove != null)
        {
            PlayMarkerData playMarkerData = new PlayMarkerData();
            _timeMarkPointerPlayTime = getTimeMarkCell();
            playMarkerData.currentCell = _timeMarkPointerPlayTime;
            playMarkerData.mouseState = mouseState;
            _playMarkerStopMove(playMarkerData);
        }
    }

    /// <summary>
    /// Negative times are ignored. Otherwise the time becomes a pixel as time * factor - |offset| +
    /// title (12 * 10 - 50 + 100 = 170), and the time is stored even if the pixel falls outside the
    /// view and the pointer does not move.
    /// </summary>
    public void setTimeMarkPointerTime(float currentTime)
    {
        if (currentTime < 0)
        {
            return;
        }
        float timeMarkPointerStartPostionX = currentTime * timeFactor - Mathf.Abs(timeOffsetLength) + trackTitleLength;
        if (_landscapeMode)
        {
            this._drawTimeMarkPointer(new Vector2(timeMarkPointerStartPostionX, 0));
        }
        else
        {
            this._drawTimeMarkPointer(new Vector2(0, timeMarkPointerStartPostionX));
        }
        this._timeMarkPointerStartTime = currentTime;
    }

    /// <summary>
    /// Resets trackOffset, then, if the ruler reports a change, re-lays it, rebuilds each track for
    /// the new bar count and restacks them without the cross-axis scroll.
    /// </summary>
    public void redrawViewWhenBarCountChange()
    {
        trackOffset = 0;
        if (_timeMark != null)
        {
            if (_timeMark.changeBarLineCount() == false)
            {
                return;
            }
            _timeMark.judguTimeMarkLinePosition();
            for (int n = _trackList.Count, i = 0; i < n; i++)
            {
                Track track = _trackList[i];
                track.changeBarLineCount();
                if (_landscapeMode)
                {
                    if (this.timeMarkPosition == TimeMarkPosition.TOP)
                    {
                        track.moveTo(new Vector2(track.startPostion.x, _cameraRect.height - (trackHeight / 2) - (i * this._trackHeight) - this.timeMarkHeight));
                    }
                    else
                    {
                        track.moveTo(new Vector2(track.startPostion.x, _cameraRect.height - (trackHeight / 2) - (i * this._trackHeight)));
                    }
                }
                else
                {
                    if (timeMarkPosition == TimeMarkPosition.TOP)
                    {
                        track.moveTo(new Vector2((trackHeight / 2) + (i * trackHeight) + timeMarkHeight, track.startPostion.y));
                    }
                    else
                    {
                        track.moveTo(new Vector2((trackHeight / 2) + (i * trackHeight), track.startPostion.y));
                    }
                }
            }
        }
    }

    /// <summary>
    /// A box with zero width and height is skipped. Each event rect is shifted by half a track
    /// height to match the box's coordinates; every event it overlaps is bordered and reported in
    /// one EventSelected call, and the box is hidden.
    /// </summary>
    private void _getSelectionBoxContainTheEvents()
    {
        if (this._selectionBox != null)
        {
            Rect boxRect = this._selectionBox.getBoundingBox();
            if (boxRect.width == 0 && boxRect.height == 0)
            {
                return;
            }
            int n = _eventList.Count;
            List<ItemData> itemDatas = new List<ItemData>();
            for (int i = 0; i < n; i++)
            {
                Event eventLine = _eventList[i];
                Rect rect = eventLine.getBoundingBox();
                rect = new Rect(rect.x, rect.y - trackHeight * 0.5f, rect.width, rect.height);
                if (boxRect.Overlaps(rect))
                {
                    ItemData itemData = new ItemData();
                    itemData.itemId = eventLine.itemId;
                    itemData.parentId = eventLine.parent.itemId;
                    itemData.startTime = eventLine.startTime;
                    itemData.endTime = eventLine.endTime;
                    itemDatas.Add(itemData);
                    eventLine.borderVisible = true;
                }
            }
            this._selectionBox.visible = false;
            if (itemDatas.Count > 0 && _eventSelected != null)
            {
                _eventSelected(itemDatas.ToArray());
            }
        }
    }

    /// <summary>
    /// Runs only when a selection listener exists. It borders every event and reports them all, and
    /// reports nothing when there are no events.
    /// </summary>
    public void selectAllEvent()
    {
        if (_eventSelected != null)
        {
            int leng = _eventList.Count;
            ItemData[] itemDatas = new ItemData[leng];
            for (int i = 0; i < leng; i++)
            {
                Event eventLine = this._eventList[i];
                ItemData itemData = new ItemData();
                itemData.itemId = eventLine.itemId;
                itemData.parentId = eventLine.parent.itemId;
                itemData.startTime = eventLine.startTime;
                itemData.endTime = eventLine.endTime;
                itemDatas[i] = itemData;
                eventLine.borderVisible = true;
            }
            if (itemDatas.Length > 0)
            {
                _eventSelected(itemDatas);
            }
        }
    }

    /// <summary>
    /// Adds the item to the modifier selection without checking for an entry with the same id, and
    /// reports at once only for a modifier click.
    /// </summary>
    private void _throughTheCtrkKeyToSelectTheEvent(ItemBase item)
    {
        if (_itemDatas == null)
        {
            _itemDatas = new List<ItemData>();
        }
        ItemData itemData = new ItemData();
        itemData.itemId = item.itemId;
        itemData.parentId = item.parent.itemId;
        itemData.startTime = item.startTime;
        itemData.endTime = item.endTime;
        _itemDatas.Add(itemData);
        if (_isClickSelectedEvent)
        {
            _isClickSelectedEvent = false;
            _throughTheCtrkKeyToSelectTheEventFinish();
        }
    }

    /// <summary>
    /// Removes the first entry with this id and reports what remains; when the last entry goes,
    /// nothing is reported because the finish step needs a non-empty list.
    /// </summary>
    private void _RemoveDateWhenSelectingByCtrlKeyEvent(int itemId)
    {
        for (int i = _itemDatas.Count, j = 0; j < i; j++)
        {
            if (_itemDatas[j].itemId == itemId)
            {
                _itemDatas.RemoveAt(j);
                _throughTheCtrkKeyToSelectTheEventFinish();
                break;
            }
        }
    }

    private void _throughTheCtrkKeyToSelectTheEventFinish()
    {
        if (_eventSelected != null && _itemDatas != null && _itemDatas.Count > 0)
        {
            _eventSelected(_itemDatas.ToArray());
        }
    }

    /// <summary>
    /// Compares the event with every other Event in the list. An event that starts less than 0.0001
    /// after another ends gets a type-1 marker spanning 0.1 either side of the join. A containment
    /// or partial overlap gets a type-0 marker over the shared span: A 0–5 against a current B 3–8
    /// gives a marker 3–5. Events that touch exactly get no marker.
    /// </summary>
    private void _judgeEventOverlap(Event currentEvent, List<ItemBase> lists)
    {
        VectorLineOption eventOverlapAreaOption = null;
        ItemBase itemBase = null;
        float startTime = 0;
        float endTime = 0;
        float offsetXRelativeParent = 0f;
        int n = lists.Count;
        int type = -1;
        int relationItemId1 = -1;
        int relationItemId2 = -1;
        for (int i = 0; i < n; i++)
        {
            itemBase = lists[i];
            bool isEvent = typeof(Event) == itemBase.GetType();
            if (isEvent == false || currentEvent.itemId == itemBase.itemId)
            {
                continue;
            }
            if (currentEvent.startTime - itemBase.endTime > 0 && currentEvent.startTime - itemBase.endTime < 0.0001f)
            {
                eventOverlapAreaOption = new VectorLineOption();
                startTime = itemBase.endTime - 0.1f;
                endTime = itemBase.endTime + 0.1f;
                offsetXRelativeParent = currentEvent.offsetXRelativeParent;
                relationItemId1 = itemBase.itemId;
                relationItemId2 = currentEvent.itemId;
                type = 1;
            }
            else if (itemBase.startTime - currentEvent.endTime > 0 && itemBase.startTime - currentEvent.endTime < 0.0001f)
            {
                eventOverlapAreaOption = new VectorLineOption();
                startTime = currentEvent.endTime - 0.1f;
                endTime = currentEvent.endTime + 0.1f;
                offsetXRelativeParent = itemBase.offsetXRelativeParent;
                relationItemId1 = itemBase.itemId;
                relationItemId2 = currentEvent.itemId;
                type = 1;
            }
            else if (itemBase.startTime <= currentEvent.startTime && currentEvent.endTime <= itemBase.endTime)
            {
                eventOverlapAreaOption = new VectorLineOption();
                startTime = currentEvent.startTime;
                endTime = currentEvent.endTime;
                offsetXRelativeParent = currentEvent.offsetXRelativeParent;
                relationItemId1 = itemBase.itemId;
                relationItemId2 = currentEvent.itemId;
                type = 0;
            }
            else if (currentEvent.startTime <= itemBase.startTime && itemBase.endTime <= currentEvent.endTime)
            {
                eventOverlapAreaOption = new VectorLineOption();
                startTime = itemBase.startTime;
                endTime = itemBase.endTime;
                offsetXRelativeParent = itemBase.offsetXRelativeParent;
                relationItemId1 = itemBase.itemId;
                relationItemId2 = currentEvent.itemId;
                type = 0;
            }
            else if (itemBase.startTime < currentEvent.startTime && currentEvent.startTime < itemBase.endTime && itemBase.endTime < currentEvent.endTime)
            {
                eventOverlapAreaOption = new VectorLineOption();
                startTime = currentEvent.startTime;
                endTime = itemBase.endTime;
                offsetXRelativeParent = currentEvent.offsetXRelativeParent;
                relationItemId1 = currentEvent.itemId;
                relationItemId2 = itemBase.itemId;
                type = 0;
            }
            else if (currentEvent.startTime < itemBase.startTime && itemBase.startTime < currentEvent.endTime && currentEvent.endTime < itemBase.endTime)
            {
                eventOverlapAreaOption = new VectorLineOption();
                startTime = itemBase.startTime;
                endTime = currentEvent.endTime;
                offsetXRelativeParent = itemBase.offsetXRelativeParent;
                relationItemId1 = itemBase.itemId;
                relationItemId2 = currentEvent.itemId;
                type = 0;
            }
            // A type-0 marker already on the list for the same id pair ends the whole method,
            // skipping the remaining items and the final tip check.
            if (eventOverlapAreaOption != null)
            {
                for (int j = 0; j < n; j++)
                {
                    itemBase = lists[j];
                    if (itemBase.GetType() == typeof(EventOverlapArea))
                    {
                        EventOverlapArea eventOverlapArea = itemBase as EventOverlapArea;
                        if (eventOverlapArea.relationItemId1 == relationItemId1 && eventOverlapArea.relationItemId2 == relationItemId2 && eventOverlapArea.type == 0)
                        {
                            return;
                        }
                    }
                }
                // Marker times take off the scrolled time the same way addEvent does, so the
                // marker sits under the events it belongs to.
                if (_timeOffsetLength < 0)
                {
                    float value = Mathf.Abs(_timeOffsetLength) / timeFactor;
                    startTime -= value;
                    endTime -= value;
                }
                if (landscapeMode)
                {
                    eventOverlapAreaOption.lineStartPostion = new Vector2(startTime * timeFactor + trackTitleLength, currentEvent.startPostion.y);
                    eventOverlapAreaOption.lineEndPosition = new Vector2(endTime * timeFactor + trackTitleLength, currentEvent.startPostion.y);
                }
                else
                {
                    eventOverlapAreaOption.lineStartPostion = new Vector2(currentEvent.startPostion.x, startTime * timeFactor + trackTitleLength);
                    eventOverlapAreaOption.lineEndPosition = new Vector2(currentEvent.startPostion.x, endTime * timeFactor + trackTitleLength);
                }
                eventOverlapAreaOption.timeLineCtrl = this;
                eventOverlapAreaOption.lineHeight = currentEvent.getHeight();
                EventOverlapArea eventOverlapArea1 = new EventOverlapArea(eventOverlapAreaOption);
                _eventOverlapTipList.Add(eventOverlapArea1);
                eventOverlapArea1.type = type;
                eventOverlapArea1.relationItemId1 = relationItemId1;
                eventOverlapArea1.relationItemId2 = relationItemId2;

                eventOverlapArea1.parent = currentEvent.parent;
                eventOverlapArea1.offsetXRelativeParent = offsetXRelativeParent;
                eventOverlapArea1.offsetYRelativeParent = currentEvent.offsetYRelativeParent;
                currentEvent.parent.addChild(eventOverlapArea1);
                int trackId = currentEvent.parent.itemId;
                // Only type-0 markers add the track to the blink list; adjacency markers never do.
                if (type != 1)
                {
                    if (_needTipTrackIdList.IndexOf(trackId) == -1)
                    {
                        _needTipTrackIdList.Add(trackId);
                    }
                }
                eventOverlapAreaOption = null;
            }
        }

        // type holds the kind of the last marker made. When it is 0, a hidden warning image is
        // placed in the title column next to the event, on the list's first entry, unless that
        // entry already has one.
        if (type == 0)
        {
            ItemBase trackLine = null;
            if (n > 0)
            {
                trackLine = lists[0];
                List<ItemBase> fairyGUIImageList = trackLine.getChildren();
                for (int i = fairyGUIImageList.Count, j = 0; j < i; j++)
                {
                    if (typeof(TimeLineFairyGUIImage) == fairyGUIImageList[j].GetType())
                    {
                        return;
                    }
                }
            }
            timeLineFairyGUIObjectFactory.iconType = IconType.WARNING;
            UIObject uIObject = timeLineFairyGUIObjectFactory.createImage();
            TimeLineFairyGUIImage fairyGUIImage = new TimeLineFairyGUIImage();
            fairyGUIImage = new TimeLineFairyGUIImage();
            fairyGUIImage.iconType = IconType.WARNING;
            fairyGUIImage.timeLineCtrl = this;
            fairyGUIImage.uIObject = uIObject;
            fairyGUIImage.uIObject.setVisible(false);
            trackLine.addChild(fairyGUIImage);
            fairyGUIImage.parent = trackLine;
            Vector2 size = fairyGUIImage.getSize();
            float position_x = trackTitleLength - size.x;
            float position_y = trackHeight - size.y + currentEvent.startPostion.y;
            fairyGUIImage.offsetXRelativeParent = position_x;
            fairyGUIImage.setPosition(new Vector2(position_x, position_y));
        }

        this._judgeEventOverlapTip(currentEvent);
    }

    /// <summary>
    /// Walks backwards so removals do not shift the entries still to visit, destroys every marker
    /// naming this item, then re-evaluates the track's warning.
    /// </summary>
    private void _destoryEventOverlap(ItemBase itemBase)
    {
        int eventOverlapTipListLength = _eventOverlapTipList.Count;
        for (int j = eventOverlapTipListLength; j > 0; j--)
        {
            EventOverlapArea eventOverlapArea = _eventOverlapTipList[j - 1];
            if (eventOverlapArea.relationItemId1 == itemBase.itemId || eventOverlapArea.relationItemId2 == itemBase.itemId)
            {
                eventOverlapArea.destory();
                eventOverlapArea.parent.removeChild(eventOverlapArea);
                eventOverlapArea.parent = null;
                _eventOverlapTipList.Remove(eventOverlapArea);
                eventOverlapArea = null;
            }
        }
        this._judgeEventOverlapTip(itemBase);
    }

    /// <summary>
    /// Leaves the warning alone if the track is not on the blink list or still holds a type-0
    /// marker. Otherwise it takes the track off the list, hides its border and destroys the first
    /// warning image found on the list's first entry.
    /// </summary>
    private void _judgeEventOverlapTip(ItemBase itemBase)
    {
        if (this._needTipTrackIdList.Count == 0 || this._needTipTrackIdList.IndexOf(itemBase.parent.itemId) == -1)
        {
            return;
        }
        List<ItemBase> list = itemBase.parent.getChildren();
        int n = list.Count;
        for (int i = 0; i < n; i++)
        {
            ItemBase temp = list[i];
            if (typeof(EventOverlapArea) == temp.GetType() && (temp as EventOverlapArea).type == 0)
            {
                return;
            }
        }
        _needTipTrackIdList.Remove(itemBase.parent.itemId);
        itemBase.parent.borderVisible = false;

        ItemBase trackLine = list[0];
        List<ItemBase> fairyGUIImageList = trackLine.getChildren();
        for (int i = fairyGUIImageList.Count, j = 0; j < i; j++)
        {
            ItemBase temp = fairyGUIImageList[j];
            if (typeof(TimeLineFairyGUIImage) == temp.GetType())
            {
                temp.destory();
                temp.parent.removeChild(temp);
                temp.parent = null;
                temp = null;
                return;
            }
        }
    }

    /// <summary>
    /// Sets the ruler's barValue to 5 for type 0 and 4 for any other type, then re-lays the ruler;
    /// the same type again does nothing.
    /// </summary>
    public void changeTimeLineType(int timeLineType)
    {
        if (this.timeLineType == timeLineType)
        {
            return;
        }
        this.timeLineType = timeLineType;
        if (timeLineType == 0)
        {
            this._timeMark.barValue = 5;
        }
        else
        {
            this._timeMark.barValue = 4;
        }
        this._timeMark.judguTimeMarkLinePosition();
    }

    /// <summary>
    /// Returns false for an unknown id.
    /// </summary>
    public bool setEventContext(int eventId, string context)
    {
        bool setOrNo = false;
        Event eventLine = this._getEventById(eventId);
        if (eventLine != null)
        {
            eventLine.setContext(context);
            setOrNo = true;
        }
        return setOrNo;
    }

    /// <summary>
    /// Returns what the event's own deleteContext reports, or false for an unknown id.
    /// </summary>
    public bool deleteEventContext(int eventId)
    {
        bool setOrNo = false;
        Event eventLine = this._getEventById(eventId);
        if (eventLine != null)
        {
            setOrNo = eventLine.deleteContext();
        }
        return setOrNo;
    }
}
