/*
 * Drives a ThirdPersonCharacter in one of two modes chosen by isServer. In local mode, FixedUpdate
 * turns the Horizontal and Vertical axes from InputManager into a camera-relative move. It reports
 * the position and elapsed time through onMove when movement starts, about every phase seconds
 * while moving, and once on stopping. LateUpdate then places the camera or camera hook behind a
 * look point above the character, optionally clamped to a boundary box. In remote mode, MoveTo
 * consumes those reports and catches up when they arrive late. Update then snaps the character to
 * the final position and fires the stop callback once that target is reached.
 */
using System;
using UnityEngine;


[RequireComponent(typeof(ThirdPersonCharacter))]
public class ThirdPersonUserControl : MonoBehaviour
{
    public delegate void StopMove();

    public static bool fixedCam = true;

    /// <summary>
    /// Whether the character is driven by local input (otherwise by network position updates).
    /// </summary>
    public bool isServer = true;

    /// <summary>
    /// The network synchronization interval.
    /// </summary>
    public float phase = 0.5f;

    /// <summary>
    /// Camera track distance
    /// </summary>
    public float camDistance = 4f;

    private StopMove _stopMove;

    public Action<Vector3, float, bool> onMove; 

    private float _moveSpeed = 1.15f;

    public float moveSpeed
    {
        get { return _moveSpeed; }
        set
        {
            if (_moveSpeed != value)
            {
                _moveSpeed = value;
                if (m_Character != null)
                {
                    m_Character.moveSpeed = _moveSpeed;
                }
            }
        }
    }

    private ThirdPersonCharacter m_Character; 
    private Transform m_Cam;                  // A reference to the main camera in the scenes transform
    private Vector3 m_CamForward;             // The current forward direction of the camera
    private Vector3 m_Move;                   // the world-relative desired move direction, calculated from the camForward and user input.

    private Transform m_CameraHook;
    private Vector3 m_defaultHookPos;

    //由于摄像机不可跟随，为了保证边界，设置一个保护区
    private Vector3 m_start;
    private Vector3 m_end;

    private float m_StartTime;
    private float m_AccumTime;
    private Vector3 lookAtOffset = new Vector3(0, 1.11111128f, 0);
    private Vector3 m_Position;
    /// <summary>
    /// State codes: -1 is remote and idle (the next MoveTo resets the clock), 0 is local and idle,
    /// 1 is moving toward a target with more reports expected, and 2 is local moving or a remote
    /// final target.
    /// </summary>
    private int m_IsMoving;
    private bool isSetBoundry= false;

    public Transform cameraHook
    {
        get
        {
            return m_CameraHook;
        }
        set
        {
            if (m_CameraHook != value)
            {
                m_CameraHook = value;
                if (m_CameraHook != null)
                {
                    // The offset keeps the hook's height when LateUpdate repositions it. Example:
                    // hook y 5, character y 0, forward.y -0.5 and camDistance 4 give a point at y
                    // 0 + 2 = 2, so the offset is 3; LateUpdate then puts the hook at 0 + 3 + 2 =
                    // 5.
                    lookAtOffset.y = (m_CameraHook.position - (transform.position - m_CameraHook.forward * camDistance)).y;
                }
            }
        }
    }

    private void Start()
    {
        
        if (Camera.main != null)
        {
            m_Cam = Camera.main.transform;
        }
        else
        {
            Debug.LogWarning(
                "Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.");
        }
        m_Character = GetComponent<ThirdPersonCharacter>();
        m_Character.moveSpeed = moveSpeed;
        // Remote control starts at -1 so that the first MoveTo sets the time origin instead of
        // correcting for delay.
        m_IsMoving = isServer ? 0 : -1;
    }

    /// <summary>
    /// Client Move to
    /// </summary>
    /// <param name="position"></param>
    /// <param name="time"></param>
    public void MoveTo(Vector3 position, float time, bool isMoving)
    {
        if (m_IsMoving == -1)
        {
            // Aligns the local clock with the sender, so that afterwards Time.time - m_StartTime -
            // time measures how late a report arrived.
            m_StartTime = Time.time - time;
        }
        else
        {
            var delay = Time.time - m_StartTime - time;
            if (delay > phase)
            {
                // Example with phase 0.5: a delay of 0.8 gives 0.8 / 0.5 - 1 = 0.6, so the
                // character jumps 60% of the way now. A delay of 1.2 gives 1.4, which Vector3.Lerp
                // clamps to a full jump.
                delay = (delay / phase - 1);
                float t = Mathf.Clamp01(delay);

                var result = Vector3.Lerp(transform.position, position, delay);
                transform.forward = result - transform.position;
                transform.position = result;
            }
        }
        m_Move = position - transform.position;
        m_Position = position;
        // A report with isMoving false marks the final target (2); otherwise the character keeps
        // heading toward the target in state 1.
        m_IsMoving = isMoving ? 1 : 2;
    }

    // Update is called once per frame
    void Update()
    {
        if (!isServer)
        {
            Vector3 velocity = m_Character.velocity * Time.deltaTime;
            Vector3 diff = m_Position - transform.position;
            // The target counts as reached when this frame's step, squared, nearly equals or
            // exceeds the squared remaining distance.
            if (Mathf.Abs(velocity.sqrMagnitude - diff.sqrMagnitude) < 0.005 || velocity.sqrMagnitude > diff.sqrMagnitude)
            {
                m_Move = Vector3.zero;
                // Only a final target snaps the position and resets to -1 so the next MoveTo
                // resyncs the clock; in state 1 the character just waits for the next report.
                if (m_IsMoving == 2)
                {
                    m_IsMoving = -1;
                    transform.position = m_Position;
                    if (_stopMove != null)
                    {
                        _stopMove();
                    }
                }
            }
        }
    }

    // Fixed update is called in sync with physics
    private void FixedUpdate()
    {
        if (!isServer)
        {
            m_Character.Move(m_Move, m_IsMoving > 0);
        }
        else
        {
            float h = InputManager.GetAxis("Horizontal");
            float v = InputManager.GetAxis("Vertical");
            // calculate move direction to pass to character
            if (m_Cam != null)
            {
                // Flattens the camera's forward direction onto the ground plane so that vertical
                // tilt does not affect movement.
                m_CamForward = Vector3.Scale(m_Cam.forward, new Vector3(1, 0, 1)).normalized;
                m_Move = v * m_CamForward + h * m_Cam.right;
            }
            else
            {
                m_Move = v * Vector3.forward + h * Vector3.right;
            }
            if (m_Move.sqrMagnitude > 0)
            {
                // On the first moving step, the time origin is set and a report is sent at once.
                if (m_IsMoving == 0)
                {
                    m_StartTime = Time.time;
                    HasMove(true);
                }
                else
                {
                    m_AccumTime += Time.deltaTime;
                    // Adding deltaTime again makes reports fire one step early. With phase 0.5 and
                    // a 0.02 step, a report goes out once the accumulated time passes 0.48.
                    if (m_AccumTime + Time.deltaTime > phase)
                    {
                        HasMove(true);
                        m_AccumTime = 0;
                    }
                }
                m_IsMoving = 2;
            }
            else
            {
                if (m_IsMoving > 0)
                {
                    // A single report with isMoving false marks where the character stopped.
                    HasMove(false);
                }
                m_IsMoving = 0;
                m_AccumTime = 0;
            }
            m_Character.Move(m_Move, m_IsMoving > 0);
        }
    }


    /// <summary>
    /// LateUpdate is called every frame, if the Behaviour is enabled
    /// </summary>
    private void LateUpdate()
    {
        if (isServer)
        {
            //把控点设置为摄像机
            var hook = m_CameraHook == null ? m_Cam : m_CameraHook;
            if (hook == null)
            {
                return;
            }
            //设置look的焦点
            var lookPoint = transform.position + lookAtOffset;
            //让摄像机看向焦点
            hook.position = lookPoint - hook.forward * camDistance;
            //设置边界
            if (isSetBoundry)
            {
                // The clamped point is applied to the main camera, so with a separate hook the
                // hook itself stays unclamped.
                var cameraPos = hook.position;
                cameraPos.x = Mathf.Clamp(cameraPos.x, m_start.x, m_end.x);
                cameraPos.y = Mathf.Clamp(cameraPos.y, m_start.y, m_end.y);
                cameraPos.z = Mathf.Clamp(cameraPos.z, m_start.z, m_end.z);
                m_Cam.position = cameraPos;
            }
            //让控点的方向和摄像机的方向一致
            if (m_CameraHook != null)
            {
                // With a separate hook, the main camera is turned to face the same look point.
                m_Cam.LookAt(lookPoint);
            }
        }
    }

    /// <summary>
    /// If you want to set the border, you need to set it before
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    public void setBoundry(Vector3 start, Vector3 end)
    {
        // Once set, the boundary stays active; nothing in this class turns it off.
        m_start = start;
        m_end = end;
        isSetBoundry = true;
    }
    private void HasMove(bool isMoving)
    {
        if (onMove != null)
        {
            // The elapsed time is measured from m_StartTime, which is set when movement begins
            // locally.
            onMove(transform.position, Time.time - m_StartTime, isMoving);
        }
    }

    public void addStopMoveCallback(StopMove stopMove)
    {
        // Only one stop callback is held, so a new one replaces the previous one.
        _stopMove = stopMove;
    }

    public void clearStopMoveCallback()
    {
        _stopMove = null;
    }
}
