/*
 * Spins a reward wheel and credits the prize to PlayerPrefs. SpinWheel picks a target angle and a
 * duration and raises a flag; Update then starts the SpinTheWheel coroutine, which eases the
 * rotation along a random animation curve and fades the spark emission. When the spin ends, Bonus
 * reads the landing angle and records the reward. The coroutine then plays the reward effects,
 * refreshes the SceneLuckyWheel texts and updates the wheel and timer preferences, scheduling a
 * local notification when a new wait period starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LuckyWheelController : MonoBehaviour
{
    public GameObject _goLuckyWheel;
    public GameObject _goSparks;
    public GameObject _goKonfety;

    [Header("Audio Clips")]
    public AudioClip _acWheelEnter;
    public AudioClip _acWheelSpinning;
    public AudioClip _acWheelReward;

    private AudioSource _audioSource;
    private SceneLuckyWheel _scrLuckyWheel;

    private ParticleSystem _psKonfety;
    private ParticleSystem _psSparks;

    private ParticleSystem.MinMaxCurve emissionRate;
    private float maxRotation;
    private float angleBreak;

    /// <summary>
    /// Whole seconds for the spin; SpinWheel draws 7 or 8.
    /// </summary>
    private int randomTime;
    private bool spinning;
    private bool isButtonPressed;

    private int countWon;
    private int typeWon;

    public List<AnimationCurve> animationCurves;
    void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
        _audioSource.playOnAwake = false;
        _audioSource.volume = 0.5f;

    }
    void Start()
    {
        _scrLuckyWheel = _goLuckyWheel.GetComponent<SceneLuckyWheel>();
        _psSparks = _goSparks.GetComponent<ParticleSystem>();
        _psKonfety = _goKonfety.GetComponent<ParticleSystem>();
        _psSparks.emissionRate = 0;

    }

    /// <summary>
    /// On the first enable OnEnable runs before Start, so _psSparks is still unassigned and the
    /// check skips it.
    /// </summary>
    private void OnEnable()
    {
        if (_psSparks)
        {
            _psSparks.emissionRate = 0;
        }
    }

    void Update()
    {
        // Runs every frame while the flag is set, but SpinTheWheel sets spinning on its first
        // step, so each press starts only one coroutine.
        if (isButtonPressed && !spinning)
            StartCoroutine(SpinTheWheel(randomTime, maxRotation));
    }

    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        playAudio(_acWheelSpinning);
        spinning = true;
        float timer = 0.0f;
        float startAngle = transform.eulerAngles.z;
        _psSparks.emissionRate = 300;
        // After the loop the rotation is snapped to the full maxAngle, whatever the chosen curve's
        // last value is.
        int animationCurveNumber = UnityEngine.Random.Range(0, animationCurves.Count);

        while (timer < time)
        {
            //angle calculated using maxAngle and current animation curve point
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            // Emission falls linearly and reaches zero at about 77% of the spin (1 / 1.3).
            // Example: 300 at the start, 105 halfway.
            float rate = 300 * (1 - (timer / time) * 1.3f);
            if (rate < 0) rate = 0;
            _psSparks.emissionRate = rate;
            yield return 0;
        }
        transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle + startAngle);
        Bonus();
        spinning = false;
        isButtonPressed = false;
        playAudio(_acWheelReward);
        _psKonfety.Play();
        _scrLuckyWheel.SetTexts();
        PlayerPrefs.SetInt("luckyWheel", 2);

        // The first-spin flag moves from 1 to 2, so RandomBonus stops forcing the last band.
        if (PlayerPrefs.GetInt("firstLuckyWheel", 0) == 1)
            PlayerPrefs.SetInt("firstLuckyWheel", 2);

        if (PlayerPrefs.GetInt("firstLuckyWheel", 0) == 2 && PlayerPrefs.GetInt("luckyWheel", 0) == 2)
        {
            // Whole seconds since the Unix epoch. Only when the stored DailyTimer is already past
            // is it moved 21600 seconds ahead, "luckyWheel" cleared and the notification scheduled
            // with the same 21600 delay.
            var date = (int)(System.DateTime.Now - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
            if (PlayerPrefs.GetInt("DailyTimer", 0) < date)
            {

                date += 21600;
                PlayerPrefs.SetInt("DailyTimer", date);
                PlayerPrefs.SetInt("luckyWheel", 0);
                var title = _scrLuckyWheel._appController.GetConfigTexts().getString(30);
                var message = _scrLuckyWheel._appController.GetConfigTexts().getString(32);
                LocalNotification.SendNotification(1, 21600, title, message, new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty,
                            LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);

            }

        }
    }

    public void SpinWheel(GameObject wheel)
    {
        if (!spinning && !isButtonPressed)
        {
            //random aci hesaplaniyor
            maxRotation = -(UnityEngine.Random.Range(7, 10) * 360.0f + RandomBonus() + transform.rotation.eulerAngles.z);
            randomTime = UnityEngine.Random.Range(7, 9);
            angleBreak = 0;
            isButtonPressed = true;
        }
    }

    public float RandomBonus()
    {
        // Draws 1 to 100, and bands of 15, 9, 13, 13, 17, 7, 17 and 9 pick a 45-degree sector.
        // While "firstLuckyWheel" is 1 the draw is 92 to 100, which always lands near z 45 and
        // pays three "bonusMove".
        var random = UnityEngine.Random.Range(1, 101);

        if (PlayerPrefs.GetInt("firstLuckyWheel", 0) == 1)
            random = UnityEngine.Random.Range(92, 101);

        if (random <= 15)//15
            return UnityEngine.Random.Range(-22.5f, 22.5f);
        else if (random <= 24)//9
            return UnityEngine.Random.Range(22.5f, 67.5f);
        else if (random <= 37)//13
            return UnityEngine.Random.Range(67.5f, 112.5f);
        else if (random <= 50)//13
            return UnityEngine.Random.Range(112.5f, 157.5f);
        else if (random <= 67)//17
            return UnityEngine.Random.Range(157.5f, 202.5f);
        else if (random <= 74)//7
            return UnityEngine.Random.Range(202.5f, 247.5f);
        else if (random <= 91)//17
            return UnityEngine.Random.Range(247.5f, 292.5f);
        else
            return UnityEngine.Random.Range(292.5f, 337.5f);//9
    }

    public void Bonus()
    {
        // Sectors are 45 degrees wide and centered on multiples of 45, with the first one wrapping
        // around 0. typeWon 0, 1 and 2 tag "bonusDestroy", "bonusMove" and "bonusRandom", and
        // countWon holds the amount.
        if (transform.rotation.eulerAngles.z < 22.5f || transform.rotation.eulerAngles.z >= 337.5f)
        {
            PlayerPrefs.SetInt("bonusRandom", PlayerPrefs.GetInt("bonusRandom") + 1);
            countWon = 1;
            typeWon = 2;

        }
        else if (transform.rotation.eulerAngles.z < 67.5f)
        {
            PlayerPrefs.SetInt("bonusMove", PlayerPrefs.GetInt("bonusMove") + 3);
            countWon = 3;
            typeWon = 1;
        }
        else if (transform.rotation.eulerAngles.z < 112.5f)
        {
            PlayerPrefs.SetInt("bonusDestroy", PlayerPrefs.GetInt("bonusDestroy") + 1);
            countWon = 1;
            typeWon = 0;

        }
        else if (transform.rotation.eulerAngles.z < 157.5f)
        {
            PlayerPrefs.SetInt("bonusRandom", PlayerPrefs.GetInt("bonusRandom") + 3);
            countWon = 3;
            typeWon = 2;

        }
        else if (transform.rotation.eulerAngles.z < 202.5f)
        {
            PlayerPrefs.SetInt("bonusMove", PlayerPrefs.GetInt("bonusMove") + 1);
            countWon = 1;
            typeWon = 1;

        }
        else if (transform.rotation.eulerAngles.z < 247.5f)
        {
            PlayerPrefs.SetInt("bonusDestroy", PlayerPrefs.GetInt("bonusDestroy") + 2);
            countWon = 2;
            typeWon = 0;

        }
        else if (transform.rotation.eulerAngles.z < 292.5f)
        {
            PlayerPrefs.SetInt("bonusMove", PlayerPrefs.GetInt("bonusMove") + 2);
            countWon = 2;
            typeWon = 1;

        }
        else if (transform.rotation.eulerAngles.z < 337.5f)
        {
            PlayerPrefs.SetInt("bonusDestroy", PlayerPrefs.GetInt("bonusDestroy") + 3);
            countWon = 3;
            typeWon = 0;

        }
    }

    public int GetCountWon()
    {
        return countWon;
    }

    public int GetTypeWon()
    {
        return typeWon;
    }

    /////////////////////////////
    ///     AUDIO 
    /////////////////////////////

    private void playAudio(AudioClip _clip)
    {
        // Any nonzero "music" value mutes the wheel. The clip is replaced on one AudioSource, so a
        // new sound cuts off the current one.
        if (PlayerPrefs.GetInt("music") != 0)
            return;

        _audioSource.clip = _clip;
        _audioSource.Play();
    }

    public void PlayEnterSound()
    {
        playAudio(_acWheelEnter);
    }
}
