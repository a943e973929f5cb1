/*
 * Scene bootstrap, exposed as the static ins. Awake initializes statistics and device settings,
 * finds the background image and the win effect, and registers handlers. GenerateCube swaps the
 * background sprite, and GameWin shows the effect for 2 s. Awake then either loads the level and
 * home screen through GoMainLoadLevel or switches straight to Play, and finally fits the camera to
 * the screen's aspect ratio.
 */
using UnityEngine;
using UnityEngine.UI;
using static System.String;
using UniRx;
using System;

public class PlaySceneControl : MonoBehaviour
{
    public static PlaySceneControl ins;

    public bool IsInit = true;

    /// <summary>
    /// 开启砖块适配背景图
    /// </summary>
    public bool 开启砖块适配背景=true;

    private GameObject 胜利特效;
    

    /// <summary>
    /// 背景图
    /// </summary>
    Image SceneBG;

    /// <summary>
    /// 场景背景图集
    /// </summary>
    [SerializeField]
    private Sprite[] sceneBGSprites;

    private void Awake()
    {
        // ins is set first so GameManager calls to PlaySceneControl.ins.FBSendLevelEvent find this
        // instance.
        ins = this;

        #region 数数
        AlveVioSingle<StatisticsManager>.Get.Init();
        #endregion

        #region 分级策略
        DevicePerformanceUtil.ModifySettingsBasedOnPerformance(0, 2, 5);
        #endregion

        #region 场景背景
        SceneBG = GameObject.Find("SceneBg/bg").GetComponent<Image>();
        #endregion

        // The handler is registered before any level loads, so the first GenerateCube event is not
        // missed.
        TypeEventSystem.Register<GenerateCube>(GenerateCube);
        胜利特效 = GameObject.Find("胜利特效");
        // GameObject.Find only locates the win effect while it is active, so it must start active
        // and is hidden here until GameWin.
        胜利特效.SetActive(false);
        if (IsInit)
        {
            GameManager.GoMainLoadLevel();
        }
        else
        {
            // With IsInit false, no level is instantiated here; the state is set to Play with both
            // the home and playing panels open.
            GameManager.GameState = GameState.Play;
            AlveVioSingle<UIManager>.Get.OpenUI<HomePanel>();
            AlveVioSingle<UIManager>.Get.OpenUI<PlayingPanel>();
        }


        TypeEventSystem.Register<GameWin>(WinEffects);

        Adaptive();
    }

    float initOrthoSize
    {
        get
        {
            Debug.Log("宽高比例：：：：："+((float)Screen.height / (float)Screen.width).ToString());
            // A height/width ratio below 1.4 selects the 1536x2048 reference with 62.1; otherwise
            // 750x1334 with 59.2. Example: 1080x1920 gives 1.78, so the second set applies.
            if (((float)Screen.height / (float)Screen.width)<1.4f)
            {
                return 62.1f;
            }
            return 59.2f;
        }
    }
    
    float initWidth
    {
        get
        {
            Debug.Log("宽高比例：：：：：" + ((float)Screen.height / (float)Screen.width).ToString());
            if (((float)Screen.height / (float)Screen.width) < 1.4f)
            {
                return 1536f;
            }
            return 750f;
        }
    }

    float initHeight
    {
        get
        {
            if (((float)Screen.height / (float)Screen.width) < 1.4f)
            {
                return 2048f;
            }
            return 1334f;
        }
    }
    float factOrthoSize;
    float factWidth;
    float factHeight;
    void Adaptive()
    {
        factWidth = Screen.width;
        factHeight = Screen.height;
        // Example for 1080x2340: reference 0.562 over screen 0.4615 gives a ratio of 1.218 and exh
        // 0.218. factOrthoSize is 59.2 × 1.218 ≈ 72.1, the field of view is about 72.1 − 2.18 ≈
        // 69.9, and the camera y is about −0.52 + 1.96 ≈ 1.44.
        var exh = (initWidth / initHeight) / (factWidth / factHeight) - 1;
        factOrthoSize = initOrthoSize *(initWidth/initHeight)/ (factWidth / factHeight);
        Camera.main.GetComponent<Camera>().fieldOfView = factOrthoSize - ((initWidth/initHeight)/(factWidth/factHeight)-1)*10;
        Debug.Log((initWidth / initHeight) / (factWidth / factHeight));
        Camera.main.transform.position = new Vector3(-0.11f, -0.52f + exh * 9f, -16.01f);
        Debug.Log("比例" + exh.ToString());

        // 不知道为什么摄像机改变了位置相机范围 影响视野 导致两边铁壁没有屏幕两边 此行是强行调整铁壁位置
        GameObject.Find("qiang/铁墙 (1)").transform.position=new Vector3(-7.63f,-0.13f,0f);
        GameObject.Find("qiang/铁墙 (2)").transform.position=new Vector3(7.394f,-0.13f,0f);
    }
    void WinEffects(GameWin gameWin)
    {
        胜利特效.SetActive(true);
        Observable.Timer(TimeSpan.FromSeconds(2f)).Subscribe(_ =>
        {
            胜利特效.SetActive(false);
        });
    }

    void GenerateCube(GenerateCube self)
    {
        if (开启砖块适配背景)
        {
            // cubeID indexes sceneBGSprites directly, so the array must have an entry for every id
            // that GenerateCube events carry.
            SceneBG.sprite = sceneBGSprites[self.cubeID];
        } 
    }

    string texts = "输入关卡id";

    float deltaTime = 0.0f;
    void Update()
    {
        // This is an exponential moving average of unscaled frame time, moving 10% toward each new
        // frame. Example: an average of 0.016 and a frame of 0.026 gives 0.017.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
    }
    private void OnGUI()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
          
    }

    #region 关卡进度

    /// <summary>
    /// 关卡进度事件
    /// </summary>
    /// <param name="levelStart"></param>
    /// <param name="levelid"></param>
    public void FBSendLevelEvent(LevelStart levelStart, string levelid)
    {
    }

    #endregion
}
