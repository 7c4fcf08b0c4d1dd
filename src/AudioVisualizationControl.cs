using UnityEngine;

/// <summary>
/// This class controls the behaviours of visual elements
/// to make them dance according to the music .  
/// </summary>
public class AudioVisualizationControl : MonoBehaviour
{

	/// <summary>
	/// The weights of the low, medium and high frequencies.
	/// If this element's low frequency is the most important, just give the low weight a bigger value than others.
	/// </summary>
	public Frequency frequencyWeight;

	/// <summary>
	/// The element made of 256 float numbers indicates the analog data extracted from the music being played.
	/// </summary>
	private float[] spectrumData;

	/// <summary>
	/// Captured once in Start; every frame the new scale is this value plus the weighted spectrum
	/// sum, so the object never shrinks below its starting size.
	/// </summary>
	private Vector3 originalScale;

	/// <summary>
	/// It means the total weight of the three frequencies,as the Editor will calculate the weight of each
	/// frequency using the ratio between the value and this prepared value.
	/// </summary>
	private float totalWeight;

	/// <summary>
	/// The new scale of the object
	/// </summary>
	private float newScale;

	/// <summary>
	/// The enumeration variable indicates in which direction will the object transform.
	/// The default direction is Y positive.
	/// </summary>
	public TransformDirection scaleDirection = TransformDirection.yPositive;

	/// <summary>
	/// The factor which can change the transform distance. The default value is 1
	/// </summary>
	public float transformFactor = 1f;

	/// <summary>
	/// The enumeration used to choose the transform direction.
	/// </summary>
	public enum TransformDirection
	{
		/// <summary>
		/// Only transform in X dicrection in the minus way.
		/// </summary>
		xNegative,

		/// <summary>
		/// Only transform in X dicrection in the positive way.
		/// </summary>
		xPositive,

		/// <summary>
		/// Transform in X direction in both ways.
		/// </summary>
		xBidirection,

		/// <summary>
		/// Only transform in Y dicrection in the minus way.
		/// </summary>
		yNegative,

		/// <summary>
		/// Only transform in Y dicrection in the positive way.
		/// </summary>
		yPositive,

		/// <summary>
		/// Transform in Y direction in both ways.
		/// </summary>
		yBidirection,

		/// <summary>
		/// Only transform in Z dicrection in the minus way.
		/// </summary>
		zNegative,

		/// <summary>
		/// Only transform in Z dicrection in the positive way.
		/// </summary>
		zPositive,

		/// <summary>
		/// Transform in Z direction in both ways.
		/// </summary>
		zBidirection
	}

	/// <summary>
	/// This Serializable class contained three Int type variables being used to control the weight of the different elements of the frequency.
	/// By default only the low frequency has a weight of 1; medium and high are 0.
	/// </summary>
	[System.Serializable]
	public class Frequency
	{
		/// <summary>
		/// The low frequency weight
		/// </summary>
		public int low = 1;

		/// <summary>
		/// The medium frequency weight
		/// </summary>
		public int medium = 0;

		/// <summary>
		/// The high frequency weight.
		/// </summary>
		public int high = 0;
	}

	/// <summary>
	/// Some Initialization 
	/// </summary>
	void Start()
	{
		// Integer sum stored as float so the weight ratios below divide in floating point. If all
		// three weights are zero this is 0 and every ratio becomes NaN.
		totalWeight = frequencyWeight.low + frequencyWeight.medium + frequencyWeight.high;
		originalScale = gameObject.transform.localScale;
	}

	/// <summary>
	/// Using the sampled spectrum date to control the changes of the object size.
	/// </summary>
	void Update()
	{
		// Skips the frame while no AudioSource is assigned; the shared spectrum array is then left
		// unsampled.
		if (AudioVisualizationManager.GetInstance().audio == null)
		{
			return;
		}

		// This is the manager's shared static array, read in place; it is refilled by the
		// manager's own Update, so values may be from this frame or the previous one depending on
		// script order.
		spectrumData = AudioVisualizationManager.GetInstance().SpectrumData;

		//Store the sum of different frequency
		float lowSum = 0f;
		float mediumSum = 0f;
		float highSum = 0f;

		//Get all the data of low frequency.
		if (frequencyWeight.low != 0)
		{
			// Bins 0 and 1 form the low band, bins 2 to 27 the medium band and bins 28 to 54 the
			// high band; bins 55 and above are never read.
			for (int i = 0; i < 2; i++)
			{
				lowSum += spectrumData[i];
			}
		}
		//Get all the data of medium frequency.
		if (frequencyWeight.medium != 0)
		{
			for (int i = 2; i < 28; i++)
			{
				mediumSum += spectrumData[i];
			}
		}
		//Get all the data of high frequency.
		if (frequencyWeight.high != 0)
		{
			for (int i = 28; i < 55; i++)
			{
				highSum += spectrumData[i];
			}
		}
		//Calculate the new scale value.
		newScale = (lowSum * (frequencyWeight.low / totalWeight) + mediumSum * (frequencyWeight.medium / totalWeight)
			          + highSum * (frequencyWeight.high / totalWeight)) * transformFactor;

		//Get the Transform component of this object.
		Transform selfTransform = gameObject.GetComponent<Transform>();

		//Transform the size of the object according to the direction.
		switch (scaleDirection) {
		case TransformDirection.xNegative:
		case TransformDirection.xPositive:
		case TransformDirection.xBidirection:
			// Scale before this frame's change; the difference to the new scale is how far the
			// object grew or shrank this frame.
			float previousScale = gameObject.transform.localScale.x;
			gameObject.transform.localScale = new Vector3(newScale + originalScale.x, selfTransform.localScale.y, selfTransform.localScale.z);
			if (scaleDirection == TransformDirection.xNegative)
			{
				// Moving the centre by half the growth keeps one face fixed, so the object appears
				// to extend only toward negative X. The Bidirection cases skip this and grow about
				// the centre.
				gameObject.transform.localPosition = new Vector3(selfTransform.localPosition.x - (newScale + originalScale.x - previousScale)/2,selfTransform.localPosition.y,selfTransform.localPosition.z);
			}
			else if (scaleDirection == TransformDirection.xPositive)
			{
				// Shifting by half the growth toward positive X keeps the opposite face in place.
				// Example: growth 0.4 moves the centre by 0.2.
				gameObject.transform.localPosition = new Vector3(selfTransform.localPosition.x + (newScale + originalScale.x - previousScale)/2,selfTransform.localPosition.y,selfTransform.localPosition.z);
			}
			break;
			
		case TransformDirection.yNegative:
		case TransformDirection.yPositive:
		case TransformDirection.yBidirection:
			previousScale = gameObject.transform.localScale.y;
			gameObject.transform.localScale = new Vector3(selfTransform.localScale.x, newScale + originalScale.y, selfTransform.localScale.z);
			if (scaleDirection == TransformDirection.yNegative)
			{
				// Same half-growth shift as on X, toward negative Y. It reads and writes local
				// position, so the parent's offset is not added again.
				gameObject.transform.localPosition = new Vector3(selfTransform.localPosition.x,selfTransform.localPosition.y - (newScale + originalScale.y - previousScale)/2,selfTransform.localPosition.z);
			}
			else if (scaleDirection == TransformDirection.yPositive)
			{
				// Default direction: the base stays put and the object grows upward.
				gameObject.transform.localPosition = new Vector3(selfTransform.localPosition.x,selfTransform.localPosition.y + (newScale + originalScale.y - previousScale)/2,selfTransform.localPosition.z);
			}
			break;
			
		case TransformDirection.zNegative:
		case TransformDirection.zPositive:
		case TransformDirection.zBidirection:
			previousScale = gameObject.transform.localScale.z;
			gameObject.transform.localScale = new Vector3(selfTransform.localScale.x, selfTransform.localScale.y, newScale + originalScale.z);
			if (scaleDirection == TransformDirection.zNegative)
			{
				// Half-growth shift toward negative Z.
				gameObject.transform.localPosition = new Vector3(selfTransform.localPosition.x,selfTransform.localPosition.y,selfTransform.localPosition.z - (newScale + originalScale.z - previousScale)/2);
			}
			else if (scaleDirection == TransformDirection.zPositive)
			{
				// Half-growth shift toward positive Z.
				gameObject.transform.localPosition = new Vector3(selfTransform.localPosition.x,selfTransform.localPosition.y,selfTransform.localPosition.z + (newScale + originalScale.z - previousScale)/2);
			}
			break;
		
		}
	}
}
