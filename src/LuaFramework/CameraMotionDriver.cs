/*
 * Drives a Unity camera with DOTween: direct drag moves and rotations, an eased coast after a drag
 * ends, focus moves toward a target object and back, and timed or immediate moves to a point. Drag
 * deltas are mapped to world space by a fixed rotation matrix built from the starting angles.
 * Drag, coast and moveToPosition targets are clamped to the box between startBond and endBond.
 * Hand-made changes and each update of the move tweens call cameraUpdate, which forwards to the
 * optional callback given to the constructor. The focus tweens are kept after they finish so
 * playBackwards can rewind them.
 */
using UnityEngine;
using DG.Tweening;
using System;

namespace LuaFramework {
    public class CameraMotionDriver {
        /// <summary>
        /// Multiplier on the last drag step in endMove: the coast target is the current position
        /// plus that step times this value, so 5 means the camera drifts about five more drag
        /// steps.
        /// </summary>
        public float slowDownDistance = 5;
        public float slowDownTime = 0.5F;
        public Ease slowDownEase = Ease.OutQuad;
        public Vector3 startBond;
        /// <summary>
        /// startBond and endBond are the lower and upper corners of the box used by clampPosition;
        /// each startBond component must not exceed the matching endBond one for the clamp to keep
        /// values between them.
        /// </summary>
        public Vector3 endBond;
        public float _focusTweenTime = 1f;
        public Ease _focusTweenEaseType = Ease.OutQuad;
        public float _focusOutTweenTime = 1f;
        public Ease _focusOutTweenEaseType = Ease.OutQuad;

        private Camera _mainCamera;
        private Tweener _endSlowDownTweener;
        /// <summary>
        /// World-space displacement of the latest drag step, set by translate and cleared by
        /// endMove, which uses it to pick the coast target.
        /// </summary>
        private Vector3 _moveSpeed = Vector3.zero;
        /// <summary>
        /// Rotation-only matrix for the default angles, built once, so drag deltas are mapped by
        /// the starting orientation and not by later rotations of the camera.
        /// </summary>
        private Matrix4x4 _matrixDefault;
        Quaternion _quaternionSpeed = Quaternion.identity;
        Vector3 _defaultEuler = new Vector3(0, -180, 0);
        private TweenCallback _cameMove;
        private Tweener _doMove;                    //摄像机移动tween
        private Tweener _doLookAt;                    //摄像机旋转tween
        /// <summary>
        /// Tween from moveToPosition; it is nulled when it completes and killed by
        /// setCameraPosition.
        /// </summary>
        private Tweener _doMoveTo;

        public CameraMotionDriver(Camera camera, TweenCallback cameMove = null) {
            _mainCamera = camera;
            _cameMove = cameMove;
            // Fixed starting orientation; _matrixDefault below uses the same angles so drag
            // directions match this view.
            _mainCamera.transform.eulerAngles = _defaultEuler;

            _matrixDefault = new Matrix4x4();
            _matrixDefault.SetTRS(Vector3.zero, Quaternion.Euler(_defaultEuler), Vector3.one);

            cameraUpdate();
        }

        public void move(Vector3 dPosition) {
            translate(dPosition, _mainCamera.transform);
        }

        public void rotate(Quaternion dValue) {
            // Multiplying on the right applies dValue in the camera's local space.
            _mainCamera.transform.rotation *= dValue;
            cameraUpdate();
        }

        /// <summary>
        /// Stops a coast still in progress so a new drag starts from wherever the camera is now.
        /// </summary>
        public void startMove() {
            this.reset();
        }

        public void reset() {
            // Does nothing until endMove has created the slow-down tween.
            _endSlowDownTweener.Kill(false);
        }

        /// <summary>
        /// Kills the focus move and look tweens without completing them, so the camera stays put;
        /// nulling the fields lets playBackwards treat them as finished.
        /// </summary>
        public void killTween() {
            if (_doMove != null) {
                _doMove.Kill(false);
                _doMove = null;
            }

            if (_doLookAt != null) {
                _doLookAt.Kill(false);
                _doLookAt = null;
            }
        }

        public void endMove() {
            // Example: a last drag step of (0.2, 0, 0) with slowDownDistance 5 gives a target 1
            // unit further along x, reached with slowDownEase over slowDownTime.
            Vector3 endTarget = _mainCamera.transform.position + _moveSpeed * slowDownDistance;
            _endSlowDownTweener = _mainCamera.transform.DOMove(clampPosition(endTarget), slowDownTime)
                .OnUpdate(cameraUpdate)
                .SetEase(slowDownEase);
            // Clearing the step means a second endMove with no drag in between targets the current
            // position.
            _moveSpeed = Vector3.zero;
        }

        private void translate(Vector3 dValue, Transform cameraTransform) {
            // MultiplyPoint3x4 adds no translation here, so the delta is only rotated; with the
            // default yaw of -180 a delta of (1, 0, 0) becomes about (-1, 0, 0).
            _moveSpeed = _matrixDefault.MultiplyPoint3x4(dValue);
            // The clamp applies to the new position, so at a boundary the camera stops on that
            // axis while _moveSpeed still holds the full step.
            cameraTransform.position = clampPosition(cameraTransform.position + _moveSpeed);

            cameraUpdate();
        }

        Vector3 clampPosition(Vector3 target)   //限制摄像机的移动边界
        {
            Vector3 result = target;
            result.x = Mathf.Clamp(result.x, startBond.x, endBond.x);
            result.y = Mathf.Clamp(result.y, startBond.y, endBond.y);
            result.z = Mathf.Clamp(result.z, startBond.z, endBond.z);
            return result;
        }

        public void remove() {

        }

        /// <summary>
        /// With a child named cameraPos the camera moves to that child and turns to its rotation;
        /// otherwise it moves along the line from the target, or its collider's bounds centre,
        /// toward the current camera position.
        /// </summary>
        public void focusToObject(Transform targetTranform, Vector3 offset, CameraActionHodler<Transform> moveCompleteCallback) {
            killTween();
            Vector3 targetPos = targetTranform.position;
            Transform pos = targetTranform.Find("cameraPos");
            Vector3 camPosition;
            if (pos != null) {
                _doLookAt = _mainCamera.transform.DORotate(pos.eulerAngles, _focusTweenTime).SetEase(_focusTweenEaseType).SetAutoKill(false);
                camPosition = pos.position;
            } else {
                Collider hit = targetTranform.GetComponent<Collider>();
                if (hit != null) {
                    targetPos = hit.bounds.center;
                }
                // offset.z is a percentage of the distance back from the target: 30 puts the
                // camera 30% of the way from the target to where it is now; Lerp clamps the
                // factor, so 100 or more leaves it in place.
                camPosition = Vector3.Lerp(targetPos, _mainCamera.transform.position, offset.z / 100);
            }
            // SetAutoKill(false) keeps the tween after completion so playBackwards can rewind it;
            // it lives until killTween or playBackwards kills it.
            _doMove = _mainCamera.transform.DOMove(camPosition, _focusTweenTime).OnUpdate(cameraUpdate).SetEase(_focusTweenEaseType).SetAutoKill(false);
            // Only the move reports completion; the rotation uses the same duration and ease.
            _doMove.onComplete = () => { moveCompleteCallback(targetTranform); };
        }

        public void unFocusFromObject(Vector3 targetPosition, CameraActionHodler<Vector3> moveCompleteCallback) {
            // Unlike the focus move, this tween is not kept in a field and its target is not
            // clamped.
            _mainCamera.transform.DOMove(targetPosition, _focusOutTweenTime).OnUpdate(cameraUpdate)
                .SetEase(_focusOutTweenEaseType).onComplete = () => { moveCompleteCallback(targetPosition); };
        }

        public void moveToPosition(Vector3 position, float time, CameraActionHodler<Vector3> moveCompleteCallback) {
            Vector3 target = clampPosition(position);
            _doMoveTo = _mainCamera.transform.DOMove(target, time).OnUpdate(cameraUpdate);
            // The field is cleared before the callback runs, so setCameraPosition no longer sees
            // the finished tween.
            _doMoveTo.onComplete = () => { _doMoveTo = null; moveCompleteCallback(target); };
        }

        public void moveToPositionImmediately(Vector3 position) {
            Vector3 target = clampPosition(position);
            _mainCamera.transform.position = target;
            cameraUpdate();
        }

        /// <summary>
        /// Stops the coast, the focus tweens and any moveToPosition tween before placing the
        /// camera, so none of them moves it afterwards; the position is not clamped.
        /// </summary>
        public void setCameraPosition(Vector3 position) {
            reset();
            killTween();
            if (_doMoveTo != null) {
                _doMoveTo.Kill(false);
                _doMoveTo = null;
            }
            _mainCamera.transform.position = position;
            this.cameraUpdate();
        }

        public void playBackwards(Vector3 position, Action finishCallback) {
            // A null tween counts as already finished; if both are null the callback runs at once.
            bool moveFinish = _doMove == null;
            bool lookAtFinish = _doLookAt == null;
            if (moveFinish && lookAtFinish) {
                finishCallback();
            }
            if (_doMove != null) {
                // OnStepComplete fires when the reversed tween reaches its start; both lambdas
                // share these local flags, so whichever reversal ends last runs finishCallback.
                _doMove.OnStepComplete(() => {
                    _doMove.Kill(false);
                    _doMove = null;
                    moveFinish = true;
                    if (moveFinish && lookAtFinish) {
                        finishCallback();
                    }
                });
                _doMove.PlayBackwards();
            }

            if (_doLookAt != null) {
                _doLookAt.OnStepComplete(() => {
                    _doLookAt.Kill(false);
                    _doLookAt = null;
                    lookAtFinish = true;
                    if (moveFinish && lookAtFinish) {
                        finishCallback();
                    }
                });
                _doLookAt.PlayBackwards();
            }
        }

        private void cameraUpdate() {
            if (_cameMove != null) {
                _cameMove.Invoke();
            }
        }

    }

}
