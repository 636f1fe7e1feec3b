/*
 * Drives a boss enemy: a timer every 0.5 s measures the distance to the player and picks a state,
 * and Update acts on that state each frame by playing animations, turning toward the player,
 * moving and firing pooled bullets. Health is scaled from the wave number on enable, and an
 * on-screen bar tracks it. Reaching zero spawns explosion effects, removes the boss through
 * ObjectBuffer and adds score. The _once flags link the timer and Update, so the fly animation
 * starts once and the attack animation restarts only in close range. Fire timers and spawn-point
 * indices are not reset, so they carry over across enables.
 */
using UnityEngine;

/// <summary>
/// boss
/// </summary>
public class Boss : MonoBehaviour
{
    public Transform[] bulletPosL;
    public Transform[] bulletPosR;
    public Transform[] guidePosL;
    public Transform[] guidePosR;
    public Transform explosions;
    public Animation mAnima;
    public MuzzleFlashAnimate[] muzzle;

    private int bulletIndex = 0;
    private int guideIndex = 0;
    private float moveSpeed;
    /// <summary>
    /// Next allowed fire time per pattern: index 0 for Shoot1, 1 for Shoot2, 2 for Shoot3. Starting
    /// at zero lets each pattern fire on its first call.
    /// </summary>
    private float[] fireTime = new float[3];
    private float _currentHealth;
    private float maxHealth;
    private Transform _thisTransform;
    private BossState bossState;
    private MaterialFlash _flash;

    [HideInInspector]
    public float Distance = 1000;
    /// <summary>
    /// _once[0] records that Fly has started the fly animation, until a closer range clears it.
    /// _once[1] true stops Shoot from restarting the attack animation and makes it fire every frame
    /// instead.
    /// </summary>
    private bool[] _once = new bool[3];

    /// <summary>
    /// 血条预设
    /// </summary>
    public GameObject bloodBarPrefab;
    /// <summary>
    /// 血条在3d空间中的transform
    /// </summary>
    private Transform _bloodBar;
    /// <summary>
    /// 血条上面的进度sprite
    /// </summary>
    private UISprite bloodSprite;

    void Start()
    {
    }

    void OnEnable()
    {
        // Example: wave 7 reads BossBlood01[1] (7/5 in integer division). Mode 1 multiplies that
        // by 1.5, and mode 0 uses it as is, except wave 1 divides it by 5. Any other mode leaves
        // maxHealth at its previous value.
        if (UIManager.gameModeVal == 1)
        {
            maxHealth = NPCAttribute.BossBlood01[NPCManager.currentWaveNum / 5] * 1.5f;
        }
        else if (UIManager.gameModeVal == 0)
        {
            maxHealth = NPCAttribute.BossBlood01[NPCManager.currentWaveNum / 5];
            if (NPCManager.currentWaveNum == 1)
            {
                maxHealth = maxHealth / 5;
            }
        }
        if (_thisTransform == null)
            _thisTransform = transform;
        if (_flash == null)
            _flash = _thisTransform.GetComponent<MaterialFlash>();

        // Random.Range with ints excludes the upper bound, so the color index is 0 to 3.
        _flash.ChangeColor(Random.Range(0, 4));
        _currentHealth = maxHealth;
        // Distance checks start at once and repeat every 0.5 s. OnDisable cancels them, so a
        // re-enabled boss doesn't stack a second timer.
        InvokeRepeating("DistanceAndPlayer", 0, 0.5f);
    }

    void OnDisable()
    {
        CancelInvoke("DistanceAndPlayer");
        // The bar is parented under UIManager.SpecialEffect, not under the boss, so it must be
        // destroyed here. Once it is, Unity's null check makes ShowBloodBar build a fresh one.
        if (_bloodBar != null)
            Destroy(_bloodBar.gameObject);
    }

    void OnDestroy()
    {
        if (_bloodBar != null)
            Destroy(_bloodBar.gameObject);
    }

    /// <summary>
    /// Edge latch for NPCManager.destroyNPCBullet, so the 2000 damage lands once each time the flag
    /// turns on, not once per frame.
    /// </summary>
    bool stopApplyDamage = false;

    void ApplyPlayDamage(int damage)
    {
        _currentHealth -= damage;

        //受击闪烁
        _flash.Flash();

        if (_currentHealth <= 0)
        {
            // Death order: remove through ObjectBuffer, then effect 0 (quality 0 only), the
            // explosion prefab 5 units up, effect 1 or 2 from Random.Range(1, 3) (quality 0 only),
            // and finally 100 score.
            ObjectBuffer.DestroyBufferObject(gameObject);

            if (UIManager.gameQuality == 0)
            {
                ObjectBuffer.InstantiateObject((int)GameManager.IDType.EFFECT, 0, _thisTransform.position, Quaternion.Euler(-90, 0, 0));
            }
            Instantiate(explosions, _thisTransform.position + new Vector3(0, 5, 0), explosions.rotation);
            if (UIManager.gameQuality == 0)
            {
                ObjectBuffer.InstantiateObject((int)GameManager.IDType.EFFECT, Random.Range(1, 3), _thisTransform.position, Quaternion.Euler(-90, 0, 0));
            }
            PlayerManager.AddScore(100);

        }
    }

    /// <summary>
    /// 显示血条，通过计算血条的屏幕位置，把血条转换为 3d真实世界中对应的血条3d位置
    /// </summary>
    void ShowBloodBar()
    {
        // ① 确认是否实例化血条，如果没有则实例化血条的transform
        if (_bloodBar == null)
        {
            //实例化血条
            _bloodBar = ((GameObject)Instantiate(bloodBarPrefab)).transform;
            _bloodBar.parent = UIManager.SpecialEffect.transform;
            //不要让血条的缩放影响到血条的大小
            //注意，此血条不是ngui界面，所以血条的大小，还是需要手动调整的
            _bloodBar.localScale = Vector3.one;
            bloodSprite = _bloodBar.GetComponent<UISprite>();
        }

        //显示血条
        //把屏幕的坐标转换为世界坐标，把血条放置到正确的世界位置上去
        Vector3 _worldPos = Camera.main.WorldToScreenPoint(_thisTransform.position);
        // The round trip from the main camera to screen space to the UI camera's world space
        // places the bar over the boss as it appears on screen.
        Vector3 _v3 = UIManager.UIManagerScript.uiCamera.ScreenToWorldPoint(_worldPos);

        // z is pinned at 1 whatever the boss's depth. The width set below is health/max × 50,
        // truncated: 300 of 1200 health gives (int)12.5 = 12.
        _bloodBar.position = new Vector3(_v3.x, _v3.y, 1);
        //把血条的世界坐标向上便宜一定的距离，使其在目标头顶上方
        _bloodBar.localPosition += new Vector3(0, 50, 0);

        //血条长度
        bloodSprite.height = 10;
        //蓝色部分：当前血量/总血量*总长度
        bloodSprite.width = (int)(_currentHealth / maxHealth * 50f);
    }

    #region 战斗逻辑

    /// <summary>
    /// 用来计算自己和目标之间的距离，然后让自己慢慢靠近目标
    /// </summary>
    void DistanceAndPlayer()
    {
        // Because this runs on the 0.5 s timer, state changes lag movement by up to half a second.
        // At 30 or less it picks Shoot and clears both latches, up to 40 it picks Move, and beyond
        // that Fly. While the attack animation plays, Move and Fly keep the current state.
        // Example: at distance 35 mid-attack the state stays Shoot with _once[1] true, so the guns
        // keep firing without replaying the attack.
        if (PlayerManager.playerTransform != null)
        {
            Distance = Vector3.Distance(_thisTransform.position, PlayerManager.playerTransform.position);

            if (Distance <= 30)
            {
                _once[1] = false;
                _once[0] = false;
                bossState = BossState.Shoot;
            }
            else if (Distance <= 40)
            {
                _once[1] = true;
                if (!mAnima.IsPlaying("attack"))
                {
                    _once[0] = false;
                    bossState = BossState.Move;
                }
            }
            else
            {
                _once[1] = true;
                if (!mAnima.IsPlaying("attack"))
                {
                    bossState = BossState.Fly;
                }
            }
        }
    }

    #endregion

    void Update()
    {
        if (NPCManager.destroyNPCBullet)
        {
            if (!stopApplyDamage)
            {
                stopApplyDamage = true;
                ApplyPlayDamage(2000);
            }
        }
        else
        {
            stopApplyDamage = false;
        }

        // Nothing moves, fires or draws the bar unless the game is running and a player exists.
        // The damage latch above still runs.
        if (UIManager.gameState == UIManager.GameState.run && PlayerManager.playerTransform != null)
        {
            ShowBloodBar();
            switch (bossState)
            {
                // Fly is only chosen beyond 40, so Shoot3 here fires between 40 and 100 units.
                case BossState.Fly:
                    muzzle[0].fireRender.enabled = false;
                    muzzle[1].fireRender.enabled = false;
                    if (!mAnima.IsPlaying("fly") && !_once[0])
                    {
                        _once[0] = true;
                        mAnima.Play("fly");
                    }

                    if (Distance <= 100)
                    {
                        Shoot3();
                    }

                    Quaternion wantRot1 = Quaternion.LookRotation(PlayerManager.playerTransform.position - _thisTransform.position);
                    // Only the yaw of the look rotation is kept, so the boss stays upright. With t
                    // = deltaTime × 10, about 17% of the remaining angle is turned per frame at 60
                    // fps. It then moves forward at 40 units per second.
                    _thisTransform.rotation = Quaternion.Slerp(_thisTransform.rotation, Quaternion.Euler(0, wantRot1.eulerAngles.y, 0), Time.deltaTime * 10);
                    _thisTransform.Translate(Vector3.forward * Time.deltaTime * 40, Space.Self);
                    break;
                case BossState.Move:
                    muzzle[0].fireRender.enabled = false;
                    muzzle[1].fireRender.enabled = false;
                    if (!mAnima.IsPlaying("walk"))
                    {
                        mAnima.Play("walk");
                    }

                    Shoot3();

                    Quaternion wantRot2 = Quaternion.LookRotation(PlayerManager.playerTransform.position - _thisTransform.position);
                    // Turns more slowly (deltaTime × 4) and moves forward at 10 units per second
                    // while walking.
                    _thisTransform.rotation = Quaternion.Slerp(_thisTransform.rotation, Quaternion.Euler(0, wantRot2.eulerAngles.y, 0), Time.deltaTime * 4);
                    _thisTransform.Translate(Vector3.forward * Time.deltaTime * 10, Space.Self);
                    break;
                case BossState.Shoot:
                    // With _once[1] false, the attack animation starts whenever it isn't playing,
                    // and the guns fire only on frames while it plays. With _once[1] true, left
                    // over from the Move or Fly range, the guns fire every frame without
                    // restarting it.
                    if (!mAnima.IsPlaying("attack") && !_once[1])
                    {
                        mAnima.Play("attack"); 
                    }
                    else
                    {
                        muzzle[0].fireRender.enabled = true;
                        muzzle[1].fireRender.enabled = true;
                        Shoot1();
                        Shoot2();
                    }

                    // Shoot only turns in place. Without Translate the boss holds its position
                    // within 30 units.
                    Quaternion wantRot3 = Quaternion.LookRotation(PlayerManager.playerTransform.position - _thisTransform.position);
                    _thisTransform.rotation = Quaternion.Slerp(_thisTransform.rotation, Quaternion.Euler(0, wantRot3.eulerAngles.y, 0), Time.deltaTime * 10);
                    break;
                default:
                    break;
            }

        }

    }

    #region Shoot
    /// <summary>
    /// Fires a left/right pair of type 0 bullets every 0.2 s, stepping through the points and
    /// wrapping at bulletPosL's length. Example with 3 points: 0, 1, 2, 0. bulletPosR uses the same
    /// index, so it needs at least as many entries.
    /// </summary>
    void Shoot1()
    {
        if (Time.time >= fireTime[0])
        {
            fireTime[0] = Time.time + 0.2f;
            ObjectBuffer.InstantiateObject((int)GameManager.IDType.BOSSBULLET, 0, bulletPosL[bulletIndex].position, bulletPosL[bulletIndex].rotation);
            ObjectBuffer.InstantiateObject((int)GameManager.IDType.BOSSBULLET, 0, bulletPosR[bulletIndex].position, bulletPosR[bulletIndex].rotation);
            if (bulletIndex >= bulletPosL.Length - 1)
            {
                bulletIndex = 0;
            }
            else
            {
                bulletIndex++;
            }
        }
    }

    /// <summary>
    /// Type 1 pair every 1.5 s from the guide points. guideIndex is shared with Shoot3, so when
    /// both fire they advance the same cycle.
    /// </summary>
    void Shoot2()
    {
        if (Time.time >= fireTime[1])
        {
            fireTime[1] = Time.time + 1.5f;
            ObjectBuffer.InstantiateObject((int)GameManager.IDType.BOSSBULLET, 1, guidePosL[guideIndex].position, guidePosL[guideIndex].rotation);
            ObjectBuffer.InstantiateObject((int)GameManager.IDType.BOSSBULLET, 1, guidePosR[guideIndex].position, guidePosR[guideIndex].rotation);
            if (guideIndex >= guidePosL.Length - 1)
            {
                guideIndex = 0;
            }
            else
            {
                guideIndex++;
            }
        }
    }

    /// <summary>
    /// Type 2 pair on its own 1.5 s timer (fireTime[2]), from the same guide points and with the
    /// index shared with Shoot2.
    /// </summary>
    void Shoot3()
    {
        if (Time.time >= fireTime[2])
        {
            fireTime[2] = Time.time + 1.5f;
            ObjectBuffer.InstantiateObject((int)GameManager.IDType.BOSSBULLET, 2, guidePosL[guideIndex].position, guidePosL[guideIndex].rotation);
            ObjectBuffer.InstantiateObject((int)GameManager.IDType.BOSSBULLET, 2, guidePosR[guideIndex].position, guidePosR[guideIndex].rotation);
            if (guideIndex >= guidePosL.Length - 1)
            {
                guideIndex = 0;
            }
            else
            {
                guideIndex++;
            }
        }
    }
    #endregion

    /// <summary>
    /// Set by DistanceAndPlayer and read by Update's switch. Fly is the default value, so a new
    /// boss starts in Fly.
    /// </summary>
    enum BossState
    {
        Fly,
        Move,
        Shoot,
        Dead
    }
}
