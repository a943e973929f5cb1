/*
 * A breakable block. Start and OnEnable cache a per-instance material copy after 0.1 s, and
 * terrain cubes take a shared material chosen by the level's knockenum. Broken runs once per
 * activation: it spawns a hammer effect, may vibrate the phone through Android Java calls,
 * scatters five debris pieces, despawns the cube to the pool and raises BrokenEvent just after.
 * Hit starts a green-and-blue ping-pong flash in Update that lasts until the object is disabled.
 */
using System;
using UnityEngine;
using Lean.Pool;
using UniRx;
public class KnockCube:ComponentBase
{
    #region //震动手机
    AndroidJavaObject unityPlayerClass;
    private AndroidJavaObject UnityPlayerClass
    {
        get
        {
            if(unityPlayerClass==null)
            {
                AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                unityPlayerClass = unity.GetStatic<AndroidJavaObject>("currentActivity");
            }
            return unityPlayerClass;
        }
    }
    AndroidJavaClass shark;
    private AndroidJavaClass SharkClass
    {
        get
        {
            if (shark==null)
            {
                shark = new AndroidJavaClass("com.solrezo.install.Shock");
            }
            return shark;
        }
    }
    #endregion 
    private KnockEnum myKnockEnum;
    private Material cubeMat;
    public bool ISBag = true;
    public bool isSui = false;
    ResLoader m_loader;
    bool isBian;
    public Color color;
    bool pingPong;
    public void SetCubeEnum(KnockEnum knockEnum)
    {
        myKnockEnum = knockEnum;
    }
    void Start()
    {
        Invoke("getMater" , 0.1f);
        if (ISBag)
        {
            // Only cubes parented under an object named DestructableTerrain get the level-wide
            // material, so a cube with ISBag set needs a parent at this point.
            if(transform.parent.name == "DestructableTerrain")
            {
                GetComponent<MeshRenderer>().sharedMaterial = M_Loader.LoadRes<Material>($"zhuans/MeshFilter/{FindObjectOfType<GameLevelController>().knockenum}");
            }
        }
    }
    void add()
    {
        transform.GetChild(0).gameObject.AddComponent<BoxCollider>();
    }
    private void OnEnable()
    {
        // Cleared so that a cube reused from the pool can break again.
        isSui = false;
        Invoke("getMater" , 0.1f);
    }
    void getMater()
    {
        cubeMat= GetComponent<MeshRenderer>().material;
    }
    public void Broken()
    {
        // Stops repeated hits before the despawn from spawning the effects twice.
        if (isSui)
        {
            return;
        }
        isSui = true;
        GameObject duang = LeanPool.Spawn(M_Loader.LoadRes<GameObject>("锤子"),
            new Vector3(transform.position .x +0.30f,transform.position .y,transform.position.z-0.5f),
            Quaternion.identity);
        duang.transform.localScale = new Vector3(1, 1, 1);
        LeanPool.Despawn(duang, 0.5f);
        // Vibration counts as on when the SharkOn_Off key was never saved.
        if (PlayerPrefs.GetInt("SharkOn_Off", 1) == 1)
        {
            SharkClass.CallStatic("StartShock", UnityPlayerClass, 30L);
            Debug.Log("dianjiale ");
        }

        // The cube despawns at 0.4 s and BrokenEvent fires at 0.42 s, so listeners run after the
        // cube has left play.
        LeanPool.Despawn(gameObject,0.4f);
        Observable.Timer(TimeSpan.FromSeconds(0.42f)).Subscribe(_ =>
        {
            TypeEventSystem.SendEvent<BrokenEvent>();
        });

        // Each piece starts half a unit back in z. After the factor 3 its impulse x lies in
        // -1.5..1.5 and y in 0..6, so pieces fly up and sideways, never down.
        for (int i = 0; i < 5; i++)
        {
            var go = GenerateMacadam();
            go.transform.position = transform.position - new Vector3(0, 0, 0.5f);
            //应该随机给力度砸到碎石上 好几颗飞不同角度
            go.GetComponent<Rigidbody2D>().AddForce(new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(0.0f, 2f)) * 3, ForceMode2D.Impulse);
            LeanPool.Despawn(go, 0.7f);
        }
    }    
    private ResLoader M_Loader { get { if (m_loader == null) { m_loader = new ResLoader(); } return m_loader; } }
    /// <summary>
    /// 产生一个碎石(现在替换成碎石对象性)
    /// </summary>
    public GameObject GenerateMacadam()
    {
        var go = LeanPool.Spawn(
            M_Loader.LoadRes<GameObject>($"碎石/小碎石one")) ;
        // The material comes from myKnockEnum, so SetCubeEnum has to run before Broken or the
        // debris gets the enum's default material.
        go.GetComponent<MeshRenderer>().sharedMaterial = M_Loader.LoadRes<Material>($"zhuans/MeshFilter/{myKnockEnum}");
        return go;

    }
    public void Hit()
    {
        GetComponent<MeshRenderer>().material.color = color;
        isBian = true;
    }
    private void Update()
    {
        if (!isBian)
        {
            return;
        }
        // Green bounces between 0.1 and 1 at one unit per second and starts downward, since
        // pingPong begins false. For example, g 0.5 with deltaTime 0.02 becomes 0.48, and blue is
        // then set to that same value.
        Color r = GetComponent<MeshRenderer>().material.color;
        if (pingPong)
        {
            r.g += Time.deltaTime;
            if (r.g >= 1)
            {
                pingPong = false;
            }
        }
        else
        {
            r.g -= Time.deltaTime;
            if (r.g <= 0.1f)
            {
                pingPong = true;
            }
        }
        r.g = Mathf.Clamp01(r.g);
        r.b = Mathf.Clamp01(r.g);
        GetComponent<MeshRenderer>().material.color = r;
    }
    private void OnDisable()
    {
        // Stops the flash but leaves the last colour on the material.
        isBian = false;
    }
    public override void Dispose()
    {
    }
}
