/// <summary>
/// Which components of a prefab a ParticleManager drives.
/// </summary>
public enum GetComponentsType
{
    PARTICLE,
    ANIMATOR,
    ALL
}

/// <summary>
/// A texture of an outfit part to pack into the combined atlas, and the material that holds it.
/// </summary>
public class SkinnedMeshCombineTexture
{
    public UnityEngine.Texture2D textrue;
    public string holderName;
}
