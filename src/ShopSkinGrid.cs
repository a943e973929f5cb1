/*
 * One skin cell in the shop: SetData binds it to a skin, a side and a toggle group, and its toggle
 * calls the shop's callback only when switched on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShopSkinGrid : MonoBehaviour
{
    public Image icon, bg, mask;

    private SKinEnum sKinEnum;
    private SkinConfig skin;
    private Toggle toggle;

    public void SetData(SkinConfig skin, SKinEnum sKinEnum, Action<SKinEnum, SkinConfig> action, ToggleGroup group)
    {
        toggle = GetComponent<Toggle>();
        toggle.group = group;
        this.skin = skin;
        this.sKinEnum = sKinEnum;
        icon.sprite = skin.SkinIcon;
        icon.SetNativeSize();
        toggle.onValueChanged.AddListener((b) =>
        {
            if (b)
                action?.Invoke(this.sKinEnum, this.skin);
        });
    }
    /// <summary>
    /// 刷新显示状态
    /// </summary>
    /// <param name="unlock">true 解锁 false 未解锁</param>
    public void RefreshView(bool unlock)
    {
        toggle.interactable = unlock;
        mask.gameObject.SetActive(!unlock);
    }
    public void SetCurrSkin()
    {
        // Assigning true alone to a toggle that is already on changes nothing; turning it off
        // first gives the second assignment a change to report.
        toggle.isOn = false;
        toggle.isOn = true;
    }
}
