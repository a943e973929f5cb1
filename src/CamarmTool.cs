using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that snapshots level previews one at a time through previewCamera and caches them by
/// level.
/// </summary>
public class CamarmTool : AlveVioSingle<CamarmTool>
{
    //prewview 的相机
    private Camera previewCamera;

    // 获取关卡资源的方法
    private System.Action<int> showPreviewMapFunc;

    // 默认图片
    private Texture2D defaultTexture;

    /// <summary>
    /// Levels waiting for a snapshot. A level queued again shows its snapshot on the latest image.
    /// </summary>
    private Dictionary<int, RawImage> toShowDic = new Dictionary<int, RawImage>();
    /// <summary>
    /// Finished snapshots. A level found here is never rendered again.
    /// </summary>
    private Dictionary<int, Texture2D> textureDic = new Dictionary<int, Texture2D>();

    public void Init(Camera previewUseCamera,Texture2D defaultTexture2D,System.Action<int> action)
    {
        previewCamera = previewUseCamera;
        defaultTexture = defaultTexture2D;
        showPreviewMapFunc = action;
    }
    
    /// <summary>
    /// 设置图片
    /// </summary>
    /// <param name="level"></param>
    /// <param name="iconImage"></param>
    public void SetTextureByLevel(int level,RawImage iconImage)
    {
          if (textureDic.ContainsKey(level))
          {
              iconImage.texture = textureDic[level];
          }
          else
          {
              // The default texture shows until the snapshot lands. Restarting the loop is enough
              // because it drains every queued level.
              iconImage.texture = defaultTexture;

              //避免快速切换，打开多个协程
              StopAllCoroutines();
              
              //记录
              toShowDic[level] = iconImage;
        
              //展示所有地图
              StartCoroutine(ShowAllMap(level));
          }
    }
    
    /// <summary>
    /// 展示所有地图
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowAllMap(int level)
    {
        while (toShowDic.Count>0)//截完为止
        {
            yield return StartCoroutine(ShowOneMap(level));
        }
    }
    
    /// <summary>
    /// 截图一个地图
    /// </summary>
    IEnumerator ShowOneMap(int level)
    {
        int stageLevel = 0;
        
        RawImage rawImage = null;
        
        // Takes the first entry. Dictionary order is unspecified, so levels may be captured in any
        // order.
        foreach (var data in toShowDic)//取第一个待截图的地图
        {
            stageLevel = data.Key;

            rawImage = data.Value;
            
            break;
        }

        if (rawImage == null)
        {
            yield break;//循环结束了
        }

        if (showPreviewMapFunc!=null)//调用存储的回调
        {
            showPreviewMapFunc(stageLevel);
        }
        else
        {
            rawImage.texture = defaultTexture;//取不到设置成默认值
            
            yield break;
        }

        // Gives the level set up by the callback a frame to appear before rendering.
        yield return new WaitForEndOfFrame();//等待截图

        // Must match the 720x1280 area read below.
        RenderTexture renderTexture = new RenderTexture(720,1280,1080);//创建一个尺寸对象
        
        previewCamera.targetTexture = renderTexture;//摄像头的输出链接此窗口
        
        previewCamera.Render();//将当前图像绘制在此窗口
        
        // ReadPixels reads from RenderTexture.active.
        RenderTexture.active = renderTexture;
        
        Texture2D texture2D = new Texture2D(720, 1280);//截图相当于一个Texture2D
        
        texture2D.ReadPixels(new Rect(0,0,texture2D.width,texture2D.height),0,0);//截图

        // Uploads the pixels so the RawImage can display them.
        texture2D.Apply();//上载到显卡
        
        rawImage.texture = texture2D;

        textureDic.Add(stageLevel,texture2D);//展示图片为截图

        toShowDic.Remove(stageLevel);//从待截图中移除
        // 保存为图片
        SaveToPng.SaveRenderTextureToPNG(texture2D, Application.dataPath + "/LevelsPNG/", stageLevel.ToString());

        
        // Keeps the camera on the render texture for one more frame before detaching and freeing it.
        yield return new WaitForEndOfFrame();
        previewCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(renderTexture);
    }
}
