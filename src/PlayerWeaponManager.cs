/*
 * Chooses and fires the player's weapons. Normal and special weapons sit in lists indexed by saved
 * upgrade levels, and mana regenerates each physics step up to maxMana. On Android TV the normal
 * weapon fires continuously and Fire1 triggers the special weapon. Elsewhere Fire2 fires the
 * special weapon, and otherwise Fire1 or any touch fires the normal one. A special shot costs its
 * weapon's mana, deducted only when the shot actually fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerWeaponManager: MonoBehaviour
{
    public List<PlayerWeapon> normalWeapons;
    public List<PlayerWeapon> speacialWeapons;


    public float maxMana;
    public float mana;
    public float manaSpeed;
    
    public HealthBar manaBar;
    public AudioSource powerUpSound;
    public GameObject manaUpEffect;
    public AudioSource upgradeBoltSound;

    private int normalWeaponLevel;
    private int specialWeaponLevel;
    private bool isAndroidTv;

    private void Start()
    {
        // Levels index the weapon lists directly, so each list needs an entry for every level that
        // can be saved.
        normalWeaponLevel = PlayerPrefs.GetInt(DataKey.BOLT_LEVEL, 0);
        specialWeaponLevel = PlayerPrefs.GetInt(DataKey.SPECIAL_BOLT_LEVEL, 0);

        mana = PlayerPrefs.GetFloat(DataKey.MANA, 20);
        maxMana = mana;
        // Regeneration scales with saved mana relative to 20. For example, with 40 saved mana the
        // inspector manaSpeed doubles, so a full bar refills in the same time.
        manaSpeed = manaSpeed * (mana / 20);

        isAndroidTv = IsAndroidTv();
    }
    void Update()
    {
        if (isAndroidTv)
        {
            // Fire enforces fireRate itself, so calling it every frame still limits the shots.
            normalWeapons[normalWeaponLevel].Fire();
            if (Input.GetButton("Fire1"))
            {
                FireSpecialWeapon();
            }
        }
        else
        {

            // The special weapon takes priority: the normal weapon does not fire on a frame where
            // Fire2 is held.
            if (Input.GetButton("Fire2"))
            {
                FireSpecialWeapon();
            }
            else if (Input.GetButton("Fire1") ||  Input.touchCount > 0)
            {
                normalWeapons[normalWeaponLevel].Fire();
            }
        }
    }
    
    private void FixedUpdate()
    {
        mana += manaSpeed * Time.fixedDeltaTime;
        mana = Mathf.Clamp(mana, 0, maxMana);
        manaBar.UpdateHealth(mana, maxMana);
    }

    public void FireSpecialWeapon()
    {
        PlayerWeapon specialWeapon = speacialWeapons[specialWeaponLevel];
        // Checking first keeps mana from going negative, e.g. 8 mana cannot pay for a 10-mana
        // weapon.
        if (specialWeapon.mana <= mana)
        {
            if(specialWeapon.Fire())
            {
                mana -= specialWeapon.mana;
                manaBar.UpdateHealth(mana, maxMana);
            }
        }
    }
    public void UseManaItem(float value)
    {
        mana = Mathf.Clamp(mana + value, 0, maxMana);
        manaBar.UpdateHealth(mana, maxMana);
        powerUpSound.Play();

        manaUpEffect.SetActive(true);
        Invoke("DisableManaUpEffect", 2);
    }

    public void UpgradeBolt()
    {
        upgradeBoltSound.Play();
        // Clamped to the last list index, so further upgrades still play the sound but do not
        // raise the level. This only changes the in-mission level and does not touch PlayerPrefs.
        normalWeaponLevel = Mathf.Clamp(normalWeaponLevel+1, 0, normalWeapons.Count-1);
    }

    private void DisableManaUpEffect()
    {
        manaUpEffect.SetActive(false);
    }

    private bool IsAndroidTv()
    {
        // Queries Android's UiModeManager through JNI and compares its current mode type with
        // Configuration.UI_MODE_TYPE_TELEVISION.
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass context = new AndroidJavaClass("android.content.Context");
        AndroidJavaObject UI_MODE_SERVICE = context.GetStatic<AndroidJavaObject>("UI_MODE_SERVICE");
        AndroidJavaObject uiModeManager = currentActivity.Call<AndroidJavaObject>("getSystemService", UI_MODE_SERVICE);
        int uiMode = uiModeManager.Call<int>("getCurrentModeType");
        AndroidJavaClass configuration = new AndroidJavaClass("android.content.res.Configuration");
        int uiMode_television = configuration.GetStatic<int>("UI_MODE_TYPE_TELEVISION");
        return uiMode_television == uiMode;
    }
}
