/*
 * Exposes a serialized array of AnimationAndParticle effects, read whole or by index.
 */
using UnityEngine;

public class DanceStage : MonoBehaviour
{
	[SerializeField] private AnimationAndParticle[] _effects;
	public AnimationAndParticle[] effects { get { return _effects; } }

	public AnimationAndParticle GetEffect(int index)
	{
		return this._effects[index];
	}
}
