/*
 * Watches a running level and decides its outcome. GameManager calls FindHaveLeading shortly after
 * it instantiates the level, and only after that call does Update start checking. From then on,
 * Update polls each frame for BadPersonComponent and LeadingPersonComponent objects and calls
 * GameManager.Settlement once. The controller also spawns pooled knock cubes. Each cube's material
 * is chosen by knockenum, which reads a stored index from PlayerPrefs on first use, may advance
 * it, and broadcasts it as a GenerateCube event.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean.Pool;

/// <summary>
/// 关卡内的管理器
/// </summary>
public class GameLevelController : MonoBehaviour
{
    public LevelEnum levelEnum;

    private UnityEngine.UI.Slider LevelProgress => GameObject.FindObjectOfType<Slider>();

    public bool IsStartTouch=false;

    private bool isGameOver;
    private bool HaveLeading;
    private BadPersonComponent[] badPeoples;
    private LeadingPersonComponent[] leadingPeoples;
    private DestructibleTerrain terrain;
    private RuntimeCircleClipper runCircleClipper;
    private bool isFindWancheng=false;
    private float timeIndex;

    /// <summary>
    /// 演出-随机
    /// </summary>
    public KnockEnum knockenum
    {
        get
        {
            // The first read sets isone to 0, so the PlayerPrefs work and the GenerateCube event
            // happen once per controller instance; later reads return the cached index.
            if (isone == -1)
            {
                index = PlayerPrefs.GetInt("KnockEnum", 0);

                if (AlveVioSingle<GameDataManager>.Get.GameData.GameLevel % 20 == 0)
                {
                    // The "20one" flag stops a level that is a multiple of 20 from advancing the
                    // index more than once; any other level clears the flag. Example: at level 40
                    // with a stored 1 and a flag of 0, the index becomes 2, wraps to 0, is saved,
                    // and the flag is set.
                    if (PlayerPrefs.GetInt("20one", 0) == 0)
                    {
                        index += 1;

                        if (index >= 2)
                        {
                            index= 0;
                        }
                        PlayerPrefs.SetInt("KnockEnum", index);
                        PlayerPrefs.SetInt("20one", 1);
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("20one", 0);
                }
                TypeEventSystem.SendEvent<GenerateCube>(new GenerateCube { cubeID = index });
                isone = 0;
            }
            return (KnockEnum)index;
        }
    }
    

    private void Awake()
    {
        terrain = FindObjectOfType<DestructibleTerrain>();
    }
    private void Start()
    {
    }
   
    
    public void FindHaveLeading()
    {
        var have = FindObjectOfType<LeadingPersonComponent>(false);
        HaveLeading = have != null;

        Debug.Log("有没有找到好人s--" + HaveLeading.ToString());
        isFindWancheng = true;
    }

    
    private void Update()
    {
        // Until FindHaveLeading has run, no win or loss is checked, so a freshly instantiated
        // level cannot settle before its people exist.
        if (isGameOver == false && GameManager.GameState == GameState.Play&& isFindWancheng)
        {
            badPeoples = FindObjectsOfType<BadPersonComponent>();
            if (badPeoples.Length == 0)
            {
                Debug.Log("过关了");
                // isGameOver is set before Settlement so later frames stop re-checking this level.
                isGameOver = true;
                FindObjectOfType<LeadingPersonComponent>()?.Win();
                GameManager.Settlement(true);
                return;
            }
            // A loss by losing every leading person only counts in levels that had one when
            // FindHaveLeading ran.
            if (HaveLeading)
            {
                leadingPeoples = GameObject.FindObjectsOfType<LeadingPersonComponent>();
                if (leadingPeoples.Length == 0)
                {
                    isGameOver = true;
                    GameManager.Settlement(false);
                    return;
                }
            }
        }
    }

    ResLoader m_loader;
    ResLoader M_Loader
    {
        get
        {
            if (m_loader == null)
            {
                m_loader = new ResLoader();
            }
            return m_loader;
        }
    }
    /// <summary>
    /// 获取爆炸特效方块
    /// </summary>
    /// <returns></returns>
    public GameObject GetKnockCubePath()
    {
        string cubegoName = "zhuans/five";

        // The cube is spawned from the LeanPool pool of the "zhuans/five" prefab, and its
        // renderer's material is replaced afterwards.
        var cubegoRes = LeanPool.Spawn(M_Loader.LoadRes<GameObject>(cubegoName));
        Debug.Log(knockenum);
        // The material path uses the enum name, e.g. index 1 gives "zhuans/MeshFilter/five".
        var resName = string.Format("zhuans/MeshFilter/{0}", knockenum);
        var curRes = M_Loader.LoadRes<Material>(resName);
        cubegoRes.GetComponent<MeshRenderer>().sharedMaterial = curRes;
        
        return cubegoRes;
    }

    /// <summary>
    /// A value of -1 in both fields means knockenum has not been read yet in this instance.
    /// </summary>
    int index = -1;
    int isone = -1;
}

public enum KnockEnum:int
{
    tail,
    five,
    ten,
}
