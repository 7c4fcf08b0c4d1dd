/*
 * Runs a crossfade through the CameraMotion on the same GameObject: enabling shows it and sets the
 * target mesh's alpha to 0, while disabling hides it and resets the source mesh's alpha to 1.
 */
using UnityEngine;

public class CrossFade : MonoBehaviour 
{
	CameraMotion _cameraMotion;

	public CrossFade()
	{

	}

	private void Awake()
	{
		// Unity calls Awake before OnEnable, so this lookup is ready when the enable handler uses
		// it.
		_cameraMotion = transform.GetComponent<CameraMotion>();
	}

	private void OnEnable()
	{
		_cameraMotion.ShowCrossFade(true, 1);
		alphaTo = 0;
	}

	private void OnDisable()
	{
		_cameraMotion.ShowCrossFade(false, 0);
		alphaFrom = 1;
	}

    public virtual float alphaFrom
    {
        get
        {
            return _cameraMotion.fadeMeshFrom.getAlpha();
        }
        set
        {
            _cameraMotion.fadeMeshFrom.setAlpha(value);
        }
    }

    public virtual float alphaTo
    {
        get
        {
            return _cameraMotion.fadeMeshTo.getAlpha();
        }
        set
        {
            _cameraMotion.fadeMeshTo.setAlpha(value);
        }
    }
}        
