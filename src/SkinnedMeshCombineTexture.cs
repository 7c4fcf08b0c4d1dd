/// <summary>
/// A texture of an outfit part to pack into the combined atlas, and the material that holds it.
/// </summary>
public class SkinnedMeshCombineTexture
{
    public UnityEngine.Texture2D textrue;
    public string holderName;
}
