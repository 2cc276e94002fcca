/*
 * Stores weapon ownership, the equipped weapon and three upgrade tracks per weapon (damage,
 * critical, accuracy) in PlayerPrefs, and reads prices and slider values from the inspector-filled
 * weaponsData array. Start registers this handler with the main-menu controller and marks weapon 0
 * as owned. Keys are built from the weapon index: "Weapon_i" for ownership, "CurrentWeapon_i" for
 * the equipped mark, and "Weapon_i" plus a track suffix for each upgrade level. Each level counts
 * purchases from 0 up to the length of that track's table.
 */
using UnityEngine;

public class WeaponsUpgradeHandler : MonoBehaviour
{

    /// <summary>
    /// Every index argument is a position in this array and is not range-checked, so an
    /// out-of-range index throws.
    /// </summary>
    public WeaponsData[] weaponsData;
    void OnEnable()
    {

    }


    void Start()
    {
        Singleton<GameControllerMainMenu>.Instance.weaponHandler = this;
        // Weapon 0 counts as owned from the start, and this is saved again on every Start.
        PlayerPrefs.SetString("Weapon_" + 0, "Purchased");
    }


    void Update()
    {

    }




    public int WeaponPrice(int index)
    {
        // A weapon's price comes from its carData entry.
        return weaponsData[index].carData.carPrice;
    }




    public void WeaponPurchased(int index)
    {
        PlayerPrefs.SetString("Weapon_" + index, "Purchased");
        Debug.Log("Succcessfully purchased from weapon handler index is : " + index);

        // Buying a weapon also equips it.
        EquipWeapon(index);
    }

    public bool WeaponPurchasedInfo(int index)
    {
        // A missing key reads as an empty string, so weapons never bought report false.
        if (PlayerPrefs.GetString("Weapon_" + index).Equals("Purchased"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public void EquipWeapon(int index)
    {
        // Clears the mark on every weapon in the array before marking index, so at most one weapon
        // in that range is equipped.
        for (int i = 0; i < weaponsData.Length; i++)
        {
            PlayerPrefs.SetString("CurrentWeapon_" + i, string.Empty);
        }

        PlayerPrefs.SetString("CurrentWeapon_" + index, "Equip");
    }

    public bool EquippedInfo(int index)
    {
        if (PlayerPrefs.GetString("CurrentWeapon_" + index).Equals("Equip"))
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    /// <summary>
    /// Returns the first marked weapon, or 0 when none is marked, as on a fresh install before any
    /// EquipWeapon call.
    /// </summary>
    public int GetSelectedWeapon()
    {
        for (int i = 0; i < weaponsData.Length; i++)
        {
            if (PlayerPrefs.GetString("CurrentWeapon_" + i).Equals("Equip"))
            {
                return i;
            }
        }
        return 0;
    }


    /// <summary>
    /// Returns -1 before the first purchase. After n purchases entry n is shown, so with a 3-entry
    /// table one purchase shows entry 1, and three purchases (level 3, past the end) show entry 2.
    /// </summary>
    public float DamageSliderValue(int index)
    {
        if (!PlayerPrefs.HasKey("Weapon_" + index + "DamageUpdate"))
        {
            return -1;
        }

        if (GetDamageUpgradeInfo(index) < weaponsData[index].damageData.Length)
        {
            return weaponsData[index].damageData[GetDamageUpgradeInfo(index)].sliderValue;
        }
        else
        {
            return weaponsData[index].damageData[GetDamageUpgradeInfo(index) - 1].sliderValue;
        }
    }

    /// <summary>
    /// Without a saved level this returns entry 0; otherwise entry level+1, or -1 once that passes
    /// the end. With 3 entries, level 1 gives entry 2 and level 2 gives -1.
    /// </summary>
    public float NextDamageSliderValue(int index)
    {
        if (!PlayerPrefs.HasKey("Weapon_" + index + "DamageUpdate"))
        {
            return weaponsData[index].damageData[0].sliderValue;
        }


        if (GetDamageUpgradeInfo(index) + 1 < weaponsData[index].damageData.Length)
        {
            return weaponsData[index].damageData[GetDamageUpgradeInfo(index) + 1].sliderValue;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Same lookup as NextDamageSliderValue, on the critical table.
    /// </summary>
    public float NextCriticalSliderValue(int index)
    {
        if (!PlayerPrefs.HasKey("Weapon_" + index + "CriticalUpdate"))
        {
            return weaponsData[index].criticalData[0].sliderValue;
        }


        if (GetCriticalUpgradeInfo(index) + 1 < weaponsData[index].criticalData.Length)
        {
            return weaponsData[index].criticalData[GetCriticalUpgradeInfo(index) + 1].sliderValue;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Same lookup as NextDamageSliderValue, on the accuracy table.
    /// </summary>
    public float NextAccurateSliderValue(int index)
    {
        if (!PlayerPrefs.HasKey("Weapon_" + index + "AccurateUpdate"))
        {
            return weaponsData[index].accurateData[0].sliderValue;
        }

        if (GetAccurateUpgradeInfo(index) + 1 < weaponsData[index].accurateData.Length)
        {
            return weaponsData[index].accurateData[GetAccurateUpgradeInfo(index) + 1].sliderValue;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Same rules as DamageSliderValue, on the critical table.
    /// </summary>
    public float CriticalSliderValue(int index)
    {
        if (!PlayerPrefs.HasKey("Weapon_" + index + "CriticalUpdate"))
        {
            return -1;
        }


        if (GetCriticalUpgradeInfo(index) < weaponsData[index].criticalData.Length)
        {
            return weaponsData[index].criticalData[GetCriticalUpgradeInfo(index)].sliderValue;
        }
        else
        {
            return weaponsData[index].criticalData[GetCriticalUpgradeInfo(index) - 1].sliderValue;
        }
    }

    /// <summary>
    /// Same rules as DamageSliderValue, on the accuracy table.
    /// </summary>
    public float AccurateSliderValue(int index)
    {
        if (!PlayerPrefs.HasKey("Weapon_" + index + "AccurateUpdate"))
        {
            return -1;
        }

        if (GetAccurateUpgradeInfo(index) < weaponsData[index].accurateData.Length)
        {
            return weaponsData[index].accurateData[GetAccurateUpgradeInfo(index)].sliderValue;
        }
        else
        {
            return weaponsData[index].accurateData[GetAccurateUpgradeInfo(index) - 1].sliderValue;
        }
    }



    /// <summary>
    /// The next purchase costs entry level, so a 3-entry table charges entries 0, 1 and 2 for the
    /// first three purchases. Once the level reaches the length, a fixed value is returned.
    /// </summary>
    public int GetDamageUpgradePrice(int index)
    {
        if (GetDamageUpgradeInfo(index) < weaponsData[index].damageData.Length)
        {
            return weaponsData[index].damageData[GetDamageUpgradeInfo(index)].purchasePrice;
        }
        else
        {
            return 3866;
        }
    }


    public int GetCriticalUpgradePrice(int index)
    {
        if (GetCriticalUpgradeInfo(index) < weaponsData[index].criticalData.Length)
        {
            return weaponsData[index].criticalData[GetCriticalUpgradeInfo(index)].purchasePrice;
        }
        else
        {
            return 3866;
        }
    }


    public int GetAccurateUpgradePrice(int index)
    {
        if (GetAccurateUpgradeInfo(index) < weaponsData[index].accurateData.Length)
        {
            return weaponsData[index].accurateData[GetAccurateUpgradeInfo(index)].purchasePrice;
        }
        else
        {
            return 3866;
        }
    }

    /// <summary>
    /// Reads entry level with no length check, so the level must still be below the table length.
    /// </summary>
    public int GetDamagePurchasedPrice(int index)
    {
        return weaponsData[index].damageData[GetDamageUpgradeInfo(index)].purchasePrice;
    }

    /// <summary>
    /// Each purchase raises the saved level by one, and the level stops at the table length.
    /// </summary>
    public void DamagePurchased(int index)
    {
        // For example, with 3 entries the saved level goes 0, 1, 2, 3, and later calls leave it at
        // 3.
        int currentUpdateLevel = GetDamageUpgradeInfo(index);

        if (currentUpdateLevel >= weaponsData[index].damageData.Length)
        {
            return;
        }

        PlayerPrefs.SetInt("Weapon_" + index + "DamageUpdate", (currentUpdateLevel + 1));
    }

    public void CriticalPurchased(int index)
    {
        int currentCritialLevel = GetCriticalUpgradeInfo(index);

        if (currentCritialLevel >= weaponsData[index].criticalData.Length)
        {
            return;
        }

        PlayerPrefs.SetInt("Weapon_" + index + "CriticalUpdate", (currentCritialLevel + 1));
    }

    public int GetCriticalPurchasedPrice(int index)
    {
        return weaponsData[index].criticalData[GetCriticalUpgradeInfo(index)].purchasePrice;
    }

    public void AccurtatePurchased(int index)
    {
        int currentAccurateLevel = GetAccurateUpgradeInfo(index);

        if (currentAccurateLevel >= weaponsData[index].accurateData.Length)
        {
            return;
        }

        PlayerPrefs.SetInt("Weapon_" + index + "AccurateUpdate", (currentAccurateLevel + 1));
    }

    public int GetAccuratePurchasedPrice(int index)
    {
        return weaponsData[index].accurateData[GetAccurateUpgradeInfo(index)].purchasePrice;
    }


    int GetDamageUpgradeInfo(int index)
    {
        // A missing key reads as 0, meaning no upgrade has been bought yet.
        return PlayerPrefs.GetInt("Weapon_" + index + "DamageUpdate");
    }

    int GetCriticalUpgradeInfo(int index)
    {
        return PlayerPrefs.GetInt("Weapon_" + index + "CriticalUpdate");
    }

    int GetAccurateUpgradeInfo(int index)
    {
        return PlayerPrefs.GetInt("Weapon_" + index + "AccurateUpdate");
    }



    /// <summary>
    /// Serializable so Unity shows these tables in the inspector and fills weaponsData from it.
    /// </summary>
    [System.Serializable]
    public class CarData
    {
        public int carPrice;
    }

    [System.Serializable]
    public class DamageData
    {
        public int amount;
        public int purchasePrice;
        public float sliderValue;
    }

    [System.Serializable]
    public class CriticalData
    {
        public int amount;
        public int purchasePrice;
        public float sliderValue;
    }

    [System.Serializable]
    public class AccurateData
    {
        public int amount;
        public int purchasePrice;
        public float sliderValue;
    }

    /// <summary>
    /// One weapon's inspector data: its price entry and three upgrade tables indexed by purchase
    /// level.
    /// </summary>
    [System.Serializable]
    public class WeaponsData
    {
        public CarData carData;
        public DamageData[] damageData;
        public CriticalData[] criticalData;
        public AccurateData[] accurateData;
    }
}
