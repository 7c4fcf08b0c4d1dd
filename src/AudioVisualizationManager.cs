using UnityEngine;
using Dependent;

/// <summary>
/// The AudioVisualizationManager is the entry of the Audio Visualization plugin.
/// Using this to initialed.
/// </summary>
public class AudioVisualizationManager : BaseManager
{

	/// <summary>
	/// The AudioSource component of the specified game object.
	/// </summary>
	public AudioSource audio;

	/// <summary>
	/// The variable controls the number of spectrum data will be sampled.
	/// We use an window function to get the spectrum data which may affect
	/// the resolution of the spectrum data calculated. Higher resulation need 
	/// higher sample number, like 256,512 or 1024.
	/// </summary>
	public const int SPECTRUM_DATA_SAMPLING_NUMBER = 256;

	/// <summary>
	/// Window Function which will be used.
	/// </summary>
	public FFTWindow WindowFunction = FFTWindow.BlackmanHarris;
	/// <summary>
	/// The element made of 256 float numbers indicates the analog data extracted from the music being played.
	/// </summary>
	private static float[] spectrumData;
	/// <summary>
	/// A public set method to assign the AudioSource whose spectrum is sampled.
	/// </summary>
	public AudioSource Audio
	{
		// Write-only; the lowercase field is what Update and the visualizers read.
		set{ audio = value; }
	}
	
	/// <summary>
	///A public get method which can be inherited to get the value of the spectrumData.
	/// </summary>
	public float[] SpectrumData
	{
		// Returns the static array itself, not a copy; callers see the values as the next
		// GetSpectrumData overwrites them.
		get{return spectrumData;}
	}

	/// <summary>
	/// Delegates to the base class lookup; the call resolves to the nearest BaseManager in scope.
	/// </summary>
	public static AudioVisualizationManager GetInstance()
	{
		return BaseManager.GetInstance ();
	}

	/// <summary>
	/// Initializes the spectrum datas.
	/// </summary>
	void Start ()
	{
		// Created in Start, so a visualizer whose Update runs before this Start receives null. Its
		// length must be a power of two for GetSpectrumData.
		spectrumData = new float[SPECTRUM_DATA_SAMPLING_NUMBER];
	}
	
	/// <summary>
	/// Dynamically Sampling the spectrum data.
	/// </summary>
	void Update ()
	{
		if (audio != null)
		{
			// Fills channel 0's spectrum in place each frame.
			audio.GetSpectrumData(spectrumData,0,WindowFunction);
		}
	}
}
