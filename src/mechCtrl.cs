/*
 * Runs an enemy mech that plays idle animations until its attack flag is true, then loops between
 * kontroler and startAttack. kontroler cancels its own repeating invoke and schedules startAttack.
 * startAttack picks a target and, when the player is in the trigger box and within 100 units,
 * schedules trafionyGracz. trafionyGracz casts a ray to the aimed point and damages or stuns what
 * it hits. Every path schedules kontroler again, and przestanAtakowac returns the mech to idle
 * cycling.
 */
using System;
using UnityEngine;

public class mechCtrl : MonoBehaviour {
    public AudioSource aSource;
    public Animator anim;
    /// <summary>
    /// Counts kontroler calls while idle: animations change at 3, 6 and 9, and the reset to 0
    /// followed by the increment makes the cycle repeat every 9 calls, 9 s at the 1 s interval.
    /// </summary>
    public int zmienAnim = 0;
    public GameObject wrakRobota;
    public GameObject[] sygnal;
    public bool attack=false;
    public LineRenderer rayLine;
    public Transform rayLineTransform;
    private GameObject mainChar;
    private Vector3 posGracza;
    private Vector3[] punkty;
    public GameObject plomienRobota;
    private Animator animGracza;
    private mainCharacterCtrl mCh;
    /// <summary>
    /// Set by either trigger tag on entry; cleared on exit only when no player robots are counted.
    /// </summary>
    private bool playerInBox = false;
    public int mojeZdrowie = 100;
    private bool szukajGracza;

    private NavMeshAgent nmaRobota;
    private float stopien;

    // Use this for initialization
    void Start () {
        // Joins the shared auta list without raising liczbaAut, so mechs don't count against the
        // car spawn cap.
        globalData.dataGlobal.auta.Add(gameObject);
        mainChar = GameObject.FindGameObjectWithTag("Player");
        animGracza = mainChar.GetComponent<Animator>();
        InvokeRepeating("kontroler",0f,1f);
    }

    /// <summary>
    /// While searching, the mech turns 1 degree per frame and stops as soon as the animator leaves
    /// mech_obrot.
    /// </summary>
    private void Update() {
        if (szukajGracza) {
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("mech_obrot")) {
                transform.RotateAround(transform.position, Vector3.up, -1);
            }
            else {
                szukajGracza = false;
            }
        }
    }

    private void kontroler() {
        if (!attack) {
            if (zmienAnim == 3) {
                anim.Play("mech_idle_cd");
                aSource.Play();
            }
            else if (zmienAnim == 6) {
                anim.Play("mech_idle_cd2");
                aSource.Play();
            }
            else if (zmienAnim == 9) {
                anim.Play("mech_idle");
                zmienAnim = 0;
                aSource.Play();
            }
            zmienAnim++;
        }
        else {
            // The repeating idle invoke is cancelled first, so only the single invokes scheduled
            // by the attack loop keep calling kontroler.
            CancelInvoke("kontroler");
            rayLine.enabled = false;
            sygnal[0].SetActive(false);
            sygnal[1].SetActive(true);
            Invoke("startAttack",UnityEngine.Random.Range(0.2f, 0.7f));
            globalData.dataGlobal.atakowanie = true;
        }
    }

    private void startAttack() {
        rayLine.enabled = false;
        if (!globalData.dataGlobal.atakujaceMniePostacie.Exists(x => x == gameObject)) {
            globalData.dataGlobal.atakujaceMniePostacie.Add(gameObject);
        }
        punkty = new Vector3[2];
        punkty[0] = sygnal[1].transform.position;
        if (globalData.dataGlobal.robotJestWScenie) {
            // Random.Range(0, 5) yields 0 to 4, so with player robots in the scene the player is
            // the target one time in five and a random robot otherwise.
            int losujCel = UnityEngine.Random.Range(0, 5);
            if (losujCel == 0) {
                punkty[1] = new Vector3(mainChar.transform.position.x, mainChar.transform.position.y + 2f, mainChar.transform.position.z);
                posGracza = punkty[1];
            }
            else {
                int i = UnityEngine.Random.Range(0, globalData.dataGlobal.robotyGracza.Count);
                punkty[1] = new Vector3(globalData.dataGlobal.robotyGracza[i].transform.position.x, globalData.dataGlobal.robotyGracza[i].transform.position.y + 4f, globalData.dataGlobal.robotyGracza[i].transform.position.z);
                posGracza = punkty[1];
            }
        }
        else {
            punkty[1] = new Vector3(mainChar.transform.position.x, mainChar.transform.position.y + 2f, mainChar.transform.position.z);
            posGracza = punkty[1];
        }
        rayLine.SetPositions(punkty);
        // Firing needs the player in the box, the game still running, the player within 100 units
        // and the mech in mech_idle; when the mech is in another animation state, kontroler
        // retries after 0.2 s.
        if (playerInBox && !globalData.dataGlobal.koniecGry) {
            if (Vector3.Distance(transform.position, mainChar.transform.position) < 100f) {
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("mech_idle")) {
                    Invoke("trafionyGracz", 0.5f);
                }
                else {
                    Invoke("kontroler", 0.2f);
                }
            }
            else {
                przestanAtakowac();
            }
        }
        else {
            //wykonuje animacje patrzenia sie na boki ktore sie wyswietlaja w przypadku braku gracza w boxie
            anim.Play("mech_obrot");
            Invoke("obrocMech",0.3f);
        }
        if (Vector3.Distance(transform.position, mainChar.transform.position) > 100f) {
            przestanAtakowac();
        }

        // Scheduled on every path, so the attack loop continues even after a retry or a search.
        Invoke("kontroler", 1f);
    }

    /// <summary>
    /// The aim point was stored 0.5 s earlier in startAttack, so a target that has moved since can
    /// be missed.
    /// </summary>
    private void trafionyGracz() {
        rayLine.enabled = true;
        rayLineTransform.LookAt(posGracza);
        RaycastHit hit;
        Physics.Raycast(rayLineTransform.position, rayLineTransform.TransformDirection(Vector3.forward), out hit);
        // A miss hits no one; the attack goes on.
        if (hit.collider == null) {
            Invoke("kontroler", 0.2f);
            return;
        }
        punkty[1] = hit.point;
        rayLine.SetPositions(punkty);
        // A direct player hit disables mainCharacterCtrl for 0.5 s, which stops its FixedUpdate
        // movement. It then deals 5 to 9 damage, since the integer upper bound is excluded.
        if (hit.collider.tag == "Player") {
            if (mCh == null) {
                mCh = hit.collider.GetComponent<mainCharacterCtrl>();
            }
            mCh.enabled = false;
            Invoke("wlaczChodzenie", 0.5f);
            animGracza.Play("bazooka_dostal");
            globalData.dataGlobal.hpGracza(UnityEngine.Random.Range(5, 10));
        }
        else if (hit.collider.tag == "vehicle_two_wheels") {
            if (mCh == null) {
                mCh = hit.collider.transform.FindChild("main_character").GetComponent<mainCharacterCtrl>();
            }
            globalData.dataGlobal.hpGracza(UnityEngine.Random.Range(5, 10));
            animGracza.Play("bazooka_dostal");
        }
        else if (hit.collider.tag == "robotGracza") {
            hit.collider.GetComponent<Animator>().Play("robot_dostal");
            nmaRobota = hit.collider.GetComponent<NavMeshAgent>();
            nmaRobota.enabled = false;
            mojRobot robot = hit.collider.GetComponent<mojRobot>();
            robot.odejmnijZdrowie();
            robot.StartCoroutine("wlaczChodzenieRobota");
            hit.collider.GetComponent<AudioSource>().Play();
        }
        // The flame effect spawns at the hit point for every collider hit, whatever its tag.
        var tempObj = Instantiate(plomienRobota, hit.point, Quaternion.identity);
        if (!globalData.dataGlobal.koniecGry) {
            Invoke("kontroler", 0.2f);
        }
        else {
            rayLine.enabled = false;
        }
    }

    private void wlaczChodzenie() {
        mCh.enabled = true;
    }

    private void przestanAtakowac() {
        attack = false;
        // One idle cycle only, however often the attack is stopped.
        CancelInvoke("kontroler");
        sygnal[0].SetActive(true);
        sygnal[1].SetActive(false);
        InvokeRepeating("kontroler",0f,1f);
        CancelInvoke("startAttack");
    }

    private void OnTriggerEnter(Collider coll) {
        if (coll.tag == "Player") {
            playerInBox = true;
        }
        else if (coll.tag == "vehicle_two_wheels") {
            playerInBox = true;
        };
    }

    /// <summary>
    /// Only the tag matching the current riding state clears the flag, so leaving the box in the
    /// other form keeps the mech attacking.
    /// </summary>
    private void OnTriggerExit(Collider coll) {
        //robot nie atakuje jak gracz ucieknie
        if (!globalData.dataGlobal.naMaszynie) {
            if ((coll.tag == "Player") && (globalData.dataGlobal.iloscRobotow == 0)) {
                playerInBox = false;
            }
        } else {
            if ((coll.tag == "vehicle_two_wheels") && (globalData.dataGlobal.iloscRobotow == 0)) {
                playerInBox = false;
            }
        } 
    }

    /// <summary>
    /// Called 0.3 s after mech_obrot starts, so Update begins turning while that animation plays.
    /// </summary>
    private void obrocMech() { // Invoke po animacji obrotu mecha
        szukajGracza = true;
    }
}
