/*
 * Replaces FairyGUI's loader so that loading and freeing external images is delegated to
 * assignable callbacks that receive the URL. The callback owner reports the outcome through
 * LoadExternalFinish, LoadExternalSuccess or LoadExternalFailed. RegisterLoaderExtension has to
 * run before loaders are created for the factory to produce this type.
 */
using System;
using FairyGUI;
using UnityEngine;

public class GLuaLoader : GLoader
{
    public Action<string> LoadExternalTexture;

    public Action<string> FreeExternalTexture;

    public static void RegisterLoaderExtension()
    {
        UIObjectFactory.SetLoaderExtension(() => { return new GLuaLoader(); });
    }

    protected override void LoadExternal()
    {
        if (LoadExternalTexture != null)
        {
            LoadExternalTexture(url);
        }
        else
        {
            // With no load callback assigned, the load fails immediately.
            onExternalLoadFailed();
        }
    }

    protected override void FreeExternal(NTexture texture)
    {
        if (FreeExternalTexture != null)
        {
            FreeExternalTexture(url);
        }
    }

    public void LoadExternalFinish(Texture2D tex)
    {
        if (tex != null)
        {
            // A null texture is reported as a failure.
            onExternalLoadSuccess(new NTexture(tex));
        }
        else
        {
            onExternalLoadFailed();
        }
    }

    public void LoadExternalSuccess(Texture2D tex)
    {
        // Unlike LoadExternalFinish, this does not check for a null texture.
        onExternalLoadSuccess(new NTexture(tex));
    }

    public void LoadExternalFailed()
    {
        onExternalLoadFailed();
    }
}
