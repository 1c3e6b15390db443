/*
 * Runs the same chase-and-attack loop as MarineTroopHitDownToRun but with its own static flags, a
 * player found under the name "Player(Clone)" and far larger damage per attacking frame. Update
 * picks movement and animation by distance, then, inside the activation range of zombieForDist,
 * chooses between a one-time hit-down pause, a chase, an attack on GamePlay.playerHealth, or a
 * fallback that restores speed. Invoke calls and short coroutines reset the timing flags after
 * fixed delays. GamePlay.Start resets isEnemyHitDown here too, since statics survive scene
 * reloads.
 */
using UnityEngine;
using System.Collections;

public class MarineTroopHitDownToRun1 : MonoBehaviour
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
    /// Static and separate from the other soldier class's attack2; GamePlay only reads
    /// MarineTroopHitDownToRun.attack2 for its damage flash.
    /// </summary>
    public static bool attack2;
    /// <summary>
    /// Cleared by delaySound 0.03 s after an attack sound and restored by Delay after 2 s, spacing
    /// the sounds out.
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

        // "Player(Clone)" is the name Unity gives an instantiated copy of a prefab named Player;
        // Find returns null without one, and transform then throws.
        player = GameObject.Find("Player(Clone)").transform;
        // Saves the inspector speed so it can be restored after attacks zero localSpeed.
        tempspeed = localSpeed;
        if (!_me)
        {
            _me = this.transform;
        }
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
        // Keeps time stopped each frame while the game is paused.
        if (GamePlay.isPause)
        {
            Time.timeScale = 0;
        }
        if (Vector3.Distance(_me.position, player.position) >= attackDist)
        {
            model.animation.Play(moveAnim.name);
            attack = false;
            isAttck = false;
            // At 60 fps the slerp moves 0.15 of the way toward facing the player each frame; pitch
            // and roll are then zeroed.
            _me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(player.position - _me.position), Time.deltaTime * 9.0f);
            _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

            Vector3 forward = _me.TransformDirection(0, 0, localSpeed);
            // Steps forward at localSpeed units per second from a position pinned to the active
            // terrain's height.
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

        if (Vector3.Distance(player.position, zombieForDist.position) <= zombieActivationDistance)
        {
            // Happens at most once per instance, since isEnemyReloadComplete is never reset; the
            // static hit-down then blocks chasing for all instances of this class for 2 s.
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
                // Chasing pauses while a hit or fall clip plays.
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

                    // One ZombieRun call is queued per chase; Attack clears isZombieRun again.
                    if (!isZombieRun)
                    {
                        isZombieRun = true;
                        Invoke("ZombieRun", 2f);
                    }
                }
            }

            else if (Vector3.Distance(_me.position, player.position) <= attackDist && !GamePlay.isPause)
            {
                // Entered on every unpaused frame within attackDist once the hit-down branch is
                // spent.
                attack2 = true;
                attackDamge = true;

                // Zero speed turns the move inside Attack into a turn only.
                localSpeed = 0;
                isAttck = true;

                StartCoroutine(AttackAnimation());
                print("Really attack");

                isAttacked = true;
                isEnemyAttack = true;
                print("enemy attack");
                // On the float playerHealth, 10000 minus 1e12 is about -1e12, so one attacking
                // frame sends GamePlay to its game-over screen on the next GUI pass.
                GamePlay.playerHealth -= 1000000000000;

                // play zombie attack sound
                if (soldierattack)
                {
                    // Also clears isZombieHit inside PlayAudioClip, allowing the next
                    // SoliderHitPlayer to be queued.
                    PlayAudioClip(zombieAttack1, transform.position, 1);
                    StartCoroutine(delaySound());
                    Invoke("Delay", 2f);
                }


                Attack();
                rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;

            }
            else
            {
                // Taken when out of range during hit-down, or in range while paused.
                model.animation[attackAnim.name].layer = -1;

                localSpeed = tempspeed;

            }
        }
        else
        {
            // Out of activation range the rigidbody cannot move or turn.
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
            // Yields 0 to 4, so roll == 0 below happens one time in five.
            int roll = Random.Range(0, 5);
            // Only the player's collider, first toward the player, counts as the hit.
            if (Physics.Raycast(transform.position, dir, out hit) && hit.transform == player)
            {
                if (roll == 0)
                {
                    isZombieHitPlayer = true;
                    Vector3 inDir = hit.point - transform.position;
                    // Only the debug drawing uses this reflection.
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

        // The wait reads this object's Animation component, not the model's, for the clip length.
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
        // Releases the static hit-down shared by all instances of this class.
        isEnemyHitDown = false;
    }


    private void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // Each call makes a new "One shot audio" object, destroyed once the clip has played.
        GameObject myGO = new GameObject("One shot audio");
        myGO.transform.position = position;
        AudioSource audiosrc = (AudioSource)myGO.AddComponent("AudioSource");

        audiosrc.clip = clip;
        audiosrc.volume = volume;
        audiosrc.minDistance = 20f;
        audiosrc.Play();
        Destroy(myGO, clip.length);
        // Plays the clip a second time through this object's AudioSource at volume scale 2, so an
        // AudioSource must be attached.
        audio.PlayOneShot(clip, 2);
        isZombieHit = false;


    }




}
