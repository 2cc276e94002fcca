using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store purchases shared by the menu and the gameplay scene: packs bought and grenades owned.
/// </summary>
public class StoreScriptable : ScriptableObject
{
    public List<PacksInfo> packsInfo = new List<PacksInfo>();

    public int grenadeBought;

    public int havetotalGrenadesCount;

    [System.Serializable]
    public class PacksInfo
    {
        public PacksType packsType;
        public bool isPurchased;
    }

    public enum PacksType
    {
        Knife,
        M1911,
        ShotGun,
        MP5,
        AK47,
        M4,
        Sniper
    }
}
