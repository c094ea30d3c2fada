/*
 * Drives the player's car each frame and holds the race values other code can read. Boost, fuel,
 * shield and health are static, so every instance shares one value. Start resets those values,
 * applies the saved upgrade levels through NOSup, FuelTankUpgrade and EngineTorqueUpgrade, and
 * moves the centre of mass. Update then drains fuel and shield in the "buildings" level, derives
 * engine rpm and gear through ShiftGears, and sets front-wheel torque and tilt steering. It also
 * runs boost while touches are held.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerCar_Script1 : MonoBehaviour
{
    [NonSerialized]
    public static float BoostValue;

    public float BoostUse;

    public GameObject SlipPrefab;

    public bool isBoost;

    public bool IsGameOverHere;

    [NonSerialized]
    public static float FuelValue;

    /// <summary>
    /// Fuel burned per second in the "buildings" level; FuelTankUpgrade sets it to 4, 3, 2 or 1 for
    /// saved levels 0 to 3.
    /// </summary>
    public float FuelUse;

    [NonSerialized]
    public static float Sheild = 164f;

    [NonSerialized]
    public static bool SheildEnabled;

    public Renderer SheildLayer;

    [NonSerialized]
    public static float Health = 164f;

    [NonSerialized]
    public static float DamageToApply = 35f;

    public Renderer muzzleFlash;

    public Renderer muzzleFlash2;

    public GUIText mphDisplay;

    public int Turning;

    public WheelCollider FrontLeftWheel;

    public WheelCollider FrontRightWheel;

    public WheelCollider BackLeftWheel;

    public WheelCollider BackRightWheel;

    /// <summary>
    /// Indexed by CurrentGear, so with the default CurrentGear of 1 the array needs at least two
    /// entries.
    /// </summary>
    public float[] GearRatio;

    public float DifferentialRatio;

    public int CurrentGear;

    public float EngineTorque;

    /// <summary>
    /// Torque chosen by EngineTorqueUpgrade; Update copies it into EngineTorque while fuel is above
    /// 20.
    /// </summary>
    public float EngineUpGraderNumber;

    public float MaxEngineRPM;

    public float MinEngineRPM;

    public float EngineRPM;

    private float inputSteer;

    public float inputTorque;

    public AudioSource MyAudioSource;

    public AudioClip SheildClip;

    public AudioClip BoostUpClip;

    public AudioClip BoostUseClip;

    public AudioClip FuelCollectClip;

    public AudioClip CoinCollectSound;

    /// <summary>
    /// Unity replaces serialized public fields with their saved inspector values after
    /// construction, and Start and the upgrade methods replace some of these again.
    /// </summary>
    public PlayerCar_Script1()
    {
        BoostUse = 2f;
        FuelUse = 4f;
        Turning = 15;
        DifferentialRatio = 3.1f;
        CurrentGear = 1;
        EngineTorque = 600f;
        EngineUpGraderNumber = 400f;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
    }

    public virtual void Start()
    {
        PlayerPrefs.SetString("Road", "Road_Start");
        SheildEnabled = false;
        FuelValue = 165f;
        Health = 164f;
        Sheild = 0f;
        // These read the saved upgrade levels before the first Update, which relies on BoostUse,
        // FuelUse and EngineUpGraderNumber.
        NOSup();
        FuelTankUpgrade();
        EngineTorqueUpgrade();
        // This runs after NOSup and replaces the 165 it set. Boost starts at 10 only when the
        // saved Boost is 10, and at 0 otherwise; the bought boost is used up by this race.
        if (PlayerPrefs.GetInt("Boost") == 10)
        {
            BoostValue = 10f;
            PlayerPrefs.SetInt("Boost", 0);
        }
        else
        {
            BoostValue = 0f;
        }
        // centerOfMass returns a copy, so each axis is changed on the copy and written back; the
        // result is 0.5 below and 1 ahead of the body origin.
        Vector3 centerOfMass = rigidbody.centerOfMass;
        centerOfMass.y = -0.5f;
        rigidbody.centerOfMass = centerOfMass;
        centerOfMass = rigidbody.centerOfMass;
        centerOfMass.z = 1f;
        rigidbody.centerOfMass = centerOfMass;
        muzzleFlash.enabled = false;
        muzzleFlash2.enabled = false;
        SheildLayer.enabled = false;
    }

    public virtual void Update()
    {
        if (Application.loadedLevelName == "buildings")
        {
            // At the starting 165 and FuelUse 4, fuel falls below 20 after about 36 seconds and
            // below 10 after about 39.
            FuelValue -= FuelUse * Time.deltaTime;
            // Below 20 torque drops to 100 and above 20 it returns to the upgrade value; at
            // exactly 20 it keeps last frame's value.
            if (!(FuelValue >= 20f))
            {
                EngineTorque = 100f;
            }
            if (!(FuelValue <= 20f))
            {
                EngineTorque = EngineUpGraderNumber;
            }
            // Below 10 the engine stops, and IsGameOverHere makes the game-over message go out
            // once, although this branch runs every frame after that.
            if (!(FuelValue >= 10f))
            {
                EngineTorque = 0f;
                if (!IsGameOverHere)
                {
                    IsGameOverHere = true;
                    ScoreSystem.GameEnd = true;
                    Camera.main.SendMessage("GameOverNow");
                }
            }
            // Velocity magnitude times 2.237, formatted with no decimals, so 20 becomes "45".
            float speed = rigidbody.velocity.magnitude * 2.237f;
            GUIElements.Speed = speed.ToString("f0");
            if (SheildEnabled)
            {
                // Once the value reaches zero the flag goes false, and from the next frame the
                // else branch hides the layer and its texture animation.
                Sheild -= 7f * Time.deltaTime;
                if (!(Sheild > 0f))
                {
                    SheildEnabled = false;
                    Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" SheildBar = ", Sheild), " --- SheildEnabled = "), SheildEnabled));
                }
            }
            else
            {
                SheildLayer.enabled = false;
                ((AnimateTexture)SheildLayer.gameObject.GetComponent(typeof(AnimateTexture))).enabled = false;
            }
        }
        // Drag grows with speed, so 50 units per second gives 0.2.
        rigidbody.drag = rigidbody.velocity.magnitude / 250f;
        // Average rear-wheel rpm through gear and differential: 300 rpm, ratio 2 and 3.1 give
        // 1860.
        EngineRPM = (BackLeftWheel.rpm + BackRightWheel.rpm) / 2f * GearRatio[CurrentGear] * DifferentialRatio;
        ShiftGears();
        // Rpm 1500 of 3000 gives a pitch of 1.0, and anything at or past 3000 is capped to 1.5.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 0.5f;
        if (!(audio.pitch <= 1.5f))
        {
            audio.pitch = 1.5f;
        }
        if (!(BoostValue <= 0f))
        {
            isBoost = true;
        }
        else if (!(BoostValue > 0f))
        {
            isBoost = false;
        }
        // Drive torque reaches only the front wheels and scales with inputTorque; the rear wheels
        // get torque only from boost.
        FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * DifferentialRatio * inputTorque;
        FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * DifferentialRatio * inputTorque;
        // -1 is Unity's never-sleep value, which keeps the screen on.
        Screen.sleepTimeout = -1;
        if (isBoost)
        {
            int i;
            Touch touch = default(Touch);
            // Every touch that hasn't ended or been canceled counts on its own, so two fingers
            // drain boost twice as fast and spawn twice the effects.
            for (i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);
                if (touch.phase != TouchPhase.Ended)
                {
                    if (touch.phase != TouchPhase.Canceled)
                    {
                        // With BoostUse 12, a starting boost of 10 lasts about 0.83 seconds under
                        // one finger.
                        BoostValue -= BoostUse * Time.deltaTime;
                        Camera.main.GetComponent<SmoothFollow>().distance = 20f;
                        Camera.main.GetComponent<MotionBlur>().enabled = true;
                        muzzleFlash.enabled = true;
                        muzzleFlash.transform.localRotation = Quaternion.AngleAxis(360f * UnityEngine.Random.value, Vector3.forward);
                        UnityEngine.Object.Instantiate(SlipPrefab, muzzleFlash.transform.position, muzzleFlash.transform.rotation);
                        muzzleFlash2.enabled = true;
                        muzzleFlash2.transform.localRotation = Quaternion.AngleAxis(360f * UnityEngine.Random.value, Vector3.forward);
                        UnityEngine.Object.Instantiate(SlipPrefab, muzzleFlash2.transform.position, muzzleFlash2.transform.rotation);
                        // Rear torque climbs by 1 per held touch per frame and is cleared only by
                        // the reset below.
                        BackLeftWheel.motorTorque = BackLeftWheel.motorTorque + 1f;
                        BackRightWheel.motorTorque = BackRightWheel.motorTorque + 1f;
                        // Clearing isBoost here makes the reset below run in this same frame.
                        if (!(BoostValue >= 0f))
                        {
                            BoostValue = 0f;
                            isBoost = false;
                            Camera.main.GetComponent<SmoothFollow>().distance = 12.5f;
                        }
                        MyAudioSource.PlayOneShot(BoostUseClip);
                    }
                }
            }
            // touch holds the last touch checked, or a default whose phase is Began when there are
            // none, so with no touches the reset waits until boost is gone.
            if (touch.phase == TouchPhase.Ended || !isBoost)
            {
                Camera.main.GetComponent<MotionBlur>().enabled = false;
                Camera.main.GetComponent<SmoothFollow>().distance = 12.5f;
                muzzleFlash.enabled = false;
                muzzleFlash2.enabled = false;
                BackLeftWheel.motorTorque = 0f;
                BackRightWheel.motorTorque = 0f;
            }
        }
        // With Turning 15, a sideways tilt of 0.5 steers 7.5 degrees.
        FrontLeftWheel.steerAngle = Turning * Input.acceleration.x;
        FrontRightWheel.steerAngle = Turning * Input.acceleration.x;
    }

    /// <summary>
    /// Uses only the back-left wheel's rpm, while Update averages both rear wheels. At the maximum
    /// rpm it takes the lowest index whose rpm stays below the maximum, and at the minimum it takes
    /// the highest index whose rpm stays above the minimum. If no index fits, the gear is
    /// unchanged.
    /// </summary>
    public virtual void ShiftGears()
    {
        int gear;
        if (!(EngineRPM < MaxEngineRPM))
        {
            gear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
            {
                // At 300 rpm with 3.1, a ratio of 4 gives 3720 and is passed over, while a ratio
                // of 3 gives 2790 and is chosen.
                if (BackLeftWheel.rpm * GearRatio[i] * DifferentialRatio < MaxEngineRPM)
                {
                    gear = i;
                    break;
                }
            }
            CurrentGear = gear;
        }
        if (!(EngineRPM > MinEngineRPM))
        {
            gear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (BackLeftWheel.rpm * GearRatio[j] * DifferentialRatio > MinEngineRPM)
                {
                    gear = j;
                    break;
                }
            }
            CurrentGear = gear;
        }
    }

    /// <summary>
    /// Saved levels 0 to 3 give 400 to 700 in steps of 100; other levels keep the current value.
    /// </summary>
    public virtual void EngineTorqueUpgrade()
    {
        if (PlayerPrefs.GetInt("EngineBarFill") == 0)
        {
            EngineUpGraderNumber = 400f;
        }
        else if (PlayerPrefs.GetInt("EngineBarFill") == 1)
        {
            EngineUpGraderNumber = 500f;
        }
        else if (PlayerPrefs.GetInt("EngineBarFill") == 2)
        {
            EngineUpGraderNumber = 600f;
        }
        else if (PlayerPrefs.GetInt("EngineBarFill") == 3)
        {
            EngineUpGraderNumber = 700f;
        }
        Debug.Log(RuntimeServices.op_Addition("EngineTorque --- ", EngineTorque));
    }

    /// <summary>
    /// Higher tank levels burn less fuel; other levels keep the current FuelUse.
    /// </summary>
    public virtual void FuelTankUpgrade()
    {
        if (PlayerPrefs.GetInt("FuelTankBarFill") == 0)
        {
            FuelUse = 4f;
        }
        else if (PlayerPrefs.GetInt("FuelTankBarFill") == 1)
        {
            FuelUse = 3f;
        }
        else if (PlayerPrefs.GetInt("FuelTankBarFill") == 2)
        {
            FuelUse = 2f;
        }
        else if (PlayerPrefs.GetInt("FuelTankBarFill") == 3)
        {
            FuelUse = 1f;
        }
        Debug.Log(RuntimeServices.op_Addition("FuelUse --- ", FuelUse));
    }

    /// <summary>
    /// Refills boost to 165, then sets the drain rate from the saved N2O level; other levels keep
    /// the current BoostUse.
    /// </summary>
    public virtual void NOSup()
    {
        MyAudioSource.PlayOneShot(BoostUpClip);
        BoostValue = 165f;
        if (PlayerPrefs.GetInt("N2OTankBarFill") == 0)
        {
            BoostUse = 12f;
        }
        else if (PlayerPrefs.GetInt("N2OTankBarFill") == 1)
        {
            BoostUse = 10f;
        }
        else if (PlayerPrefs.GetInt("N2OTankBarFill") == 2)
        {
            BoostUse = 8f;
        }
        else if (PlayerPrefs.GetInt("N2OTankBarFill") == 3)
        {
            BoostUse = 6f;
        }
        Debug.Log(RuntimeServices.op_Addition("BBBBBoostUse --- ", BoostUse));
    }

    public virtual void EnabledSheild()
    {
        MyAudioSource.PlayOneShot(SheildClip);
        SheildEnabled = true;
        ((AnimateTexture)SheildLayer.gameObject.GetComponent(typeof(AnimateTexture))).enabled = true;
        SheildLayer.enabled = true;
        Sheild = 164f;
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("SheildEnabled = ", SheildEnabled), " --- SheildBar = "), Sheild));
    }

    /// <summary>
    /// Each call is one hit. With 164 health and armor level 0, five hits leave -11. The sixth call
    /// finds health at or below zero, sets it to 0 and ends the game once, saving
    /// "GameOverByHealth" as "YES".
    /// </summary>
    public virtual void ApplyDamage()
    {
        // While the shield is on, hits do nothing at all.
        if (!SheildEnabled)
        {
            if (!(Health <= 0f))
            {
                // Levels outside 0–3 take no damage.
                if (PlayerPrefs.GetInt("ArmorBarFill") == 0)
                {
                    DamageToApply = 35f;
                    Health -= DamageToApply;
                }
                else if (PlayerPrefs.GetInt("ArmorBarFill") == 1)
                {
                    DamageToApply = 30f;
                    Health -= DamageToApply;
                }
                else if (PlayerPrefs.GetInt("ArmorBarFill") == 2)
                {
                    DamageToApply = 25f;
                    Health -= DamageToApply;
                }
                else if (PlayerPrefs.GetInt("ArmorBarFill") == 3)
                {
                    DamageToApply = 20f;
                    Health -= DamageToApply;
                }
                Debug.Log(RuntimeServices.op_Addition(" DamageToApply ", DamageToApply));
            }
            else
            {
                Health = 0f;
                if (!IsGameOverHere)
                {
                    IsGameOverHere = true;
                    Health = 0f;
                    ScoreSystem.GameEnd = true;
                    Debug.Log("HEalth Zero So No Damage Apply ");
                    PlayerPrefs.SetString("GameOverByHealth", "YES");
                    Debug.LogError(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("GameOverByHealth ", PlayerPrefs.GetString("GameOverByHealth")), " Health "), Health));
                }
            }
        }
    }

    public virtual void PlayCoinCollectSound()
    {
        MyAudioSource.PlayOneShot(CoinCollectSound);
    }

    public virtual void PlayFuelCollectSound()
    {
        MyAudioSource.PlayOneShot(FuelCollectClip);
    }

    public virtual void Main()
    {
    }
}
