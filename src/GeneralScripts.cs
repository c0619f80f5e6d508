/*
 * Runs the gameplay scene. It picks a random background, leaves to SelectLevel when Escape is
 * pressed, starts a round, applies button-triggered power-ups and handles the player losing. Round
 * state lives in static Stt fields: button_playGame sets them, the power-up buttons only act while
 * Stt.bgamerun is true, and OnDisable resets them. The indicator arrays are shown by Stt.level:
 * level 1 uses indices 1–2, level 2 uses indices 0–2, and other levels use every entry. When life
 * armor is active, OnLose only uses up the armor and the game goes on.
 */
using UnityEngine;
using System.Collections;

public class GeneralScripts : MonoBehaviour
{
    /// <summary>
    /// Explosion prefab loaded in Start and spawned at the position of each object blown up in
    /// removeAllObject and WaitDestroyPlayer.
    /// </summary>
    private GameObject PSbum;

    public GameObject g_playcontrol;
    public PlayerControl playercontrol;
    public SpriteRenderer[] lstBGtile;

    private OppsControl oppcontrol;

    public UIGamePlay uiGamePlay;
    public SoundControl soundcontrol;

    /// <summary>
    /// Records whether doubled damage is running, so loadArmorDamage can show the matching
    /// indicators again.
    /// </summary>
    private bool damagex2;
    /// <summary>
    /// Levels 1 and 2 index entries 0–2 directly, so an array set in the inspector must keep at
    /// least three entries.
    /// </summary>
    public GameObject[] lstx2damg = new GameObject[4];
    public GameObject[] lstlifearmor = new GameObject[4];

    private void Start()
    {
        PSbum = Resources.Load("Prefabs/PSBum") as GameObject;

        oppcontrol = GetComponent<OppsControl>();

        randomMap();
        // Every indicator starts hidden, and only the power-up methods or loadArmorDamage turn
        // them on.
        hideArmorDamage();
        // The interstitial is requested here so it can be shown later by invokeshowpanelgameover.
        AdmobControl.instance.RequestInterstitial();
    }

    private void FixedUpdate()
    {
        // GetKey is polled every physics step, so the scene load is requested on each step while
        // the key is held.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("SelectLevel");
        }
    }


    private void OnEnable()
    {
    }

    public void hideArmorDamage()
    {
        foreach (GameObject item in lstx2damg) {
            item.SetActive(false);
        }
        
        foreach (GameObject item in lstlifearmor) {
            item.SetActive(false);
        }
    }
    
    /// <summary>
    /// Sets the indicators again from damagex2 and Stt.lifearmor. In the off branches, level 1
    /// hides only indices 1–2 and level 2 only 0–2, so other entries keep their state.
    /// </summary>
    public void loadArmorDamage()
    {
        //active damage 
        if(damagex2)
        {
            if(Stt.level == 1)
            {
                lstx2damg[1].SetActive(true);
                lstx2damg[2].SetActive(true);
            }
            else if(Stt.level == 2)
            {
                lstx2damg[0].SetActive(true);
                lstx2damg[1].SetActive(true);
                lstx2damg[2].SetActive(true);
            }
            else
            {
                foreach (GameObject item in lstx2damg) {
                    item.SetActive(true);
                }
            }
        }
        else
        {
            if(Stt.level == 1)
            {
                lstx2damg[1].SetActive(false);
                lstx2damg[2].SetActive(false);
            }
            else if(Stt.level == 2)
            {
                lstx2damg[0].SetActive(false);
                lstx2damg[1].SetActive(false);
                lstx2damg[2].SetActive(false);
            }
            else
            {
                foreach (GameObject item in lstx2damg) {
                    item.SetActive(false);
                }
            }
        }
        
        //active lifearmor 
        if(Stt.lifearmor)
        {
            if(Stt.level == 1)
            {
                lstlifearmor[1].SetActive(true);
                lstlifearmor[2].SetActive(true);
            }
            else if(Stt.level == 2)
            {
                lstlifearmor[0].SetActive(true);
                lstlifearmor[1].SetActive(true);
                lstlifearmor[2].SetActive(true);
            }
            else
            {
                foreach (GameObject item in lstlifearmor) {
                    item.SetActive(true);
                }
            }
        }
        else
        {
            if(Stt.level == 1)
            {
                lstlifearmor[1].SetActive(false);
                lstlifearmor[2].SetActive(false);
            }
            else if(Stt.level == 2)
            {
                lstlifearmor[0].SetActive(false);
                lstlifearmor[1].SetActive(false);
                lstlifearmor[2].SetActive(false);
            }
            else
            {
                foreach (GameObject item in lstlifearmor) {
                    item.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Clears the shared Stt round state so the next load of a scene using it starts from defaults,
    /// with damage back to 1 and no armor.
    /// </summary>
    private void OnDisable()
    {
        Stt.bgamerun = false;
        Stt.pausegame = false;
        Stt.bombHuong = 0;
        Stt.damage = 1;
        Stt.lifearmor = false;
        Stt.bdongbang = false;
        Stt.currentCoin = 0;
        Stt.opp_number = 0;
        Stt.bgtilemove = false;
        Stt.line1_opps = 0;
        Stt.line2_opps = 0;
        Stt.line3_opps = 0;
        Stt.line4_opps = 0;
    }

    //action opp lose the game
    public void OnLose()
    {
        // With armor on, a hit only uses up the armor. The round keeps running and no objects are
        // removed.
        if (!Stt.lifearmor)
        {
            //stop spam opps
            oppcontrol.stopOpps();

            Stt.bgamerun = false;

            //remove all kyill other

            removeAllObject();
            //remove guncollect
            GameObject[] lstguncolect = GameObject.FindGameObjectsWithTag("guncollect");
            foreach (GameObject item in lstguncolect)
            {
                Destroy(item);
            }

            // Each player object is hidden and an explosion is spawned. The sound plays 0.2 s
            // later, so two player objects take about 0.4 s.
            StartCoroutine(WaitDestroyPlayer(0.5f));


            // The lose panel and the ad appear one second after the hit.
            Invoke("invokeshowpanelgameover", 1f);
        }
        else
        {
            offLifeArmor();
        }
    }

    //anim dropPlayer
    IEnumerator WaitDestroyPlayer(float time)
    {
        GameObject[] lstplayer = GameObject.FindGameObjectsWithTag("myplayer");

        foreach (GameObject item in lstplayer)
        {
            item.SetActive(false);
            Instantiate(PSbum, item.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.2f);
            soundcontrol.sExplosion();
        }
    }

    private void invokeshowpanelgameover()
    {
        uiGamePlay.showpanelLoseGame();
        AdmobControl.instance.showInterstitial();
    }

    //kyll all mother
    private void removeAllObject()
    {
        //remove Opps1
        GameObject[] lstOpp1 = GameObject.FindGameObjectsWithTag("opps");
        foreach (GameObject item in lstOpp1)
        {
            // Destroy runs at the end of the frame, so reading item.transform.position on the next
            // line still works.
            Destroy(item);
            Instantiate(PSbum, item.transform.position, Quaternion.identity);
        }
        //remove OppL2
        GameObject[] lstOppL2 = GameObject.FindGameObjectsWithTag("opp_L2");
        foreach (GameObject item2 in lstOppL2)
        {
            Destroy(item2);
            Instantiate(PSbum, item2.transform.position, Quaternion.identity);
        }
        //remove Bomb
        GameObject[] lstbombs = GameObject.FindGameObjectsWithTag("bomb");
        foreach (GameObject item3 in lstbombs)
        {
            Destroy(item3);
            Instantiate(PSbum, item3.transform.position, Quaternion.identity);
        }
    }

    private void DamageX2()
    {
        // The pending offDamageX2 call blocks stacking. A second press during the 30 s does
        // nothing, so damage goes 1 → 2, then back to 1.
        if (!IsInvoking("offDamageX2"))
        {
            Stt.damage *= 2;
            damagex2 = true;
            Invoke("offDamageX2", 30);
            if(Stt.level == 1)
            {
                lstx2damg[1].SetActive(true);
                lstx2damg[2].SetActive(true);
            }
            else if(Stt.level == 2)
            {
                lstx2damg[0].SetActive(true);
                lstx2damg[1].SetActive(true);
                lstx2damg[2].SetActive(true);
            }
            else
            {
                foreach (GameObject item in lstx2damg) {
                    item.SetActive(true);
                }
            }
        }
    }

    private void offDamageX2()
    {
        // Halving undoes the earlier doubling, for example 2 → 1.
        Stt.damage /= 2;
        damagex2 = false;
        foreach (GameObject item in lstx2damg) {
            item.SetActive(false);
        }
    }

    private void LifeArmor()
    {
        // Armor does not stack and has no timer. It lasts until OnLose uses it or OnDisable clears
        // it.
        if (!Stt.lifearmor)
        {

            Stt.lifearmor = true;
            if(Stt.level == 1)
            {
                lstlifearmor[1].SetActive(true);
                lstlifearmor[2].SetActive(true);
            }
            else if(Stt.level == 2)
            {
                lstlifearmor[0].SetActive(true);
                lstlifearmor[1].SetActive(true);
                lstlifearmor[2].SetActive(true);
            }
            else
            {
                foreach (GameObject item in lstlifearmor) {
                    item.SetActive(true);
                }
            }
        }
    }

    private void offLifeArmor()
    {
        Stt.lifearmor = false;
        foreach (GameObject item in lstlifearmor) {
            item.SetActive(false);
        }
    }

    private void IceOpps()
    {
        // The flag stays set here and is cleared only by OnDisable.
        Stt.bdongbang = true;

        //remove bomb
        GameObject[] lstBums = GameObject.FindGameObjectsWithTag("bomb");
        foreach (GameObject item in lstBums)
        {
            // DontRequireReceiver lets objects without the named method be skipped with no error.
            item.SendMessage("invokeDestroy", SendMessageOptions.DontRequireReceiver);
        }

        //freeze Opps1
        GameObject[] lstOpp1 = GameObject.FindGameObjectsWithTag("opps");
        foreach (GameObject item in lstOpp1)
        {
            item.SendMessage("reviceIce", SendMessageOptions.DontRequireReceiver);
        }
        //freeze OppL2
        GameObject[] lstOppL2 = GameObject.FindGameObjectsWithTag("opp_L2");
        foreach (GameObject item2 in lstOppL2)
        {
            item2.SendMessage("reviceIce", SendMessageOptions.DontRequireReceiver);
        }
    }

    // BUTTON EVENT

    public void action_armor()
    {
        // Each button handler ignores presses unless a round is running.
        if (Stt.bgamerun)
        {
            LifeArmor();
        }
    }

    public void action_destroyall()
    {
        if (Stt.bgamerun)
        {
            removeAllObject();
        }
    }

    public void action_ice()
    {
        if (Stt.bgamerun)
        {
            IceOpps();
        }
    }

    public void action_damgx2()
    {
        if (Stt.bgamerun)
        {
            DamageX2();
        }
    }

    public void button_playGame()
    {
        // The round always starts at level 1, so opp_max_win becomes 1 * 10 + 50 = 60.
        Stt.level = 1;

        Stt.bgamerun = true;

        Stt.pausegame = false;

        Stt.currentCoin = 0;

        Stt.category_gun = 1;

        Stt.opp_number = 0;

        Stt.opp_max_win = Stt.level * 10 + 50;

        Stt.damage = 1;

        // Brings time back to normal speed if the game was left frozen at zero scale.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }

        // Runs after currentCoin is reset, so the score display shows the new round's values.
        uiGamePlay.updateScoreMain();

        oppcontrol.startOpps();

        soundcontrol.mGamePlay();
    }

    public void loadPlayerLevel()
    {
        playercontrol.loadPlayerSelect();
    }

    public void randomMap()
    {
        // One sprite is picked and applied to every tile. The int Random.Range excludes its upper
        // bound, so the index runs from 0 to Length − 1. An empty folder gives index 0, which has
        // no sprite to read.
        Sprite[] temp = Resources.LoadAll<Sprite>("Sprites/bg");
        int number = Random.Range(0, temp.Length);
        foreach (SpriteRenderer item in lstBGtile)
        {
            item.sprite = temp[number];
        }
    }
}
