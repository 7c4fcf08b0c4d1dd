/// <summary>
/// Which components of a prefab a ParticleManager drives.
/// </summary>
public enum GetComponentsType
{
    PARTICLE,
    ANIMATOR,
    ALL
}
