/*
 * Builds a list of level preview buttons, one per frame, from level 119 up to and including the
 * max level index. Each button's image goes to CamarmTool for a snapshot. After the last button,
 * it waits 0.2 seconds, hides itself and returns to the main level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevlesToolPanel : BaseUI
{
    public GameObject texture;//图片预制体

    public GameObject go;//位置
    
    public override void Init()
    {
        base.Init();
        // Null is passed as the default texture, so images not yet captured get a null texture
        // until their snapshot arrives.
        CamarmTool.Get.Init(Camera.main,null, GameManager.GetTargetLevelResourece);
        StartCoroutine(enumerator());
    }

    IEnumerator enumerator()
    {
        for (int i=119;i<=GameDataManager.Get.MaxLevelIndex;i++)
        {
            GameObject gameObject = Object.Instantiate(texture, go.transform);
            gameObject.SetActive(true);
            // The level comes from the clicked button's sibling index plus 119. This matches i
            // only while the container holds no other children before these buttons.
            gameObject.GetComponent<Button>().onClick.AddListener(() =>
            {
                //选择对应的按钮进入
                GameManager.GetTargetLevelResoureceSeny(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.transform.GetSiblingIndex() + 119);
                UIManager.Get.HideUI<LevlesToolPanel>();
            });
            // 添加预览
            CamarmTool.Get.SetTextureByLevel(i,gameObject.GetComponent<RawImage>());
            yield return null;
        }
        yield return new WaitForSeconds(0.2f);
        UIManager.Get.HideUI<LevlesToolPanel>();
        GameManager.GoMainLoadLevel();
    }

    public override string UIPrefabName
    {
        get { throw new System.NotImplementedException(); }
    }

    public override string UIDescribe
    {
        get { throw new System.NotImplementedException(); }
    }
}
