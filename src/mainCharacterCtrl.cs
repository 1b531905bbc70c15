/*
 * Drives the player character: Awake resets the shared globalData.dataGlobal state, Start seeds
 * and shows the PlayerPrefs counters, and FixedUpdate moves the CharacterController from
 * CnControls input. FixedUpdate handles normal walking, the jetpack, the short upward boost and
 * the hook pull toward globalData.dataGlobal.hakPosition. Two repeating invokes spawn prefabs at
 * child points of the p_ulica and p_cywile tagged objects, capped by counters kept in globalData.
 * The item and experience methods keep the inventory texts and PlayerPrefs keys in step.
 * resetujScene chains timed invokes through the ad calls to reload scene 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainCharacterCtrl : MonoBehaviour {
    /// <summary>
    /// Filled in Start from the CharacterController component; every translation of the player goes
    /// through its Move.
    /// </summary>
    private CharacterController _rBody;
    private Transform _myTransform;
    private Animator _animator;
    /// <summary>
    /// Forward speed in units per second, because Move receives it multiplied by Time.deltaTime;
    /// reversing uses half of it.
    /// </summary>
    public float _speedMovement;

    private GameObject proxyPalmWhole;
    private GameObject proxyPalmParts;

    private bool stopPalmFunc;
    private bool cameIn;

    private GameObject proxy;
    private GameObject gameCtrl;
    private builderHUD bHUD;

    private int hitCount = 0;
    private bool canhit = false;

    public float rotateSpeed;

    private GameObject palmMinerals;
    private bool jump = false;
    public float jumpVelocity;
    private RaycastHit hit;
    private enemy e;
    public GameObject objToMove;
    public Transform ulica;
    public Transform cywilPkt;
    public Transform auto_target;
    /// <summary>
    /// Position of the last spawn point used, shared by tworzenieAut and tworzenieCywili, so a
    /// spawn is never placed at the point the previous spawn of either kind used.
    /// </summary>
    private Vector3 wczesniejszy_pkt;
    public GameObject[] bronie;
    public Text level;
    public Text exp;
    public Text score;
    public GameObject[] auta;
    /// <summary>
    /// Counter texts by index: 0 iloscPrzyjazdu (rower), 1 iloscJetpack, 2 iloscRakiet, 3 iloscHak,
    /// 4 iloscRobot; Start and dodajIzapiszItemUI both rely on this order.
    /// </summary>
    public Text[] invetory;
    public GameObject[] cywile;
    public GameObject infoMineraly;
    public Image rodzajItemu;
    public Text iloscItemu;
    /// <summary>
    /// Sprites by index: 0 rakieta, 1 jetpack, 2 rower, 3 hak, 4 robot, as used by infoItemow; this
    /// order differs from invetory.
    /// </summary>
    public Sprite[] imgItemu;
    public Animator levelUpAnim;
    public Image nagrodyImg;
    public Text iloscNagrody;
    public AudioSource aSourceLevelUp;
    public AudioClip endOfGame;
    public AudioClip graczDostalClip;
    public Text hpGracza;
    public Image hpGraczaImg;
    public ParticleSystem hakEffect;
    public AudioClip hakAudio;
    public LineRenderer hakLineRender;
    public Text iloscHak;

    public List<GameObject> test;
    public RectTransform ad;

    public GameObject comeIn;

    /// <summary>
    /// addJump stays true while addJumpFunc2 runs and sends FixedUpdate into its plain forward-move
    /// branch; canJump marks the coroutine as running.
    /// </summary>
    public bool addJump;
    private bool canJump;

    /// <summary>
    /// Runs before any Start in the scene, so objects that register themselves in Start, such as
    /// mechCtrl adding itself to auta, are not wiped by these resets.
    /// </summary>
    private void Awake() {
        globalData.dataGlobal.auta.Clear();
        globalData.dataGlobal.liczbaAut = 0;
        globalData.dataGlobal.liczbaCywili = 0;
        globalData.dataGlobal.koniecGry = false;
        globalData.dataGlobal.graczGlowny = this.gameObject;
        globalData.dataGlobal.graczDostal = graczDostalClip;
        globalData.dataGlobal.graczAudio = this.GetComponent<AudioSource>();
        globalData.dataGlobal.liczbaItemow = 0;
        globalData.dataGlobal.liczbaMechow = 0;
        globalData.dataGlobal.naMaszynie = false;
        globalData.dataGlobal.jetpack = false;
        globalData.dataGlobal.jetpackFuel = false;
        globalData.dataGlobal.atakowanie = false;
        globalData.dataGlobal.atakujaceMniePostacie = new List<GameObject>();
        globalData.dataGlobal.robotyGracza = new List<GameObject>();
        globalData.dataGlobal.p_ulica = new List<GameObject>();
        globalData.dataGlobal.p_cywile = new List<GameObject>();
        globalData.dataGlobal.robotJestWScenie = false;
        globalData.dataGlobal.iloscRobotow = 0;
    }

    // Use this for initialization
    void Start() {
        IAS_Manager.Instance.ResetBackscreenBanners();
        // Defaults are written only when the score key is missing, so the other keys are assumed
        // to exist whenever score does.
        if (!PlayerPrefs.HasKey("score")) {
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("exp", 0);
            PlayerPrefs.SetInt("level", 0);
            PlayerPrefs.SetInt("iloscPrzyjazdu", 3);
            PlayerPrefs.SetInt("iloscJetpack", 5);
            PlayerPrefs.SetInt("iloscRakiet", 100);
            PlayerPrefs.SetInt("hpGracza", 100);
            PlayerPrefs.SetInt("iloscHak", 3);
            PlayerPrefs.SetInt("iloscRobot", 3);
        }

        AdMob_Manager.Instance.ShowBanner();

        score.text = PlayerPrefs.GetInt("score").ToString();
        exp.text = "EXP " + PlayerPrefs.GetInt("exp").ToString() + "/100";
        level.text = PlayerPrefs.GetInt("level").ToString();
        hpGracza.text = "HP" + PlayerPrefs.GetInt("hpGracza").ToString() + "/100";
        // Health is read as an integer out of 100, so a stored 75 fills the bar to 0.75.
        hpGraczaImg.fillAmount = (float)PlayerPrefs.GetInt("hpGracza") / 100;
        invetory[0].text = "x" + PlayerPrefs.GetInt("iloscPrzyjazdu").ToString();
        invetory[1].text = "x" + PlayerPrefs.GetInt("iloscJetpack").ToString();
        invetory[2].text = "x" + PlayerPrefs.GetInt("iloscRakiet").ToString();
        invetory[3].text = "x" + PlayerPrefs.GetInt("iloscHak").ToString();
        invetory[4].text = "x" + PlayerPrefs.GetInt("iloscRobot").ToString();

        _rBody = GetComponent<CharacterController>();
        _myTransform = GetComponent<Transform>();
        _animator = GetComponent<Animator>();

        // FindGameObjectWithTag returns null when no object has the tag, so the scene must contain
        // a gameCtrl-tagged object with a builderHUD component.
        gameCtrl = GameObject.FindGameObjectWithTag("gameCtrl");
        bHUD = gameCtrl.GetComponent<builderHUD>();

        // Only direct children are collected as spawn points; deeper descendants are ignored.
        GameObject p_ulica = GameObject.FindGameObjectWithTag("p_ulica");
        for(int i=0; i< p_ulica.transform.childCount; i++) {
            GameObject obj = p_ulica.transform.GetChild(i).gameObject;
            globalData.dataGlobal.p_ulica.Add(obj);
        }

        GameObject p_cywile = GameObject.FindGameObjectWithTag("p_cywile");
        for (int i = 0; i < p_cywile.transform.childCount; i++) {
            GameObject obj = p_cywile.transform.GetChild(i).gameObject;
            globalData.dataGlobal.p_cywile.Add(obj);
        }

        // Car spawning first runs after 1 s and then every 2 s; civilian spawning after 0.5 s and
        // then every 3 s.
        InvokeRepeating("tworzenieAut", 1f, 2f);
        InvokeRepeating("tworzenieCywili", 0.5f, 3f);

        // bronie must hold at least two entries for this index to exist.
        globalData.dataGlobal.bronDoWlaczenia = bronie[1];
    }

    private void showIAD() {
        AdMob_Manager.Instance.ShowInterstitial();
    }

    /// <summary>
    /// A second call while the boost runs only sets addJump again, because canJump is already true
    /// and no new coroutine starts.
    /// </summary>
    public void addJumpFunc() {
        addJump = true;
        if (!canJump) {
            StartCoroutine("addJumpFunc2");
        }
    }

    /// <summary>
    /// Lifts the player at 70 units per second for 0.15 s, about 10.5 units in total, then clears
    /// both flags.
    /// </summary>
    IEnumerator addJumpFunc2() {
        canJump = true;
        float timer = 0f;
        while (timer<0.15f) {
            _rBody.Move(transform.up*70f*Time.deltaTime);
            timer += Time.deltaTime;
            yield return null;
        }
        //ponownie mozliwosc skoku
        canJump = false;
        addJump = false;
        yield break;
    }

    /// <summary>
    /// Three cases follow: stick input without an active hook moves the player, an active hook
    /// pulls the player whatever the input, and otherwise the run animation and walk sound stop.
    /// </summary>
    void FixedUpdate () { // do przesuwania w unity
        test = globalData.dataGlobal.robotyGracza;
        float inputX = CnControls.CnInputManager.GetAxis("Horizontal");
        float inputY = CnControls.CnInputManager.GetAxis("Vertical");

        Vector3 velocity = new Vector3(inputX, inputY);

        // A squared magnitude of 0.001 means the stick must leave the centre by about 0.03.
        if ((velocity.sqrMagnitude > 0.001f) && !globalData.dataGlobal.koniecGry && !globalData.dataGlobal.uruchomHak) {
            // The walk sound repeats on builderHUD every 0.4 s and is started only when not
            // already running, so it isn't stacked every physics step.
            if (!bHUD.IsInvoking("walkAudioFunc") && !globalData.dataGlobal.jetpack) {
                bHUD.InvokeRepeating("walkAudioFunc", 0, 0.4f);
            }
            if (!globalData.dataGlobal.jetpack && !addJump) {
            var movement = transform.forward * _speedMovement;

            // Example: inputY 0.3 only turns the player; 0.7 turns and moves forward at full
            // speed; -0.4 moves backward at half speed with steering reversed.
            if ((inputY >= 0) && (inputY < 0.5f)) {
                _myTransform.Rotate(new Vector3(0, inputX * rotateSpeed, 0) * Time.fixedDeltaTime);
            } else if (inputY > 0.1f) {
                _myTransform.Rotate(new Vector3(0, inputX * rotateSpeed, 0) * Time.fixedDeltaTime);
                _rBody.Move(movement * Time.deltaTime);
            } else {
                _myTransform.Rotate(new Vector3(0, inputX * -rotateSpeed, 0) * Time.fixedDeltaTime);
                _rBody.Move(-movement / 2 * Time.deltaTime);
            }
            movement.y -= 1f * Time.deltaTime;
            } else {
                _myTransform.Rotate(new Vector3(0, inputX * rotateSpeed, 0) * Time.fixedDeltaTime);

                var movement = transform.forward * _speedMovement;

                _rBody.Move(movement * Time.deltaTime);
            }

            if (!globalData.dataGlobal.jetpack) {
                if (!_animator.GetBool("biegnie")) {
                _animator.SetBool("biegnie", true);
                }

                _animator.SetBool("jetpack", false);

            }
            else {
                //kontroler jetpacka
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
                _animator.SetBool("jetpack", true);
                bHUD.CancelInvoke("walkAudioFunc");
            }

        }
        else if (globalData.dataGlobal.uruchomHak) {
            // A hook target 600 units away or more is dropped at once without pulling.
            if (Vector3.Distance(transform.position, globalData.dataGlobal.hakPosition) < 600f) {

                bHUD.CancelInvoke("walkAudioFunc");

                if (Vector3.Distance(transform.position, globalData.dataGlobal.hakPosition) > 10f) {
                    if ((!_animator.GetCurrentAnimatorStateInfo(0).IsName("bazooka_hak")) && (globalData.dataGlobal.uruchomHak)) {

                        // The sound, line reset, hook count charge and hakEffectStart happen only
                        // while no hakEffectStart is pending, so a single hook firing is charged and
                        // started once even though this block runs every physics step until the
                        // animation starts.
                        if (!IsInvoking("hakEffectStart")) {
                            AudioSource aSource = GetComponent<AudioSource>();
                            aSource.enabled = true;
                            aSource.PlayOneShot(hakAudio, 1f);
                            hakLineRender.SetPosition(0, Vector3.zero);
                            hakLineRender.SetPosition(1, Vector3.zero);
                            hakLineRender.enabled = true;

                            int iloscRakiet = PlayerPrefs.GetInt("iloscHak");

                            int iloscPoOdjeciu = iloscRakiet - 1;

                            PlayerPrefs.SetInt("iloscHak", iloscPoOdjeciu);
                            PlayerPrefs.Save();

                            iloscHak.text = "x" + iloscPoOdjeciu.ToString();
                            Invoke("hakEffectStart", 0.2f);
                        }

                        

                    }
                    // The target height is replaced with the player's own y, so the player turns
                    // only about the vertical axis.
                    transform.LookAt(new Vector3(globalData.dataGlobal.hakPosition.x, transform.position.y, globalData.dataGlobal.hakPosition.z));

                    if (!IsInvoking("hakEffectStart")) {
                        // The pull is held back while hakEffectStart is pending. Each step then
                        // covers 3% of the remaining distance: at 100 units away, the player moves
                        // 3 units and 97 remain, so the pull slows as it closes.
                        transform.position = Vector3.Lerp(transform.position, globalData.dataGlobal.hakPosition, 0.03f);
                        hakLineRender.SetPosition(0, hakLineRender.transform.position);
                        hakLineRender.SetPosition(1, globalData.dataGlobal.hakPosition);
                    }

                    // Arrival within 10 units ends the hook and restores the field of view widened
                    // to 100 by hakEffectStart.
                    if (Vector3.Distance(transform.position, globalData.dataGlobal.hakPosition) <= 10f) {
                        _animator.SetBool("hak", false);
                        hakEffect.Stop();
                        hakLineRender.enabled = false;
                        Camera.main.fieldOfView = 60f;
                        globalData.dataGlobal.uruchomHak = false;
                    }
                }
                else {
                    globalData.dataGlobal.uruchomHak = false;
                }
            }
            else {
                globalData.dataGlobal.uruchomHak = false;
            }
        }
        else {
            _animator.SetBool("biegnie", false);
            bHUD.CancelInvoke("walkAudioFunc");
        }
    }

    /// <summary>
    /// Spawns at most one random prefab from auta per call, at the first p_ulica point between 100
    /// and 250 units from auto_target, and only while fewer than 5 are counted.
    /// </summary>
    private void tworzenieAut() {
        if (globalData.dataGlobal.liczbaAut < 5) {
            for (int i = 0; i<globalData.dataGlobal.p_ulica.Count; i++) {
                if ((Vector3.Distance(auto_target.transform.position, globalData.dataGlobal.p_ulica[i].transform.position) > 100)
                    && (wczesniejszy_pkt != globalData.dataGlobal.p_ulica[i].transform.position)
                    && (Vector3.Distance(auto_target.transform.position, globalData.dataGlobal.p_ulica[i].transform.position) < 250)) {

                    ulica = globalData.dataGlobal.p_ulica[i].transform;
                    wczesniejszy_pkt = globalData.dataGlobal.p_ulica[i].transform.position;
                    GameObject temp = Instantiate(auta[UnityEngine.Random.Range(0, auta.Length)], ulica.transform.position, ulica.transform.rotation) as GameObject;
                    // Only cars created here raise liczbaAut; the mechs that add themselves to
                    // auta do not.
                    globalData.dataGlobal.auta.Add(temp);
                    globalData.dataGlobal.liczbaAut = globalData.dataGlobal.liczbaAut + 1;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Same scheme as tworzenieAut, but it measures from the player, accepts points 30 to 120 units
    /// away, and caps the count at 6. The new civilian is not stored in any list.
    /// </summary>
    private void tworzenieCywili() {
        if (globalData.dataGlobal.liczbaCywili < 6) {
            for (int i = 0; i < globalData.dataGlobal.p_cywile.Count; i++) {
                if ((Vector3.Distance(transform.position, globalData.dataGlobal.p_cywile[i].transform.position) > 30)
                    && (wczesniejszy_pkt != globalData.dataGlobal.p_cywile[i].transform.position)
                    && (Vector3.Distance(transform.position, globalData.dataGlobal.p_cywile[i].transform.position) < 120)) {

                    cywilPkt = globalData.dataGlobal.p_cywile[i].transform;
                    wczesniejszy_pkt = globalData.dataGlobal.p_cywile[i].transform.position;
                    GameObject temp = Instantiate(cywile[UnityEngine.Random.Range(0, cywile.Length)], cywilPkt.transform.position, cywilPkt.transform.rotation) as GameObject;
                    globalData.dataGlobal.liczbaCywili = globalData.dataGlobal.liczbaCywili + 1;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Called 1 s after a level-up; the reward form of infoItemow only shows the sprite and amount
    /// and stores nothing.
    /// </summary>
    private void levelUpAnimFunc() {
        infoItemow(10,true);
        levelUpAnim.Play("anim_levelUp");
    }

    private void uruchomAdmob() {
    }

    /// <summary>
    /// Toggles comeIn each call.
    /// </summary>
    public void comeInFunc() {
        if (comeIn.activeInHierarchy) {
            comeIn.SetActive(false);
        }
        else {
            comeIn.SetActive(true);
        }
    }

    /// <summary>
    /// The rocket, jetpack, bike, hook and robot branches add 10 to the stored count.
    /// </summary>
    public void dodajNagrode() {
        // Any other rodzajItemu value leaves every count unchanged.
        if (globalData.dataGlobal.rodzajItemu == "rakieta") {
            int iloscRakiet = PlayerPrefs.GetInt("iloscRakiet")+10;
            dodajIzapiszItemUI("rakieta", iloscRakiet);
        }
        else if (globalData.dataGlobal.rodzajItemu == "jetpack") {
            int iloscJetpackow = PlayerPrefs.GetInt("iloscJetpack")+10;
            dodajIzapiszItemUI("jetpack", iloscJetpackow);
        }
        else if (globalData.dataGlobal.rodzajItemu == "rower") {
            int iloscRowerow = PlayerPrefs.GetInt("iloscPrzyjazdu")+10;
            dodajIzapiszItemUI("rower", iloscRowerow);
        }else if (globalData.dataGlobal.rodzajItemu == "hak") {
            int iloscHak = PlayerPrefs.GetInt("iloscHak")+10;
            dodajIzapiszItemUI("hak", iloscHak);
        }else if (globalData.dataGlobal.rodzajItemu == "robot") {
            int iloscRobot = PlayerPrefs.GetInt("iloscRobot")+10;
            dodajIzapiszItemUI("robot", iloscRobot);
        }
    }

    /// <summary>
    /// Random.Range with integers excludes the upper bound, so each call adds 1 to 4 experience.
    /// </summary>
    public void aktualnijExp() {
        int liczbaExp = PlayerPrefs.GetInt("exp") + UnityEngine.Random.Range(1,5);
        // Example: 98 plus 3 gives 101, which raises the level and resets experience to 0,
        // dropping the extra 1. This path returns before the score write below.
        if (liczbaExp >= 100) {
            exp.text ="EXP 0/100";
            int level2 = PlayerPrefs.GetInt("level") + 1;
            level.text = level2.ToString();
            Invoke("levelUpAnimFunc",1f);
            aSourceLevelUp.Play();
            PlayerPrefs.SetInt("level", level2);
            PlayerPrefs.SetInt("exp", 0);
            PlayerPrefs.Save();
            return;
        }
        exp.text = "EXP " + liczbaExp.ToString() + "/100";
        PlayerPrefs.SetInt("exp", liczbaExp);
        PlayerPrefs.SetInt("score", globalData.dataGlobal.wynik);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The item type comes from globalData.dataGlobal.rodzajItemu, not from a parameter. With
    /// czyToNagroda false, the amount is added and saved, and the info panel shows for 1 s. With it
    /// true, only the reward image and amount text change.
    /// </summary>
    public void infoItemow(int ileDodac = 5, bool czyToNagroda = false) {

        string rodzajItemu = globalData.dataGlobal.rodzajItemu;
        
        if (rodzajItemu == "rakieta") {
            int iloscRakiet = PlayerPrefs.GetInt("iloscRakiet") + ileDodac;
            if (czyToNagroda) {
                nagrodyImg.sprite = imgItemu[0];
                iloscNagrody.text = "x" + ileDodac;
            }
            else {
                this.rodzajItemu.sprite = imgItemu[0];
                iloscItemu.text = "x" + ileDodac;
                dodajIzapiszItemUI(rodzajItemu, iloscRakiet);
            }
        }
        else if (rodzajItemu == "jetpack") {
            int iloscJetpack = PlayerPrefs.GetInt("iloscJetpack") + ileDodac;
            if (czyToNagroda) {
                nagrodyImg.sprite = imgItemu[1];
                iloscNagrody.text = "x" + ileDodac;
            }
            else {
                this.rodzajItemu.sprite = imgItemu[1];
                iloscItemu.text = "x" + ileDodac;
                dodajIzapiszItemUI(rodzajItemu, iloscJetpack);
            }
        }
        else if (rodzajItemu == "rower") {
            int iloscRower = PlayerPrefs.GetInt("iloscPrzyjazdu") + ileDodac;
            if (czyToNagroda) {
                nagrodyImg.sprite = imgItemu[2];
                iloscNagrody.text = "x" + ileDodac;
            }
            else {
                this.rodzajItemu.sprite = imgItemu[2];
                iloscItemu.text = "x" + ileDodac;
                dodajIzapiszItemUI(rodzajItemu, iloscRower);
            }
        }
        else if (rodzajItemu == "hak") {
            int hak = PlayerPrefs.GetInt("iloscHak") + ileDodac;
            if (czyToNagroda) {
                nagrodyImg.sprite = imgItemu[3];
                iloscNagrody.text = "x" + ileDodac;
            }
            else {
                this.rodzajItemu.sprite = imgItemu[3];
                iloscItemu.text = "x" + ileDodac;
                dodajIzapiszItemUI(rodzajItemu, hak);
            }
        }
        else if (rodzajItemu == "robot") {
            int iloscRobot = PlayerPrefs.GetInt("iloscRobot") + ileDodac;
            if (czyToNagroda) {
                nagrodyImg.sprite = imgItemu[4];
                iloscNagrody.text = "x" + ileDodac;
            }
            else {
                this.rodzajItemu.sprite = imgItemu[4];
                iloscItemu.text = "x" + ileDodac;
                dodajIzapiszItemUI(rodzajItemu, iloscRobot);
            }
        }

        // For an unmatched item type the panel is still shown, with whatever sprite and text it
        // last had.
        if (!czyToNagroda) {
        this.infoMineraly.SetActive(true);
        Invoke("infoItemowCd", 1f);
        }
    }

    /// <summary>
    /// Overwrites the stored count with ilosc rather than adding to it, so callers pass the new
    /// total. It does not call PlayerPrefs.Save, so the value reaches disk only on a later Save or
    /// when Unity writes prefs on quit.
    /// </summary>
    public void dodajIzapiszItemUI(string jakiItem, int ilosc) {
        if (jakiItem == "rakieta") {
            invetory[2].text = "x"+ilosc.ToString();
            PlayerPrefs.SetInt("iloscRakiet",ilosc);

            // Adding rockets also hides the globalData video ad object if it is present and
            // active.
            if (globalData.dataGlobal.videoAd != null) {
                if (globalData.dataGlobal.videoAd.activeInHierarchy) {
                    globalData.dataGlobal.videoAd.SetActive(false);
                }
            }
        }
        else if(jakiItem == "jetpack") {
            invetory[1].text = "x" + ilosc.ToString();
            PlayerPrefs.SetInt("iloscJetpack", ilosc);
        }
        else if (jakiItem == "rower") {
            invetory[0].text = "x" + ilosc.ToString();
            PlayerPrefs.SetInt("iloscPrzyjazdu", ilosc);
        }
        else if (jakiItem =="hak") {
            invetory[3].text = "x" + ilosc.ToString();
            PlayerPrefs.SetInt("iloscHak", ilosc);
        }
        else if (jakiItem == "robot") {
            invetory[4].text = "x" + ilosc.ToString();
            PlayerPrefs.SetInt("iloscRobot", ilosc);
        }
    }

    public void infoItemowCd() {
        this.infoMineraly.SetActive(false);
    }

    /// <summary>
    /// Shows the ad panel and the end-of-game sound, then after 6 s load shows an interstitial and
    /// 4 s later reloads, 10 s in all.
    /// </summary>
    public void resetujScene() {
        AdMob_Manager.Instance.HideBanner(false);
        ad.gameObject.SetActive(true);
        ad.anchoredPosition = new Vector3(-94,0,0);
        ad.sizeDelta = new Vector2(187.6f, 300);
        Invoke("load", 6f);
        AudioSource aSource = GetComponent<AudioSource>();
        aSource.enabled = true;
        aSource.PlayOneShot(endOfGame, 1f);
    }

    private void load() {
        AdMob_Manager.Instance.ShowInterstitial();
        Invoke("zaladujScene", 4f);
    }

    /// <summary>
    /// mozeStrzelac returns to false 0.9 s after this call.
    /// </summary>
    public void juzMozeStrzelac() {
        Invoke("juzMozeStrzelacCd", 0.9f);
    }

    private void juzMozeStrzelacCd() {
        globalData.dataGlobal.mozeStrzelac = false;
    }

    /// <summary>
    /// Any collision cancels a running hook and snaps the animator to the standing state.
    /// </summary>
    private void OnCollisionEnter(Collision coll) {
        _animator.Play("bazooka_stoi");
        globalData.dataGlobal.uruchomHak = false;
    }

    /// <summary>
    /// Runs 0.2 s after a hook firing is charged; until it runs, FixedUpdate holds the pull back.
    /// </summary>
    private void hakEffectStart() {
        Camera.main.fieldOfView = 100f;
        _animator.Play("bazooka_hak");
        _animator.SetBool("hak", true);
        hakEffect.Play();
    }

    /// <summary>
    /// Reloads the scene at build index 0, which starts the Awake reset again.
    /// </summary>
    private void zaladujScene() {
        Application.LoadLevel(0);
    }
}
