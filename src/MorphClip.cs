/*
 * Stores one MorphCurve per pass index and keeps time as the latest frame time seen; replacing a
 * curve never lowers time.
 */
using System.Collections.Generic;
using UnityEngine;

public class MorphClip
{
	Dictionary<int, MorphCurve> _passes = new Dictionary<int, MorphCurve>();
	private float _time = 0;

	public Dictionary<int, MorphCurve> passes
	{
		get{return this._passes;}
	}

	public float time
	{
		get{return this._time;}
	}
	
	public void setCurve(int passIndex, MorphCurve curve)
	{
		this._passes[passIndex] = curve;
		for (int i = 0; i < curve.Count; i++)
		{
			MorphFrame f = curve[i];
			if (this._time < f.time)
				this._time = f.time;
		}
	}
}
