/*
 * Writes a texture to disk as a PNG. The Texture overload copies the input onto a temporary ARGB32
 * render texture with Graphics.Blit and passes it to the RenderTexture overload. That overload
 * reads the pixels back through RenderTexture.active, encodes them, and writes
 * contents/pngName.png, creating the folder first if needed.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 保存工具
/// </summary>
public static class SaveToPng
{

    /// <summary>
    /// 将 Texture 保存为 PNG
    /// </summary>
    /// <param name="inputTex">Tex.</param>
    public static bool SaveRenderTextureToPNG(Texture inputTex, string contents, string pngName)
    {
        RenderTexture temp = RenderTexture.GetTemporary(inputTex.width, inputTex.height, 0, RenderTextureFormat.ARGB32);

        Graphics.Blit(inputTex, temp);
        bool ret = SaveRenderTextureToPNG(temp, contents, pngName);

        // The temporary is released only after the inner save returns, because the inner overload
        // reads from it.
        RenderTexture.ReleaseTemporary(temp);
        return ret;
    }

    /// <summary>
    /// 将 RenderTexture 保存成一张 png 图片
    /// </summary>
    /// <param name="rt">RenderTexture.</param>
    /// <param name="contents">Contents.</param>
    /// <param name="pngName">Png name.</param>
    public static bool SaveRenderTextureToPNG(RenderTexture rt, string contents, string pngName)
    {
        // The previous active target is saved here and restored at the end, so the caller's render
        // state comes back unchanged.
        RenderTexture prev = RenderTexture.active;
        RenderTexture.active = rt;
        Texture2D png = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);
        png.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        byte[] bytes = png.EncodeToPNG();
        
        if (!System.IO.Directory.Exists(contents))
        {
            Directory.CreateDirectory(contents);
        }

        // FileMode.Create overwrites any existing file with the same name.
        FileStream file = File.Open(contents + "/" + pngName + ".png", FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(bytes);
        file.Close();
        Texture2D.DestroyImmediate(png);
        png = null;
        RenderTexture.active = prev;
        return true;
    }
}
