/*
 * Checks the weapon handler held by the main menu controller: which weapons are owned and
 * equipped, their prices, and how purchases move the damage, critical and accuracy upgrades along
 * their slider values and prices.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest
{
    /// <summary>
    /// Calls Menu before handing back the handler, so the tests need no setup of their own.
    /// </summary>
    static WeaponsUpgradeHandler Weapons()
    {
        Menu();
        return GameControllerMainMenu.Instance.weaponHandler;
    }

    [Fact]
    public void FirstWeaponIsOwnedAndBuyingEquipsTheNewOne()
    {
        // Weapon 0 starts owned and selected, and buying weapon 1 for 500 marks it owned and
        // selects it.
        var weapons = Weapons();
        Assert.True(weapons.WeaponPurchasedInfo(0));
        Assert.False(weapons.WeaponPurchasedInfo(1));
        Assert.Equal(500, weapons.WeaponPrice(1));
        Assert.Equal(0, weapons.GetSelectedWeapon());

        weapons.WeaponPurchased(1);
        Assert.True(weapons.WeaponPurchasedInfo(1));
        Assert.Equal(1, weapons.GetSelectedWeapon());
    }

    [Fact]
    public void OnlyOneWeaponIsEquipped()
    {
        var weapons = Weapons();
        // Equipping weapon 1 after weapon 2 must leave weapon 2 unequipped.
        weapons.EquipWeapon(2);
        weapons.EquipWeapon(1);
        Assert.True(weapons.EquippedInfo(1));
        Assert.False(weapons.EquippedInfo(2));
    }

    [Fact]
    public void DamageTableRunsFromNoneToItsLastEntry()
    {
        var weapons = Weapons();
        // Before any purchase the current value is -1 and the next is 0.3, and after one purchase
        // they read 0.6 and 0.9.
        Assert.Equal(-1, weapons.DamageSliderValue(1));
        Assert.Equal(0.3f, weapons.NextDamageSliderValue(1), 3);
        Assert.Equal(100, weapons.GetDamageUpgradePrice(1));

        weapons.DamagePurchased(1);
        Assert.Equal(0.6f, weapons.DamageSliderValue(1), 3);
        Assert.Equal(0.9f, weapons.NextDamageSliderValue(1), 3);
        Assert.Equal(200, weapons.GetDamagePurchasedPrice(1));

        weapons.DamagePurchased(1);
        weapons.DamagePurchased(1);
        // One purchase past the last entry leaves the level at the table length.
        weapons.DamagePurchased(1);
        Assert.Equal(0.9f, weapons.DamageSliderValue(1), 3);
        // After four purchases the next value is -1, and the upgrade price reads 3866.
        Assert.Equal(-1, weapons.NextDamageSliderValue(1));
        Assert.Equal(3866, weapons.GetDamageUpgradePrice(1));
    }

    [Fact]
    public void CriticalAndAccuracyTablesEndLikeTheDamageTable()
    {
        var weapons = Weapons();
        Assert.Equal(-1, weapons.CriticalSliderValue(2));
        Assert.Equal(-1, weapons.AccurateSliderValue(2));
        for (int i = 0; i < 3; i++)
        {
            // Critical prices run 150, 300, 450 and accuracy prices run 120, 240, 360 over the
            // three purchases.
            Assert.Equal(150 * (i + 1), weapons.GetCriticalPurchasedPrice(2));
            Assert.Equal(120 * (i + 1), weapons.GetAccuratePurchasedPrice(2));
            weapons.CriticalPurchased(2);
            weapons.AccurtatePurchased(2);
        }
        weapons.CriticalPurchased(2);
        weapons.AccurtatePurchased(2);
        Assert.Equal(0.9f, weapons.CriticalSliderValue(2), 3);
        Assert.Equal(0.9f, weapons.AccurateSliderValue(2), 3);
        Assert.Equal(-1, weapons.NextCriticalSliderValue(2));
        Assert.Equal(-1, weapons.NextAccurateSliderValue(2));
        Assert.Equal(3866, weapons.GetCriticalUpgradePrice(2));
        Assert.Equal(3866, weapons.GetAccurateUpgradePrice(2));
    }
}
