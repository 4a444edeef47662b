/*
 * Runs the main menu. On Start it hides the banner, wires six "more games" buttons in three pairs
 * to store links, locks or unlocks level buttons from the saved "level" progress, and shows the
 * first of three ten-level pages. Icons and URLs come from ConstantSdk.listMoreApp when it has at
 * least three entries, otherwise from package1 to package3. Play opens the level panel, back or
 * Escape closes it, and btnNextLevel and btnPreviewLevel page through it via levelIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SDK.Api;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuDemoControl : MonoBehaviour
{
    public static MenuDemoControl Instance;
    BannerAdControl bannerAd;
    public GameObject MoreGameQuit;
    public Image btn_mg1;
    public Image btn_mg2;
    public Image btn_mg3;
    public Image btn_mg4;
    public Image btn_mg5;
    public Image btn_mg6;
    public string package1;
    public string package2;
    public string package3;
    /// <summary>
    /// MenuDemoControl.Start sets each entry's index, and objLevel reads it when that button is
    /// clicked.
    /// </summary>
    public objLevel[] level;
    public GameObject panelSLLV;
    public GameObject lv1to10;
    public GameObject lv11to20;
    public GameObject lv21to30;
    /// <summary>
    /// The page shown in the level panel: 0 for lv1to10, 1 for lv11to20, 2 for lv21to30.
    /// </summary>
    private int levelIndex;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        AudioControl.Instance.OpenSound("menu");
        // timeScale is global and survives scene loads, so the menu sets normal speed on entry.
        Time.timeScale = 1f;
        bannerAd = new BannerAdControl();
        bannerAd.hideBanner();
        if (ConstantSdk.listMoreApp != null && ConstantSdk.listMoreApp.Count >= 3)
        {
            // Each pair of buttons shares one downloaded icon and one click action. Entries 0, 1
            // and 2 feed buttons 1/4, 2/5 and 3/6.
            StartCoroutine(DisplayMoregame(ConstantSdk.listMoreApp[0].icon, btn_mg1, btn_mg4));
            StartCoroutine(DisplayMoregame(ConstantSdk.listMoreApp[1].icon, btn_mg2, btn_mg5));
            StartCoroutine(DisplayMoregame(ConstantSdk.listMoreApp[2].icon, btn_mg3, btn_mg6));

            // The lambda reads listMoreApp when clicked, not when it is created.
            UnityEngine.Events.UnityAction action1 = () => { this.OnClickMoregame(ConstantSdk.listMoreApp[0].url); };
            // Null checks let a scene leave out any of the six buttons.
            if (btn_mg1 != null)
                btn_mg1.GetComponent<Button>().onClick.AddListener(action1);
            if (btn_mg4 != null)
                btn_mg4.GetComponent<Button>().onClick.AddListener(action1);


            UnityEngine.Events.UnityAction action2 = () => { this.OnClickMoregame(ConstantSdk.listMoreApp[1].url); };
            if (btn_mg2 != null)
                btn_mg2.GetComponent<Button>().onClick.AddListener(action2);
            if (btn_mg5 != null)
                btn_mg5.GetComponent<Button>().onClick.AddListener(action2);
            UnityEngine.Events.UnityAction action3 = () => { this.OnClickMoregame(ConstantSdk.listMoreApp[2].url); };
            if (btn_mg3 != null)
                btn_mg3.GetComponent<Button>().onClick.AddListener(action3);
            if (btn_mg6 != null)
                btn_mg6.GetComponent<Button>().onClick.AddListener(action3);
        }
        else
        {
            // Without a remote list of three entries, links are built from the package1 to
            // package3 store ids set on this component.
            UnityEngine.Events.UnityAction action1 = () => { this.OnClickMoregame("https://play.google.com/store/apps/details?id=" + package1); };
            if (btn_mg1 != null)
                btn_mg1.GetComponent<Button>().onClick.AddListener(action1);
            if (btn_mg4 != null)
                btn_mg4.GetComponent<Button>().onClick.AddListener(action1);

            UnityEngine.Events.UnityAction action2 = () => { this.OnClickMoregame("https://play.google.com/store/apps/details?id=" + package2); };
            if (btn_mg2 != null)
                btn_mg2.GetComponent<Button>().onClick.AddListener(action2);
            if (btn_mg5 != null)
                btn_mg5.GetComponent<Button>().onClick.AddListener(action2);
            UnityEngine.Events.UnityAction action3 = () => { this.OnClickMoregame("https://play.google.com/store/apps/details?id=" + package3); };
            if (btn_mg3 != null)
                btn_mg3.GetComponent<Button>().onClick.AddListener(action3);
            if (btn_mg6 != null)
                btn_mg6.GetComponent<Button>().onClick.AddListener(action3);
        }
      
        for(int i=0;i<level.Length;i++)
        {
            // The saved "level" defaults to 2, so with no save only i = 0 is unlocked. A saved 5
            // unlocks i = 0..3, shown as 01 to 04.
            if(i< PlayerPrefs.GetInt("level",2)-1)
            {
                level[i].btnlevel.SetActive(true);
                level[i].clock.SetActive(false);
                level[i].textLevel.text = (i + 1).ToString("00");
                // Button i loads build index i + 2, so level 01 is scene 2.
                level[i].index = (i + 2);
            }
            else
            {
                // A locked slot shows the clock object instead of its button.
                level[i].btnlevel.SetActive(false);
                level[i].clock.SetActive(true);
            }    
        }
        // The panel always opens on the first page.
        levelIndex = 0;
        lv1to10.SetActive(true);
        lv11to20.SetActive(false);
        lv21to30.SetActive(false);
    }
    /// <summary>
    /// Downloads an image with the legacy WWW class and waits for it to finish. It then builds a
    /// sprite covering the whole texture, and the second image reuses the same sprite.
    /// </summary>
    IEnumerator DisplayMoregame(string url, Image img,Image img1)
    {
        WWW www = new WWW(url);
        yield return www;
        if (img != null)
        {
            img.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);
            if (img1 != null)
            {
                img1.sprite = img.sprite;
            }
        }
        www.Dispose();
        Debug.Log("Lay dc data anh");
    }

    public void OnClickMoregame(string url)
    {
        AudioControl.Instance.OpenSound("click");
        Application.OpenURL(url);
    }
    private void Update()
    {
        // Escape acts as back: it closes the level panel if it is open, otherwise it quits.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (panelSLLV.activeInHierarchy)
            {
                panelSLLV.SetActive(false);
            }
            else
            {
                Application.Quit();
            }
        }
    }

    //--------------------------------------------------button

    public void Rate()
    {
        AudioControl.Instance.OpenSound("click");
        ConstantSdk.sdkControl.RateGame();
    }
    public void Play()
    {
        AudioControl.Instance.OpenSound("click");
        panelSLLV.SetActive(true);
    }
    public void btnNextLevel()
    {
        AudioControl.Instance.OpenSound("click");
        // Paging past the last page clamps at 2, so further presses stay on lv21to30.
        levelIndex ++;
        if(levelIndex == 1)
        {
            lv1to10.SetActive(false);
            lv11to20.SetActive(true);
            lv21to30.SetActive(false);
        }    
        else if(levelIndex >= 2 )
        {
            levelIndex = 2;
            lv1to10.SetActive(false);
            lv11to20.SetActive(false);
            lv21to30.SetActive(true);
        }    
    }
    public void btnPreviewLevel()
    {
        AudioControl.Instance.OpenSound("click");
        // Mirrors btnNextLevel, clamped at 0, so further presses stay on lv1to10.
        levelIndex--;
        if (levelIndex == 1)
        {           
            lv1to10.SetActive(false);
            lv11to20.SetActive(true);
            lv21to30.SetActive(false);
        }
        else if (levelIndex <= 0)
        {
            levelIndex = 0;
            lv1to10.SetActive(true);
            lv11to20.SetActive(false);
            lv21to30.SetActive(false);
        }
    }
    public void back()
    {
        AudioControl.Instance.OpenSound("click");
        panelSLLV.SetActive(false);
    }
    public void btnPolicy()
    {
        Application.OpenURL("https://privacy-policy.example/home");
    }
}
