/*
 * Stores the lightmap bindings of renderers under this object so they can be reapplied when it
 * awakes. SaveLightmap records each lightmapped child MeshRenderer's index and scale/offset, plus
 * the scene's lightmap textures. Awake remembers the current global lightmap state, reapplies the
 * stored data through LoadLightmap and re-resolves material shaders by name. OnDestroy puts the
 * remembered global state back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PrefabLightmapData : MonoBehaviour
{
    /// <summary>
    /// 场景光照使用的模式
    /// </summary>
    public LightmapsMode lightmapsMode;
    LightmapsMode oldLightmapsMode;
    /// <summary>
    /// 进入场景时存储的之前场景的光照贴图
    /// </summary>
    LightmapData[] oldLightmaps;

    /// <summary>
    /// 可序列化的物体Lightmap信息
    /// </summary>
    [Serializable]
    public struct RendererInfo
    {
        public Renderer renderer;
        public int      lightmapIndex;
        public Vector4  lightmapOffsetScale;
    }

    /// <summary>
    /// 物体与lightmap的映射信息
    /// </summary>
    public List<RendererInfo> m_RendererInfo = new List<RendererInfo>();

    /// <summary>
    /// 使用的Lightmap信息
    /// </summary>
    public List<Texture2D> lightmapFar = new List<Texture2D>();
    public List<Texture2D> lightmapNear = new List<Texture2D>();

    /// <summary>
    /// Static hook shared by every instance; when set, it replaces Shader.Find for shader lookup.
    /// </summary>
    public static Func<string, Shader> onShaderFind;

    void Awake()
    {
        // Taken before LoadLightmap changes the globals so OnDestroy can restore them; with
        // several instances, each restores what it saw on its own Awake.
        oldLightmapsMode = LightmapSettings.lightmapsMode;
        oldLightmaps = LightmapSettings.lightmaps;
        LoadLightmap();
        for (var i = 0; i < m_RendererInfo.Count; i++)
        {
            var rendererInfo = m_RendererInfo[i];
            // Shaders are replaced on shared materials, so every renderer using those materials is
            // affected.
            foreach (var material in rendererInfo.renderer.sharedMaterials)
            {
                if (material.shader != null)
                {
                    material.shader = FindShader(material.shader.name);
                }
            }
        }
    }

    private void OnDestroy()
    {
        LightmapSettings.lightmapsMode = oldLightmapsMode;
        LightmapSettings.lightmaps = oldLightmaps;
    }

    private Shader FindShader(string name)
    {
        if (onShaderFind != null)
        {
            return onShaderFind(name);
        }
        return Shader.Find(name);
    }


    public void SaveLightmap()
    {
        // A save replaces earlier records rather than adding to them.
        m_RendererInfo.Clear();
        lightmapFar.Clear();
        lightmapNear.Clear();

        //获取下面的所有子物体的Renderer信息
        var renderers = GetComponentsInChildren<MeshRenderer>();

        //这里保存的其实是全局的宏设置，而物体使用的Lightmap都是通过索引关联的，所以全局设置只需要保存一次
        lightmapsMode = LightmapSettings.lightmapsMode;


        for (var i = 0; i < renderers.Length; i++)
        {
            var renderer = renderers[i];
            //没有使用Lightmap的物体不需要保存
            if (renderer.lightmapIndex != -1)
            {
                var info = new RendererInfo();
                info.renderer = renderer;
                // lightmapIndex points into the scene's lightmap array, which is saved below in
                // the same order so LoadLightmap can rebuild it index for index.
                info.lightmapOffsetScale = renderer.lightmapScaleOffset;
                info.lightmapIndex = renderer.lightmapIndex;

                m_RendererInfo.Add(info);
            }
        }

        //保存Lightmap信息
        {
            var lightmaps = LightmapSettings.lightmaps;
            for (int i = 0; i < lightmaps.Length; i++)
            {
                var lightmap = lightmaps[i];
                // Color textures go to lightmapFar and directional ones to lightmapNear, one entry
                // per scene lightmap, nulls included.
                lightmapFar.Add(lightmap.lightmapColor);
                lightmapNear.Add(lightmap.lightmapDir);
            }
        }
    }

    /// <summary>
    /// 读取lightmap信息
    /// </summary>
    public void LoadLightmap()
    {
        //没有Lightmap信息,说明没有进行烘培
        if(m_RendererInfo.Count <= 0)
        {
            // With no renderer records, the global lightmaps stay untouched.
            return;
        }

        for(var i=0;i<m_RendererInfo.Count;i++)
        {
            var info = m_RendererInfo[i];
            info.renderer.lightmapIndex = info.lightmapIndex;
            info.renderer.lightmapScaleOffset = info.lightmapOffsetScale;
        }

        // The whole global array is replaced, sized to the longer list, and a slot with no saved
        // texture is left unset. All other lightmapped renderers in the scene then index into this
        // array.
        if (lightmapFar.Count > 0 || lightmapNear.Count > 0)
        {
            LightmapSettings.lightmapsMode = lightmapsMode;
            int count = Mathf.Max(lightmapFar.Count, lightmapNear.Count);
            var lightmaps = new LightmapData[count];
            for (var i = 0; i != count; ++i)
            {
                var lightmap = new LightmapData();
                if (i < lightmapFar.Count)
                {
                    lightmap.lightmapColor = lightmapFar[i];
                }
                if (i < lightmapNear.Count)
                {
                    lightmap.lightmapDir = lightmapNear[i];
                }
                lightmaps[i] = lightmap;
            }

            LightmapSettings.lightmaps = lightmaps;
        }
    }
}
