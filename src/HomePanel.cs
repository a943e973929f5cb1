/*
 * Builds the home screen's behaviour. Init wires the toggles and the start, settings, close and
 * shop buttons once, subscribes to RefreshMoneny so the money text follows each such event, then
 * sends one at once to fill it. Open runs each time the panel shows; it refreshes the level label
 * and resets the settings area to its collapsed state. Both toggles show the inverse of their
 * stored setting, so a ticked toggle means the setting is off.
 */
using System;
using DG.Tweening;
using Lean.Pool;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HomePanel : BaseUI
{
    public Text level_text;

    public Text sumMoneny_text;

    public Button Start;

    public Button setting_But;

    public Button close_But;

    public Button openShop_But;

    public Toggle audio_T;

    public Toggle shark_T;

    public override string UIPrefabName
    {
        get { throw new NotImplementedException(); }
    }

    public override string UIDescribe
    {
        get { throw new NotImplementedException(); }
    }

    public override void Init()
    {
        base.Init();
        // The toggle is ticked when audio is off, and the listener below writes the inverse back,
        // so the two stay in step.
        audio_T.isOn = !AudioManager.Get.GetAudioOn_Off();
        // The stored key defaults to 1 when missing, so a first run shows the toggle unticked; the
        // listener stores 0 when ticked and 1 when unticked.
        shark_T.isOn = PlayerPrefs.GetInt("SharkOn_Off", 1) != 1;

        audio_T.onValueChanged.AddListener((isOn) =>
        {
            AudioManager.Get.SetAudioOn_Off(!isOn);
        });

        shark_T.onValueChanged.AddListener((isOn) =>
        {
            PlayerPrefs.SetInt("SharkOn_Off", isOn ? 0 : 1);
        });

        Start.onClick.AddListener(() =>
        {
            GameManager.StartGame();
        });

        setting_But.onClick.AddListener(() =>
        {
            Debug.Log(1111);
            // Settings grows its parent to 90 by 300 over 0.4 seconds and swaps in the close
            // button; close shrinks it back to 90 by 96.
            setting_But.transform.parent.GetComponent<RectTransform>().DOSizeDelta(new Vector2(90, 300), 0.4f);
            setting_But.gameObject.SetActive(false);
            close_But.gameObject.SetActive(true);
        });

        close_But.onClick.AddListener(() =>
        {
            setting_But.transform.parent.GetComponent<RectTransform>().DOSizeDelta(new Vector2(90, 96), 0.4f);
            setting_But.gameObject.SetActive(true);
            close_But.gameObject.SetActive(false);
        });

        openShop_But.onClick.AddListener(() =>
        {
            UIManager.Get.OpenUI<ShopPanel>(null, UILevel.Default);
        });

        TypeEventSystem.Register<RefreshMoneny>(refreshMonenyView);
        TypeEventSystem.SendEvent<RefreshMoneny>(new RefreshMoneny());
    }

    public override void Open(BaseUIData data = null)
    {
        base.Open(data);
        level_text.text = $"第{GameDataManager.Get.GameData.GameLevel}关";
        // The size is set directly, with no tween, so a panel hidden while the settings area was
        // open reopens collapsed.
        setting_But.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(90, 96);
        setting_But.gameObject.SetActive(true);
        close_But.gameObject.SetActive(false);
    }

    private void refreshMonenyView(RefreshMoneny refreshMoneny)
    {
        sumMoneny_text.text = refreshMoneny.moneny.ToString();
    }
}
