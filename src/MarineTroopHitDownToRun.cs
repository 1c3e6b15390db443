/*
 * Drives one enemy soldier that chases the player over terrain and attacks at close range. Each
 * Update first plays the move or attack clip by distance, then, if the player is within
 * zombieActivationDistance of zombieForDist, takes one of four cases: a one-time hit-down pause, a
 * chase, an attack that subtracts from GamePlay.playerHealth, or a fallback that restores speed.
 * Timing rests on Invoke and short coroutines that reset flags later. Many flags are static, so
 * every instance of this class shares them, and GamePlay reads attack2 to flash its damage
 * overlay.
 */
using UnityEngine;
using System.Collections;

public class MarineTroopHitDownToRun : MonoBehaviour
{

    public static bool isAttacked;

    public Transform player;

    public AnimationClip moveAnim;
    public AnimationClip attackAnim;
    public AnimationClip reloads;
    public AnimationClip idleAnim;
    public bool attack;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public AudioClip playerHit2;
    public bool sound = true;
    public float attackDist = 5f;
    public static bool ismuzzle = false;
    public int zombieActivationDistance = 60;
    public float localSpeed = 5f;
    public Transform model;
    private Transform _me;
    public Transform zombieForDist;
    private bool checkAudio = true;

    /// <summary>
    /// Static; set here and cleared by GamePlay's coroutine, it drives the red damage overlay.
    /// </summary>
    public static bool attack2;
    /// <summary>
    /// Gate for the attack sound: cleared 0.03 s after a sound and set again by Delay 2 s later, so
    /// the sound repeats about every 2 s while attacking.
    /// </summary>
    public bool soldierattack = true;

    public static bool attackDamge;

    private float time;
    private float alpha;


    IEnumerator audioplay()
    {
        yield return new WaitForSeconds(0.7f);
        checkAudio = false;

    }
    void Delay()
    {
        soldierattack = true;
    }

    void Start()
    {

        // GameObject.Find returns null when no object is named "Player", and reading transform
        // then throws, so that object must exist at Start.
        player = GameObject.Find("Player").transform;
        // Keeps the inspector speed, since attacks set localSpeed to 0 and later branches restore
        // it from here.
        tempspeed = localSpeed;
        if (!_me)
        {
            _me = this.transform;
        }
        // The model's Animation must hold clips under these names; a missing one gives null and
        // throws here.
        model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
        model.animation[idleAnim.name].wrapMode = WrapMode.Once;
    }
    private float damage = 0.5f;
    float tempspeed;
    bool isZombieHit;
    bool isZombieRun;
    public static bool isZombieHitPlayer;
    public bool isDrawBloodTexture;
    public static bool isEnemyHitDown;
    bool isEnemyReloadComplete;
    public static bool isAttck;
    public static bool isEnemyAttack;


    void Update()
    {
        // Re-applies the stopped clock on every frame while GamePlay is paused.
        if (GamePlay.isPause)
        {
            Time.timeScale = 0;
        }
        // This uses >= while the cases below use <=, so at exactly attackDist both the move block
        // and the in-range cases run.
        if (Vector3.Distance(_me.position, player.position) >= attackDist)
        {
            model.animation.Play(moveAnim.name);
            attack = false;
            isAttck = false;
            // Turns a fraction of the way toward the player each frame: at 60 fps t is 9/60 =
            // 0.15; the next line keeps only yaw so the soldier stays upright.
            _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9.0f);
            _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

            Vector3 forward = _me.TransformDirection(0, 0, localSpeed);
            // The y is snapped to the active terrain's height before stepping forward localSpeed
            // units per second.
            rigidbody.MovePosition(new Vector3(rigidbody.position.x, Terrain.activeTerrain.SampleHeight(rigidbody.position), rigidbody.position.z) + forward * Time.deltaTime);

            model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
        }
        else
        {
            model.animation.Play(attackAnim.name);
            model.animation.Stop(moveAnim.name);
            model.animation.Stop(reloads.name);
            attack = true;
            attack2 = true;
            ismuzzle = true;
            isAttck = true;
        }

        // The range is measured from zombieForDist, not from this transform.
        if (Vector3.Distance(player.position, zombieForDist.position) <= zombieActivationDistance)
        {
            // isEnemyReloadComplete is only ever set true here, so each instance enters this
            // branch at most once; isEnemyHitDown is static, so for 2 s it holds back the chase of
            // every instance until ReloadAnimStop clears it.
            if (Vector3.Distance(_me.position, player.position) <= attackDist && !isEnemyHitDown && !isEnemyReloadComplete)
            {
                isEnemyHitDown = true;
                model.animation.Stop(attackAnim.name);
                Invoke("ReloadAnimStop", 2f);
                rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
                rigidbody.useGravity = false;
                isEnemyReloadComplete = true;
            }
            else if (Vector3.Distance(_me.position, player.position) > attackDist && !isEnemyHitDown)
            {
                rigidbody.useGravity = false;
                // Chasing waits while any hit or fall clip plays on the model.
                if (!model.transform.animation.IsPlaying("hit1")
                    && !model.transform.animation.IsPlaying("fallBack")
                    && !model.transform.animation.IsPlaying("fallToFace"))
                {
                    model.animation.Stop(attackAnim.name);
                    localSpeed = tempspeed;
                    rigidbody.constraints = RigidbodyConstraints.None;
                    isZombieHitPlayer = false;
                    _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9.0f);
                    _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

                    Vector3 forwards = _me.TransformDirection(0, 0, localSpeed);
                    rigidbody.MovePosition(rigidbody.position + forwards * Time.deltaTime);

                    model.animation.Play(moveAnim.name);

                    // isZombieRun is cleared in Attack, so one ZombieRun call is queued per chase.
                    if (!isZombieRun)
                    {
                        isZombieRun = true;
                        // ZombieRun must exist as a method on this object, or Invoke only logs an
                        // error.
                        Invoke("ZombieRun", 2f);
                    }
                }
            }

            else if (Vector3.Distance(_me.position, player.position) <= attackDist && !GamePlay.isPause)
            {
                // Runs on every unpaused frame in range, so damage is per frame: 10 a frame takes
                // 10000 health to zero in 1000 frames, about 16.7 s at 60 fps for one soldier.
                attack2 = true;
                attackDamge = true;

                // Speed 0 makes the move inside Attack a pure turn toward the player.
                localSpeed = 0;
                isAttck = true;

                StartCoroutine(AttackAnimation());
                print("Really attack");

                isAttacked = true;
                isEnemyAttack = true;
                print("enemy attack");
                GamePlay.playerHealth -= 10; // assigning 10 to decrease playerHealth 

                // play zombie attack sound
                if (soldierattack)
                {
                    // PlayAudioClip also clears isZombieHit, which lets Attack queue another
                    // SoliderHitPlayer.
                    PlayAudioClip(zombieAttack1, transform.position, 1);
                    StartCoroutine(delaySound());
                    Invoke("Delay", 2f);
                }


                Attack();
                rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;

            }
            else
            {
                // Reached when out of range during the static hit-down, or in range while paused.
                model.animation[attackAnim.name].layer = -1;

                localSpeed = tempspeed;

            }
        }
        else
        {
            // Outside the activation range the body is frozen in place.
            rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
        }

    }

    void Attack()
    {
        _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9.0f);
        _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

        Vector3 forward = _me.TransformDirection(0, 0, localSpeed);
        rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);

        isZombieRun = false;
        if (model.animation.IsPlaying(attackAnim.name))
        {
            Vector3 dir = player.transform.position - transform.position;
            // raycasting to reflect light on wall 
            RaycastHit hit;
            // Integer Random.Range excludes the upper bound, so roll is 0-4 and a counted hit has
            // a 1 in 5 chance per call.
            int roll = Random.Range(0, 5);
            // The ray has no length limit and no layer mask; it counts only when the first collider
            // in the player's direction is the player's, not a wall.
            if (Physics.Raycast(transform.position, dir, out hit) && hit.transform == player)
            {
                if (roll == 0)
                {
                    isZombieHitPlayer = true;
                    Vector3 inDir = hit.point - transform.position;
                    // The reflected direction only feeds the debug lines below, which show in the
                    // editor's Scene view.
                    Vector3 outDir = Vector3.Reflect(inDir, hit.normal);


                    Debug.DrawLine(transform.position, hit.point, Color.red);
                    Debug.DrawRay(hit.point, outDir, Color.green);
                    if (!isZombieHit)
                    {
                        isZombieHit = true;
                        Invoke("SoliderHitPlayer", 1.3f);
                    }


                }
            }


        }
    }
    IEnumerator AttackAnimation()
    {
        GetComponent<Animation>().CrossFade(attackAnim.name);

        // Waits one attack clip length, read from this object's Animation rather than the model's;
        // nothing runs after the wait.
        yield return new WaitForSeconds(GetComponent<Animation>()[attackAnim.name].length);
    }

    IEnumerator delaySound()
    {
        yield return new WaitForSeconds(0.03f);
        soldierattack = false;

    }

    void SoliderHitPlayer()
    {
        checkAudio = true;
        print("invoke called");
    }

    void ReloadAnimStop()
    {
        // Static, so this ends the hit-down pause for every instance of this class.
        isEnemyHitDown = false;
    }


    private void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Creates a new GameObject on every call, destroyed once the clip has played.
        GameObject myGO = new GameObject("One shot audio");
        myGO.transform.position = position;
        AudioSource audiosrc = (AudioSource)myGO.AddComponent("AudioSource");

        audiosrc.clip = clip;
        audiosrc.volume = volume;
        audiosrc.minDistance = 20f;
        audiosrc.Play();
        Destroy(myGO, clip.length);
        // The clip plays twice: once from the temporary source at the given position and once from
        // this object's own AudioSource at volume scale 2, which needs an AudioSource on this
        // object.
        audio.PlayOneShot(clip, 2);
        isZombieHit = false;


    }
}
