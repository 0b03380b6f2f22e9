using UnityEngine;

/// <summary>
/// Counts of the level and its sound flags: each flag that a script sets plays its sound once
/// through this object's AudioSource and is cleared.
/// </summary>
public class GameManager : MonoBehaviour
{
    public int crystalsQuantity;
    public int goldQuantity;
    public int numberOfOpenTrunks;
    public bool inAreaTrunk;
    public bool addGold;
    public bool trunkOpen;
    public bool empty;
    public bool battleSound;

    [Header("Sounds")]
    public bool crystalSound;
    public bool healthPotion;
    public bool energyPotionSound;
    public bool shieldPotionSound;
    public bool woodBreakingSound;
    public bool checkFireExplosion;
    public bool magicBlastSound;
    public bool collectGoldSound;

    public AudioClip crystal;
    public AudioClip healthPotionClip;
    public AudioClip energyPotionClip;
    public AudioClip shieldPotionClip;
    public AudioClip woodBreaking;
    public AudioClip fireExplosion;
    public AudioClip magicBlast;
    public AudioClip collectGold;

    private AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        crystalSound = PlaySound(crystalSound, crystal);
        healthPotion = PlaySound(healthPotion, healthPotionClip);
        energyPotionSound = PlaySound(energyPotionSound, energyPotionClip);
        shieldPotionSound = PlaySound(shieldPotionSound, shieldPotionClip);
        woodBreakingSound = PlaySound(woodBreakingSound, woodBreaking);
        checkFireExplosion = PlaySound(checkFireExplosion, fireExplosion);
        magicBlastSound = PlaySound(magicBlastSound, magicBlast);
        collectGoldSound = PlaySound(collectGoldSound, collectGold);
    }

    // Plays the clip when its flag is set; the flag is cleared either way.
    bool PlaySound(bool soundFlag, AudioClip clip)
    {
        if (soundFlag)
        {
            audioSource.PlayOneShot(clip);
        }
        return false;
    }
}
